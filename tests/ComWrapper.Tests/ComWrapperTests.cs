/*
 * Runs the COM wrapper where no Word instance can be reached, checking that each call answers
 * false or empty and does not throw. The static constructor points LocalAppData at a fresh folder
 * before the first wrapper is built. The log file the first test reads is therefore written there.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>AddInCOMWrapperClass where there is no COM and so no Word to reach.</summary>
public class ComWrapperTests
{
    readonly AddInCOMWrapperClass wrapper = new AddInCOMWrapperClass();

    static ComWrapperTests()
    {
        Environment.SetEnvironmentVariable("LocalAppData", Repository.NewTempFolder());
    }

    [Fact]
    public void IsWordPluginInstalledAnswersFalseAndLogsWhy()
    {
        Assert.False(wrapper.IsWordPluginInstalled());
        // The last line of the log belongs to this call.
        var line = File.ReadLines(Path.Combine(Utils.OfficeCommonDirPath, "log.txt")).Last();
        Assert.Contains(" IsWordPluginInstalled: ", line);
    }

    [Fact]
    public void OpenedWordDocumentsIsEmptyWithLenZero()
    {
        // len starts nonzero to show that the call resets it to 0.
        int len = 3;
        Assert.Empty(wrapper.OpenedWordDocuments(ref len));
        Assert.Equal(0, len);
    }

    [Fact]
    public void ForwardingCallsDoNothingBeforeWordIsFound()
    {
        wrapper.CreateObjectAndSetImage("plant.dsf", "Gauge", "gauge.png", "<gauge/>", false);
        wrapper.UpdateSingleWidget("plant.dsf", "Gauge", "gauge.png", "<gauge/>");
        wrapper.Test("plant.dsf", "Gauge");
        Assert.False(wrapper.IsDsObjectContained("plant.dsf", "Gauge"));
    }
}
