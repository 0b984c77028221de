using System;
using System.Runtime.InteropServices;
namespace MelneZo
{
	/// <summary>
	/// MenuName occupies offsets 0 to 160; InfoText runs from 160 to 672; Type sits at 672 and
	/// Flags at 676.
	/// </summary>
	public class CPAIToolInfo : CPAIWrapperBase
	{
		public unsafe string MenuName
		{
			set
			{
				void* destination = this.m_Wrapped;
				void* ptr = Marshal.StringToHGlobalUni(value).ToPointer();
				// Copies Length*2 bytes with no terminator and no bound, so a null value throws at
				// value.Length.
				Module1.memmove(destination, ptr, (uint)value.Length * 2u);
			}
			get
			{
				return new string((char*)this.m_Wrapped);
			}
		}
		public unsafe string InfoText
		{
			set
			{
				void* destination = (void*)((byte*)this.m_Wrapped + 160);
				void* ptr = Marshal.StringToHGlobalUni(value).ToPointer();
				Module1.memmove(destination, ptr, (uint)value.Length * 2u);
			}
			get
			{
				return new string((char*)((byte*)this.m_Wrapped + 160));
			}
		}
		public unsafe ToolTypes Type
		{
			get
			{
				return (ToolTypes)(*(int*)((byte*)this.m_Wrapped + 672));
			}
			set
			{
				*(int*)((byte*)this.m_Wrapped + 672) = (int)value;
			}
		}
		public unsafe uint Flags
		{
			get
			{
				return (uint)(*(int*)((byte*)this.m_Wrapped + 676));
			}
			set
			{
				*(int*)((byte*)this.m_Wrapped + 676) = (int)value;
			}
		}
	}
}
