/*
 * Tests the add-in's ribbon through the shared WordHost.Host. They read the lookup-directory
 * dropdown and each control's enabled state by calling the callbacks that the ribbon XML names.
 * They click and select controls as Office would, then compare the results with the file at
 * Word.LookupPaths. Tests that depend on the list first call Word.ReloadRibbon with the entries
 * they want, or with none. The "Word" collection keeps these tests from running alongside
 * WidgetTests, which shares the same host and its open documents.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using TestAddIn;
using Xunit;

[Collection("Word")]
public class RibbonTests
{
    /// <summary>
    /// These labels are compared verbatim with the dropdown items, so they must match the add-in's
    /// built-in entries.
    /// </summary>
    const string Default = "Default Obnetro project folder", Current = "Current document folder";
    readonly WordHost.Host host = Word.Host;

    /// <summary>
    /// Asks getItemCount first, then getItemLabel for each index from 0 to count-1, which is the
    /// order Office uses to fill a dropDown.
    /// </summary>
    string[] Items() => Enumerable.Range(0, (int)host.Get("LookupDirectories", "getItemCount"))
        .Select(i => (string)host.Get("LookupDirectories", "getItemLabel", i)).ToArray();

    int Selected() => (int)host.Get("LookupDirectories", "getSelectedItemIndex");

    bool Enabled(string id) => (bool)host.Get(id, "getEnabled");

    [Fact]
    public void FirstLoadListsTheDefaultsAndWritesThem()
    {
        Word.ReloadRibbon();
        Assert.Equal(new[] { Default, Current }, Items());
        Assert.Equal(new[] { Default, Current }, File.ReadAllLines(Word.LookupPaths));
    }

    [Fact]
    public void LoadListsAnExistingFile()
    {
        Word.ReloadRibbon("/data/a", Current);
        Assert.Equal(new[] { "/data/a", Current }, Items());
        Assert.Equal(0, Selected());
    }

    [Fact]
    public void RemoveMoveAndSelectKeepTheEnabledRules()
    {
        // Right after the reload, index 0 is selected. Remove and PriorityUp are therefore
        // disabled and PriorityDown is enabled. Selecting index 2 ("/data/b") and moving it up
        // swaps it with "/data/a", and the selection follows to 1. Two moves down take it to 2,
        // then to 3, the last slot, where PriorityDown turns off. Each move also rewrites the
        // file.
        Word.ReloadRibbon(Default, "/data/a", "/data/b", Current);
        Assert.False(Enabled("RemoveLookupDirectory"));
        Assert.False(Enabled("PriorityUp"));
        Assert.True(Enabled("PriorityDown"));

        host.Select("LookupDirectories", 2);
        Assert.Equal(2, Selected());
        Assert.True(Enabled("RemoveLookupDirectory"));
        Assert.True(host.Click("PriorityUp"));
        Assert.Equal(new[] { Default, "/data/b", "/data/a", Current }, Items());
        Assert.Equal(1, Selected());
        Assert.True(host.Click("PriorityDown"));
        Assert.True(host.Click("PriorityDown"));
        Assert.Equal(new[] { Default, "/data/a", Current, "/data/b" }, Items());
        Assert.Equal(3, Selected());
        Assert.False(Enabled("PriorityDown"));
        Assert.Equal(Items(), File.ReadAllLines(Word.LookupPaths));

        // Removing index 3 leaves three items with the selection on the new last item, the
        // current-document entry. Remove is disabled there, so Click returns false and the list
        // stays at three.
        Assert.True(host.Click("RemoveLookupDirectory"));
        Assert.Equal(new[] { Default, "/data/a", Current }, Items());
        Assert.Equal(2, Selected());
        Assert.False(host.Click("RemoveLookupDirectory"));
        Assert.Equal(3, Items().Length);
        // The list changes invalidate the whole ribbon rather than single controls.
        Assert.Contains("*", host.RibbonUI.Invalidated);
    }

    [Fact]
    public void DatafileLabelFollowsUpdateLabelTextDelegate()
    {
        Word.ReloadRibbon();
        // Cleared so that the assertion below sees only what UpdateLabelTextDelegate invalidates,
        // which must be exactly the label control.
        host.RibbonUI.Invalidated.Clear();
        host.AddIn.UpdateLabelTextDelegate("plant.dsf");
        Assert.Equal("Datafile: plant.dsf", host.Get("uniqueWidgetNameLabel", "getLabel"));
        Assert.Equal(new[] { "uniqueWidgetNameLabel" }, host.RibbonUI.Invalidated);
    }

    [Fact]
    public void EachControlGetsItsImage()
    {
        Word.ReloadRibbon();
        try
        {
            // Bitmaps of different sizes tell which file each control reads.
            using (var xml = new Bitmap(8, 8)) xml.Save(Path.Combine(Word.Wrappers, "xml.bmp"));
            using (var sync = new Bitmap(4, 4)) sync.Save(Path.Combine(Word.Wrappers, "sync.bmp"));
            // The two 16-pixel controls take their images from neither file written above.
            foreach (var (id, size) in new[] { ("ObnetroMenu", 16), ("OpenInObnetro", 16), ("CopyAsXml", 8), ("SyncFromObnetro", 4) })
                using (var image = (Bitmap)host.Get(id, "getImage"))
                    Assert.Equal(size, image.Width);
        }
        finally
        {
            // Puts the repository's copies back, because the test overwrote the shared Wrappers
            // images and later tests or runs would otherwise see the 8x8 and 4x4 bitmaps.
            foreach (var name in new[] { "xml.bmp", "sync.bmp" })
                File.Copy(Path.Combine(Repository.Root, "ObnetroWordPlugin", "Wrappers", name), Path.Combine(Word.Wrappers, name), true);
        }
    }

    [Fact]
    public void EveryCallbackTheRibbonXmlNamesExistsWithItsParameters()
    {
        // The test cannot name the add-in's embedded Office types, so it takes them from its assembly.
        var IRibbonUI = typeof(Ribbon).Assembly.GetType("Microsoft.Office.Core.IRibbonUI");
        var IRibbonControl = typeof(Ribbon).Assembly.GetType("Microsoft.Office.Core.IRibbonControl");
        // An element of null means the signature applies to any element. onAction is listed twice
        // because a dropDown's handler also receives the selected item's id and index, as
        // Host.Select passes them.
        var signatures = new (string attribute, string element, Type returns, Type[] parameters)[]
        {
            ("onLoad", "customUI", typeof(void), new[] { IRibbonUI }),
            ("onAction", "button", typeof(void), new[] { IRibbonControl }),
            ("onAction", "dropDown", typeof(void), new[] { IRibbonControl, typeof(string), typeof(int) }),
            ("getLabel", null, typeof(string), new[] { IRibbonControl }),
            ("getEnabled", null, typeof(bool), new[] { IRibbonControl }),
            ("getImage", null, typeof(Bitmap), new[] { IRibbonControl }),
            ("getItemCount", null, typeof(int), new[] { IRibbonControl }),
            ("getItemLabel", null, typeof(string), new[] { IRibbonControl, typeof(int) }),
            ("getSelectedItemIndex", null, typeof(int), new[] { IRibbonControl }),
        };
        var callbacks = host.RibbonXml.Descendants().SelectMany(e => e.Attributes()
            .Where(a => a.Name.LocalName.StartsWith("on") || a.Name.LocalName.StartsWith("get"))
            .Select(a => (attribute: a.Name.LocalName, element: e.Name.LocalName, name: a.Value))).ToList();
        // A fixed count makes a callback that is added to or removed from the XML fail here until
        // the table and this number are updated.
        Assert.Equal(24, callbacks.Count);
        foreach (var callback in callbacks)
        {
            // Single throws when an attribute matches no row or several rows, so a new kind of
            // callback needs its own row.
            var signature = signatures.Single(s => s.attribute == callback.attribute && (s.element == null || s.element == callback.element));
            // GetMethod with parameter types finds only an exact overload, so a handler with the
            // wrong parameters counts as missing.
            var method = typeof(Ribbon).GetMethod(callback.name, signature.parameters);
            Assert.True(method != null, $"{callback.attribute}=\"{callback.name}\" has no method");
            Assert.Equal(signature.returns, method.ReturnType);
        }
    }

    [Fact]
    public void WriteLogFileAppendsADatedLine()
    {
        Utils.WriteLogFile("Open", "no such file");
        var line = File.ReadLines(Path.Combine(Utils.OfficeCommonDirPath, "log.txt")).Last();
        // The newest line of log.txt must be a timestamp in yyyy-MM-dd HH:mm:ss form, then the
        // action, a colon and the message.
        Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d Open: no such file$", line);
    }
}
