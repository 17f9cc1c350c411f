/*
 * Declares a subset of Word's Range, a contiguous span of the document identified by character
 * positions.
 */
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.CodeDom.Compiler;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [TypeIdentifier, DefaultMember("Text"), Guid("0002095E-0000-0000-C000-000000000046"), ComImport]
    public interface Range
    {
        /// <summary>
        /// Text is the default member: reading it yields the span's text, and setting it replaces
        /// the span's contents.
        /// </summary>
        [DispId(0)]
        string Text { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Start and End are character positions. Moving either one resizes the range, and Start
        /// equal to End marks an empty insertion point.
        /// </summary>
        [DispId(3)]
        int Start { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
        [DispId(4)]
        int End { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xffff)]
        void Select();
    }
}
