/*
 * Maps the host block's first 32-bit field to a spell-check mode, without checking Attached.
 */
namespace MelneZo
{
	public class CPAISpellCheckData : CPAIWrapperBase
	{
		public unsafe SpellCheckModes Mode
		{
			get
			{
				return (SpellCheckModes)(*(int*)this.m_Wrapped);
			}
			set
			{
				*(int*)this.m_Wrapped = (int)value;
			}
		}
	}
}
