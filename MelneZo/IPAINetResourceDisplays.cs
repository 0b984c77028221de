using System.Collections.Generic;

namespace MelneZo
{
    /// <summary>
    /// Behaviour of the Resource Displays interface
    /// </summary>
    public interface IPAINetResourceDisplays
    {
        /// <summary>
        /// The displays list is passed by ref and filled by the add-in.
        /// </summary>
        uint GetResourceDisplays(CPAIResource resource, ref List<CPAIResourceDisplay> displays);
        IPAINetStandardResourceInfo GetStandardResourceInfo(CPAIResource resource, int displayId);
    }
}
