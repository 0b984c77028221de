/*
 * Keeps processing options and carries per-method data between runs. OptionsData stores each
 * option in one Hashtable under a string key, and its typed properties fall back to false, an
 * empty collection or an empty string when a key is absent. Three Windows Forms controls differ
 * only in the border and back color set in their constructors. MethodWrap holds a base form name,
 * signatures, code bytes and resource bytes, and round-trips itself through BinaryFormatter. On
 * read, a binder limits which types may be created.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic;
using System.Xml.Serialization;

using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Marked serializable so the whole option set, including the Hashtable, can be persisted with a
/// formatter.
/// </summary>
[Serializable()]
public class OptionsData
{
	/// <summary>
	/// Backing store for every option. A key that was never set reads as the property's default, so
	/// an empty table means all options are off.
	/// </summary>
	public Hashtable Data;
	/// <summary>
	/// Each bool option follows the same pattern: a missing key yields false, and a stored value
	/// must be a Boolean or the cast throws.
	/// </summary>
	public bool XBitmaps
	{
		get
		{
			Object o = Data["XBitmaps"];
			return (o != null && (Boolean)o);
		}
		set
		{
			Data["XBitmaps"] = value;
		}
	}
	public bool XIcons
	{
		get
		{
			Object o = Data["XIcons"];
			return (o != null && (Boolean)o);
		}
		set
		{
			Data["XIcons"] = value;
		}
	}
	public bool XBinaries
	{
		get
		{
			Object o = Data["XBinaries"];
			return (o != null && (Boolean)o);
		}
		set
		{
			Data["XBinaries"] = value;
		}
	}
	public bool WriteDelta
	{
		get
		{
			Object o = Data["WriteDelta"];
			return (o != null && (Boolean)o);
		}
		set
		{
			Data["WriteDelta"] = value;
		}
	}
	public bool ProcessDefaultValues
	{
		get
		{
			Object o = Data["ProcessDefaultValues"];
			return (o != null && (Boolean)o);
		}
		set
		{
			Data["ProcessDefaultValues"] = value;
		}
	}
	public bool SkipUserExceptions
	{
		get
		{
			Object o = Data["SkipUserExceptions"];
			return (o != null && (Boolean)o);
		}
		set
		{
			Data["SkipUserExceptions"] = value;
		}
	}

	public bool XEmbedReferencedAssemblies
	{
		get
		{
			// The getter and setter share this exact key, so values round-trip as long as both
			// keep it unchanged.
			Object o = Data["EmedReferencedAssemblies"];
			return (o != null && (Boolean)o);
		}
		set
		{
			Data["EmedReferencedAssemblies"] = value;
		}
	}
    
	/// <summary>
	/// When the key is missing, a new empty collection is returned but not stored. Items added to
	/// it are lost unless the collection is assigned back through the setter.
	/// </summary>
	public StringCollection CustomProperties 
	{
		get
		{
			Object o = Data["CustomProperties"];
			return (StringCollection)(o == null ? new StringCollection() : o);
		}
		set
		{
			Data["CustomProperties"] = value;
		}
	}
	public StringCollection ExcludedProperties 
	{
		get
		{
			Object o = Data["ExcludedProperties"];
			return (StringCollection)(o == null ? new StringCollection() : o);
		}
		set
		{
			Data["ExcludedProperties"] = value;
		}
	}

	public bool XOverwriteAssemblySigningSettings
	{
		get
		{
			Object o = Data["OverwriteAssemblySigningSettings"];
			return (o != null && (Boolean)o);
		}
		set
		{
			Data["OverwriteAssemblySigningSettings"] = value;
		}
	}


	/// <summary>
	/// Returns an empty string rather than null when no key file path has been stored.
	/// </summary>
	public string KeyFilePath
	{
		get
		{
			Object o = Data["KeyFilePath"];
			return o == null ? "" : (string)o;
		}
		set
		{
			Data["KeyFilePath"] = value;
		}
	}




	public OptionsData ()
	{
		Data = new Hashtable();
	}
    
}

internal class QUAROVIOPictureBox : PictureBox
{
    
	public QUAROVIOPictureBox() : base()
	{
        
		// The flag is set only after setup finishes. The finally block therefore disposes the
		// control only when an exception interrupts construction.
		bool success = false;
		try
		{
			BorderStyle = BorderStyle.FixedSingle;
			Enabled = true;
			success = true;
		}
		finally
		{
			if (!success)
			{
				Dispose(true);
			}
		}
	}
 
}

internal class QUAROVIOPanel : Panel
{
    
	public QUAROVIOPanel() : base()
	{
        
		bool success = false;
		try
		{
			BorderStyle = BorderStyle.FixedSingle;
			// Opaque color, since alpha is 255.
			this.BackColor = Color.FromArgb(255, 222, 222, 228);
			success = true;
		}
		finally
		{
			if (!success)
			{
				Dispose(true);
			}
		}
	}
 
}

internal class QUAROVIOPanelReplace : Panel
{
    
	public QUAROVIOPanelReplace() : base()
	{
        
		bool success = false;
		try
		{
			BorderStyle = BorderStyle.FixedSingle;
			this.BackColor = Color.FromArgb(255, 255, 224, 192);
			success = true;
		}
		finally
		{
			if (!success)
			{
				Dispose(true);
			}
		}
	}
 
}

/// <summary>
/// Serialized with BinaryFormatter, so every field value must itself be serializable.
/// </summary>
[Serializable()]
internal class MethodWrap
{
    
	private string BaseFormName;
	private StringCollection Signatures;
	private byte[] Code;
	private byte[] BinResources;
    
	public StringCollection GetSignatures()
	{
		return Signatures;
	}
	public void SetSignatures (StringCollection value)
	{
		Signatures = value;
	}

	public string GetBaseFormName()
	{
		return BaseFormName;
	}
	public void  SetBaseFormName (string value)
	{
		BaseFormName = value;
	}
    
	public Stream GetBinResourcesStream()
	{
		// Stays null when there are no resource bytes, so callers must check for null.
		MemoryStream binariesStream = null;
        
		if (BinResources != null)
		{
			binariesStream = new MemoryStream();
			binariesStream.Write(BinResources, 0, BinResources.Length);
			binariesStream.Flush();
			// Rewinds the stream so the caller reads from the first byte.
			binariesStream.Seek(0, SeekOrigin.Begin);
		}
		return binariesStream;
	}

	public void  SetBinResourcesStream (Stream value)
	{
		if (value == null)
			BinResources = null;
		else
		{
			// Copies from the start whatever the current position is. The stream must be seekable,
			// and its length must fit in an int.
			value.Seek(0, SeekOrigin.Begin);
			BinResources = new byte[(int) value.Length];
			value.Read(BinResources, 0, (int) value.Length);
		}
	}

	public byte[] GetCode ()
	{
		return Code;
	}
	public void  SetCode (byte[] value)
	{
		Code = value;
	}

	/// <summary>
	/// Copies exactly length bytes from unmanaged memory into a new array. The pointer must cover
	/// that many bytes.
	/// </summary>
	public unsafe void SetCodeFromPointer(byte* value, int length)
	{
		Code = new byte[length];
		Marshal.Copy((IntPtr) value, Code, 0, length);
	}

	public byte[] Serialize()
	{
		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream ms = new MemoryStream();
        
		bf.Serialize(ms, this);
		ms.Flush();
		// GetBuffer can return more bytes than were written. Deserialize reads a single object
		// graph, so trailing bytes are not read.
		return ms.GetBuffer();
	}
	public void  Deserialize (byte[] value)
	{
		BinaryFormatter bf = new BinaryFormatter();
		// The binder is installed before Deserialize so that disallowed types are rejected while
		// the data is read.
		bf.Binder = new MethodWrapBinder();
		MemoryStream ms = new MemoryStream(value);
		MethodWrap copy = (MethodWrap) bf.Deserialize(ms);

		// The fields are copied from the deserialized instance because Deserialize cannot replace
		// this object itself.
		BaseFormName = copy.BaseFormName;
		Signatures = copy.Signatures;
		Code = copy.Code;
		BinResources = copy.BinResources;
	}

	private sealed class MethodWrapBinder : SerializationBinder
	{
		/// <summary>
		/// Matches on the type name only and ignores the assembly name. Any type other than these
		/// three throws SerializationException.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			if (typeName == typeof(MethodWrap).FullName)
				return typeof(MethodWrap);
			if (typeName == typeof(StringCollection).FullName)
				return typeof(StringCollection);
			if (typeName == typeof(ArrayList).FullName)
				return typeof(ArrayList);
			throw new SerializationException("Unexpected type in serialized data: " + typeName);
		}
	}
}
