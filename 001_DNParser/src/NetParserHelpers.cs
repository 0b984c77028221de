using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;

using System.Runtime.Serialization.Formatters.Binary;
using System.Resources;


unsafe internal partial class NetParser
{

}
