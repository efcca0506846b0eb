/*
 * Holds fixed cutting-game settings for the orange as private statics with read-only getters: size
 * 2, two slices, cuttable and peelable, and not mixable, raspable or oven-cookable. Slice_Mode
 * builds a new list on each call, so a caller that changes its list does not affect later calls.
 */
using System.Collections.Generic;
using UnityEngine;

public static class OrangeData
{
    //-------------------------------------------------------
    public static int    Size      { get { return Orange_Size;}}
    //-------------------------------------------------------
    public static int    NbSlices  { get { return Nb_Slices_Orange;}}
    //-------------------------------------------------------
    public static List<SlideDirection>  Slice_Mode   () {

        List<SlideDirection>  listForReturn = new List<SlideDirection>();
            // The two diagonal cuts come in this order, so a caller reading by position gets
            // bottom-left-to-top-right first.
            listForReturn.Add(SlideDirection.BotLeftToTopRight);
            listForReturn.Add(SlideDirection.TopLeftToBotRight);
        return listForReturn;}
    //------------------------------------------------------- 
    static int    Orange_Size     = 2;
    static int    Nb_Slices_Orange= 2;
    static bool   _Cuttable       = true;
    static bool   _Peelable       = true;
    static bool   _Mixable        = false;
    static bool   _Raspable       = false;
    static bool   _OvenCookable    = false;

    public static bool    OvenCookable     {get { return _OvenCookable;}}
    public static bool    Peelable          {get { return _Peelable;}}
    public static bool    Raspable          {get { return _Raspable;}}
    public static bool    Mixable           {get { return _Mixable;}}
    public static bool    Cuttable          {get { return _Cuttable;}}
}
