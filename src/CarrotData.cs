/*
 * Static preparation traits for the carrot: it can be cut and grated but not mixed, peeled or oven
 * cooked, and it carries a size value and a slice count of nine. Slice_Mode expands that count
 * into the swipe directions a cutting step expects.
 */
using System.Collections.Generic;

public static class CarrotData {
    #region Data
    static int Carrot_Size = 6;
    static int Nb_Slices_Carrot = 9;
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

    public static int Size { get => Carrot_Size; }

    public static int NbSlices { get => Nb_Slices_Carrot; }
    #endregion

    #region Constructor
    /// <summary>
    /// Returns a new list holding Nb_Slices_Carrot Vertical entries, nine with the current value,
    /// so every cut is a vertical swipe.
    /// </summary>
    public static List<SlideDirection> Slice_Mode()
    {
        List<SlideDirection> sliceMode = new List<SlideDirection>();
        for (int i =0; i < Nb_Slices_Carrot; i++)
        {
            sliceMode.Add(SlideDirection.Vertical);
        }
        return sliceMode;
    } 
    #endregion
}
