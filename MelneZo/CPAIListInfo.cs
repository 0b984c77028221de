/*
 * Accesses a host list-info block laid out as a 32-bit id at 0, two 16-bit languages at 4 and 6,
 * two 32-bit code pages at 8 and 12, and two 8-char language codes at 16 and 32. Every accessor
 * throws a CPAIException with no error code when the wrapped pointer is null.
 */
using System.Runtime.InteropServices;
namespace MelneZo
{
	public class CPAIListInfo : CPAIWrapperBase
	{
		public unsafe int ID
		{
			get
			{
				PAISTRUCT_LISTINFO* ptr = (PAISTRUCT_LISTINFO*)this.m_Wrapped;
				// The null test also covers a wrapper that was never attached, since Attach
				// ignores a zero pointer and leaves the field null.
				if (ptr == null)
				{
					throw new CPAIException();
				}
				return *(int*)ptr;
			}
			set
			{
				PAISTRUCT_LISTINFO* ptr = (PAISTRUCT_LISTINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					// A setter on a null block throws just as the getter does, and writes nothing.
					throw new CPAIException();
				}
				*(int*)ptr = value;
			}
		}
		public unsafe short Lang1
		{
			get
			{
				PAISTRUCT_LISTINFO* ptr = (PAISTRUCT_LISTINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				// The 16 bits are read unsigned and then cast to short, so a stored 40000 reads as
				// -25536.
				return (short)(*(ushort*)((byte*)ptr + 4));
			}
			set
			{
				PAISTRUCT_LISTINFO* ptr = (PAISTRUCT_LISTINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				*(ushort*)((byte*)ptr + 4) = (ushort)value;
			}
		}
		public unsafe short Lang2
		{
			get
			{
				PAISTRUCT_LISTINFO* ptr = (PAISTRUCT_LISTINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				return (short)(*(ushort*)((byte*)ptr + 6));
			}
			set
			{
				PAISTRUCT_LISTINFO* ptr = (PAISTRUCT_LISTINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				*(ushort*)((byte*)ptr + 6) = (ushort)value;
			}
		}
		public unsafe int CodePage1
		{
			get
			{
				PAISTRUCT_LISTINFO* ptr = (PAISTRUCT_LISTINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				return *(int*)((byte*)ptr + 8);
			}
			set
			{
				PAISTRUCT_LISTINFO* ptr = (PAISTRUCT_LISTINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				*(int*)((byte*)ptr + 8) = value;
			}
		}
		public unsafe int CodePage2
		{
			get
			{
				PAISTRUCT_LISTINFO* ptr = (PAISTRUCT_LISTINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				return *(int*)((byte*)ptr + 12);
			}
			set
			{
				PAISTRUCT_LISTINFO* ptr = (PAISTRUCT_LISTINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				*(int*)((byte*)ptr + 12) = value;
			}
		}
		public unsafe string LangCode1
		{
			set
			{
				PAISTRUCT_LISTINFO* ptr = (PAISTRUCT_LISTINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				// 8 chars are the 16 bytes from offset 16 to 32, where LangCode2 begins.
				Module1.CopyStringTruncated(value, (byte*)ptr + 16, 8);
			}
			get
			{
				PAISTRUCT_LISTINFO* ptr = (PAISTRUCT_LISTINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				return new string((char*)((byte*)ptr + 16));
			}
		}
		public unsafe string LangCode2
		{
			set
			{
				PAISTRUCT_LISTINFO* ptr = (PAISTRUCT_LISTINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				// Likewise, 8 chars starting at 32 end at 48.
				Module1.CopyStringTruncated(value, (byte*)ptr + 32, 8);
			}
			get
			{
				PAISTRUCT_LISTINFO* ptr = (PAISTRUCT_LISTINFO*)this.m_Wrapped;
				if (ptr == null)
				{
					throw new CPAIException();
				}
				return new string((char*)((byte*)ptr + 32));
			}
		}
	}
}
