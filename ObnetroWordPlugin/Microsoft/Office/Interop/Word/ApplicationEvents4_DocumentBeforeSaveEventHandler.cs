/*
 * Declares the handler signature for Word's before-save event: SaveAsUI reports whether the Save
 * As dialog will show, and setting the ref Cancel to true stops the save.
 */
namespace Microsoft.Office.Interop.Word
{
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentBeforeSaveEventHandler")]
    public delegate void ApplicationEvents4_DocumentBeforeSaveEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Doc, [In] ref bool SaveAsUI, [In, Out] ref bool Cancel);
}
