/*
 * Exposes two 256-char strings at offsets 0 and 512, each 512 bytes at two bytes per char, and a
 * 32-bit flags field right after them at 1024. No accessor checks Attached.
 */
namespace MelneZo
{
	public class CPAICustomParserData : CPAIWrapperBase
	{
		public unsafe string FileExt
		{
			get
			{
				return new string((char*)this.m_Wrapped);
			}
			set
			{
				Module1.CopyToBuffer((char*)this.m_Wrapped, value, 256);
			}
		}
		public unsafe string FileDesc
		{
			get
			{
				return new string((char*)((byte*)this.m_Wrapped + 512));
			}
			set
			{
				Module1.CopyToBuffer((char*)((byte*)this.m_Wrapped + 512), value, 256);
			}
		}
		public unsafe int Flags
		{
			get
			{
				return *(int*)((byte*)this.m_Wrapped + 1024);
			}
			set
			{
				*(int*)((byte*)this.m_Wrapped + 1024) = value;
			}
		}
	}
}
