namespace MelneZo
{
	public partial class CPAIStringList : CPAIWrapperBase
	{
		/// <summary>
		/// Uses index 0 for the description.
		/// </summary>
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
	}
}
