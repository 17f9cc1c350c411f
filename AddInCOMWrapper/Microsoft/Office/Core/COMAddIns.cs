namespace Microsoft.Office.Core
{
    using System;
    using System.CodeDom.Compiler;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [DefaultMember("Item"), Guid("000C0339-0000-0000-C000-000000000046"), ComImport, TypeIdentifier]
    public interface COMAddIns
    {
        /// <summary>
        /// Index is a number or the add-in's ProgId; an unknown one raises a COMException.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        COMAddIn Item([In, MarshalAs(UnmanagedType.Struct)] ref object Index);
    }
}
