using Microsoft.Win32;

namespace MelneZo
{
    /// <summary>
    /// Behaviour of any Add-In within the Elnemex API
    /// 
    /// </summary>
    public interface IPAINetAddInBase
    {
        /// <summary>
        /// The integer results are status codes; the add-in reports its error text through
        /// GetErrorText.
        /// </summary>
        int LoadAddIn();
        int Initialize(CPAIInit init, CPAIApplicationTools apptools, CPAIAddIn addin);
        int Setup(RegistryKey datakey);
        int Exit();
        int GetErrorText(long err, ref string text);
        int AbortFunction(int cookie);
    }
}
