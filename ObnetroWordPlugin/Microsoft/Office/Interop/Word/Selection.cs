/*
 * Declares a subset of Word's Selection, the current selection or insertion point. It has enough
 * members to read the selection's range and shapes, delete content and type text.
 */
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.CodeDom.Compiler;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    using stdole;

    [DefaultMember("Text"), TypeIdentifier, Guid("00020975-0000-0000-C000-000000000046"), ComImport]
    public interface Selection
    {
        [DispId(0)]
        string Text { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(400)]
        Range Range { [DispId(400), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x19b)]
        InlineShapes InlineShapes { [DispId(0x19b), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3ec)]
        ShapeRange ShapeRange { [DispId(0x3ec), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Unit and Count are optional. Word deletes the selection, or Count units from an
        /// insertion point, and returns how many units were deleted.
        /// </summary>
        [DispId(0x7f), MethodImpl(MethodImplOptions.InternalCall)]
        int Delete([Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Unit, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Count);
        /// <summary>
        /// TypeText inserts the given string at the selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1fb)]
        void TypeText([In, MarshalAs(UnmanagedType.BStr)] string Text);
        /// <summary>
        /// TypeParagraph inserts a new paragraph, as pressing Enter does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x200)]
        void TypeParagraph();
    }
}
