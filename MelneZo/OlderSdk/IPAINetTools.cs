namespace MelneZo
{
    /// <summary>
    /// Interface implementation Tools (optional) (QUASATOTypes = External Tools) 
    /// </summary>
    public interface IPAINetTools
    {
       /// <summary>
        /// get informatition about optional (external) tool
        /// </summary>
        /// <param name="nIndex">zero based index of external tool (relates to calling index of call)</param>
        /// <param name="toolInfo">out: CPAIToolInfo</param>
        uint GetToolInfo(int nIndex, ref CPAIToolInfo toolInfo);

        /// <summary>
        /// Called if the user selects an external tool menu item
        /// </summary>
        /// <param name="nIndex">zero based index of external tool</param>
        /// <param name="apptools">in: Application Tools</param>
        /// <returns>0 or error if any</returns>
        uint ExecuteTool(int nIndex, CPAIApplicationTools apptools);

        /// <summary>
        /// Begin/Completed the layout optimization for the expanded controls of 
        /// a dialog box resource
        /// </summary>
        /// <param name="nIndex">zero based index of external tool (relates to calling index of call)</param>
        /// <param name="resource">reference to resource being handled</param>
        /// <param name="options">layout optimization options</param>
        /// <returns>zero if ok or error value</returns>
        uint ToolOptimizeLayout(int nIndex, CPAIResource resource,
           CPAIOptimizeLayout options);

    }
}
