/*
 * Lays out a host init block field by field: a 16-bit language at 0; a registration flag, an
 * add-in type and a style as 32-bit fields at 4, 8 and 12; then four strings; and a 32-bit load
 * type at 1360. Each string's char limit times two bytes ends where the next field starts. No
 * accessor checks Attached, so a block must be attached before use.
 */
using System;
using System.Runtime.InteropServices;
namespace MelneZo
{
	public class CPAIInit : CPAIWrapperBase
	{
		public unsafe bool IsRegistration
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Only a stored 1 reads as true, and the setter writes 1 or 0.
				return *(int*)((byte*)this.m_Wrapped + 4) == 1;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				*(int*)((byte*)this.m_Wrapped + 4) = (value ? 1 : 0);
			}
		}
		public unsafe string Name
		{
			get
			{
				return new string((char*)((byte*)this.m_Wrapped + 16));
			}
			set
			{
				// 80 chars take 160 bytes, so the name ends at 176, where the info text starts.
				Module1.CopyToBuffer((char*)((byte*)this.m_Wrapped + 16), value, 80);
			}
		}
		public unsafe string InfoText
		{
			get
			{
				return new string((char*)((byte*)this.m_Wrapped + 176));
			}
			set
			{
				Module1.CopyToBuffer((char*)((byte*)this.m_Wrapped + 176), value, 256);
			}
		}
		public unsafe string Ident
		{
			get
			{
				return new string((char*)((byte*)this.m_Wrapped + 688));
			}
			set
			{
				Module1.CopyToBuffer((char*)((byte*)this.m_Wrapped + 688), value, 80);
			}
		}
		public unsafe string ReferFile
		{
			get
			{
				return new string((char*)((byte*)this.m_Wrapped + 848));
			}
			set
			{
				Module1.CopyToBuffer((char*)((byte*)this.m_Wrapped + 848), value, 256);
			}
		}
		public unsafe AddinType Type
		{
			get
			{
				return (AddinType)(*(int*)((byte*)this.m_Wrapped + 8));
			}
			set
			{
				IntPtr destination = new IntPtr((byte*)this.m_Wrapped + 8);
				Marshal.WriteInt32(destination, (int)value);
			}
		}
		public unsafe enmQUASATOStyle Style
		{
			get
			{
				return (enmQUASATOStyle)(*(int*)((byte*)this.m_Wrapped + 12));
			}
			set
			{
				IntPtr destination = new IntPtr((byte*)this.m_Wrapped + 12);
				Marshal.WriteInt32(destination, (int)value);
			}
		}
		public unsafe short Language
		{
			get
			{
				// The value is read unsigned and cast back to short, so the 16 bits round-trip
				// with what WriteInt16 stores.
				return (short)(*(ushort*)this.m_Wrapped);
			}
			set
			{
				IntPtr destination = new IntPtr(this.m_Wrapped);
				Marshal.WriteInt16(destination, value);
			}
		}
		public unsafe LoadTypes FirstLoadType
		{
			get
			{
				return (LoadTypes)(*(int*)((byte*)this.m_Wrapped + 1360));
			}
			set
			{
				*(int*)((byte*)this.m_Wrapped + 1360) = (int)value;
			}
		}
	}
}
