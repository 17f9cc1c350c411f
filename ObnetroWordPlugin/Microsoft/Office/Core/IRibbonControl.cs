/*
 * Declares the Office ribbon-control interface by its COM GUID, so ribbon callbacks can read the
 * Id of the control that raised them, as Ribbon.GetImage does.
 */
namespace Microsoft.Office.Core
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using stdole;

    [Guid("000C0395-0000-0000-C000-000000000046"), TypeIdentifier]
    [ComImport]
    public interface IRibbonControl
    {
        [DispId(1)]
        string Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
