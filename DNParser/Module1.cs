using System;

partial class Module1
{
	// The ATL string, PE-resource and Delphi helpers and the native imports they use are called
	// by nothing here; they stay out of the build.
#if NATIVE_HELPERS
	public unsafe static void AfxSetResourceHandle(HINSTANCE__* hInstResource)
	{
		*(int*)((int)AfxGetModuleState() + 12) = (int)hInstResource;
	}

	public unsafe static void AppendStringPair(CStringListContainer* s, ushort* id, ushort* value, byte** buffer, int* bufferlen, int* blocklen)
	{
		if (*(int*)buffer == 0)
		{
			*(int*)buffer = (int)malloc(1000);
			*blocklen = 1000;
			*bufferlen = 0;
		}
		int bufferlen2 = (int)wcslen(id) * 2 + (int)wcslen(value) * 2 + 4 + *bufferlen;
		if (bufferlen2 > *blocklen)
		{
			int newblocklen = (int)((bufferlen2 / 1000 + 1) * 1000);
			*(int*)buffer = (int)realloc((void*)(*(int*)buffer), (uint)newblocklen);
			*blocklen = newblocklen;
		}
		int len = (int)wcslen(id) * 2 + 2;
		memmove((void*)(*(int*)buffer + *bufferlen), id, (uint)len);
		*bufferlen = *bufferlen + len;
		len = (int)wcslen(value) * 2 + 2;
		memmove((void*)(*(int*)buffer + *bufferlen), value, (uint)len);
		*bufferlen = *bufferlen + len;
	}

	public unsafe static int ReadStringPair(CStringListContainer* s, ushort** id, ushort** value, byte* buffer, int bufferlen)
	{
		if (buffer != null)
		{
			ushort* ptr = *((ushort**)((int)s + 20));
			if (ptr != null && !((int)ptr - (int)buffer >= bufferlen))
			{
				*((ushort**)id) = ptr;
				int num = *(int*)((int)s + 20) + (int)wcslen((ushort*)ptr) * 2 + 2;
				*((int*)((int)s + 20)) = num;
				*((ushort**)value) = (ushort*)num;
				*(int*)((int)s + 20) = *(int*)((int)s + 20) + (int)wcslen(*((ushort**)value)) * 2 + 2;
				return 1;
			}
		}
		return 0;
	}

	public unsafe static CStringListContainer* InitializeContainer(CStringListContainer* s)
	{
		*(int*)s = 0;
		*(int*)((int)s + 24) = 0;
		*(int*)((int)s + 28) = 0;
		*(int*)((int)s + 16) = 0;
		*(int*)((int)s + 4) = 0;
		*(int*)((int)s + 8) = 0;
		*(int*)((int)s + 12) = 0;
		return s;
	}

	public unsafe static void ReleaseContainer(CStringListContainer* s)
	{
		ushort* ptr = *((ushort**)((int)s + 4));
		if (ptr != null)
		{
			free(ptr);
		}
		if (*(int*)s == 0)
		{
			ushort* ptr2 = *((ushort**)((int)s + 24));
			if (ptr2 != null)
			{
				free(ptr2);
			}
		}
	}

	public unsafe static void AttachBuffer(CStringListContainer* s, byte* buffer, int bufferlen)
	{
		if (*(int*)s == 0)
		{
			ushort* ptr = *((ushort**)((int)s + 24));
			if (ptr != null)
			{
				free(ptr);
			}
		}
		*(int*)s = 1;
		*((int*)((int)s + 24)) = (int)buffer;
		*(int*)((int)s + 28) = bufferlen;
	}

	public unsafe static void WriteResources(CStringListContainer* s, System.Resources.IResourceWriter iwriter)
	{
		*(int*)((int)s + 20) = *(int*)((int)s + 24);
		for (;;)
		{
			ushort* ptr = *((ushort**)((int)s + 24));
			if (ptr == null)
			{
				break;
			}
			ushort* ptr2 = *((ushort**)((int)s + 20));
			if (ptr2 == null || (int)ptr2 - (int)ptr >= *(int*)((int)s + 28))
			{
				break;
			}
			ushort* ptr3 = ptr2;
			*(int*)((int)s + 20) = *(int*)((int)s + 20) + (int)wcslen(ptr3) * 2 + 2;
			ushort* ptr4 = *((ushort**)((int)s + 20));
			*(int*)((int)s + 20) = *(int*)((int)s + 20) + (int)wcslen(ptr4) * 2 + 2;
			string resourceName;
			string value;
			resourceName= new string((char *)ptr3);
            value = new string((char*)ptr4);
            iwriter.AddResource(resourceName, value);
		}
	}

	public unsafe static int IndexOfAnyChar(ATL.CString* s, ushort* pszCharSet)
	{
		ushort* ptr = wcspbrk((ushort*)*(ushort**)s, pszCharSet);
		int result;
		if (ptr == null)
		{
			result = -1;
		}
		else
		{
			result = (int)((int)ptr - *(int*)s >> 1);
		}
		return result;
	}

	public unsafe static ATL.CString* AssignBuffer(ATL.CString* s, ushort* pch, int nLength, ATL.IAtlStringMgr* pStringMgr)
	{
		AssignChars((ATL.CStringHandle*)s, pch, nLength, pStringMgr);
		return s;
	}

	public unsafe static void AttachData(ATL.CStringHandle* s, ATL.CStringData* pData)
	{
		*((ATL.CStringData**)s) = (ATL.CStringData*)((int)pData + 16);
	}

	public unsafe static void* GetDataPointer(ATL.CStringData* s)
	{
		return (void*)((int)s + 16);
	}

	public static void ThrowOutOfMemory()
	{
		ThrowHResult(-2147024882);
	}

	public unsafe static ATL.CStringData* GetDataHeader(ATL.CStringHandle* s)
	{
		return (ATL.CStringData*)(*(int*)s - 16);
	}

	public unsafe static int FormatWideString(ushort* pszBuffer, ushort* pszFormat, sbyte* args)
	{
		return vswprintf(pszBuffer, pszFormat, args);
	}

	public unsafe static ushort* PrepareBuffer(ATL.CStringHandle* s, int nMinBufferLength)
	{
		ATL.CStringData* ptr = (ATL.CStringData*)(*(int*)s - 16);
		if ((1 - *(int*)((int)ptr + 12) | *(int*)((int)ptr + 8) - nMinBufferLength) < 0)
		{
			ReallocateBuffer(s, nMinBufferLength);
		}
		return *((ushort**)s);
	}

	public unsafe static ushort* ReserveLength(ATL.CStringHandle* s, int nLength)
	{
		ATL.CStringData* ptr = (ATL.CStringData*)(*(int*)s - 16);
		if ((1 - *(int*)((int)ptr + 12) | *(int*)((int)ptr + 8) - nLength) < 0)
		{
			ReallocateBuffer(s, nLength);
		}
		return *((ushort**)s);
	}

