/*
 * Reads file option properties from the host. Only the enum overload returns null when no block is
 * attached.
 */
namespace MelneZo
{
	public partial class CPAIFileOptions : CPAIWrapperBase
	{
		public object GetProperty(enmFOProperties prop)
		{
			if (!this.Attached)
			{
				return null;
			}
			return this.GetProperty((int)prop);
		}
		public object GetProperty(int prop)
		{
			return this.Host<IHostFileOptions>().GetProperty(prop);
		}
	}
}
