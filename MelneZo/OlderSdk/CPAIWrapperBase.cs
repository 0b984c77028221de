using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MelneZo
{
    public class CPAIWrapperBase : IDisposable
    {
        protected unsafe void* m_Wrapped;
        protected bool m_Encapsulates;
        private bool m_Attached;

        public unsafe nint GetPtr()
        {
            nint ptr = new IntPtr(m_Wrapped);
            return ptr;
        }

        private void lr() { }

        private unsafe void DestroyWrapped()
        {
            if (m_Encapsulates)
            {
                Module1.delete(m_Wrapped);
                // Clearing ownership stops a repeat call from deleting twice.
                m_Encapsulates = false;
            }
        }

        public unsafe void Attach(IntPtr ptr)
        {
            if (ptr != IntPtr.Zero)
            {
                // A pointer this wrapper owned is deleted before another is adopted.
                DestroyWrapped();
                m_Wrapped = ptr.ToPointer();
                m_Attached = true;
                // An adopted pointer is not owned, so DestroyWrapped will not delete it.
                m_Encapsulates = false;
            }
        }

        public bool Attached =>
            m_Attached;
        protected CPAIWrapperBase() { }
        protected bool Encapsulates => m_Encapsulates;
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Dispose() and the finalizer alike delete the object that this wrapper owns.
            DestroyWrapped();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
