/*
 * Declares a subset of Word's inline-shape interface, the object for a picture or other shape
 * placed in the line of text; each member binds to Word by its DispId.
 */
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [Guid("000209A8-0000-0000-C000-000000000046"), ComImport, TypeIdentifier]
    public interface InlineShape
    {
        [DispId(2)]
        Range Range { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(6)]
        WdInlineShapeType Type { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(102), MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xffff)]
        void Select();
        /// <summary>
        /// Title can be read and written, so a string set on the shape can be read back from it
        /// later.
        /// </summary>
        [DispId(158)]
        string Title { [DispId(158), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(158)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
