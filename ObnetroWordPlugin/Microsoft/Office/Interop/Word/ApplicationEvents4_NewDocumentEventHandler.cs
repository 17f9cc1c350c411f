/*
 * Declares the handler signature for Word's new-document event, which passes in the document that
 * was just created.
 */
namespace Microsoft.Office.Interop.Word
{
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.ApplicationEvents4_NewDocumentEventHandler")]
    public delegate void ApplicationEvents4_NewDocumentEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Doc);
}
