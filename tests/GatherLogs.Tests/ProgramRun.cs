using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using Xunit;

namespace GatherLogs.Tests
{
    /// <summary>
    /// A copy of the built program in a temporary folder, with its own registry store, install folders,
    /// Temp folder and WMI repository, run as a user would: `MONO_IOMAP=all mono GatherLogs.exe`.
    /// </summary>
    public sealed class ProgramRun : IDisposable
    {
        public const string SyncfusionKey = @"SOFTWARE\Wow6432Node\Syncfusion";

        public ProgramRun()
        {
            // A fresh folder per instance keeps runs from sharing registry, Temp or output files,
            // and lets Dispose remove all of it.
            Root = Path.Combine(Path.GetTempPath(), "GatherLogsTests", Guid.NewGuid().ToString("N"));
            AppFolder = Path.Combine(Root, "app");
            // The build output folder comes from the "GatherLogsOutput" assembly metadata. Single
            // throws unless exactly one such attribute exists.
            string OutputFolder = typeof(ProgramRun).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(attribute => attribute.Key == "GatherLogsOutput").Value;
            Directory.CreateDirectory(AppFolder);
            // Only top-level files are copied; subfolders of the output are not.
            foreach (string file in Directory.GetFiles(OutputFolder))
            {
                File.Copy(file, Path.Combine(AppFolder, Path.GetFileName(file)));
            }
            // Temp lies under the folder passed as XDG_DATA_HOME in Run, which is where the tests
            // expect the program to find Temp logs.
            Directory.CreateDirectory(TempFolder);
        }

        public string Root { get; }

        public string AppFolder { get; }

        public string TempFolder => Path.Combine(Root, "data", "Temp");

        public string WmiRepository => Path.Combine(Root, "wmi");

        /// <summary>
        /// On Linux this Windows path is not rooted, so Path.Combine appends it as one name under
        /// AppFolder, backslashes kept.
        /// </summary>
        public string GacFolder => Path.Combine(AppFolder, @"C:\Windows\Microsoft.NET\assembly\GAC_MSIL\");

        public bool UseWmiRepository { get; set; }

        /// <summary>
        /// Writes a key of Mono's registry store under HKEY_LOCAL_MACHINE with the given string values.
        /// </summary>
        public void WriteKey(string key, params (string Name, string Value)[] values)
        {
            // Each key becomes a lower-cased folder chain holding values.xml, e.g.
            // SOFTWARE\Syncfusion becomes registry/LocalMachine/software/syncfusion.
            string keyFolder = Path.Combine(new[] { Root, "registry", "LocalMachine" }.Concat(key.ToLowerInvariant().Split('\\')).ToArray());
            Directory.CreateDirectory(keyFolder);
            // Names and values are escaped so quotes or ampersands keep the XML valid. An empty
            // name is the key's default value.
            File.WriteAllText(Path.Combine(keyFolder, "values.xml"), "<values>" + string.Concat(values.Select(value => "<value name=\"" + SecurityElement.Escape(value.Name) + "\" type=\"string\">" + SecurityElement.Escape(value.Value) + "</value>")) + "</values>");
        }

        /// <summary>
        /// Writes a file below the run's root folder, making its folders.
        /// </summary>
        public void WriteFile(string relativePath, string text = "")
        {
            // Path.Combine returns an absolute second path unchanged, so callers may pass paths
            // under TempFolder, WmiRepository or AppFolder.
            string path = Path.Combine(Root, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// Starts the program from its own folder with standard input closed and waits for it.
        /// </summary>
        public void Run()
        {
            var startInfo = new ProcessStartInfo("mono", "GatherLogs.exe")
            {
                WorkingDirectory = AppFolder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            // MONO_IOMAP=all lets the program's backslashed, case-mismatched Windows paths resolve
            // on Linux.
            startInfo.Environment["MONO_IOMAP"] = "all";
            startInfo.Environment["MONO_REGISTRY_PATH"] = Path.Combine(Root, "registry");
            startInfo.Environment["XDG_DATA_HOME"] = Path.Combine(Root, "data");
            // This is removed first so that a WMI_REPOSITORY inherited from the test host never
            // reaches a run that did not ask for one.
            startInfo.Environment.Remove("WMI_REPOSITORY");
            if (UseWmiRepository)
            {
                startInfo.Environment["WMI_REPOSITORY"] = WmiRepository;
            }
            using (Process process = Process.Start(startInfo))
            {
                // With input closed, any console read gets end of input instead of blocking the
                // test.
                process.StandardInput.Close();
                // Output is drained before waiting, or the child could stall on a full pipe and
                // never exit.
                process.StandardOutput.ReadToEnd();
                // 120000 ms is two minutes.
                Assert.True(process.WaitForExit(120000), "GatherLogs.exe did not end");
            }
        }

        /// <summary>
        /// Reads a file that the program wrote under GatherLogs\.
        /// </summary>
        public string ReadGathered(params string[] parts)
        {
            return File.ReadAllText(Path.Combine(new[] { AppFolder, "GatherLogs" }.Concat(parts).ToArray()));
        }

        public bool Gathered(params string[] parts)
        {
            return File.Exists(Path.Combine(new[] { AppFolder, "GatherLogs" }.Concat(parts).ToArray()));
        }

        /// <summary>
        /// Lists the archive that the run made with Debian's 7zr.
        /// </summary>
        public string ListArchive()
        {
            // Each run must leave exactly one archive.
            string archive = Directory.GetFiles(AppFolder, "SyncfusionLogs_*.7z").Single();
            // The archive name ends in eight digits, an underscore and six digits.
            Assert.Matches(@"SyncfusionLogs_\d{8}_\d{6}\.7z$", archive);
            var startInfo = new ProcessStartInfo("7zr", "l \"" + archive + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process process = Process.Start(startInfo))
            {
                string listing = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return listing;
            }
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
