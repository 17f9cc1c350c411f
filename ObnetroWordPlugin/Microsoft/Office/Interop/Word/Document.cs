namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.Office.Core;

    [Guid("0002096B-0000-0000-C000-000000000046"), TypeIdentifier, ComImport]
    public interface Document
    {
        /// <summary>
        /// The folder and file name; Path is the folder alone.
        /// </summary>
        [DispId(0x3e9)]
        string FullName { [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x3ea)]
        string Path { [DispId(0x3ea), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x1f)]
        InlineShapes InlineShapes { [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The document's custom XML parts, where the add-in keeps each widget's data.
        /// </summary>
        [DispId(0x1d3)]
        _CustomXMLParts CustomXMLParts { [DispId(0x1d3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Makes this the active document.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        void Activate();
    }
}
