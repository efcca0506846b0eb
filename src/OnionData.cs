/*
 * Static preparation traits for the onion: it can be cut, mixed and peeled but not grated or oven
 * cooked, with a size of ten and a single slice.
 */
using System.Collections.Generic;

public static class OnionData {
    #region Data
    static int Onion_Size = 10;
    static int Nb_Slices_Onion = 1;
    static bool _Cuttable = true;
    static bool _Mixable = true;
    static bool _Raspable;
    static bool _Peelable = true;
    static bool _OvenCookable;
    #endregion
    #region Getter_Setter
    public static bool OvenCookable { get { return _OvenCookable; } }

    public static bool Peelable { get => _Peelable;}

    public static bool Raspable { get => _Raspable; }

    public static bool Mixable { get => _Mixable; }

    public static bool Cuttable { get => _Cuttable;}

    public static int Size { get => Onion_Size; }

    public static int NbSlices { get => Nb_Slices_Onion; }
    #endregion

    #region Constructor
    /// <summary>
    /// It does not loop over the slice count and always returns one Vertical entry, whatever
    /// Nb_Slices_Onion holds.
    /// </summary>
    public static List<SlideDirection> Slice_Mode()
    {
        List<SlideDirection> sliceMode = new List<SlideDirection>();
        sliceMode.Add(SlideDirection.Vertical);
        return sliceMode;
    }
    #endregion
}
