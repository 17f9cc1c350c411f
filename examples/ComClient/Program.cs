using System;

/// <summary>
/// Calls AddInCOMWrapperClass the way the desktop program does and prints what comes back. The calls
/// that attach to Word (LinkDocument, SelectDsObject, UnlinkDocument) are left out: without Word they
/// show an error message box.
/// </summary>
class Program
{
    static void Main()
    {
        var wrapper = new AddInCOMWrapperClass();
        Console.WriteLine($"IsWordPluginInstalled: {wrapper.IsWordPluginInstalled()} (logged to {Utils.OfficeCommonDirPath})");

        int len = -1;
        var documents = wrapper.OpenedWordDocuments(ref len);
        Console.WriteLine($"OpenedWordDocuments: [{string.Join(", ", documents)}], len {len}");
        Console.WriteLine($"Is64BitProcess: {wrapper.Is64BitProcess()}");

        wrapper.CreateObjectAndSetImage("plant.dsf", "Gauge", "gauge.png", "<gauge/>", false);
        wrapper.UpdateSingleWidget("plant.dsf", "Gauge", "gauge.png", "<gauge/>");
        wrapper.Test("plant.dsf", "Gauge");
        Console.WriteLine($"IsDsObjectContained: {wrapper.IsDsObjectContained("plant.dsf", "Gauge")}");
    }
}
