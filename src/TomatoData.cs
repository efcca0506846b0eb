/*
 * Holds fixed cutting-game settings for the tomato in the same shape as OrangeData: size 2, two
 * slices, cuttable and oven-cookable, and not peelable, mixable or raspable. The values are
 * private statics exposed only through getters.
 */
using System.Collections.Generic;
using UnityEngine;

public static class TomatoData
{
    //-------------------------------------------------------
    public static int    Size      { get { return Tomato_Size;}}
    //-------------------------------------------------------
    public static int    NbSlices  { get { return Nb_Slices_Tomato;}}
    //-------------------------------------------------------
    public static List<SlideDirection>  Slice_Mode   () {

        List<SlideDirection>  listForReturn = new List<SlideDirection>();
            // Each call returns a new list holding a vertical cut, then a horizontal one, unlike
            // the orange's two diagonals.
            listForReturn.Add(SlideDirection.Vertical);
            listForReturn.Add(SlideDirection.Horizontal);
        return listForReturn;}
    //------------------------------------------------------- 
    static int    Tomato_Size     = 2;
    static int    Nb_Slices_Tomato= 2;
    static bool   _Cuttable       = true;
    static bool    _OvenCookable  = true;
    static bool _Mixable = false;
    static bool _Raspable = false;
    static bool _Peelable = false;
    public static bool    OvenCookable     {get { return _OvenCookable;}}

    public static bool    Peelable          {get { return _Peelable;}}
    public static bool    Raspable          {get { return _Raspable;}}
    public static bool    Mixable           {get { return _Mixable;}}
    public static bool    Cuttable          {get { return _Cuttable;}}
}
