/*
 * Gives typed access to a host data block at fixed byte offsets: a string at 0, a 16-bit mode at
 * 32, 16-bit flags at 34 and a 32-bit tag format at 36. With no block attached, getters return
 * null, MFM_SEPARATE or -1, and setters do nothing.
 */
using System;
using System.Runtime.InteropServices;
namespace MelneZo
{
	public class CExpImpData : CPAIWrapperBase
	{
		public unsafe string Extension
		{
			get
			{
				if (!this.Attached)
				{
					return null;
				}
				return new string((char*)this.m_Wrapped);
			}
			set
			{
				if (this.Attached)
				{
					Module1.CopyStringTruncated(value, this.m_Wrapped, 16);
				}
			}
		}
		public unsafe enmMultiFileMode MultiFileMode
		{
			get
			{
				if (!this.Attached)
				{
					return enmMultiFileMode.MFM_SEPARATE;
				}
				return (enmMultiFileMode)(*(ushort*)((byte*)this.m_Wrapped + 32));
			}
			set
			{
				if (this.Attached)
				{
					*(short*)((byte*)this.m_Wrapped + 32) = (short)value;
				}
			}
		}
		public unsafe int Flags
		{
			get
			{
				if (!this.Attached)
				{
					return -1;
				}
				// The 16-bit field is widened without sign, so real flags lie in 0 to 65535, and
				// -1 can only mean that no block is attached.
				return (int)(*(ushort*)((byte*)this.m_Wrapped + 34));
			}
		}
		public unsafe int TagFormat
		{
			get
			{
				if (!this.Attached)
				{
					return -1;
				}
				return *(int*)((byte*)this.m_Wrapped + 36);
			}
			set
			{
				if (this.Attached)
				{
					*(int*)((byte*)this.m_Wrapped + 36) = value;
				}
			}
		}
	}
}
