/*
 * Reads and writes a host tool-info block: an 80-char menu name at 0, a 256-char info text at 160,
 * a 32-bit type at 672 and flags at 676. No accessor checks Attached.
 */
using System;
using System.Runtime.InteropServices;
namespace MelneZo
{
	public class CPAIToolInfo : CPAIWrapperBase
	{
		public unsafe string MenuName
		{
			set
			{
				// At most 79 chars and the terminator fit in the 160 bytes.
				Module1.CopyToBuffer((char*)this.m_Wrapped, value, 80);
			}
			get
			{
				return new string((char*)this.m_Wrapped);
			}
		}
		public unsafe string InfoText
		{
			set
			{
				Module1.CopyToBuffer((char*)((byte*)this.m_Wrapped + 160), value, 256);
			}
			get
			{
				return new string((char*)((byte*)this.m_Wrapped + 160));
			}
		}
		public unsafe ToolTypes Type
		{
			get
			{
				return (ToolTypes)(*(int*)((byte*)this.m_Wrapped + 672));
			}
			set
			{
				*(int*)((byte*)this.m_Wrapped + 672) = (int)value;
			}
		}
		public unsafe uint Flags
		{
			get
			{
				// The 32 bits are reinterpreted as unsigned, so a stored -1 reads as 4294967295.
				return (uint)(*(int*)((byte*)this.m_Wrapped + 676));
			}
			set
			{
				*(int*)((byte*)this.m_Wrapped + 676) = (int)value;
			}
		}
	}
}
