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
	}
}
