/*
 * Token-check contract: BeginCheckTokens and EndCheckTokens take the same resource and checker as
 * CheckToken, which adds the single token being checked.
 */
namespace MelneZo
{
    /// <summary>
    /// Behaviour of the custom TokenCheck interface
    /// </summary>
    public interface IPAINetTokenCheck
    {
        uint BeginCheckTokens(CPAIResource resource, CPAITokenCheck checker);
        uint CheckToken(CPAIToken token, CPAIResource resource, CPAITokenCheck checker);
        uint EndCheckTokens(CPAIResource resource, CPAITokenCheck checker);
        uint GetCustomCheckOption(int check, ref string text);
    }
}
