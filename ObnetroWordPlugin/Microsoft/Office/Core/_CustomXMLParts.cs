/*
 * Declares the Office collection of custom XML parts stored in a document, exposing only adding a
 * part and enumerating the existing ones.
 */
namespace Microsoft.Office.Core
{
    using System;
    using System.Collections;
    using System.CodeDom.Compiler;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    using stdole;

    [DefaultMember("Item"), Guid("000CDB09-0000-0000-C000-000000000046"), ComImport, TypeIdentifier]
    public interface _CustomXMLParts : _IMsoDispObj, IEnumerable
    {
        /// <summary>
        /// XML defaults to an empty string and SchemaCollection may be omitted; the new part is
        /// returned.
        /// </summary>
        [DispId(1610809347), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CustomXMLPart Add([In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] string XML, [In, Optional, MarshalAs(UnmanagedType.Struct)] object SchemaCollection);
        /// <summary>
        /// DispId -4 is the standard COM enumerator slot, and the custom marshaler adapts it to
        /// IEnumerator so foreach works over the parts.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
