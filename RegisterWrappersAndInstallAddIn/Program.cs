/*
 * Installs a Word add-in in three steps that Main runs in a fixed order. First, the payload
 * folders next to the executable are copied into a per-user LocalAppData folder. Next, the two COM
 * libraries there are registered again with RegAsm through an elevated cmd.exe. Last, the add-in's
 * setup.exe is started from the copied folder. The copy is skipped when the program already runs
 * from that folder, and a registration that cannot start ends the run before setup.
 */
namespace RegisterWrappersAndInstallAddIn
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    class Program
    {
        /// <summary>
        /// Per-user local application data root; every install path below is built from it.
        /// </summary>
        static string localappdataDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        /// <summary>
        /// Path.Combine keeps the forward slashes, so this form is used only inside cmd commands,
        /// while path comparison uses the normalized field below.
        /// </summary>
        static readonly string wordAddinDirectoryCmdPath = Path.Combine(localappdataDir, "Obnetro Extensions/OfficeExtensions/Word");
        /// <summary>
        /// The constants used here are compile-time values, so they already hold their strings when
        /// these static initializers run, even though they are declared further down.
        /// </summary>
        static string wrappersLocation = Path.Combine(wordAddinDirectoryCmdPath, wrappersDirectoryName);
        static string addInLocation = Path.Combine(wordAddinDirectoryCmdPath, addInDirectoryName);
        /// <summary>
        /// Same folder as wordAddinDirectoryCmdPath, but taken from the LocalAppData variable and
        /// passed through NormalizePath, so it is full, upper-case and without a trailing
        /// separator; used for the copy check and to find setup.exe.
        /// </summary>
        static readonly string localAppDataWordDirectoryFullPath = NormalizePath(Path.Combine(Environment.GetEnvironmentVariable("LocalAppData"), @"Obnetro Extensions\OfficeExtensions\Word"));

        const string wrappersDirectoryName = "Wrappers";
        const string addInDirectoryName = "AddIn";

        static void Main()
        {
            Console.WriteLine("Copying files");
            CopyFilesToLocalAppData();

           Console.WriteLine("Registering COM classes");
           Thread.Sleep(1000); // Sleep 1 second
            // False means the elevated cmd.exe could not be started and the error was already
            // shown, so setup is not launched.
            if(!RegisterWrappers(wrappersLocation))
            {
                return;
            }

            Console.WriteLine("Installing Word Add-in");
            Thread.Sleep(1000); // Sleep 1 second
            InstallVstoAddIn();
        }

        static void CopyFilesToLocalAppData()
        {
            // Normalizing both sides removes differences of case and trailing separators before
            // the comparison.
            string currentDir = NormalizePath(AppDomain.CurrentDomain.BaseDirectory);
            // Running from the target folder would make the first command delete the files to be
            // copied, so the copy runs only from elsewhere.
            if (currentDir != localAppDataWordDirectoryFullPath)
            {
                // The old tree is removed first; cd /d changes drive as well as folder, so the
                // relative sources resolve against the executable's folder; /E copies subfolders,
                // including empty ones, and /I treats the destination as a folder.
                ExecuteCmdCommands(new List<string>
                {
                    $"rmdir \"{wordAddinDirectoryCmdPath}\" /s /q",
                    $"cd /d \"{currentDir}\"",
                    $"mkdir \"{wrappersLocation}\"",
                    $"Xcopy /E /I \".\\{ wrappersDirectoryName}\" \"{wrappersLocation}\\\"",
                    $"mkdir \"{addInLocation}\"",
                    $"Xcopy /E /I \".\\{ addInDirectoryName}\" \"{addInLocation}\\\"",
                    $"Xcopy /E /I \".\\Install.exe\" \"{wordAddinDirectoryCmdPath}\\\"",
                }.ToArray());
            }


        }

        /// <summary>
        /// Example: "C:\Data\Word\" becomes "C:\DATA\WORD", so paths that differ only in case or a
        /// trailing separator compare equal.
        /// </summary>
        public static string NormalizePath(string path)
        {
            return Path.GetFullPath(new Uri(path).LocalPath)
                       .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                       .ToUpperInvariant();
        }


        static bool RegisterWrappers(string wrappersLocation)
        {
            try
            {
                GetRegAsmPaths(out string regasmPath, out string regasmPath64);

                // Each library is unregistered and then registered again, first with the 64-bit
                // RegAsm (the 32-bit one where there is none) and then with the 32-bit one. Because
                // the commands are joined with &&, the chain stops at the first command that fails.
                ExecuteCmdCommandsAsAdmin(new List<string>
                {
                    $"cd \"{wrappersLocation}\"",
                    $"{ regasmPath64} ObnetroWordPlugin.dll /u",
                    $"{ regasmPath64} ObnetroWordPlugin.dll /tlb /codebase",
                    $"{ regasmPath64} AddInCOMWrapper.dll /u",
                    $"{ regasmPath64} AddInCOMWrapper.dll /tlb /codebase",

                    $"{ regasmPath} ObnetroWordPlugin.dll /u",
                    $"{ regasmPath} ObnetroWordPlugin.dll /tlb /codebase",
                    $"{ regasmPath} AddInCOMWrapper.dll /u",
                    $"{ regasmPath} AddInCOMWrapper.dll /tlb /codebase"
                }.ToArray());
            }
            catch (Exception e)
            {
                // Reached when cmd.exe cannot be started, for example when the elevation prompt is
                // declined; a failing RegAsm command is not reported here.
                MessageBox.Show($"Error occured while registering COM classes{Environment.NewLine}{e.Message}");
                return false;
            }
            return true;
        }

        static void GetRegAsmPaths(out string regasmPath, out string regasmPath64)
        {
            var winPath = Environment.GetEnvironmentVariable("SystemRoot");
            var dotnetFrameworkPath = Path.Combine(winPath, "Microsoft.NET"); // Directory where .NET Framework is located

            var regasm4_32 = Path.Combine(dotnetFrameworkPath, @"Framework\v4.0.30319\RegAsm.exe");
            var regasm2_32 = Path.Combine(dotnetFrameworkPath, @"Framework\v2.0.50727\RegAsm.exe");

            var regasm4_64 = Path.Combine(dotnetFrameworkPath, @"Framework64\v4.0.30319\RegAsm.exe");
            var regasm2_64 = Path.Combine(dotnetFrameworkPath, @"Framework64\v2.0.50727\RegAsm.exe");

            // The 4.0 RegAsm is preferred over 2.0; with neither present, the bare name leaves cmd
            // to find it on PATH.
            if (File.Exists(regasm4_32))
            {
                regasmPath = regasm4_32;
            }
            else if (File.Exists(regasm2_32))
            {
                regasmPath = regasm2_32;
            }
            else
            {
                regasmPath = "RegAsm.exe";
            }

            if (File.Exists(regasm4_64))
            {
                regasmPath64 = regasm4_64;
            }
            else if (File.Exists(regasm2_64))
            {
                regasmPath64 = regasm2_64;
            }
            else
            {
                // No 64-bit framework (32-bit Windows): the 32-bit RegAsm serves both rows, so the
                // && chain goes on to register the libraries.
                regasmPath64 = regasmPath;
            }
        }

        /// <summary>
        ///  Commands are executed in sequential order and as administrator(elevated)
        /// </summary>
        static void ExecuteCmdCommandsAsAdmin(string[] commands)
        {
            string cmd = "";
            // Example: {"a","b","c"} gives "a && b && c", so each command runs only if the
            // previous one succeeded.
            for (int i = 0; i < commands.Length; i++)
            {
                cmd += commands[i];
                if (i < commands.Length - 1)
                {
                    cmd += " && ";
                }
            }

            Process process = new Process();

            // The runas verb requests elevation, and the hidden window shows no console output.
            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                WindowStyle = ProcessWindowStyle.Hidden,
                FileName = "cmd.exe",
                Arguments = $"/C {cmd}",
                Verb = "runas"
            };

            process.StartInfo = startInfo;
            // Returns once cmd.exe is launched; nothing waits for it or reads its exit code.
            process.Start();
        }

        /// <summary>
        /// Commands are typed as lines into one interactive cmd.exe, so the folder set by cd
        /// carries over to later lines, and a failing command does not stop the rest.
        /// </summary>
        static void ExecuteCmdCommands(string[] commands)
        {
            Process process = new Process();

            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                WindowStyle = ProcessWindowStyle.Normal,
                FileName = "cmd.exe",
                RedirectStandardInput = true,
                UseShellExecute = false,
                Verb = "runas"
            };

            process.StartInfo = startInfo;
            process.Start();

            // Disposing the writer closes cmd's input; cmd then reaches end of input and exits,
            // which lets WaitForExit return.
            using (StreamWriter sw = process.StandardInput)
            {
                if (sw.BaseStream.CanWrite)
                {
                    for (int i = 0; i < commands.Length; i++)
                    {
                        sw.WriteLine(commands[i]);
                    }
                }
            }

            // Blocking here makes the copy finish before registration uses the copied libraries.
            process.WaitForExit();
        }

        static void InstallVstoAddIn()
        {
            try
            {
                // The upper-cased path still resolves because Windows paths are case-insensitive;
                // the shell starts setup.exe and this call does not wait for it.
                Process.Start(Path.Combine(localAppDataWordDirectoryFullPath, addInDirectoryName, "setup.exe"));
            }
            catch (Exception e)
            {
                // Failures to start setup, such as a missing file, land here, and the program then
                // ends.
                MessageBox.Show($"Error occured while installing Obnetro Word Add-in{Environment.NewLine}{e.Message}");
                return;
            }
        }
    }
}
