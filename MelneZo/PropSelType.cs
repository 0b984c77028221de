namespace MelneZo
{
    /// <summary>
    /// Values for the wParam parameter of QUASATO_IsProjectPropertyAvailable routine
    /// </summary>
    public enum PropSelType
    {
        /// <summary>
        /// TRN_ORIGINAL (4) is missing from PropSelectionType.
        /// </summary>
        DEFAULT = 0,
        SRC = 1,
        TRN = 2,
        EDIT = 3,
        TRN_ORIGINAL = 4
    }
}
