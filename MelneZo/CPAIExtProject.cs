/*
 * Wraps a host block with an ID string at offset 0, info text at 512, a user id at 1024 and a
 * 32-bit bundle flag at 1124. Each char limit times two bytes reaches the next field's offset: for
 * example, 50 chars starting at 1024 end at 1124. Unattached getters give null or false, and
 * setters do nothing.
 */
using System;
using System.Runtime.InteropServices;
namespace MelneZo
{
	public class CPAIExtProject : CPAIWrapperBase
	{
		public unsafe string ID
		{
			set
			{
				if (this.Attached)
				{
					Module1.CopyStringTruncated(value, this.m_Wrapped, 256);
				}
			}
			get
			{
				if (!this.Attached)
				{
					return null;
				}
				return new string((char*)this.m_Wrapped);
			}
		}
		public unsafe string InfoText
		{
			set
			{
				if (this.Attached)
				{
					Module1.CopyStringTruncated(value, (byte*)this.m_Wrapped + 512, 256);
				}
			}
			get
			{
				if (!this.Attached)
				{
					return null;
				}
				return new string((char*)((byte*)this.m_Wrapped + 512));
			}
		}
		public unsafe bool IsBundle
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (this.Attached)
				{
					*(int*)((byte*)this.m_Wrapped + 1124) = (value ? 1 : 0);
				}
			}
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Only a stored 1 reads as true.
				return this.Attached && *(int*)((byte*)this.m_Wrapped + 1124) == 1;
			}
		}
		public unsafe string UserId
		{
			set
			{
				if (this.Attached)
				{
					Module1.CopyStringTruncated(value, (byte*)this.m_Wrapped + 1024, 50);
				}
			}
			get
			{
				if (!this.Attached)
				{
					return null;
				}
				return new string((char*)((byte*)this.m_Wrapped + 1024));
			}
		}
	}
}
