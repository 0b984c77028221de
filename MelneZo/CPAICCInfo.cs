/*
 * Reads and writes a host block with a name at offset 0 and 32-bit fields at 16, 20 and 24, and
 * none of them checks Attached first.
 */
using System;
using System.Runtime.InteropServices;
namespace MelneZo
{
	public class CPAICCInfo : CPAIWrapperBase
	{
		public unsafe string DLUName
		{
			get
			{
				return new string((char*)this.m_Wrapped);
			}
			set
			{
				if (value != null)
				{
					// The limit of 8 is the 16 bytes before offset 16, at two bytes per char.
					Module1.CopyStringTruncated(value, this.m_Wrapped, 8);
				}
			}
		}
		public unsafe int MinStepX
		{
			get
			{
				return *(int*)((byte*)this.m_Wrapped + 16);
			}
			set
			{
				*(int*)((byte*)this.m_Wrapped + 16) = value;
			}
		}
		public unsafe int MinStepY
		{
			get
			{
				return *(int*)((byte*)this.m_Wrapped + 20);
			}
			set
			{
				*(int*)((byte*)this.m_Wrapped + 20) = value;
			}
		}
		public unsafe int Flags
		{
			get
			{
				return *(int*)((byte*)this.m_Wrapped + 24);
			}
			set
			{
				*(int*)((byte*)this.m_Wrapped + 24) = value;
			}
		}
	}
}
