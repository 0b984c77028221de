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
    /// Pointers are held as UInt32, so only 32-bit addresses fit.
    /// </summary>
    public UInt32 CustomFile;
    public UInt32 AppTools;
    public UInt32 AddIn;
    public UInt32 SourceFile;
    public UInt32 SuccessPtr;
    public UInt32 ConfigPath;
    public UInt32 CallBackPtr;
    public UInt32 DataPtr;
    public int Action;
}
