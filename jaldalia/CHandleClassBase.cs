using System;

namespace jaldalia
{
    /*
     Base class for all C++ API classes ending on T. 
    */ 
    public class CHandleClassBase
    {
        /// <summary>
        /// Zero means there is no native object; this class never frees the handle.
        /// </summary>
        protected IntPtr m_h;

        public CHandleClassBase(IntPtr h) { m_h = h; }
        public virtual void SetHandle(IntPtr h) { m_h = h; }
        public virtual IntPtr GetHandle() { return m_h; }

        /// <summary>
        /// This only checks for a non-zero handle, not whether the native object still exists.
        /// </summary>
        public bool IsValid() { return (m_h != IntPtr.Zero); }

    }

}
