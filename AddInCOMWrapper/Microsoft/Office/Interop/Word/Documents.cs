/*
 * Declares Word's open-documents collection for the wrapper side. It offers three things:
 * enumeration with foreach, a read-only Count, and Open. Open takes sixteen by-reference VARIANT
 * arguments, and all but FileName are optional. Each member is reached by the DispId that Word
 * gives it, not by its position in the interface.
 */
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.Collections;
    using System.CodeDom.Compiler;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// DefaultMember("Item") names Item as the collection's default member. IEnumerable lets
    /// foreach and LINQ's Cast walk the documents through GetEnumerator. That method's DispId of -4
    /// is the standard DISPID_NEWENUM, and the custom marshaler turns Word's enumerator into a .NET
    /// IEnumerator.
    /// </summary>
    [DefaultMember("Item"), Guid("0002096C-0000-0000-C000-000000000046"), ComImport, TypeIdentifier]
    public interface Documents : IEnumerable
    {
        /// <summary>
        /// Walks the open documents with foreach.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// Count declares only a getter, so it can be read but not set.
        /// </summary>
        [DispId(2)]
        int Count { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Every argument is an optional ref VARIANT; Missing.Value leaves Word's default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        Document Open([In, MarshalAs(UnmanagedType.Struct)] ref object FileName, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object ConfirmConversions, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object ReadOnly, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object AddToRecentFiles, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object PasswordDocument, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object PasswordTemplate, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Revert, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object WritePasswordDocument, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object WritePasswordTemplate, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Format, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Encoding, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Visible, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object OpenAndRepair, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object DocumentDirection, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object NoEncodingDialog, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object XMLTransform);
    }
}
