/*
 * Queries the host string list for its list info, tokens, descriptions, file options and stored
 * files, through the host object found from the wrapped block. Calls that return a block wrap it
 * in a new wrapper, or give null for a zero address.
 */
namespace MelneZo
{
	public partial class CPAIStringList : CPAIWrapperBase
	{
		public string GetDescription()
		{
			return this.GetDescription(0);
		}
		public CPAIListInfo GetListInfo()
		{
			return Wrap<CPAIListInfo>(this.Host<IHostStringList>().GetListInfo());
		}
		public int GetTokenCount()
		{
			return this.Host<IHostStringList>().GetTokenCount();
		}
		public CPAIToken GetToken(int index, bool create)
		{
			return Wrap<CPAIToken>(this.Host<IHostStringList>().GetToken(index, create));
		}
		public string GetDescription(int index)
		{
			return this.Host<IHostStringList>().GetDescription(index);
		}
		public CPAIFileOptions GetFileOptions()
		{
			return Wrap<CPAIFileOptions>(this.Host<IHostStringList>().GetFileOptions());
		}
		/// <summary>
		/// The path of a file stored with CPAICustomFile.StoreResFile, or null.
		/// </summary>
		public string GetResFile(CPAIAddIn addin, enmResFileStoreType type, string name)
		{
			return this.Host<IHostStringList>().GetResFile(type, name);
		}
	}
}
