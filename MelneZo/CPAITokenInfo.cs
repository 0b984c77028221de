/*
 * Accesses a host token-info block: a 32-bit number and ext number at 0 and 4, a 32-bit in-filer
 * flag at 8, 16-bit resource and control types at 12 and 14, a 120-char info string at 16 and
 * 32-bit flags at 256. Every accessor throws a CPAIException with no error code when the wrapped
 * pointer is null, so a wrapper that was never given a nonzero block always throws.
 */
using System;
using System.Runtime.InteropServices;
namespace MelneZo
{
	public class CPAITokenInfo : CPAIWrapperBase
	{
		public unsafe int Number
		{
			get
			{
				PAISTRUCT_TOKENINFO* ptr = (PAISTRUCT_TOKENINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				return *(int*)ptr;
			}
			set
			{
				PAISTRUCT_TOKENINFO* ptr = (PAISTRUCT_TOKENINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					// A setter on a null block throws too, and writes nothing.
					throw new CPAIException();
				}
				*(int*)ptr = value;
			}
		}
		public unsafe int ExtNumber
		{
			get
			{
				PAISTRUCT_TOKENINFO* ptr = (PAISTRUCT_TOKENINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				return *(int*)((byte*)ptr + 4);
			}
			set
			{
				PAISTRUCT_TOKENINFO* ptr = (PAISTRUCT_TOKENINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				*(int*)((byte*)ptr + 4) = value;
			}
		}
		public unsafe bool InFiler
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				PAISTRUCT_TOKENINFO* ptr = (PAISTRUCT_TOKENINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				// Only a stored 1 is true, so a stored 2 reads as false; the setter writes 1 or 0.
				return *(int*)((byte*)ptr + 8) == 1;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				PAISTRUCT_TOKENINFO* ptr = (PAISTRUCT_TOKENINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				*(int*)((byte*)ptr + 8) = (value ? 1 : 0);
			}
		}
		/// <summary>
		/// Resource type and control type are 16-bit fields: resource type at 12, control type at
		/// 14.
		/// </summary>
		public unsafe enmResType ResType
		{
			get
			{
				PAISTRUCT_TOKENINFO* ptr = (PAISTRUCT_TOKENINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				// Only the two bytes at offset 12 are read, unsigned, so the value lies in 0 to
				// 65535.
				return (enmResType)(*(ushort*)((byte*)ptr + 12));
			}
			set
			{
				PAISTRUCT_TOKENINFO* ptr = (PAISTRUCT_TOKENINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				*(enmResType*)((byte*)ptr + 12) = value;
			}
		}
		public unsafe enmCtrlType CtrlType
		{
			get
			{
				PAISTRUCT_TOKENINFO* ptr = (PAISTRUCT_TOKENINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				// Likewise, only the two bytes at 14 are read, so the control type never reaches
				// into the info string at 16.
				return (enmCtrlType)(*(ushort*)((byte*)ptr + 14));
			}
			set
			{
				PAISTRUCT_TOKENINFO* ptr = (PAISTRUCT_TOKENINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				*(enmCtrlType*)((byte*)ptr + 14) = value;
			}
		}
		public unsafe string Info
		{
			get
			{
				PAISTRUCT_TOKENINFO* ptr = (PAISTRUCT_TOKENINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				// Reads chars from offset 16 up to the first zero char.
				return new string((char*)((byte*)ptr + 16));
			}
			set
			{
				PAISTRUCT_TOKENINFO* ptr = (PAISTRUCT_TOKENINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				// At most 119 chars and the terminator fit between offsets 16 and 256.
				Module1.CopyToBuffer((char*)((byte*)ptr + 16), value, 120);
			}
		}
		public unsafe enmTokenFlags Flags
		{
			get
			{
				PAISTRUCT_TOKENINFO* ptr = (PAISTRUCT_TOKENINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				// The flags begin at 256, right after the 240 bytes of the info string.
				return (enmTokenFlags)(*(int*)((byte*)ptr + 256));
			}
			set
			{
				PAISTRUCT_TOKENINFO* ptr = (PAISTRUCT_TOKENINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				*(int*)((byte*)ptr + 256) = (int)value;
			}
		}
	}
}
