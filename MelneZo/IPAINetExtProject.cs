namespace MelneZo
{
    /// <summary>
    /// Behaviour of the exch tool's Ext_Project 
    /// </summary>
    public interface IPAINetExtProject
    {
        /// <summary>
        /// Connect binds the project before GetInfo or OpenFiles are used.
        /// </summary>
        uint Connect(CPAIProject project);
        uint GetInfo(CPAIExtProject data);
        uint OpenFiles(string fileId, string targetFolder, int cookie);
        uint Close();
    }
}
