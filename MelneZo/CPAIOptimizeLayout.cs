/*
 * Exposes the host block's first 32-bit field as layout flags, and reads OLF_STARTFROMSOURCE when
 * no block is attached.
 */
namespace MelneZo
{
	public class CPAIOptimizeLayout : CPAIWrapperBase
	{
		public unsafe OptimizeLayoutFlags Flags
		{
			get
			{
				if (!this.Attached)
				{
					return OptimizeLayoutFlags.OLF_STARTFROMSOURCE;
				}
				return (OptimizeLayoutFlags)(*(int*)this.m_Wrapped);
			}
			set
			{
				if (this.Attached)
				{
					*(int*)this.m_Wrapped = (int)value;
				}
			}
		}
	}
}
