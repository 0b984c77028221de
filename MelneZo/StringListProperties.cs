namespace MelneZo
{
    /// <summary>
    /// Available StringList property information
    /// </summary>
    public enum StringListProperties
    {
        /// <summary>
        /// This is the only string list property id at present.
        /// </summary>
        SourceFile = -1
    };
}
