namespace MelneZo
{
    /// <summary>
    /// Types of ctrl rectangles
    /// </summary>
    public enum enmCtrlRectQueryType
    {
        /// <summary>
        /// The query type decides which rectangle GetCtrlRect returns.
        /// </summary>
        GCR_CALC = 0,
        GCR_MINSIZE = 1,
        GCR_OPTSIZE = 2,
        GCR_CHECKSIZE = 3
    }
}
