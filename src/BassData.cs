/*
 * Holds fixed preparation traits for the bass as static values: it can be cut and grated, but not
 * mixed, peeled or oven cooked. Slice_Mode turns the slice count into the list of swipe directions
 * a cutting step expects, one entry per slice.
 */
using System.Collections.Generic;

public class BassData : UnityEngine.MonoBehaviour
{
    #region Data
    static int Nb_Slices = 4;
    static bool _Cuttable = true;
    static bool _Mixable;
    static bool _Raspable = true;
    static bool _Peelable;
    static bool _OvenCookable;
    #endregion
    #region Getter_Setter
    public static bool OvenCookable { get { return _OvenCookable; } }

    public static bool Peelable { get => _Peelable;}

    public static bool Raspable { get => _Raspable; }

    public static bool Mixable { get => _Mixable; }

    public static bool Cuttable { get => _Cuttable;}
    
    public static int NbSlices { get => Nb_Slices; }
    #endregion

    #region Constructor
    /// <summary>
    /// Builds a new list on each call, so callers get their own list; with Nb_Slices at 4 it
    /// returns four Horizontal entries.
    /// </summary>
    public static List<SlideDirection> Slice_Mode()
    {
        List<SlideDirection> sliceMode = new List<SlideDirection>();
        for (int i = 0; i < Nb_Slices; i++)
        {
            sliceMode.Add(SlideDirection.Horizontal);
        }
        return sliceMode;
    }
    #endregion
}
