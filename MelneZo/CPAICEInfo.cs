/*
 * Maps two 32-bit fields of a host block to enums, the size mode at offset 0 and the flags at 4,
 * without checking Attached.
 */
namespace MelneZo
{
	public class CPAICEInfo : CPAIWrapperBase
	{
		public unsafe enmCustomControlFlags Flags
		{
			get
			{
				return (enmCustomControlFlags)(*(int*)((byte*)this.m_Wrapped + 4));
			}
			set
			{
				*(int*)((byte*)this.m_Wrapped + 4) = (int)value;
			}
		}
		public unsafe enmCustomEditorSizeMode SizeMode
		{
			get
			{
				return (enmCustomEditorSizeMode)(*(int*)this.m_Wrapped);
			}
			set
			{
				*(int*)this.m_Wrapped = (int)value;
			}
		}
	}
}
