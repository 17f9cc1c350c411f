using System;
using System.IO;
using WordHost;

/// <summary>
/// The one Word host of the test run (the add-in sets its Globals once a process), with
/// LocalAppData in a folder of its own and the ribbon's bitmaps in the Wrappers folder.
/// </summary>
static class Word
{
    public static readonly string LocalAppData = Repository.NewTempFolder();
    public static readonly string Wrappers = Path.Combine(LocalAppData, "Obnetro Extensions", "OfficeExtensions", "Word", "Wrappers");
    public static readonly string LookupPaths = Path.Combine(LocalAppData, "Obnetro Extensions", "OfficeExtensions", "Common", "UserSettings", "LookupPaths.txt");
    public static readonly Host Host = Start();

    static Host Start()
    {
        Environment.SetEnvironmentVariable("LocalAppData", LocalAppData);
        Directory.CreateDirectory(Wrappers);
        foreach (var bitmap in Directory.GetFiles(Path.Combine(Repository.Root, "ObnetroWordPlugin", "Wrappers")))
            File.Copy(bitmap, Path.Combine(Wrappers, Path.GetFileName(bitmap)));
        return new Host(Path.Combine(LocalAppData, "Document1.docx"));
    }

    /// <summary>Loads the ribbon again, as Word does at its next start.</summary>
    public static void ReloadRibbon(params string[] lookupPaths)
    {
        if (lookupPaths.Length == 0) File.Delete(LookupPaths);
        else File.WriteAllLines(LookupPaths, lookupPaths);
        Host.Callback("Ribbon_Load", Host.RibbonUI);
    }
}
