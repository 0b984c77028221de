namespace MelneZo
{
    /// <summary>
    /// Behaviour of the Addin_Segmenter
    /// </summary>
    public interface IPAINetSegmenter
    {
        /// <summary>
        /// The segments are written into the supplied object; Destroy frees the segmenter.
        /// </summary>
        uint MakeSegments(CPAIToken token, enmParsingTypes action, CPAITokenSegments segments);
        uint Destroy();
    }
}
