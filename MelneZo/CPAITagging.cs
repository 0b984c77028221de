/*
 * Exposes the host block's first 32-bit field, reading -1 when no block is attached, in which case
 * the setter does nothing.
 */
namespace MelneZo
{
	public class CPAITagging : CPAIWrapperBase
	{
		public unsafe int Buf
		{
			get
			{
				if (!this.Attached)
				{
					return -1;
				}
				return *(int*)this.m_Wrapped;
			}
			set
			{
				if (this.Attached)
				{
					*(int*)this.m_Wrapped = value;
				}
			}
		}
	}
}
