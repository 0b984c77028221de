namespace MelneZo
{
    public enum SubAddInAction
    {
        /// <summary>
        /// Parses an external file (e.g. an HTML file) extracting all translatable content
        /// </summary>
        Parse = 0,

        /// <summary>
        /// This action is executed when an external project file has been changed by
        /// a translator. This action can be used to re-generate a possibly existing
        /// HTML file with the translated content
        /// </summary>
        Generate = 1
    }
}
