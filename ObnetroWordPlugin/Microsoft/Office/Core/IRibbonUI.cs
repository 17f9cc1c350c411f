/*
 * Declares the handle Office passes to a ribbon's load callback. Invalidate makes Office query
 * every control's callbacks again; InvalidateControl does so only for the control with the given
 * ID.
 */
namespace Microsoft.Office.Core
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using stdole;

    [Guid("000C03A7-0000-0000-C000-000000000046"), TypeIdentifier]
    [ComImport]
    public interface IRibbonUI
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Invalidate();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void InvalidateControl([In, MarshalAs(UnmanagedType.BStr)] string ControlID);
    }
}
