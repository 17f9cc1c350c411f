/*
 * Declares the subset of Word's inline-shape collection that enumerates its shapes and inserts a
 * picture from a file.
 */
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.Collections;
    using System.CodeDom.Compiler;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [DefaultMember("Item"), Guid("000209A9-0000-0000-C000-000000000046"), ComImport, TypeIdentifier]
    public interface InlineShapes : IEnumerable
    {
        /// <summary>
        /// The custom marshaler adapts Word's enumerator so that a foreach over the collection
        /// yields InlineShape objects.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// LinkToFile, SaveWithDocument and Range are optional and passed by ref. When Range is
        /// omitted, Word places the picture itself, and the new InlineShape is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        InlineShape AddPicture([In, MarshalAs(UnmanagedType.BStr)] string FileName, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object LinkToFile, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object SaveWithDocument, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Range);
    }
}
