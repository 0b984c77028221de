namespace MelneZo
{
    /// <summary>
    /// Values for the wParam parameter of QUASATO_IsProjectPropertyAvailable routine
    /// </summary>
    public enum PropSelectionType
    {
        /// <summary>
        /// This has the same values as PropSelType, which adds TRN_ORIGINAL (4).
        /// </summary>
        Default = 0,
        Source = 1,
        Target = 2,
        Edit = 3
    }
}
