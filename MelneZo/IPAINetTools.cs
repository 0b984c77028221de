namespace MelneZo
{
    /// <summary>
    /// Behaviour of the standard Tools Addin Interface
    /// </summary>
    public interface IPAINetTools
    {
        /// <summary>
        /// nIndex lists the tools; toolInfo is filled in place.
        /// </summary>
        uint GetToolInfo(int nIndex, ref CPAIToolInfo toolInfo);
        uint ExecuteTool(int nIndex, CPAIApplicationTools apptools);
        uint ToolOptimizeLayout(int nIndex, CPAIResource resource, CPAIOptimizeLayout options);
        uint GetTaggingData(int tagFormat, ref CPAITagging data);
    }
}
