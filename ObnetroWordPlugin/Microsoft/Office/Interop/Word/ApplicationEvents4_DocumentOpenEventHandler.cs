/*
 * Declares the handler signature for Word's document-open event, which passes in the document that
 * was just opened.
 */
namespace Microsoft.Office.Interop.Word
{
   using System.CodeDom.Compiler;
   using System.Runtime.InteropServices;
   using System.Runtime.CompilerServices;

   [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentOpenEventHandler")]
   public delegate void ApplicationEvents4_DocumentOpenEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Doc);
}
