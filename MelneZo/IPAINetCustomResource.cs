namespace MelneZo
{
    /// <summary>
    /// Behaviour of the Elnemex's Custom Resource
    /// </summary>
    public interface IPAINetCustomResource
    {
        /// <summary>
        /// The return values are long status codes, unlike the int codes used by other interfaces.
        /// </summary>
        long RscCheckType(object restype, CPAIResData resdata);
        long RscScan(object restype, CPAIResource resource, CPAIResData resdata, int action);
        long GetCommonTag(int index, ref string tagstr, int reason, int flags);
    }
}
