/*
 * Wraps a command results handle the same way: inherited node-tree calls run on a tree handle
 * looked up from it natively.
 */
using System;

using jaldalia;

namespace jaldalia
{
    /*
    IResults are the resulting values of executing a command node.
    */
    public class IResults : INodeTree
    {
        private IntPtr m_hResults;

        /// <summary>
        /// The base starts at zero; SetHandle then stores the results handle and installs the
        /// derived tree handle.
        /// </summary>
        public IResults(IntPtr h) : base(IntPtr.Zero) { SetHandle(h); }
        public override void SetHandle(IntPtr h) 
        { 
            m_hResults = h;
            IntPtr np = new IntPtr(0);
            CyviMexSDKPINVOKE.jaldalia_IResults_GetINodeTreeHandle(m_hResults, ref np);
            base.SetHandle(np);
        }
        public override IntPtr GetHandle() { return m_hResults; }
    }
}
