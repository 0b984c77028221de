/*
 * Declares ParserStub in the DNParser namespace, a public class whose only member is an empty
 * parameterless constructor.
 */
using System.Reflection.Emit;
using System.Resources;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;

namespace DNParser
{
    public class ParserStub
    {
        public ParserStub()
        {
        }
    }
}
