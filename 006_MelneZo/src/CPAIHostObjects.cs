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
	public partial class CPAIResData : CPAIWrapperBase { }
	public partial class CPAITokenSelection : CPAIWrapperBase { }
	public partial class CPAIResourceEditor : CPAIWrapperBase { }
	public partial class CPAIProject : CPAIWrapperBase { }
	public partial class CPAITokenCheck : CPAIWrapperBase { }
	public partial class CPAITranslations : CPAIWrapperBase { }
	public partial class CPAISpellCheckResult : CPAIWrapperBase { }
	public partial class CPAITokenSegments : CPAIWrapperBase { }
	public partial class CPAIPropertyDefinitions : CPAIWrapperBase { }
}
