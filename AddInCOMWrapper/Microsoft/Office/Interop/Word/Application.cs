namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.Office.Core;

    /// <summary>
    /// Word, as AddInCOMWrapperClass attaches to it or starts it.
    /// </summary>
    [Guid("00020970-0000-0000-C000-000000000046"), TypeIdentifier, ComImport]
    public interface Application
    {
        /// <summary>
        /// Returns Word itself, as the top of its object model.
        /// </summary>
        [DispId(0x3e8)]
        Application Application { [DispId(0x3e8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(6)]
        Documents Documents { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x17)]
        bool Visible { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [param: In] set; }
        /// <summary>
        /// The COM add-ins loaded in Word, the Obnetro add-in among them.
        /// </summary>
        [DispId(0x178)]
        COMAddIns COMAddIns { [DispId(0x178), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Closes Word; SaveChanges, OriginalFormat and RouteDocument are optional ref VARIANTs.
        /// </summary>
        [DispId(0x451), MethodImpl(MethodImplOptions.InternalCall)]
        void Quit([Optional, In, MarshalAs(UnmanagedType.Struct)] ref object SaveChanges, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object OriginalFormat, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object RouteDocument);
    }
}
