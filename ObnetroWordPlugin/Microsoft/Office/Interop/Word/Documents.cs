/*
 * Declares Word's documents collection for the add-in with enumeration alone. LinkDocument walks
 * it with Cast to find an open document by FullName.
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
    /// The getter with DispId -4 is DISPID_NEWENUM, and the custom marshaler turns Word's
    /// enumerator into the IEnumerator that foreach and Cast use.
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
    }
}
