/*
 * Wraps a parameters handle; the inherited node calls use the node tree handle that the native
 * side derives from it.
 */
using System;

using jaldalia;

namespace jaldalia
{
    /*
     DeviceParameters of camera device.
    */
    public class IParams : INodeTree
    {
        private IntPtr m_hParams;

        public IParams(IntPtr h) : base(IntPtr.Zero) { SetHandle(h); }
        public override void SetHandle(IntPtr h) 
        { 
            m_hParams = h;
            IntPtr np = new IntPtr(0);
            CyviMexSDKPINVOKE.jaldalia_IParams_GetINodeTreeHandle(m_hParams, ref np);
            base.SetHandle(np);
        }
        /// <summary>
        /// Returns the original parameters handle, not the tree handle that IsValid() checks.
        /// </summary>
        public override IntPtr GetHandle() { return m_hParams; }

    }
}
