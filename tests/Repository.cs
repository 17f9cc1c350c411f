/*
 * Locates the repository root by walking up from the test binaries to the first folder that
 * contains stubs. It also creates uniquely named folders under the temp path for tests.
 */
using System;
using System.IO;

/// <summary>Paths in this repository and a scratch folder for a test.</summary>
static class Repository
{
    public static string Root
    {
        get
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            // If no ancestor holds stubs, GetDirectoryName eventually returns null and
            // Path.Combine throws.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }

    public static string Stubs => Path.Combine(Root, "stubs");

    public static string NewTempFolder()
    {
        // A GUID in N format is 32 hex digits, which keeps parallel tests from sharing a folder.
        var dir = Path.Combine(Path.GetTempPath(), "obnetro-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }
}
