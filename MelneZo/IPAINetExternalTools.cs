namespace MelneZo
{
    /// <summary>
    /// Behaviour of the Tools 
    /// </summary>
    public interface IPAINetExternalTools
    {
        /// <summary>
        /// This returns an external project handler for openId.
        /// </summary>
        IPAINetExtProject ToolOpenExtProject(string openId);
    }
}
