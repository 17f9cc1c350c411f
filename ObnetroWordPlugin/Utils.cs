using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Shared by the add-in and AddInCOMWrapperClass, which runs in another process: the Common folder
/// and error reporting.
/// </summary>
public static class Utils
{
    /// <summary>
    /// Ribbon_Load sets this to the same Common folder under LocalAppData, so that it already points
    /// there in a process where no ribbon loads.
    /// </summary>
    public static string OfficeCommonDirPath = Path.Combine(
        Environment.GetEnvironmentVariable("LocalAppData"), "Obnetro Extensions", "OfficeExtensions", "Common");

    /// <summary>
    /// Appends a dated line with the function and the message to log.txt in the Common folder.
    /// </summary>
    public static void WriteLogFile(string function, string message)
    {
        Directory.CreateDirectory(OfficeCommonDirPath);
        File.AppendAllText(Path.Combine(OfficeCommonDirPath, "log.txt"),
            $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {function}: {message}{Environment.NewLine}");
    }

    public static void ShowCallStackErrorMessage(string message)
    {
        MessageBox.Show(message + Environment.NewLine + Environment.StackTrace, "Error");
    }
}
