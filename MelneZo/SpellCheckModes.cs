namespace MelneZo
{
    /// <summary>
    /// Spell check modes 
    /// </summary>
    public enum SpellCheckModes
    {
        /// <summary>
        /// The implicit values 0 to 2 match SPELLCHECK_NONE, QUERY and DIALOG.
        /// </summary>
        NONE,
        QUERY,
        DIALOG
    }
}
