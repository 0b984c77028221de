using System.IO;
using System.Windows.Forms;

namespace MelneZo
{
	// Wrappers of the host's objects that the interfaces name. Each one wraps an IPAI* block; the
	// members that a job calls forward to the host's object (HostInterfaces.cs).
	public partial class CPAIAddIn : CPAIWrapperBase
	{
		public string GetDataFolder()
		{
			return this.Host<IHostAddIn>().GetDataFolder();
		}
		public object GetProperty(string name)
		{
			return this.Host<IHostAddIn>().GetProperty(name);
		}
		public int SetProperty(string name, int value)
		{
			return this.Host<IHostAddIn>().SetProperty(name, value);
		}
	}
	public partial class CPAIImport : CPAIWrapperBase { }
	public partial class CPAIExportOptions : CPAIWrapperBase { }
	public partial class CPAIResData : CPAIWrapperBase
	{
		public byte[] GetMem()
		{
			return this.Host<IHostResData>().GetMem();
		}
		/// <summary>
		/// Writes the data into a new temporary file, whose path comes back in filename.
		/// </summary>
		public int WriteToFile(ref string filename)
		{
			filename = Path.GetTempFileName();
			File.WriteAllBytes(filename, this.GetMem());
			return 0;
		}
		/// <summary>
		/// Replaces the data with the file's bytes.
		/// </summary>
		public int ReadFromFile(string filename)
		{
			return this.Host<IHostResData>().SetMem(File.ReadAllBytes(filename));
		}
	}
	public partial class CPAITokenSelection : CPAIWrapperBase
	{
		public int GetCount()
		{
			return this.Host<IHostTokenSelection>().GetCount();
		}
		/// <summary>
		/// The selection's token at index; tokenIndex gets its index in the resource.
		/// </summary>
		public CPAIToken GetToken(int index, ref int tokenIndex, bool create)
		{
			return Wrap<CPAIToken>(this.Host<IHostTokenSelection>().GetToken(index, out tokenIndex));
		}
	}
	public partial class CPAIResourceEditor : CPAIWrapperBase
	{
		/// <summary>
		/// Whether the editor shows the source or the target.
		/// </summary>
		public PropSelectionType GetCurrentDisplay()
		{
			return this.Host<IHostResourceEditor>().GetCurrentDisplay();
		}
		public int SetChild(Control child, bool fill)
		{
			return this.Host<IHostResourceEditor>().SetChild(child, fill);
		}
		public CPAIStringList GetStringList()
		{
			return Wrap<CPAIStringList>(this.Host<IHostResourceEditor>().GetStringList());
		}
		/// <summary>
		/// Selects the resource's token at index in the editor.
		/// </summary>
		public int Select(int index, bool select)
		{
			return this.Host<IHostResourceEditor>().Select(index, select);
		}
	}
	public partial class CPAIProject : CPAIWrapperBase { }
	public partial class CPAITokenCheck : CPAIWrapperBase { }
	public partial class CPAITranslations : CPAIWrapperBase { }
	public partial class CPAISpellCheckResult : CPAIWrapperBase { }
	public partial class CPAITokenSegments : CPAIWrapperBase { }
	public partial class CPAIPropertyDefinitions : CPAIWrapperBase { }
}
