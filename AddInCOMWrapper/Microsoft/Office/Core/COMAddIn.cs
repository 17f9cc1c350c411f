/*
 * Declares Word's COM add-in interface with a single member: the add-in's automation object,
 * marshalled as IDispatch both ways.
 */
namespace Microsoft.Office.Core
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeIdentifier with ComImport ties this type to the Office interface with the same GUID, so
    /// only the member declared here can be called.
    /// </summary>
    [Guid("000C033A-0000-0000-C000-000000000046"), TypeIdentifier, ComImport]
    public interface COMAddIn
    {
        /// <summary>
        /// The add-in's automation object, the one its RequestComAddInAutomationService returns.
        /// </summary>
        [DispId(0x6)]
        object Object { [DispId(0x6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
    }
}
