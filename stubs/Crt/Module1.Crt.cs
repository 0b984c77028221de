// Stand-in for the C runtime and OLE functions that the bridge imported from the native side
// (wcsncpy_s, memmove, SysAllocStringByteLen, delete): managed bodies compiled into MelneZo in
// place of their extern lines, doing the same work over unmanaged memory.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	// wcsncpy_s's count value that asks to copy up to the terminator, cutting the text short to
	// fit the destination.
	private const uint _TRUNCATE = uint.MaxValue;

	// Copies src into dest (size in chars, terminator included); returns 0, or 80 (STRUNCATE)
	// when the text was cut short, or 22 (EINVAL) for a missing buffer.
	public unsafe static int wcsncpy_s(char* dest, uint size, char* src, uint count)
	{
		if (dest == null || size == 0)
		{
			return 22;
		}
		uint n = 0;
		while (n < count && src[n] != '\0' && n < size - 1)
		{
			dest[n] = src[n];
			n++;
		}
		dest[n] = '\0';
		return n < count && src[n] != '\0' ? 80 : 0;
	}

	public unsafe static void* memmove(void* dest, void* src, uint count)
	{
		Buffer.MemoryCopy(src, dest, count, count);
		return dest;
	}

	// A BSTR: a 32-bit byte length before the text and two zero bytes after it.
	public unsafe static char* SysAllocStringByteLen(sbyte* psz, uint len)
	{
		byte* block = (byte*)Marshal.AllocHGlobal((int)len + 6).ToPointer();
		*(uint*)block = len;
		if (psz != null)
		{
			Buffer.MemoryCopy(psz, block + 4, len, len);
		}
		block[len + 4] = 0;
		block[len + 5] = 0;
		return (char*)(block + 4);
	}

	// Frees a block that a wrapper owns (allocated with Marshal.AllocHGlobal).
	public unsafe static void delete(void* p)
	{
		Marshal.FreeHGlobal(new IntPtr(p));
	}
}
