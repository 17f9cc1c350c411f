/*
 * Declares Word's document interface, cut down to its FullName property.
 */
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeIdentifier with ComImport ties this type to Word's Document by its GUID; FullName is the
    /// only member callable through it.
    /// </summary>
    [Guid("0002096B-0000-0000-C000-000000000046"), TypeIdentifier, ComImport]
    public interface Document
    {
        /// <summary>
        /// The folder and file name of the document.
        /// </summary>
        [DispId(0x3e9)]
        string FullName { [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
