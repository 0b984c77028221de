/*
 * Keeps a display record with a 32-char name at offset 0, filling the 64 bytes up to the id,
 * followed by 32-bit id, type and flags at 64, 68 and 72. When unattached, Name gives null and ID
 * gives -1, while Type and Flags throw ArgumentException.
 */
using System;
using System.Runtime.InteropServices;
namespace MelneZo
{
	public class CPAIResourceDisplay : CPAIWrapperBase
	{
		/// <summary>
		/// A new display holds its own zeroed data block, which it frees when it is finalized.
		/// </summary>
		public unsafe CPAIResourceDisplay()
		{
			int size = sizeof(PAISTRUCT_RESOURCEDISPLAY);
			IntPtr block = Marshal.AllocHGlobal(size);
			// Zeroing makes a fresh display read as an empty name, id 0, and type and flags of 0.
			for (int i = 0; i < size; i++)
			{
				Marshal.WriteByte(block, i, 0);
			}
			this.Attach(block);
			// This is set after Attach because Attach clears the owning flag; in the reverse
			// order, neither Dispose nor the finalizer would ever free the block.
			this.m_Encapsulates = true;
		}
		public unsafe string Name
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
					Module1.CopyStringTruncated(value, this.m_Wrapped, 32);
				}
			}
		}
		public unsafe int ID
		{
			get
			{
				if (!this.Attached)
				{
					return -1;
				}
				return *(int*)((byte*)this.m_Wrapped + 64);
			}
			set
			{
				if (this.Attached)
				{
					*(int*)((byte*)this.m_Wrapped + 64) = value;
				}
			}
		}
		public unsafe ResourceDisplayType Type
		{
			get
			{
				if (!this.Attached)
				{
					throw new ArgumentException();
				}
				return (ResourceDisplayType)(*(int*)((byte*)this.m_Wrapped + 68));
			}
			set
			{
				if (this.Attached)
				{
					*(int*)((byte*)this.m_Wrapped + 68) = (int)value;
				}
			}
		}
		public unsafe ResourceDisplayFlags Flags
		{
			get
			{
				if (!this.Attached)
				{
					throw new ArgumentException();
				}
				return (ResourceDisplayFlags)(*(int*)((byte*)this.m_Wrapped + 72));
			}
			set
			{
				if (this.Attached)
				{
					*(int*)((byte*)this.m_Wrapped + 72) = (int)value;
				}
			}
		}
	}
}
