/*
 * Tests the installer in two ways: by running its built executable under Mono, and by invoking one
 * public static method through reflection. The first test builds a release folder of small text
 * files and points LocalAppData, SystemRoot and PATH at scratch folders, so tools looked up
 * through PATH are found first in the stubs folder. It then collects the printed RegAsm calls from
 * standard output and checks the copied files. The second test compares NormalizePath results for
 * equivalent and different paths.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

public class InstallerTests
{
    /// <summary>
    /// The installer is loaded by assembly name, so it must resolve from the test's load context.
    /// Its Location is also the file copied as Install.exe.
    /// </summary>
    static readonly Assembly installer = Assembly.Load("Install");

    [Fact]
    public void CopiesTheReleaseFolderAndRegistersBothLibraries()
    {
        var temp = Repository.NewTempFolder();
        var release = Path.Combine(temp, "release");
        var localAppData = Path.Combine(temp, "LocalAppData");
        foreach (var dir in new[] { "Wrappers", "AddIn" })
            Directory.CreateDirectory(Path.Combine(release, dir));
        // The executable runs from inside the release folder whose contents it installs.
        File.Copy(installer.Location, Path.Combine(release, "Install.exe"));
        File.WriteAllText(Path.Combine(release, "Wrappers", "ObnetroWordPlugin.dll"), "plugin");
        File.WriteAllText(Path.Combine(release, "Wrappers", "AddInCOMWrapper.dll"), "wrapper");
        File.WriteAllText(Path.Combine(release, "AddIn", "setup.exe"), "setup");

        var start = new ProcessStartInfo("mono", $"\"{Path.Combine(release, "Install.exe")}\"")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
        };
        start.EnvironmentVariables["LocalAppData"] = localAppData;
        start.EnvironmentVariables["XDG_DATA_HOME"] = localAppData;
        // SystemRoot is the empty temp root, as the note on the RegAsm assertions explains.
        start.EnvironmentVariables["SystemRoot"] = temp;
        // MONO_IOMAP=all makes Mono treat Windows-style paths case-insensitively and accept
        // backslashes.
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        start.EnvironmentVariables["PATH"] = Repository.Stubs + ":" + Environment.GetEnvironmentVariable("PATH");

        var regAsmCalls = new List<string>();
        using (var process = Process.Start(start))
        {
            // The last step ends in the installer's own error message box, so the run is stopped
            // once every RegAsm call has been printed, or after a minute when some never come.
            var reading = Task.Run(() =>
            {
                string line;
                // Reading stops at the eighth RegAsm line, the number expected below, or at end of
                // output.
                while (regAsmCalls.Count < 8 && (line = process.StandardOutput.ReadLine()) != null)
                    if (line.StartsWith("RegAsm")) regAsmCalls.Add(line);
            });
            reading.Wait(TimeSpan.FromSeconds(60));
            // Killing the process closes its output, so ReadLine returns null and the final wait
            // ends.
            if (!process.HasExited) process.Kill();
            reading.Wait();
        }

        var word = Path.Combine(localAppData, "Obnetro Extensions", "OfficeExtensions", "Word");
        Assert.Equal("plugin", File.ReadAllText(Path.Combine(word, "Wrappers", "ObnetroWordPlugin.dll")));
        Assert.Equal("wrapper", File.ReadAllText(Path.Combine(word, "Wrappers", "AddInCOMWrapper.dll")));
        Assert.Equal("setup", File.ReadAllText(Path.Combine(word, "AddIn", "setup.exe")));
        Assert.True(File.Exists(Path.Combine(word, "Install.exe")));
        // SystemRoot holds no framework folders, as on a 32-bit Windows without Framework64: the
        // 32-bit RegAsm stands in for the 64-bit one, so both rounds of calls reach it.
        Assert.Equal(new[]
        {
            "RegAsm.exe: unregistering ObnetroWordPlugin.dll /u",
            "RegAsm.exe: registering ObnetroWordPlugin.dll /tlb /codebase",
            "RegAsm.exe: unregistering AddInCOMWrapper.dll /u",
            "RegAsm.exe: registering AddInCOMWrapper.dll /tlb /codebase",
            "RegAsm.exe: unregistering ObnetroWordPlugin.dll /u",
            "RegAsm.exe: registering ObnetroWordPlugin.dll /tlb /codebase",
            "RegAsm.exe: unregistering AddInCOMWrapper.dll /u",
            "RegAsm.exe: registering AddInCOMWrapper.dll /tlb /codebase",
        }, regAsmCalls);
    }

    [Fact]
    public void NormalizePathIgnoresCaseTrailingSeparatorAndFileUri()
    {
        Environment.SetEnvironmentVariable("LocalAppData", Repository.NewTempFolder());
        // GetMethod without binding flags finds only public methods.
        var normalize = installer.GetType("RegisterWrappersAndInstallAddIn.Program").GetMethod("NormalizePath");
        Func<string, string> normalizePath = path => (string)normalize.Invoke(null, new object[] { path });

        // Case, a trailing separator and a file URI prefix all normalise to the same string. A
        // different last folder does not.
        var expected = normalizePath("/tmp/Tools/Word");
        Assert.Equal(expected, normalizePath("/TMP/tools/word/"));
        Assert.Equal(expected, normalizePath("file:///tmp/Tools/Word"));
        Assert.NotEqual(expected, normalizePath("/tmp/Tools/Word2"));
    }
}
