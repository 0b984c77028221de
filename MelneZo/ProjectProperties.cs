namespace MelneZo
{
    /// <summary>
    /// Project and project settings property ids
    /// </summary>
    public enum ProjectProperties
    {
        /// <summary>
        /// Project property ids are negative, from -1 to -5.
        /// </summary>
        ALLOWSETUP = -3,
        EXPORTED = -4,
        EXPORT_ID = -5,
        NAME = -2,
        FOLDER = -1
    };
}