	public unsafe static void ReallocateBuffer(ATL.CStringHandle* s, int nLength)
	{
		ATL.CStringData* ptr = (ATL.CStringData*)(*(int*)s - 16);
		int num = *(int*)((int)ptr + 4);
		if (num > nLength)
		{
			nLength = num;
		}
		if (*(int*)((int)ptr + 12) > 1)
		{
			CloneBuffer(s, nLength);
		}
		else
		{
			int num2 = *(int*)((int)ptr + 8);
			if (num2 < nLength)
			{
				int num3 = num2;
				if (num3 > 1024)
				{
					num3 += 1024;
				}
				else
				{
					num3 <<= 1;
				}
				if (num3 < nLength)
				{
					num3 = nLength;
				}
				ResizeBuffer(s, num3);
			}
		}
	}

	public unsafe static bool IsShared(ATL.CStringData* s)
	{
		return *(int*)((int)s + 12) > 1;
	}

	public unsafe static int CountFormattedLength(ushort* pszFormat, sbyte* args)
	{
		return _vscwprintf(pszFormat, args);
	}

	public static void ThrowHResult(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	public unsafe static ATL.CString* AssignString(ATL.CString* s, ATL.CString* strSrc)
	{
		ATL.CStringData* ptr = CloneData((ATL.CStringData*)(*(int*)strSrc - 16));
		*((ATL.CStringData**)s) = (ATL.CStringData*)((int)ptr + 16);
		return s;
	}

	public unsafe static ATL.CStringHandle* AssignFromHandle(ATL.CStringHandle* s, ATL.CStringHandle* strSrc)
	{
		ATL.CStringData* ptr = (ATL.CStringData*)(*(int*)strSrc - 16);
		*((ATL.CStringData**)s) = (ATL.CStringData*)((int)CloneData(ptr) + 16);
		return s;
	}

	public unsafe static bool IsLocked(ATL.CStringData* s)
	{
		return *(int*)((int)s + 12) < 0;
	}

	public unsafe static void AddRef(ATL.CStringData* s)
	{
		InterlockedIncrement((int*)((int)s + 12));
	}

	public unsafe static ushort* GetBufferPointer(ATL.CStringHandle* s)
	{
		return *((ushort**)s);
	}

	public unsafe static ushort* FindFirstOfChars(ushort* pszBlock, ushort* pszMatch)
	{
		return wcspbrk(pszBlock, pszMatch);
	}

	public unsafe static ATL.CString* CopyString(ATL.CString* s, ATL.CString* strSrc)
	{
		CopyHandle((ATL.CStringHandle*)s, (ATL.CStringHandle*)strSrc);
		return s;
	}

	public unsafe static void CopyChars(ushort* pchDest, ushort* pchSrc, int nChars)
	{
		memmove(pchDest, pchSrc, (uint)(nChars << 1));
	}

	public unsafe static int LoadStringResource(ATL.CString* s, uint nID)
	{
		HINSTANCE__* ptr = AfxFindStringResourceHandle(nID);
		if (ptr == null)
		{
			return 0;
		}
		return LoadStringResource(s, ptr, nID);
	}

	public unsafe static HINSTANCE__* FindStringResourceModule(uint nID)
	{
		return AfxFindStringResourceHandle(nID);
	}

	public unsafe static ATL.ATLSTRINGRESOURCEIMAGE* FindStringResourceImage(HINSTANCE__* hInstance, uint id)
	{
		HRSRC__* ptr = FindResourceW(hInstance, (ushort*)(ushort)((id >> 4) + 1U), (ushort*)6);
		if (ptr == null)
		{
			return null;
		}
		return LoadStringResourceImage(hInstance, ptr, id);
	}

	public unsafe static int SafeLength(ushort* pszSrc, int nLength)
	{
		return nLength;
	}

	public unsafe static ATL.IAtlStringMgr* GetStringManager()
	{
		return AfxGetStringManager();
	}

	public unsafe static ushort* GetStringPointer(ATL.CStringHandle* s)
	{
		return *((ushort**)s);
	}

	public unsafe static ushort* ConvertTcharToWide(ushort* lp)
	{
		return lp;
	}

	public static uint GetFormatVersion()
	{
		return 3U;
	}

	public unsafe static void* InterlockedExchangePointer(void** pp, void* pNew)
	{
		return (void*)InterlockedExchange((int*)pp, (int)pNew);
	}

	public unsafe static CResFile* ResetHandle(CResFile* s)
	{
		*((void**)s) = null;
		return s;
	}

	public unsafe static void CloseFile(CResFile* s)
	{
		void* ptr = *((void**)s);
		if (ptr != null)
		{
			CloseHandle(ptr);
		}
		*((void**)s) = null;
	}

	public unsafe static uint GetFilePosition(CResFile* s)
	{
		return SetFilePointer(*((void**)s), 0, null, 1U);
	}

	public unsafe static int OpenFile(CResFile* s, ushort* filename, int forwriting)
	{
		void* ptr = *((void**)s);
		if (ptr != null)
		{
			CloseHandle(ptr);
		}
		*((void**)s) = null;
		CResFile* s2 = s;
		ushort* filename2 = filename;
		int value;
		if (forwriting == 0)
		{
			value = 0;
		}
		else
		{
			value = 1073741824;
		}
		*(void**)s2 = CreateFileW(filename2, (uint)(value | int.MinValue), 1U, null, 3U, 128U, null);
		GetLastError();
		int result;
		if (*(int*)s == -1)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	public unsafe static void ReleaseFile(CResFile* s)
	{
		void* ptr = *((void**)s);
		if (ptr != null)
		{
			CloseHandle(ptr);
		}
		*((void**)s) = null;
	}

	public unsafe static _IMAGE_RESOURCE_DIRECTORY_ENTRY* GetDirectoryEntry(ResourceData* s, uint ad, uint idx)
	{
		return (_IMAGE_RESOURCE_DIRECTORY_ENTRY*)((int)(idx * 8U) + *(int*)((int)s + 540) + 16 + (int)ad);
	}

	public unsafe static _IMAGE_RESOURCE_DIRECTORY* GetDirectory(ResourceData* s, uint ad)
	{
		return (_IMAGE_RESOURCE_DIRECTORY*)(*(int*)((int)s + 540) + (int)ad);
	}

	public unsafe static _IMAGE_RESOURCE_DATA_ENTRY* GetDataEntry(ResourceData* s, uint ad)
	{
		return (_IMAGE_RESOURCE_DATA_ENTRY*)(*(int*)((int)s + 540) + (int)ad);
	}

	public unsafe static _IMAGE_RESOURCE_DIR_STRING_U* GetDirectoryString(ResourceData* s, uint ad)
	{
		return (_IMAGE_RESOURCE_DIR_STRING_U*)(*(int*)((int)s + 540) + *(int*)((int)s + 500) + (int)ad);
	}

	public unsafe static sbyte* GetDataBuffer(ResourceData* s, uint ad)
	{
		return (sbyte*)(*(int*)((int)s + 540) + *(int*)((int)s + 508) + (int)ad);
	}

	public unsafe static uint AlignUp(ResourceData* s, uint val, uint align)
	{
		return (align + val - 1U) / align * align;
	}

	public unsafe static ResourceData* InitializeResourceData(ResourceData* s)
	{
		*(int*)((int)s + 496) = 0;
		*(int*)((int)s + 500) = int.MaxValue;
		*(int*)((int)s + 504) = 0;
		*(int*)((int)s + 508) = int.MaxValue;
		*(int*)((int)s + 512) = 0;
		*(int*)((int)s + 516) = 0;
		*(int*)((int)s + 536) = 0;
		*(int*)((int)s + 524) = 0;
		return s;
	}

	public unsafe static void ReleaseResourceData(ResourceData* s)
	{
		ushort* ptr = (ushort*)(*(int*)((int)s + 524));
		if (ptr != null)
		{
			free(ptr);
		}
		void* ptr2 = (void*)(*(int*)((int)s + 536));
		if (ptr2 != null)
		{
			GlobalFree(ptr2);
		}
	}

	public unsafe static int AllocateResource(ResourceData* s, ushort* filename, uint memsize, uint virtualaddress, int delexist)
	{
		*(int*)((int)s + 528) = (int)memsize;
		*(int*)((int)s + 532) = (int)memsize;
		*(int*)((int)s + 12) = (int)virtualaddress;
		*(int*)((int)s + 520) = delexist;
		*(int*)((int)s + 524) = (int)_wcsdup(filename);
		uint align = (uint)(*(int*)((int)s + 4));
		*(int*)((int)s + 16) = *(int*)((int)s + 16) - (int)((memsize + align - 1U) / align * align);
		void* ptr = GlobalAlloc(322U, (uint)(*(int*)((int)s + 528)));
		*(int*)((int)s + 536) = (int)ptr;
		int result;
		if (ptr != null)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	public unsafe static int InsertSpace(ResourceData* s, uint offset, int increment)
	{
		int num = *(int*)((int)s + 532);
		uint num2 = (uint)(num + increment);
		uint num3 = *(uint*)s;
		uint num4 = (num2 + num3 - 1U) / num3 * num3;
		if (num4 <= (uint)(*(int*)((int)s + 528)))
		{
			if (offset != 0U)
			{
				sbyte* ptr = (sbyte*)(*(int*)((int)s + 540) + (int)offset);
				int num5 = num - (int)offset;
				if (num5 >= 0)
				{
					memmove(ptr + increment, ptr, (uint)num5);
				}
			}
			*(int*)((int)s + 532) = *(int*)((int)s + 532) + increment;
		}
		else
		{
			GlobalUnlock(*(HGLOBAL__**)((int)s + 536));
			void* ptr2 = GlobalReAlloc(*(void**)((int)s + 536), (uint)((int)num4), 2U);
			if (ptr2 == null)
			{
				GetLastError();
				*(int*)((int)s + 540) = (int)GlobalLock(*(HGLOBAL__**)((int)s + 536));
				SetLastError(12U);
				return 0;
			}
			*(int*)((int)s + 536) = (int)ptr2;
			int num6 = (int)GlobalLock(ptr2);
			*(int*)((int)s + 540) = (int)num6;
			if (offset != 0U)
			{
				sbyte* ptr3 = (sbyte*)(num6 + (int)offset);
				int num7 = *(int*)((int)s + 532) - (int)offset;
				if (num7 >= 0)
				{
					memmove(ptr3 + increment, ptr3, (uint)num7);
				}
			}
			*(int*)((int)s + 528) = (int)num4;
			*(int*)((int)s + 532) = (int)num2;
		}
		return 1;
	}

	public unsafe static void OpenGapInData(ResourceData* s, uint offset, int size)
	{
		sbyte* ptr = (sbyte*)(*(int*)((int)s + 540) + (int)offset);
		int num = *(int*)((int)s + 532) - (int)offset;
		if (num >= 0)
		{
			memmove(ptr + size, ptr, (uint)num);
		}
	}

	public unsafe static void OpenGapInTree(ResourceData* s, uint offset, int size)
	{
		sbyte* ptr = (sbyte*)(*(int*)((int)s + 540) + (int)offset);
		int num = *(int*)((int)s + 496) - (int)offset;
		if (num >= 0)
		{
			memmove(ptr + size, ptr, (uint)num);
		}
	}

	public unsafe static void OpenGapInStrings(ResourceData* s, uint offset, int delta)
	{
		sbyte* ptr = (sbyte*)(*(int*)((int)s + 540) + *(int*)((int)s + 508) + (int)offset);
		sbyte* ptr2 = ptr + delta;
		int num = *(int*)((int)s + 512) - (int)offset;
		if (num >= 0)
		{
			if (delta < 0)
			{
				memmove(ptr, ptr - delta, (uint)(num + delta));
			}
			else
			{
				memmove(ptr2, ptr, (uint)num);
			}
		}
	}

	public unsafe static int ReserveTreeSpace(ResourceData* s, int increment)
	{
		if (increment < 0)
		{
			return 0;
		}
		if (increment == 0)
		{
			int num = *(int*)((int)s + 500);
			increment = num - *(int*)((int)s + 496);
			uint num2 = (uint)num;
			sbyte* ptr = (sbyte*)(*(int*)((int)s + 540) + (int)num2);
			int num3 = *(int*)((int)s + 532) - (int)num2;
			if (num3 >= 0)
			{
				memmove(ptr - increment, ptr, (uint)num3);
			}
			*(int*)((int)s + 500) = *(int*)((int)s + 500) - increment;
			*(int*)((int)s + 508) = *(int*)((int)s + 508) - increment;
			return 1;
		}
		int num4 = *(int*)((int)s + 500);
		if ((uint)(*(int*)((int)s + 496) + increment) >= (uint)num4)
		{
			if (InsertSpace(s, (uint)num4, 4096) == 0)
			{
				return 0;
			}
			*(int*)((int)s + 500) = *(int*)((int)s + 500) + 4096;
			*(int*)((int)s + 508) = *(int*)((int)s + 508) + 4096;
		}
		return 1;
	}

	public unsafe static int ReserveStringSpace(ResourceData* s, int increment)
	{
		if (increment < 0)
		{
			return 0;
		}
		if (increment == 0)
		{
			uint num = (uint)(*(int*)((int)s + 504));
			uint num2 = (uint)(*(int*)((int)s + 500));
			uint num3 = num2 + num & 3U;
			if (num3 > 0U)
			{
				*(int*)((int)s + 504) = (int)(num - num3) + 4;
			}
			int num4 = *(int*)((int)s + 508);
			increment = num4 - *(int*)((int)s + 504) - (int)num2;
			uint num5 = (uint)num4;
			sbyte* ptr = (sbyte*)(*(int*)((int)s + 540) + (int)num5);
			int num6 = *(int*)((int)s + 532) - (int)num5;
			if (num6 >= 0)
			{
				memmove(ptr - increment, ptr, (uint)num6);
			}
			*(int*)((int)s + 508) = *(int*)((int)s + 508) - increment;
			return 1;
		}
		int num7 = *(int*)((int)s + 508);
		if ((uint)(*(int*)((int)s + 504) + *(int*)((int)s + 500) + increment) >= (uint)num7)
		{
			if (InsertSpace(s, (uint)num7, 4096) == 0)
			{
				return 0;
			}
			*(int*)((int)s + 508) = *(int*)((int)s + 508) + 4096;
		}
		return 1;
	}

	public unsafe static int ReserveDataSpace(ResourceData* s, int increment)
	{
		if (increment < 0)
		{
			return 1;
		}
		if (increment != 0)
		{
			return ((uint)(*(int*)((int)s + 512) + *(int*)((int)s + 508) + increment) < (uint)(*(int*)((int)s + 532)) || InsertSpace(s, 0U, (int)((uint)(increment + 4095) >> 12) * 4096) != 0) ? 1 : 0;
		}
		uint num = (uint)(*(int*)((int)s + 508) + *(int*)((int)s + 512));
		*(int*)((int)s + 532) = (int)num;
		uint num2 = *(uint*)s;
		*(int*)((int)s + 528) = (int)((num2 + num - 1U) / num2 * num2);
		return 1;
	}

	public unsafe static uint AddResourceDirectory(ResourceData* s)
	{
		if (ReserveTreeSpace(s, 16) == 0)
		{
			return 1U;
		}
		_IMAGE_RESOURCE_DIRECTORY* ptr = (_IMAGE_RESOURCE_DIRECTORY*)(*(int*)((int)s + 540) + *(int*)((int)s + 496));
		*(int*)ptr = 0;
		*(int*)((int)ptr + 4) = time(null);
		*(short*)((int)ptr + 8) = 1;
		*(short*)((int)ptr + 10) = 0;
		*(short*)((int)ptr + 12) = 0;
		*(short*)((int)ptr + 14) = 0;
		int num = *(int*)((int)s + 496);
		uint result = (uint)num;
		*(int*)((int)s + 496) = num + 16;
		return result;
	}

	public unsafe static void RelocateDataEntries(ResourceData* s, uint fixaddress, int delta)
	{
		_IMAGE_RESOURCE_DIRECTORY* ptr = (_IMAGE_RESOURCE_DIRECTORY*)(*(int*)((int)s + 540));
		ushort num = (ushort)(*(ushort*)((int)ptr + 14) + *(ushort*)((int)ptr + 12));
		ushort num2 = 0;
		if (0 < num)
		{
			_IMAGE_RESOURCE_DIRECTORY_ENTRY* ptr2 = (_IMAGE_RESOURCE_DIRECTORY_ENTRY*)((int)ptr + 16);
			do
			{
				int num3 = *(int*)((int)s + 540) + (*(int*)(num2 * 8 + (int)ptr2 + 4) & int.MaxValue);
				_IMAGE_RESOURCE_DIRECTORY* ptr3 = (_IMAGE_RESOURCE_DIRECTORY*)num3;
				_IMAGE_RESOURCE_DIRECTORY_ENTRY* ptr4 = (_IMAGE_RESOURCE_DIRECTORY_ENTRY*)(num3 + 16);
				ushort num4 = 0;
				if (0 < *(ushort*)((int)ptr3 + 14) + *(ushort*)((int)ptr3 + 12))
				{
					do
					{
						int num5 = *(int*)((int)s + 540) + (*(int*)((int)num4 * 8 + (int)ptr4 + 4) & int.MaxValue);
						_IMAGE_RESOURCE_DIRECTORY* ptr5 = (_IMAGE_RESOURCE_DIRECTORY*)num5;
						ushort num6 = 0;
						if (0U < *(ushort*)((int)ptr5 + 14))
						{
							_IMAGE_RESOURCE_DIRECTORY_ENTRY* ptr6 = (_IMAGE_RESOURCE_DIRECTORY_ENTRY*)(num5 + 16);
							do
							{
								_IMAGE_RESOURCE_DATA_ENTRY* ptr7 = (_IMAGE_RESOURCE_DATA_ENTRY*)(*(int*)((int)num6 * 8 + (int)ptr6 + 4) + *(int*)((int)s + 540));
								uint num7 = (uint)(*(int*)ptr7);
								if (num7 > fixaddress)
								{
									*(int*)ptr7 = (int)num7 + delta;
								}
								num6 += 1;
							}
							while ((uint)num6 < (uint)(*(ushort*)((int)ptr5 + 14)));
						}
						num4 += 1;
					}
					while (num4 < *(ushort*)((int)ptr3 + 14) + *(ushort*)((int)ptr3 + 12));
				}
				num2 += 1;
			}
			while (num2 < *(ushort*)((int)ptr + 14) + *(ushort*)((int)ptr + 12));
		}
	}

	public unsafe static uint AddDirectoryEntry(ResourceData* s, uint offset, uint pos, ushort* name, uint offsetToDir, int isdir)
	{
		if (ReserveTreeSpace(s, 8) == 0)
		{
			return 1U;
		}
		uint result = 0U;
		if ((uint)name > 65535U)
		{
			result = AddDirectoryString(s, name);
			if (result == 1U)
			{
				return 1U;
			}
		}
		int num = *(int*)((int)s + 540);
		int num2 = (int)(pos * 8U) + num + 16 + (int)offset;
		int num3 = num2 - num;
		sbyte* ptr = (sbyte*)(num + num3);
		int num4 = *(int*)((int)s + 496) - num3;
		if (num4 >= 0)
		{
			memmove(ptr + 8, ptr, (uint)num4);
		}
		*(int*)num2 = 0;
		if ((uint)name > 65535U)
		{
			*(int*)num2 = (int)result | int.MinValue;
		}
		else
		{
			*(short*)num2 = (short)name;
		}
		*(int*)((int)s + 496) = *(int*)((int)s + 496) + 8;
		*(int*)(num2 + 4) = (isdir << 31 | (int)offsetToDir & int.MaxValue);
		ShiftDirectoryOffsets(s, (uint)(num2 - *(int*)((int)s + 540)), 8);
		return (uint)(*(int*)(num2 + 4) & int.MaxValue);
	}

	public unsafe static uint AddDataEntry(ResourceData* s)
	{
		if (ReserveTreeSpace(s, 16) == 0)
		{
			return 1U;
		}
		_IMAGE_RESOURCE_DATA_ENTRY* ptr = (_IMAGE_RESOURCE_DATA_ENTRY*)(*((int*)((int)s + 540)) + *((int*)((int)s + 496)));
		*((int*)ptr) = *((int*)((int)s + 512));
		*((int*)((int)ptr + 4)) = 0;
		*((int*)((int)ptr + 8)) = 0;
		*((int*)((int)ptr + 12)) = 0;
		int num = *((int*)((int)s + 496));
		uint result = (uint)num;
		*((int*)((int)s + 496)) = num + 16;
		return result;
	}

	public unsafe static uint WriteResourceData(ResourceData* s, uint dataentry, void* data, uint size)
	{
		_IMAGE_RESOURCE_DATA_ENTRY* ptr = (_IMAGE_RESOURCE_DATA_ENTRY*)((int)dataentry + *((int*)((int)s + 540)));
		uint num = (uint)(*((int*)((int)ptr + 4)));
		uint num2 = (uint)(*((int*)ptr));
		*((int*)((int)ptr + 4)) = (int)size;
		int num3 = ((int)((uint)((int)size + 3) >> 2) - (int)((uint)((int)num + 3) >> 2)) << 2;
		if (num3 != 0)
		{
			if (ReserveDataSpace(s, num3) == 0)
			{
				return 1U;
			}
			OpenGapInStrings(s, num2, num3);
			if ((int)num2 != *((int*)((int)s + 512)))
			{
				RelocateDataEntries(s, num2, num3);
			}
			*((int*)((int)s + 512)) = *((int*)((int)s + 512)) + num3;
		}
		memmove((void*)(*((int*)((int)s + 508)) + (int)num2 + *((int*)((int)s + 540))), data, size);
		return 0U;
	}

	public unsafe static int ResetResourceData(ResourceData* s)
	{
		*(int*)((int)s + 496) = 0;
		*(int*)((int)s + 500) = 0;
		*(int*)((int)s + 504) = 0;
		*(int*)((int)s + 508) = 0;
		*(int*)((int)s + 512) = 0;
		*(int*)((int)s + 516) = 0;
		*(int*)((int)s + 532) = 0;
		int result;
		if (AddResourceDirectory(s) == 1U)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	public unsafe static int CompareEntryName(ResourceData* s, _IMAGE_RESOURCE_DIRECTORY_ENTRY* dentry, ushort* tempname)
	{
		int num = *(int*)dentry;
		int num2 = (int)((num & int.MaxValue) + *(int*)((int)s + 540) + *(int*)((int)s + 500));
		ushort* ptr = (ushort*)num2;
		uint num3 = *(ushort*)ptr;
		int i = 0;
		if (0U < num3)
		{
			ushort* ptr2 = (ushort*)(num2 + 2);
			while ((uint)i < num3)
			{
				if (*(ushort*)ptr2 != *(ushort*)((int)i * 2 + (int)tempname))
				{
					int b = i * 2;
					return *(ushort*)((int)ptr + b + 2) - *(ushort*)(b + (int)tempname);
				}
				i++;
				ptr2++;
			}
		}
		return *(ushort*)ptr - (int)wcslen(tempname);
	}

	public unsafe static uint FindEntryByName(ResourceData* s, _IMAGE_RESOURCE_DIRECTORY_ENTRY* dentry, ushort* tempname, uint num)
	{
		uint num2 = 0U;
		_IMAGE_RESOURCE_DIRECTORY_ENTRY* ptr = dentry;
		while (num2 < num && CompareEntryName(s, ptr, tempname) < 0)
		{
			num2 += 1U;
			ptr = (_IMAGE_RESOURCE_DIRECTORY_ENTRY*)((int)ptr + 8);
		}
		return num2;
	}

	public unsafe static int CompareEntryId(ResourceData* s, _IMAGE_RESOURCE_DIRECTORY_ENTRY* dentry, ushort id)
	{
		return (int)(*(ushort*)dentry - id);
	}

	public unsafe static uint FindEntryById(ResourceData* s, _IMAGE_RESOURCE_DIRECTORY_ENTRY* dentry, ushort id, uint num)
	{
		uint num2 = 0U;
		while (num2 < num && *(ushort*)((int)(num2 * 8U) + (int)dentry) - (int)id < 0)
		{
			num2 += 1U;
		}
		return num2;
	}

	public unsafe static void RebaseDirectory(ResourceData* s, _IMAGE_RESOURCE_DIRECTORY* irdir, int namesbase, int resbase)
	{
		_IMAGE_RESOURCE_DIRECTORY_ENTRY* ptr = (_IMAGE_RESOURCE_DIRECTORY_ENTRY*)((int)irdir + 16);
		ushort num = 0;
		if (0 < (int)(*(ushort*)((int)irdir + 14)) + (int)(*(ushort*)((int)irdir + 12)))
		{
			do
			{
				uint num2 = (uint)(*(int*)ptr);
				if ((num2 & 2147483648U) != 0U)
				{
					*(int*)ptr = ((int)num2 + namesbase ^ (int)num2) & int.MaxValue ^ (int)num2;
				}
				uint num3 = (uint)(*(int*)((int)ptr + 4));
				if ((num3 & 2147483648U) != 0U)
				{
					RebaseDirectory(s, (_IMAGE_RESOURCE_DIRECTORY*)((int)(num3 & 2147483647U) + *(int*)((int)s + 540)), namesbase, resbase);
				}
				else
				{
					_IMAGE_RESOURCE_DATA_ENTRY* ptr2 = (_IMAGE_RESOURCE_DATA_ENTRY*)(*((int*)((int)s + 540)) + (int)num3);
					*((int*)ptr2) = (int)(*((int*)ptr2)) + resbase;
				}
				ptr = (_IMAGE_RESOURCE_DIRECTORY_ENTRY*)((int)ptr + 8);
				num += 1;
			}
			while (num < *(ushort*)((int)irdir + 14) + *(ushort*)((int)irdir + 12));
		}
	}

	public unsafe static void MeasureDirectory(ResourceData* s, _IMAGE_RESOURCE_DIRECTORY* irdir)
	{
		_IMAGE_RESOURCE_DIRECTORY_ENTRY* ptr = (_IMAGE_RESOURCE_DIRECTORY_ENTRY*)((int)irdir + 16);
		ushort num = 0;
		if (0 < (int)(*(ushort*)((int)irdir + 14)) + (int)(*(ushort*)((int)irdir + 12)))
		{
			do
			{
				uint num2 = (uint)(*((int*)((int)s + 540)));
				uint num3 = (uint)((int)ptr - (int)num2 + 8);
				uint num4 = (uint)(*((int*)((int)s + 496)));
				uint num5;
				if (num4 > num3)
				{
					num5 = num4;
				}
				else
				{
					num5 = num3;
				}
				*((int*)((int)s + 496)) = (int)num5;
				uint num6 = (uint)(*((int*)ptr));
				if ((num6 & 2147483648U) != 0U)
				{
					uint num7 = num6 & int.MaxValue;
					ushort* ptr2 = (ushort*)(num7 + num2);
					uint num8 = (uint)(*((int*)((int)s + 500)));
					uint num9;
					if (num8 < num7)
					{
						num9 = num8;
					}
					else
					{
						num9 = num7;
					}
					*((int*)((int)s + 500)) = (int)num9;
					*((int*)((int)s + 504)) = *((int*)((int)s + 504)) + (*(ushort*)ptr2 * 2 + 2);
				}
				uint num10 = (uint)(*((int*)((int)ptr + 4)));
				if ((num10 & 2147483648U) != 0U)
				{
					MeasureDirectory(s, (_IMAGE_RESOURCE_DIRECTORY*)((num10 & 2147483647U) + num2));
				}
				else
				{
					uint num11;
					if (num5 > num10 + 16U)
					{
						num11 = num5;
					}
					else
					{
						num11 = num10 + 16U;
					}
					*((int*)((int)s + 496)) = (int)num11;
					_IMAGE_RESOURCE_DATA_ENTRY* ptr3 = (_IMAGE_RESOURCE_DATA_ENTRY*)((int)num2 + *((int*)((int)ptr + 4)));
					uint num12 = (uint)(*((int*)((int)s + 12)));
					uint num13 = (uint)(*((int*)ptr3)) - num12;
					uint num14 = (uint)(*((int*)((int)s + 508)));
					uint num15;
					if (num14 < num13)
					{
						num15 = num14;
					}
					else
					{
						num15 = num13;
					}
					*((int*)((int)s + 508)) = (int)num15;
					*((int*)((int)s + 512)) = (int)((uint)(*((int*)((int)s + 512)) + *(int*)((int)ptr3 + 4) + 3) >> 2 << 2);
					uint num16 = (uint)(*((int*)ptr3));
					uint num17 = (uint)(*((int*)((int)s + 516)));
					uint num18;
					if (num17 > (uint)((int)(num16 - num12) + *(int*)((int)ptr3 + 4)))
					{
						num18 = num17;
					}
					else
					{
						num18 = num16 - num12 + (uint)(*((int*)((int)ptr3 + 4)));
					}
					*((int*)((int)s + 516)) = (int)num18;
				}
				ptr = (_IMAGE_RESOURCE_DIRECTORY_ENTRY*)((int)ptr + 8);
				num += 1;
			}
			while (num < *(ushort*)((int)irdir + 14) + *(ushort*)((int)irdir + 12));
		}
	}

	public unsafe static void ComputeShifts(ResourceData* s, uint oldsize, int* fileshift, int* memshift)
	{
		uint num = (uint)(*((int*)((int)s + 528)));
		uint num2 = (uint)(*((int*)s));
		int num3 = (int)(num - (oldsize + num2 - 1U) / num2 * num2);
		*((int*)fileshift) = num3;
		uint num4 = (uint)(*((int*)((int)s + 4)));
		*(int*)memshift = (int)((uint)((int)oldsize + (num3 + (int)num4) - 1) / num4 * num4 - (oldsize + num4 - 1U) / num4 * num4);
	}

	public unsafe static int FindNextOffset(ResourceData* s)
	{
		int num = 0;
		if (*((int*)((int)s + 24)) != 0)
		{
			uint num2 = (uint)(*((int*)((int)s + 380)));
			_IMAGE_DATA_DIRECTORY* ptr = (_IMAGE_DATA_DIRECTORY*)((int)s + 364);
			uint num3 = 16U;
			do
			{
				uint num4 = (uint)(*((int*)ptr));
				if (num4 > num2 && (num == 0 || num > (int)num4))
				{
					num = (int)num4;
				}
				ptr = (_IMAGE_DATA_DIRECTORY*)((int)ptr + 8);
				num3 -= 1U;
			}
			while (num3 > 0U);
		}
		else
		{
			uint num5 = (uint)(*(int*)((int)s + 140));
			_IMAGE_DATA_DIRECTORY* ptr2 = (_IMAGE_DATA_DIRECTORY*)((int)s + 124);
			uint num6 = 16U;
			do
			{
				uint num7 = (uint)(*((int*)ptr2));
				if (num7 > num5 && (num == 0 || num > (int)num7))
				{
					num = (int)num7;
				}
				ptr2 = (_IMAGE_DATA_DIRECTORY*)((int)ptr2 + 8);
				num6 -= 1U;
			}
			while (num6 > 0U);
		}
		return num;
	}

	public unsafe static int ReplaceResource(ResourceData* s, ushort* type, ushort* name, ushort lang, void* data, uint size)
	{
		int result = 0;
		void* ptr = (void*)(*(int*)((int)s + 536));
		if (ptr == null)
		{
			return 0;
		}
		int num = (int)GlobalLock(ptr);
		*(int*)((int)s + 540) = num;
		if (num == 0)
		{
			return 0;
		}
		uint num2 = FindOrAddEntry(s, 0U, type, 0);
		if (num2 != 1U)
		{
			uint num3 = FindOrAddEntry(s, num2, name, 0);
			if (num3 != 1U)
			{
				uint num4 = FindOrAddEntry(s, num3, (ushort*)lang, 1);
				if (num4 != 1U && WriteResourceData(s, num4, data, size) != 1U)
				{
					result = 1;
				}
			}
		}
		void* hGlobal = (void*)(*(int*)((int)s + 536));
		GlobalUnlock(hGlobal);
		return result;
	}

	public unsafe static _IMAGE_SECTION_HEADER* FindNextSection(ResourceData* s, _IMAGE_SECTION_HEADER* ish, uint secoffet)
	{
		uint num = 2147483647U;
		_IMAGE_SECTION_HEADER* result = null;
		uint num2 = (uint)(*(int*)((int)s + 8));
		if (0U < num2)
		{
			_IMAGE_SECTION_HEADER* ptr = (_IMAGE_SECTION_HEADER*)((int)ish + 20);
			uint num3 = num2;
			do
			{
				uint num4 = (uint)(*((int*)ptr));
				if (num4 > secoffet && num4 < num)
				{
					num = num4;
					result = (_IMAGE_SECTION_HEADER*)((int)ptr - 20);
				}
				ptr = (_IMAGE_SECTION_HEADER*)((int)ptr + 40);
				num3 -= 1U;
			}
			while (num3 > 0U);
		}
		return result;
	}

	public unsafe static int AdjustSections(ResourceData* s, _IMAGE_SECTION_HEADER* ish, _IMAGE_SECTION_HEADER* rsec, int fshift, int mshift)
	{
		int num = 0;
		uint num2 = 0U;
		if (0U < (uint)(*(int*)((int)s + 8)))
		{
			_IMAGE_SECTION_HEADER* ptr = (_IMAGE_SECTION_HEADER*)((int)rsec + 20);
			_IMAGE_SECTION_HEADER* ptr2 = (_IMAGE_SECTION_HEADER*)((int)ish + 20);
			do
			{
				uint num3 = (uint)(*((int*)ptr2));
				if (num3 > (uint)(*((int*)ptr)))
				{
					*((int*)ptr2) = (int)num3 + fshift;
					num = 1;
				}
				if ((int)ptr2 - 20 == (int)rsec)
				{
					*((int*)((int)ptr2 - 4)) = *(int*)((int)ptr2 - 4) + fshift;
					uint num4 = (uint)(*((int*)((int)ptr2 - 4)));
					*((int*)((int)ptr2 - 12)) = (int)num4;
					num = 1;
				}
				num2 += 1U;
				ptr2 = (_IMAGE_SECTION_HEADER*)((int)ptr2 + 40);
			}
			while (num2 < (uint)(*((int*)((int)s + 8))));
		}
		if (*((int*)((int)s + 24)) != 0)
		{
			uint num5 = (uint)(*((int*)((int)s + 396)));
			if (num5 > (uint)(*((int*)((int)rsec + 20))))
			{
				*((int*)((int)s + 396)) = (int)num5 + fshift;
				num = 1;
			}
		}
		else
		{
			uint num6 = (uint)(*((int*)((int)s + 156)));
			if (num6 > (uint)(*((int*)((int)rsec + 20))))
			{
				*((int*)((int)s + 156)) = (int)num6 + fshift;
				num = 1;
			}
		}
		if (num == 0)
		{
			return 0;
		}
		num2 = 0U;
		if (0U < (uint)(*(int*)((int)s + 8)))
		{
			_IMAGE_SECTION_HEADER* ptr3 = (_IMAGE_SECTION_HEADER*)((int)rsec + 12);
			_IMAGE_SECTION_HEADER* ptr4 = (_IMAGE_SECTION_HEADER*)((int)ish + 12);
			do
			{
				uint num7 = (uint)(*((int*)ptr4));
				if (num7 > (uint)(*((int*)ptr3)))
				{
					*((int*)ptr4) = (int)num7 + mshift;
				}
				num2 += 1U;
				ptr4 = (_IMAGE_SECTION_HEADER*)((int)ptr4 + 40);
			}
			while (num2 < (uint)(*((int*)((int)s + 8))));
		}
		return num;
	}

	public unsafe static _IMAGE_RESOURCE_DATA_ENTRY* FindDataEntry(ResourceData* s, void* hUpdate, ushort* type, ushort* name, ushort lang)
	{
		if (*(int*)((int)hUpdate + 536) == 0)
		{
			return null;
		}
		int num = (int)GlobalLock(*(HGLOBAL__**)((int)hUpdate + 536));
		*(int*)((int)hUpdate + 540) = (int)num;
		if (num == 0)
		{
			return null;
		}
		uint num2 = FindOrAddEntry((ResourceData*)hUpdate, 0U, (ushort*)2, 0);
		if (num2 == 1U)
		{
			return null;
		}
		uint num3 = FindOrAddEntry((ResourceData*)hUpdate, num2, (ushort*)20505, 0);
		if (num3 == 1U)
		{
			return null;
		}
		uint num4 = FindOrAddEntry((ResourceData*)hUpdate, num3, (ushort*)lang, 1);
		if (num4 == 1U)
		{
			return null;
		}
		return (_IMAGE_RESOURCE_DATA_ENTRY*)((int)num4 + *(int*)((int)hUpdate + 540));
	}

	public unsafe static void* LTBeginUpdateResource(ushort* filename, int delexist, int @internal)
	{
		useSystemApi = 0;
		ResourceData* ptr = (ResourceData*)@new(544U);
		bool flag2 = false;
		ResourceData* result;
		try
		{
			if (ptr != null)
			{
				*(int*)((int)ptr + 496) = 0;
				*(int*)((int)ptr + 500) = int.MaxValue;
				*(int*)((int)ptr + 504) = 0;
				*(int*)((int)ptr + 508) = int.MaxValue;
				*(int*)((int)ptr + 512) = 0;
				*(int*)((int)ptr + 516) = 0;
				*(int*)((int)ptr + 536) = 0;
				*(int*)((int)ptr + 524) = 0;
				result = ptr;
				flag2 = true;
			}
			else
			{
				result = null;
				flag2 = true;
			}
		}
		finally
		{
			if (!flag2)
			{
				delete((void*)ptr);
			}
		}
		if (LoadResourceFile(result, filename, delexist) != 0)
		{
			return (void*)result;
		}
		if (result != null)
		{
			uint num = (uint)(*((int*)((int)result + 524)));
			if (num != 0U)
			{
				free((void*)num);
			}
			uint num2 = (uint)(*((int*)((int)result + 536)));
			if (num2 != 0U)
			{
				GlobalFree((void*)num2);
			}
			delete((void*)result);
		}
		return null;
	}

	public unsafe static void* FreeResourceData(ResourceData* s, uint ad)
	{
		uint num = (uint)(*((int*)((int)s + 524)));
		if (num != 0U)
		{
			free((void*)num);
		}
		uint num2 = (uint)(*((int*)((int)s + 536)));
		if (num2 != 0U)
		{
			GlobalFree((void*)num2);
		}
		if ((ad & 1U) != 0U)
		{
			delete((void*)s);
		}
		return (void*)s;
	}

	public unsafe static int LTUpdateResource(void* hUpdate, ushort* type, ushort* name, ushort lang, void* data, uint size)
	{
		int result;
		if (useSystemApi != 0)
		{
			result = UpdateResourceW(hUpdate, type, name, lang, data, size);
		}
		else
		{
			result = ReplaceResource((ResourceData*)hUpdate, type, name, lang, data, size);
		}
		return result;
	}

	public unsafe static int LTEndUpdateResource(void* hUpdate, int discard)
	{
		int result;
		if (useSystemApi != 0)
		{
			result = EndUpdateResourceW(hUpdate, discard);
		}
		else
		{
			result = WriteResourceFile((ResourceData*)hUpdate, discard);
			if (hUpdate != null)
			{
				uint num = (uint)(*((int*)((int)hUpdate + 524)));
				if (num != 0U)
				{
					free((void*)num);
				}
				uint num2 = (uint)(*((int*)((int)hUpdate + 536)));
				if (num2 != 0U)
				{
					GlobalFree((void*)num2);
				}
				delete((void*)hUpdate);
			}
		}
		return result;
	}

	public unsafe static int GetDelphiVersion(ushort* filename, uint* delphiVersion, byte** codedata, int* codesize, int* offsetrecalc)
	{
		ResourceData* ptr = (ResourceData*)@new(544U);
		bool flag2 = false;
		ResourceData* ptr2;
		try
		{
			if (ptr != null)
			{
				*(int*)((int)ptr + 496) = 0;
				*(int*)((int)ptr + 500) = int.MaxValue;
				*(int*)((int)ptr + 504) = 0;
				*(int*)((int)ptr + 508) = int.MaxValue;
				*(int*)((int)ptr + 512) = 0;
				*(int*)((int)ptr + 516) = 0;
				*(int*)((int)ptr + 536) = 0;
				*(int*)((int)ptr + 524) = 0;
				ptr2 = ptr;
				flag2 = true;
			}
			else
			{
				ptr2 = null;
				flag2 = true;
			}
		}
		finally
		{
			if (!flag2)
			{
				delete((void*)ptr);
			}
		}
		uint result = ReadDelphiVersion(ptr2, filename, delphiVersion, codedata, codesize, offsetrecalc);
		if (ptr2 != null)
		{
			uint num = (uint)(*((int*)((int)ptr2 + 524)));
			if (num != 0U)
			{
				free((void*)num);
			}
			uint num2 = (uint)(*((int*)((int)ptr2 + 536)));
			if (num2 != 0U)
			{
				GlobalFree((void*)num2);
			}
			delete((void*)ptr2);
		}
		return (int)result;
	}

	public unsafe static ushort* ConvertWideToTchar(ushort* lp)
	{
		return lp;
	}

	public unsafe static ATL.CFileTimeSpan* CopyTimeSpan(ATL.CFileTimeSpan* s, ATL.CFileTimeSpan* span)
	{
		*(long*)s = *(long*)span;
		return s;
	}

	public unsafe static CDumpContext* AssignDumpContext(CDumpContext* s, CDumpContext* dcSrc)
	{
		return s;
	}

	public unsafe static int mywcsncpy(ushort* dest, ushort* source, int maxlen)
	{
		int num = 0;
		ushort* ptr = source;
		if (*source != 0)
		{
			int num2 = maxlen - 1;
			while (num < num2)
			{
				*(ushort*)((int)num * 2 + (int)dest) = *(ushort*)ptr;
				ptr++;
				num++;
				if (*(ushort*)ptr == 0)
				{
					break;
				}
			}
		}
		*(ushort*)((int)num * 2 + (int)dest) = 0;
		return (*(ushort*)ptr != 0) ? 0 : 1;
	}

	public unsafe static int stringendswith(ushort* source, ushort* substring)
	{
		int num = (int)wcslen(source);
		int num2 = (int)wcslen(substring);
		return (num2 != 0 && num2 <= num) ? ((wcsicmp((ushort*)((num - num2) * 2 + (int)source), substring) == 0) ? 1 : 0) : 0;
	}

#endif

	public static string GetResType(string filename)
	{
		int dot = filename.LastIndexOf('.');
		if (dot < 0)
		{
			throw new ParseException();
		}
		return filename.Substring(dot + 1);
	}

	public static string GetResName(string filename)
	{
		int dot = filename.LastIndexOf('.');
		if (dot < 0)
		{
			throw new ParseException();
		}
		if (GetLangID(filename) != 0)
		{
			dot = filename.LastIndexOf('.', dot - 1);
			if (dot < 0)
			{
				throw new ParseException();
			}
		}
		int separator = filename.LastIndexOf('\\', dot - 1);
		if (separator < 0)
		{
			separator = filename.LastIndexOf('/', dot - 1);
		}
		return filename.Substring(separator + 1, dot - separator - 1);
	}

	/// <summary>
	/// The language of a file from the culture part of its name, the part before the extension:
	/// 1031 for "Form1.de-DE.resx", 7 for "Lib.Strings.de.resources"; 0 where that part names no
	/// culture.
	/// </summary>
	public static int GetLangID(string filename)
	{
		string[] parts = filename.Substring(filename.LastIndexOfAny(new char[] { '\\', '/' }) + 1).Split('.');
		if (parts.Length < 3)
		{
			return 0;
		}
		try
		{
			int lcid = System.Globalization.CultureInfo.GetCultureInfo(parts[parts.Length - 2]).LCID;
			// The invariant culture (127) and names the system only knows as custom cultures
			// (4096) are no language.
			return (lcid == 127 || lcid == 4096) ? 0 : lcid;
		}
		catch (ArgumentException)
		{
			return 0;
		}
	}

#if NATIVE_HELPERS
	[System.Runtime.InteropServices.DllImport("DelphiDLL8.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int ExtractResources(ushort* p0, int p1, IPAICustomFile* p2,
	    IPAIApplicationTools* p3, void* p4, void* p5);

	[System.Runtime.InteropServices.DllImport("mfc80u.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

	[System.Runtime.InteropServices.DllImport("DelphiDLL8.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int DllMain(void* p0, uint p1, void* p2);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern void __security_init_cookie();

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern void __security_check_cookie();

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void* memmove(void* p0, void* p1, uint p2);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void* realloc(void* p0, uint p1);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe uint wcslen(ushort* p0);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void* malloc(uint p0);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void free(void* p0);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern int __CxxQueryExceptionSize();

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int __CxxDetectRethrow(void* p0);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[System.Runtime.InteropServices.DllImport("oleaut32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int VariantClear(tagVARIANT* p0);

	[System.Runtime.InteropServices.DllImport("oleaut32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void VariantInit(tagVARIANT* p0);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int InterlockedExchange(int* p0, int p1);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern uint GetACP();

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern uint GetThreadLocale();

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int GetVersionExW(_OSVERSIONINFOW* p0);

	[System.Runtime.InteropServices.DllImport("mfc80u.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern void AfxThrowOleException(int p0);

	[System.Runtime.InteropServices.DllImport("mfc80u.dll", ExactSpelling = true,
		CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern void AfxThrowMemoryException();

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void* LockResource(void* p0);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe HRSRC__* FindResourceW(HINSTANCE__* p0, ushort* p1, ushort* p2);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int InterlockedIncrement(int* p0);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int InterlockedDecrement(int* p0);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true,
		CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe ushort* wcspbrk(ushort* p0, ushort* p1);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int _vscwprintf(ushort* p0, sbyte* p1);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true,
		CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int vswprintf(ushort* p0, ushort* p1, sbyte* p2);

	[System.Runtime.InteropServices.DllImport("mfc80u.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe HINSTANCE__* AfxFindStringResourceHandle(uint p0);

	[System.Runtime.InteropServices.DllImport("mfc80u.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void* _set_new_handler(uint p0);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe uint SetFilePointer(void* p0, int p1, int* p2, uint p3);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int FlushFileBuffers(void* p0);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int SetEndOfFile(void* p0);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int CloseHandle(void* p0);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void* GlobalFree(void* p0);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void* GlobalAlloc(uint p0, uint p1);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true,
		CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe ushort* _wcsdup(ushort* p0);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern void SetLastError(uint p0);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true,
		CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int stricmp(sbyte* p0, sbyte* p1);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true,
		CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void delete(void* p0);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern int toupper(int p0);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern uint GetLastError();

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void* CreateFileW(ushort* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void* GlobalLock(void* p0);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void* GlobalReAlloc(void* p0, uint p1, uint p2);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int GlobalUnlock(void* p0);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true,
		CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int time(int* p0);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int lstrlenW(ushort* p0);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe void* @new(uint p0);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int EndUpdateResourceW(void* p0, int p1);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int UpdateResourceW(void* p0, ushort* p1, ushort* p2, ushort p3, void* p4, uint p5);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true,
		CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int wcsicmp(ushort* p0, ushort* p1);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true,
		CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe ushort* wcsrchr(ushort* p0, ushort p1);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true,
		CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe ushort* wcscpy(ushort* p0, ushort* p1);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true,
		CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe ushort* wcsstr(ushort* p0, ushort* p1);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true,
		CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int wcscmp(ushort* p0, ushort* p1);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, ushort* p4, int p5);

	[System.Runtime.InteropServices.DllImport("ole32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe HRSRC__* FindResourceExW(HINSTANCE__* p0, ushort* p1, ushort* p2, ushort p3);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int lstrlenA(sbyte* p0);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int FreeLibrary(HINSTANCE__* p0);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe HINSTANCE__* LoadLibraryExW(ushort* p0, void* p1, uint p2);

	[System.Runtime.InteropServices.DllImport("msvcr80.dll", ExactSpelling = true,
		CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.PreserveSig()]
	public static extern unsafe int CrtDllMain(void* p0, uint p1, void* p2);



#endif
}
