namespace Microsoft.Office.Core
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Office's base dispatch interface; the add-in calls none of its members.
    /// </summary>
    [Guid("000C0300-0000-0000-C000-000000000046"), TypeIdentifier, ComImport]
    public interface _IMsoDispObj
    {
    }
}
