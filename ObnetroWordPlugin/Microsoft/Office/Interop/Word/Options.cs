/*
 * Declares only the Overtype switch of Word's application options; true means typed characters
 * replace the text after the insertion point instead of being inserted before it.
 */
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    using stdole;

    [Guid("000209B7-0000-0000-C000-000000000046"), TypeIdentifier, ComImport]
    public interface Options
    {
        [DispId(66)]
        bool Overtype { [DispId(66), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(66)] [param: In] set; }
    }
}
