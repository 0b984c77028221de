using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.CodeDom.Compiler;


/// <summary>
/// Serializable so a copy can be passed to another AppDomain.
/// </summary>
[Serializable]
unsafe internal class DomainWorker
{
    public DomainWorker()
    {
    }
    
    /// <summary>
    /// Pointers are held as nint, so 64-bit addresses fit.
    /// </summary>
    public nint CustomFile;
    public nint AppTools;
    public nint AddIn;
    public nint SourceFile;
    public nint SuccessPtr;
    public nint ConfigPath;
    public nint CallBackPtr;
    public nint DataPtr;
    public int Action;

    /// <summary>
    /// Parses the source file with the action for the host's custom file and application tools.
    /// </summary>
    public int Run()
    {
        NetParser parser = new NetParser((ushort*)SourceFile, Action, (MelneZo.IPAICustomFile*)CustomFile, (MelneZo.IPAIApplicationTools*)AppTools);
        return parser.ParseFile();
    }
}
