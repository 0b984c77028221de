namespace MelneZo
{
    /// <summary>
    /// Token text query flags
    /// </summary>
    public enum TokenTextType
    {
        /// <summary>
        /// The low bits pick which text is meant; UseEscSeq (0x100) is OR'ed on top of them.
        /// </summary>
        GTT_Source = 0x000,
        GTT_Trans = 0x001,
        GTT_Comment = 0x002,
        GTT_TransComment = 0x003,
        GTT_UseEscSeq = 0x100
    }
}
