namespace MelneZo
{
	public partial class CPAIResource : CPAIWrapperBase
	{
		/// <summary>
		/// Returns null instead of calling through when no block is attached.
		/// </summary>
		public object GetProperty(enmDefaultResourceProperties prop)
		{
			if (!this.Attached)
			{
				return null;
			}
			return this.GetProperty((int)prop);
		}
		public object GetProperty(int prop)
		{
			return this.Host<IHostResource>().GetProperty(prop);
		}
		/// <summary>
		/// Null past the last token, unless create asks the host to add it.
		/// </summary>
		public CPAIToken GetToken(int index, bool create)
		{
			return Wrap<CPAIToken>(this.Host<IHostResource>().GetToken(index, create));
		}
	}
}
