/*
 * Declares the Office interface a ribbon add-in implements. Office calls GetCustomUI with a ribbon
 * ID and expects the ribbon XML markup back as a string; Ribbon implements it.
 */
namespace Microsoft.Office.Core
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using stdole;

    [Guid("000C0396-0000-0000-C000-000000000046"), TypeIdentifier]
    [ComImport]
    public interface IRibbonExtensibility
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCustomUI([In, MarshalAs(UnmanagedType.BStr)] string RibbonID);
    }
}
