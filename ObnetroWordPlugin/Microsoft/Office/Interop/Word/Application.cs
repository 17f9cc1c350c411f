namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Word itself, as the add-in gets it from its host.
    /// </summary>
    [Guid("00020970-0000-0000-C000-000000000046"), TypeIdentifier, ComImport]
    public interface Application
    {
        [DispId(6)]
        Documents Documents { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Word raises a COMException when no document is open.
        /// </summary>
        [DispId(3)]
        Document ActiveDocument { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        Selection Selection { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
