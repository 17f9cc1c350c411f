/*
 * Tests the add-in's automation object and its Obnetro menu buttons against the in-memory Word
 * host, then inspects the document's Content list, picture titles and custom XML parts directly.
 * xUnit creates a new instance for each test, so the constructor gives every test its own
 * temporary folder and a fresh Report.docx, which becomes the active document. Image files hold
 * short text instead of picture data, and that text tells the pictures apart. Clicks whose effects
 * may not be visible at once are checked with WaitFor.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using WordHost;
using Xunit;

/// <summary>The automation object and the Obnetro menu, each test in a new document of its own.</summary>
[Collection("Word")]
public class WidgetTests
{
    readonly Host host = Word.Host;
    readonly IAddInWrapper automation = Word.Host.AutomationObject;
    readonly string folder = Repository.NewTempFolder();
    readonly WordDocument document;

    public WidgetTests()
    {
        // Unlinks first so that a document linked by an earlier test does not receive this test's
        // widgets.
        automation.UnlinkDocument();
        document = host.Word.Open(Path.Combine(folder, "Report.docx"));
    }

    /// <summary>
    /// The stub reads image files as raw bytes without decoding them, so plain text serves as a
    /// recognizable picture.
    /// </summary>
    string Image(string name, string content)
    {
        var path = Path.Combine(folder, name);
        File.WriteAllText(path, content);
        return path;
    }

    /// <summary>
    /// Polls every 50 ms for up to 20 seconds. The final Assert evaluates the condition once more,
    /// so a timeout fails the test.
    /// </summary>
    static void WaitFor(Func<bool> condition)
    {
        for (var stop = DateTime.Now.AddSeconds(20); !condition() && DateTime.Now < stop;)
            Thread.Sleep(50);
        Assert.True(condition());
    }

    WordInlineShape[] Pictures(WordDocument d) => d.Content.OfType<WordInlineShape>().ToArray();

    [Fact]
    public void AddImageInsertsAfterTheSelectionThenIsContained()
    {
        // "ab" leaves the caret at 2, and the selection is then set to "a" (0-1). AddImage without
        // pasting inserts the picture at 1, after the selection, and then selects it (1-2). The
        // title is "datafile|widget", and the XML part lists the datafile, widget name, image path
        // and control XML in that order.
        document.Selection.TypeText("ab");
        new WordRange(document, 0, 1).Select();
        automation.AddImage("plant.dsf", "Gauge", Image("gauge.png", "gauge"), "<gauge/>", false);

        Assert.True(automation.IsDsObjectContained("plant.dsf", "Gauge"));
        Assert.False(automation.IsDsObjectContained("plant.dsf", "Valve"));
        var picture = Pictures(document).Single();
        Assert.Equal(1, document.Content.IndexOf(picture));
        Assert.Equal("plant.dsf|Gauge", picture.Title);
        Assert.Equal((1, 2), (document.Selection.Start, document.Selection.End));
        var part = XElement.Parse(document.Parts.Single().XML);
        Assert.Equal(new[] { "plant.dsf", "Gauge", Path.Combine(folder, "gauge.png"), "<gauge/>" }, part.Elements().Select(e => e.Value));
        Assert.Equal("Datafile: plant.dsf", host.Get("uniqueWidgetNameLabel", "getLabel"));
    }

    [Fact]
    public void PastingReplacesTheSelection()
    {
        // Pasting replaces the selected "b" with the picture. The stub renders the picture as '/'
        // in Text, which gives "a/c".
        document.Selection.TypeText("abc");
        new WordRange(document, 1, 2).Select();
        automation.AddImage("plant.dsf", "Gauge", Image("gauge.png", "gauge"), "<gauge/>", true);
        Assert.Equal("a/c", new WordRange(document, 0, 3).Text);
    }

    [Fact]
    public void SelectDsObjectSelectsTheWidget()
    {
        automation.AddImage("first.dsf", "Gauge", Image("gauge.png", "gauge"), "<gauge/>", false);
        automation.AddImage("second.dsf", "Valve", Image("valve.png", "valve"), "<valve/>", false);
        // The first picture lands at 0 and is selected, so the second goes after it at 1.
        // Selecting Gauge by datafile and name brings the selection back to 0-1.
        automation.SelectDsObject("first.dsf", "Gauge");
        Assert.Equal((0, 1), (document.Selection.Start, document.Selection.End));
        Assert.Equal("Datafile: first.dsf", host.Get("uniqueWidgetNameLabel", "getLabel"));
    }

    [Fact]
    public void UpdateSelectedWidgetReplacesPictureTitleAndXmlInPlace()
    {
        // Gauge goes in at 2 after "ab", and Valve goes after it at 3. Updating the selected Gauge
        // replaces its picture at the same position, drops its XML part and appends a new one,
        // which leaves the parts ordered Valve, Pump.
        document.Selection.TypeText("ab");
        automation.AddImage("plant.dsf", "Gauge", Image("gauge.png", "gauge"), "<gauge/>", false);
        automation.AddImage("plant.dsf", "Valve", Image("valve.png", "valve"), "<valve/>", false);
        automation.SelectDsObject("plant.dsf", "Gauge");
        automation.UpdateSelectedWidget("plant.dsf", "Pump", Image("pump.png", "pump"), "<pump/>");

        Assert.Equal(new[] { "plant.dsf|Pump", "plant.dsf|Valve" }, Pictures(document).Select(p => p.Title));
        Assert.Equal(2, document.Content.IndexOf(Pictures(document)[0]));
        Assert.Equal(Path.Combine(folder, "pump.png"), Pictures(document)[0].ImageFile);
        Assert.Equal(new[] { "Valve", "Pump" }, document.Parts.Select(p => XElement.Parse(p.XML).Element("WidgetName").Value));
        Assert.False(automation.IsDsObjectContained("plant.dsf", "Gauge"));
    }

    [Fact]
    public void LinkedDocumentTakesTheWidgetsUntilUnlinked()
    {
        // Opening Other makes it active, and linking makes the linked document active. Making
        // Other active again shows that widgets still go to the linked document until it is
        // unlinked.
        var other = host.Word.Open(Path.Combine(folder, "Other.docx"));
        automation.LinkDocument(document.FullName);
        Assert.Same(document, host.Word.Active);
        host.Word.Open(other.FullName);
        automation.AddImage("plant.dsf", "Gauge", Image("gauge.png", "gauge"), "<gauge/>", false);
        Assert.Single(Pictures(document));

        automation.UnlinkDocument();
        host.Word.Open(other.FullName);
        automation.AddImage("plant.dsf", "Valve", Image("valve.png", "valve"), "<valve/>", false);
        Assert.Single(Pictures(other));
        Assert.Single(Pictures(document));
    }

    [Fact]
    public void NothingIsContainedWithoutADocument()
    {
        var active = host.Word.Active;
        // With no active document the host's ActiveDocument throws, yet the call must answer
        // false. The finally block restores the document for later tests.
        host.Word.Active = null;
        try
        {
            Assert.False(automation.IsDsObjectContained("plant.dsf", "Gauge"));
        }
        finally
        {
            host.Word.Active = active;
        }
    }

    [Fact]
    public void OpenInObnetroStartsItWithTheDatafileFromTheFirstLookupDirectory()
    {
        // Lookup order is elsewhere, the current document's folder, then later. Only the last two
        // hold plant.dsf, so the expected path is the first directory in that order containing the
        // datafile.
        var elsewhere = Repository.NewTempFolder();
        var later = Repository.NewTempFolder();
        File.WriteAllText(Path.Combine(folder, "plant.dsf"), "");
        File.WriteAllText(Path.Combine(later, "plant.dsf"), "");
        Word.ReloadRibbon(elsewhere, "Current document folder", later);

        // A stand-in for Obnetro, found through PATH, records what it is asked to open.
        var bin = Repository.NewTempFolder();
        var record = Path.Combine(bin, "opened.txt");
        // A shell script that writes its arguments to the record file. The ':' separator and chmod
        // assume a Unix host, and the PATH change stays for the rest of the test process.
        File.WriteAllText(Path.Combine(bin, "Obnetro.exe"), $"#!/bin/sh\necho \"$@\" > \"{record}\"\n");
        Process.Start("chmod", $"+x \"{Path.Combine(bin, "Obnetro.exe")}\"").WaitForExit();
        Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));

        automation.AddImage("plant.dsf", "Gauge", Image("gauge.png", "gauge"), "<gauge/>", false);
        host.Click("OpenInObnetro");
        // Waits for non-empty text, since the record file can exist before the script has written
        // to it.
        WaitFor(() => File.Exists(record) && File.ReadAllText(record) != "");
        Assert.Equal(Path.Combine(folder, "plant.dsf"), File.ReadAllText(record).Trim());
    }

    [Fact]
    public void SyncTakesEachPictureAgainFromItsImageFile()
    {
        // The image file is rewritten after insertion. ImageBytes is read when a picture is
        // inserted, so "after" in the bytes shows that sync inserted the picture again from its
        // file. The unchanged titles and part count show that it keeps the widgets.
        var image = Image("gauge.png", "before");
        automation.AddImage("plant.dsf", "Gauge", image, "<gauge/>", false);
        automation.AddImage("plant.dsf", "Valve", Image("valve.png", "valve"), "<valve/>", false);
        File.WriteAllText(image, "after");
        host.Click("SyncFromObnetro");

        WaitFor(() => Pictures(document).Select(p => File.ReadAllText(p.ImageFile)).SequenceEqual(new[] { "after", "valve" })
                      && System.Text.Encoding.ASCII.GetString(Pictures(document)[0].ImageBytes) == "after");
        Assert.Equal(new[] { "plant.dsf|Gauge", "plant.dsf|Valve" }, Pictures(document).Select(p => p.Title));
        Assert.Equal(2, document.Parts.Count);
    }

    [Fact]
    public void CopyAsXmlPutsTheControlXmlOnTheClipboard()
    {
        // Expects exactly the control XML that was passed to AddImage, attribute quoting included.
        automation.AddImage("plant.dsf", "Gauge", Image("gauge.png", "gauge"), "<gauge size=\"2\"/>", false);
        host.Click("CopyAsXml");
        WaitFor(() => Clipboard.GetText() == "<gauge size=\"2\"/>");
    }
}
