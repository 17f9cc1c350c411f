namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The floating shapes in a selection; the add-in calls none of its members.
    /// </summary>
    [Guid("000209B5-0000-0000-C000-000000000046"), TypeIdentifier, ComImport]
    public interface ShapeRange
    {
    }
}
