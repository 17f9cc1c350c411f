namespace Microsoft.Office.Core
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// One custom XML part stored in a document.
    /// </summary>
    [Guid("000CDB08-0000-0000-C000-000000000046"), TypeIdentifier, ComImport]
    public interface CustomXMLPart : _IMsoDispObj
    {
        /// <summary>
        /// The whole part as an XML string.
        /// </summary>
        [DispId(1610809352)]
        string XML { [DispId(1610809352), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(1610809353), MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();
    }
}
