namespace MelneZo
{
    /// <summary>
    /// Behaviour of the Addin_Segmenter
    /// </summary>
    public interface IPAINetSegmentation
    {
        /// <summary>
        /// This returns a segmenter for the given language id.
        /// </summary>
        IPAINetSegmenter GetSegmenter(int langid);
    }
}
