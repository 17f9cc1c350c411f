/*
 * Declares the parameterless handler signature for Word's event raised when a document is created,
 * opened or made active.
 */
namespace Microsoft.Office.Interop.Word
{
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentChangeEventHandler")]
    public delegate void ApplicationEvents4_DocumentChangeEventHandler();
}
