/*
 * Exposes fields of native structures to managed callers. Each class holds a pointer, m_Wrapped,
 * from CPAIWrapperBase, and its properties read and write values at fixed byte offsets from it, so
 * every offset must match the native layout exactly. Strings are read up to their terminator and
 * written through NativeHelpers: CopyString takes the field width in chars and MarshalString a
 * limit in bytes. Classes differ in guarding: some return defaults when not Attached, some throw
 * CPAIException on a null pointer, and some read with no check. The remaining classes narrow the
 * base property calls to typed enums.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using System.Reflection;

namespace MelneZo
{
	/// <summary>
	/// Layout: Extension from byte 0 with a 16-byte limit, MultiFileMode at ushort index 16 (byte
	/// 32) and Flags at ushort index 17 (byte 34). Detached reads give null, MFM_SINGLE or -1, and
	/// detached writes do nothing.
	/// </summary>
	public unsafe class CExpImpData : CPAIWrapperBase
	{
		public string Extension
		{
			get
			{
				if (!this.Attached) return null;
				return new string((char*)m_Wrapped);					
			}
			set
			{
				if (!this.Attached) return;
				NativeHelpers.MarshalString(value, m_Wrapped, 8 *sizeof(char));
			}
		}
		public enmMultiFileMode MultiFileMode
		{
			get
			{
				if (!this.Attached) return enmMultiFileMode.MFM_SINGLE;
				return (enmMultiFileMode) (*((ushort*)m_Wrapped+16) );
			}
			set 
			{
				if (!this.Attached) return;
				*((short*)m_Wrapped+16) = (short)value;
			}
		}
		public int Flags
		{
			get
			{
				if (!this.Attached) return -1;
				// The field is read as unsigned 16 bits, so attached values range 0 to 65535 and
				// -1 can only mean detached.
				return (int)( *((ushort*)m_Wrapped+17) );
			}
		}
	}

	/// <summary>
	/// No Attached or null check here, so every accessor requires m_Wrapped to point at a live
	/// structure. Layout: Language short at byte 0, MainVersion, Type and Style as ints at bytes 4,
	/// 8 and 12, then four char fields from byte 16.
	/// </summary>
	public unsafe class CPAIInit : CPAIWrapperBase
	{
		public string Name
		{
			get
			{
				// Name spans 80 chars, 160 bytes, from byte 16, which is why InfoText starts at
				// 16+160.
				return new string((char*) ((byte*)m_Wrapped+16) );
			}
			set
			{
				NativeHelpers.CopyString((char*)((byte*)m_Wrapped+16), value, 80);
			}
		}
		public string InfoText
		{
			get
			{
				return new string((char*) ((byte*)m_Wrapped +16+160) );
			}
			set
			{
				NativeHelpers.CopyString((char*)((byte*)m_Wrapped +16+160), value, 256);
			}
		}
		public string Ident
		{
			get
			{
				// InfoText took 256 chars, 512 bytes, so Ident begins at byte 688; Ident again
				// spans 160 bytes, placing ReferFile at byte 848.
				return new string((char*) ((byte*)m_Wrapped+16+160+512) );
			}
			set
			{
				NativeHelpers.CopyString((char*)((byte*)m_Wrapped+16+160+512), value, 80);
			}
		}

		public string ReferFile
		{
			get
			{
				return new string((char*) ((byte*)m_Wrapped+16+160+512+160) );
			}
			set
			{
				NativeHelpers.CopyString((char*)((byte*)m_Wrapped+16+160+512+160), value, 256);
			}
		}

		public int MainVersion
		{
			// Int index 1 is byte 4; with no setter, the version is read-only from managed code.
			get { return *((int*)m_Wrapped + 1); }
		}

		public AddinType Type
		{
			get	{ return (AddinType)(*((int*)m_Wrapped+2)); }
			set	
			{
				IntPtr wrapped = new IntPtr((int*)m_Wrapped + 2);
				Marshal.WriteInt32(wrapped, (int)value);
			}
		}

		public enmQUASATOStyle Style
		{
			get { return (enmQUASATOStyle)(*((int*)m_Wrapped+3)); }
			set 
			{
				IntPtr wrapped = new IntPtr((int*)m_Wrapped + 3);
				Marshal.WriteInt32(wrapped, (int)value);
			}
		}

		public short Language
		{
			get {return ((short)*((ushort*)m_Wrapped));}
			set 
			{
				IntPtr wrapped = new IntPtr(m_Wrapped);
				Marshal.WriteInt16(wrapped, value);
			}
		}
	}

	public partial class CPAIToken : CPAIWrapperBase
	{
		/// <summary>
		/// Each overload casts the enum to its int code and hides the base member with new, so
		/// calls made through a CPAIWrapperBase reference still reach the int versions.
		/// </summary>
		public new int SetProperty(enmTokenProperties name, byte[] value)
		{
			return base.SetProperty((int)name, value);
		}

		public new int SetProperty( enmTokenProperties name, int value)
		{
			return base.SetProperty((int)name, value);
		}

		public new int SetProperty(enmTokenProperties name, string value)
		{
			return base.SetProperty((int)name, value);
		}

		public new object GetProperty(enmTokenProperties prop, PropSelectionType select)
		{
			// The typed getter returns null when detached instead of calling into the base.
			if (!this.Attached)
				return null;

			return base.GetProperty((int)prop, select);
		}

		public string GetDescription()
		{
			return GetDescription(0);
		}
    }

	/// <summary>
	/// Every accessor reloads m_Wrapped and throws a CPAIException with no error code when it is
	/// null, rather than returning a default. Layout: ID at byte 0, Lang1 and Lang2 as 16-bit
	/// values at 4 and 6, CodePage1 and CodePage2 at 8 and 12, LangCode1 and LangCode2 at 16 and
	/// 32.
	/// </summary>
	public unsafe class CPAIListInfo : CPAIWrapperBase
	{
		public int ID
		{
			get
			{
				PAISTRUCT_LISTINFO* l = (PAISTRUCT_LISTINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				return *((int*)l);
			}
			set
			{
				PAISTRUCT_LISTINFO* l = (PAISTRUCT_LISTINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				*((int*)l) = value;
			}
		}

		public short Lang1
		{
			get 
			{
				PAISTRUCT_LISTINFO* l = (PAISTRUCT_LISTINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				// The ushort is cast to short, so a stored 0xFFFF reads as -1, and the setter's
				// ushort cast maps -1 back to 0xFFFF.
				return (short)(*((ushort*)((byte*)l + 4)));
			}
			set
			{
				PAISTRUCT_LISTINFO* l = (PAISTRUCT_LISTINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				*((ushort*)((byte*)l + 4)) = ((ushort)value);
			}
		}

		public short Lang2
		{
			get 
			{
				PAISTRUCT_LISTINFO* l = (PAISTRUCT_LISTINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();				
				return (short)(*((ushort*)((byte*)l + 6)));
			}
			set
			{
				PAISTRUCT_LISTINFO* l = (PAISTRUCT_LISTINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				*((ushort*)((byte*)l + 6)) = ((ushort)value);
			}
		}

		public int CodePage1
		{
			get 
			{
				PAISTRUCT_LISTINFO* l = (PAISTRUCT_LISTINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				return *((int*)((byte*)l + 8));
			}
			set
			{
				PAISTRUCT_LISTINFO* l = (PAISTRUCT_LISTINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				*((int*)((byte*)l + 8)) = value;
			}
		}
		public int CodePage2
		{
			get 
			{
				PAISTRUCT_LISTINFO* l = (PAISTRUCT_LISTINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				return *((int*)((byte*)l + 12));
			}
			set
			{
				PAISTRUCT_LISTINFO* l = (PAISTRUCT_LISTINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				*((int*)((byte*)l + 12)) = value;
			}
		}

		public string LangCode1
		{
			set
			{
				PAISTRUCT_LISTINFO* l = (PAISTRUCT_LISTINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				// The limit is given in bytes: LangCode1 holds 8 UTF-16 chars, 16 bytes.
				NativeHelpers.MarshalString(value, (byte*)l + 16, 8 * sizeof(char));
			}
			get
			{
				PAISTRUCT_LISTINFO* l = (PAISTRUCT_LISTINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				return new string((char*)((byte*)l + 16));
			}
		}

		public string LangCode2
		{
			set
			{
				PAISTRUCT_LISTINFO* l = (PAISTRUCT_LISTINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				// With the 16-byte limit LangCode2 ends at byte 48, just as LangCode1 ends where
				// LangCode2 starts.
				NativeHelpers.MarshalString(value, (byte*)l + 32, 8 * sizeof(char));
			}
			get
			{
				PAISTRUCT_LISTINFO* l = (PAISTRUCT_LISTINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				return new string((char*)((byte*)l + 32));
			}
		}
    }


	public class CPAIResource : CPAIWrapperBase
	{
		public new object GetProperty( enmDefaultResourceProperties prop)
		{
			if (!this.Attached)
				return null;

			return base.GetProperty((int)prop);
		}
	}

	/// <summary>
	/// ReadOnly is an int flag at byte 0 and Message follows at byte 4, written with a 256-byte,
	/// 128-char limit.
	/// </summary>
	public unsafe class CPAINotifyOpenExtFiles : CPAIWrapperBase
	{
		public string Message
		{
			get
			{ 
				if (!this.Attached) return null;
				return new string((char*)((int*)m_Wrapped + 1)); 
			}
			set 
			{
				if (!this.Attached) return;
				NativeHelpers.MarshalString( value, (char*)((int*)m_Wrapped + 1), 128 * sizeof(char) ); 
			}
		}

		public bool ReadOnly
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get 
			{
				if (!this.Attached) return false;
				// Only a stored 1 reads as true; any other nonzero value reads as false, while the
				// setter writes only 0 or 1.
				return (*((int*)m_Wrapped) == 1);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set 
			{
				if (!this.Attached) return;
				*((int*)m_Wrapped) = value ? 1 : 0;
			}
		}
    }

	/// <summary>
	/// Throws CPAIException on a null pointer, like CPAIListInfo. Layout: Number at 0, ExtNumber at
	/// 4, InFiler as an int flag at 8, ResType and CtrlType as 16-bit values at 12 and 14, Info
	/// from 16 and Flags at 256.
	/// </summary>
	public unsafe class CPAITokenInfo : CPAIWrapperBase
	{
		public int Number
		{
			get
			{
				PAISTRUCT_TOKENINFO* l = (PAISTRUCT_TOKENINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				return *((int*)l);
			}
			set
			{
				PAISTRUCT_TOKENINFO* l = (PAISTRUCT_TOKENINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				*((int*)l) = value;
			}
		}
		public int ExtNumber
		{
			get
			{
				PAISTRUCT_TOKENINFO* l = (PAISTRUCT_TOKENINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				return *((int*)((byte*)l + 4));
			}
			set
			{
				PAISTRUCT_TOKENINFO* l = (PAISTRUCT_TOKENINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				*((int*)((byte*)l + 4)) = value;
			}
		}

		public bool InFiler
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				PAISTRUCT_TOKENINFO* l = (PAISTRUCT_TOKENINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				// Only 1 counts as true, matching the 0 or 1 the setter writes.
				return *((int*)((byte*)l + 8)) == 1;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				PAISTRUCT_TOKENINFO* l = (PAISTRUCT_TOKENINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				*((int*)((byte*)l + 8)) = value ? 1 : 0;
			}
		}

		public enmResType ResType
		{
			get
			{
				PAISTRUCT_TOKENINFO* l = (PAISTRUCT_TOKENINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				return (enmResType)(*((ushort*)((byte*)l + 12)));
			}
			// The field is 16 bits wide, so enum values above 65535 lose their upper bits when
			// stored.
			set
			{
				PAISTRUCT_TOKENINFO* l = (PAISTRUCT_TOKENINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				*((ushort*)((byte*)l + 12)) = (ushort)value;
			}
		}


		public enmCtrlType CtrlType
		{
			get
			{
				PAISTRUCT_TOKENINFO* l = (PAISTRUCT_TOKENINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				return (enmCtrlType)(*((ushort*)((byte*)l + 14)));
			}
			set
			{
				PAISTRUCT_TOKENINFO* l = (PAISTRUCT_TOKENINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				*((ushort*)((byte*)l + 14)) = (ushort)value;
			}
		}

		public string Info
		{
			get
			{
				PAISTRUCT_TOKENINFO* l = (PAISTRUCT_TOKENINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				return new string((char*)((byte*)l + 16));
			}
			set
			{
				PAISTRUCT_TOKENINFO* l = (PAISTRUCT_TOKENINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				// Info holds 120 chars, terminator included, up to Flags at byte 256.
				NativeHelpers.CopyString((char*)((byte*)l + 16), value, 120);
			}
		}
		public enmTokenFlags Flags
		{
			get
			{
				PAISTRUCT_TOKENINFO* l = (PAISTRUCT_TOKENINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				return (enmTokenFlags)(*(int*)((byte*)l + 256));
			}
			set
			{
				PAISTRUCT_TOKENINFO* l = (PAISTRUCT_TOKENINFO*)m_Wrapped;
				if (l == null) throw new CPAIException();
				*(int*)((byte*)l + 256) = (int)value;
			}
		}

    }


	public class CPAIFileOptions : CPAIWrapperBase
	{
		/// <summary>
		/// As in CPAIResource, a detached wrapper yields null instead of calling the base.
		/// </summary>
		public new object GetProperty(enmFOProperties prop)
		{
			if (!this.Attached)
				return null;

			return base.GetProperty((int)prop);
		}
    }

	public partial class CPAIStringList : CPAIWrapperBase
	{
		public string GetDescription()
		{
			return GetDescription(0);
		}
    }

	/// <summary>
	/// No guards. FileExt holds 256 chars, 512 bytes, from byte 0, FileDesc the next 256 chars from
	/// byte 512, and Flags is the int at byte 1024.
	/// </summary>
	public unsafe class CPAICustomParserData : CPAIWrapperBase 
	{
		public string FileExt
		{
			get
			{
				return new string((char*)m_Wrapped);
			}
			set
			{
				NativeHelpers.CopyString((char*)m_Wrapped, value, 256);
			}
		}
		public string FileDesc
		{
			get
			{
				return new string((char*) ((byte*)m_Wrapped+256*sizeof(char)));
			}
			set
			{
				NativeHelpers.CopyString((char*)((byte*)m_Wrapped+256*sizeof(char)), value, 256);
			}
		}
		public int Flags
		{
			get
			{
				return *((int*)((byte*)m_Wrapped+512*sizeof(char)) );
			}
			set
			{
				*((int*)((byte*)m_Wrapped+512*sizeof(char)) ) = value;
			}
		}
	}

	public unsafe partial class CPAICustomFile : CPAIWrapperBase
	{
		/// <summary>
		/// Each int overload turns the type and name numbers into one-char strings, so 5 becomes a
		/// string holding the single char U+0005; the cast to char keeps only the low 16 bits, so
		/// 0x10005 gives the same string.
		/// </summary>
		public CPAIResource HandleResource(int restype, int resname, int langid, int flags)
		{
			return HandleResource(new string((char)restype, 1), new string((char)resname, 1), langid, flags);
		}
		/// <summary>
		/// Forwards with a null resource; the three-argument int and string forms differ only in
		/// how the type and name arrive.
		/// </summary>
		public int HandleInternalResource(int restype, int resname, CPAIResData resdata)
		{
			return HandleInternalResource(new string((char)restype, 1), new string((char)resname, 1), resdata, null);
		}
		public int HandleInternalResource(int restype, int resname, CPAIResData resdata, CPAIResource resource)
		{
			return HandleInternalResource(new string((char)restype, 1), new string((char)resname, 1), resdata, resource);
		}
		public int HandleInternalResource(string restype, string resname, CPAIResData resdata)
		{
			return HandleInternalResource(restype, resname, resdata, null);
		}
	}

	/// <summary>
	/// DLUName sits at byte 0 with an 8-byte, 4-char limit, and MinStepX, MinStepY and Flags are
	/// ints at indexes 4, 5 and 6, bytes 16, 20 and 24.
	/// </summary>
	public unsafe class CPAICCInfo : CPAIWrapperBase
	{
		public string DLUName
		{
			get
			{
				return new string((char*) m_Wrapped);
			}
			set
			{
				// A null value leaves the stored name unchanged rather than clearing it.
				if( value != null ) 
					NativeHelpers.MarshalString( value, m_Wrapped, 4*sizeof(char) );
			}
		}
		public int MinStepX
		{
			get
			{
				return *((int*)m_Wrapped + 4);
			}
			set
			{
				*( (int*)m_Wrapped+4 ) = value;
			}
		}
		public int MinStepY
		{
			get
			{
				return *((int*)m_Wrapped + 5);
			}
			set
			{
				*( (int*)m_Wrapped+5 ) = value;
			}
		}
		public int Flags
		{
			get
			{
				return *((int*)m_Wrapped + 6);
			}
			set
			{
				*( (int*)m_Wrapped+6 ) = value;
			}
		}
	}

	/// <summary>
	/// SizeMode is the int at byte 0 and Flags the int at byte 4, the reverse of their order in
	/// this class.
	/// </summary>
	public unsafe class CPAICEInfo : CPAIWrapperBase
	{
		public enmCustomControlFlags Flags
		{
			get
			{
				return (enmCustomControlFlags)(*((int*)m_Wrapped + 1));
			}
			set
			{
				*( (int*)m_Wrapped+1 ) = (int)value;
			}
		}
		public enmCustomEditorSizeMode SizeMode
		{
			get
			{
				return (enmCustomEditorSizeMode)(*((int*)m_Wrapped));
			}
			set
			{
				*( (int*)m_Wrapped ) = (int)value;
			}
		}
	}

	/// <summary>
	/// MenuName takes 80 chars, 160 bytes, and InfoText the next 256 chars, 512 bytes, so the text
	/// ends at byte 672; that is uint index 168, where Type sits, with Flags after it at byte 676.
	/// </summary>
	public unsafe class CPAIToolInfo : CPAIWrapperBase
	{
		public string MenuName
		{
			set
			{
				NativeHelpers.CopyString((char*)m_Wrapped, value, 80);
			}
			get
			{
				return new string( (char*) m_Wrapped );
			}
		}
		public string InfoText
		{
			set
			{
				NativeHelpers.CopyString((char*)((byte*)m_Wrapped+80*sizeof(char)), value, 256);
			}
			get
			{
				return new string( (char*) ((byte*)m_Wrapped + 80*sizeof(char)) );
			}
		}
		public ToolTypes Type
		{
			get
			{
				return (ToolTypes) (*((uint*)m_Wrapped+168));
			}
			set
			{
				*((uint*)m_Wrapped+168) = (uint)value;
			}
		}
		public uint Flags
		{
			get
			{
				return *((uint*)m_Wrapped+169);
			}
			set
			{
				*((uint*)m_Wrapped+169) = value;
			}
		}

	}

	/// <summary>
	/// Mode is the int at byte 0, read and written without an Attached check.
	/// </summary>
	public unsafe class CPAISpellCheckData : CPAIWrapperBase
	{
		public SpellCheckModes Mode
		{
			get 
			{
				return (SpellCheckModes) (*((int*)m_Wrapped)); 
			}
			set 
			{ 
				*((int*)m_Wrapped) = (int)value; 
			}
		}
	}
	public unsafe class CPAIOptimizeLayout : CPAIWrapperBase
	{
		public OptimizeLayoutFlags Flags
		{

			get
			{
				// A detached wrapper reads as OLF_STARTFROMSOURCE and ignores writes.
				if (!this.Attached) return OptimizeLayoutFlags.OLF_STARTFROMSOURCE;
				return (OptimizeLayoutFlags) (*((int*)m_Wrapped));
			}
			set 
			{
				if (!this.Attached) return;
				*((int*)m_Wrapped) = (int)value;
			}
		}
	}

	/// <summary>
	/// ID takes 128 chars, 256 bytes, from byte 0; InfoText starts at int index 128, byte 512, with
	/// the same 256-byte limit; IsBundle is the int at index 256, byte 1024.
	/// </summary>
	public unsafe class CPAIExtProject : CPAIWrapperBase
	{
		public string ID
		{
			get
			{
				if (!this.Attached) return null;
				return new string((char*)m_Wrapped);
			}
			set
			{
				if (!this.Attached) return;
				NativeHelpers.MarshalString(value, m_Wrapped, 128*sizeof(char));
			}
		}
		public string InfoText
		{
			get
			{
				if (!this.Attached) return null;
				return new string((char*)((int*)m_Wrapped + 128));
			}
			set
			{
				if (!this.Attached) return;
				NativeHelpers.MarshalString(value, (char*)((int*)m_Wrapped+128), 128*sizeof(char));
			}
		}
		public bool IsBundle
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get 
			{
				if (!this.Attached) return false;
				// Only 1 reads as true; detached reads give false and detached writes are dropped.
				return (*((int*)m_Wrapped + 256) == 1);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set 
			{
				if (!this.Attached) return;
				*((int*)m_Wrapped + 256) = value ? 1 : 0;
			}
		}
    }


}
