/*
 * Wraps a host block holding a 32-bit read-only flag at offset 0 and a 256-char message from
 * offset 4. Unattached getters give null or false, and setters then write nothing.
 */
using System;
using System.Runtime.InteropServices;
namespace MelneZo
{
	public class CPAINotifyOpenExtFiles : CPAIWrapperBase
	{
		public unsafe string Message
		{
			get
			{
				if (!this.Attached)
				{
					return null;
				}
				return new string((char*)((byte*)this.m_Wrapped + 4));
			}
			set
			{
				if (this.Attached)
				{
					Module1.CopyStringTruncated(value, (byte*)this.m_Wrapped + 4, 256);
				}
			}
		}
		public unsafe bool ReadOnly
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.Attached && *(int*)this.m_Wrapped == 1;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (this.Attached)
				{
					*(int*)this.m_Wrapped = (value ? 1 : 0);
				}
			}
		}
	}
}
