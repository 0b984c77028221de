namespace MelneZo
{
    /// <summary>
    /// Tag token reference type
    /// </summary>
    public enum TokenReferenceType
    {
        /// <summary>
        /// The values start at 1; 0 is not defined.
        /// </summary>
        Simple = 1,
        Text = 2
    }
}
