using System;
using System.Runtime.InteropServices;
namespace MelneZo
{
	/// <summary>
	/// Holds a raw pointer to a native data block. Subclasses read fields at fixed byte offsets, so
	/// the native layout must not change.
	/// </summary>
	public class CPAIWrapperBase : IDisposable
	{
		protected unsafe void* m_Wrapped;
		protected bool m_Encapsulates;
		protected bool m_Attached;
		public unsafe IntPtr GetPtr()
		{
			IntPtr result = new IntPtr(this.m_Wrapped);
			return result;
		}
		~CPAIWrapperBase()
		{
			this.Dispose(false);
		}
		/// <summary>
		/// Frees the block only when this wrapper owns it; the flag is cleared so a second call
		/// frees nothing.
		/// </summary>
		private unsafe void DestroyWrapped()
		{
			if (this.m_Encapsulates)
			{
				Module1.delete(this.m_Wrapped);
				this.m_Encapsulates = false;
			}
		}
		/// <summary>
		/// A zero pointer is ignored and leaves any earlier state as it was. A block that this
		/// wrapper owned is freed first; an attached block is borrowed, so it is never freed here.
		/// </summary>
		public unsafe void Attach(IntPtr ptr)
		{
			if (!(ptr == IntPtr.Zero))
			{
				this.DestroyWrapped();
				this.m_Wrapped = ptr.ToPointer();
				this.m_Attached = true;
				this.m_Encapsulates = false;
			}
		}
		/// <summary>
		/// The host's object behind the wrapped block: its GCHandle sits in the block's first
		/// 32-bit field.
		/// </summary>
		protected unsafe T Host<T>()
		{
			IntPtr value = new IntPtr(*(int*)this.m_Wrapped);
			return (T)((GCHandle)value).Target;
		}
		/// <summary>
		/// Wraps a block that the host handed out; a zero address gives null.
		/// </summary>
		protected static T Wrap<T>(IntPtr ptr) where T : CPAIWrapperBase, new()
		{
			if (ptr == IntPtr.Zero)
			{
				return null;
			}
			T wrapper = new T();
			wrapper.Attach(ptr);
			return wrapper;
		}
		public bool Attached
		{
			get
			{
				return this.m_Attached;
			}
		}
		protected CPAIWrapperBase()
		{
		}
		protected bool Encapsulates
		{
			get
			{
				return this.m_Encapsulates;
			}
		}
		/// <summary>
		/// Dispose and the finalizer alike free the wrapped block that this wrapper owns.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			this.DestroyWrapped();
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
