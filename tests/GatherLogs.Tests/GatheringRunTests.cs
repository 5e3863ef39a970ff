/*
 * Runs the whole program against registry keys written into Mono's file-based registry store,
 * install folders and Temp logs built under the run's root, then checks what lands under
 * GatherLogs in the app folder and in the 7z archive. Each test builds its inputs first, calls Run
 * once, and reads results only inside the using block, because Dispose deletes the root.
 * UseWmiRepository stays off here, so WMI_REPOSITORY is removed from the program's environment.
 */
using System.IO;
using Xunit;

namespace GatherLogs.Tests
{
    /// <summary>
    /// Runs of the program on registry keys, install folders and Temp logs made for each test.
    /// </summary>
    public class GatheringRunTests
    {
        [Fact]
        public void EssentialSuiteListsAssembliesCopiesLogsAndPacksThemIntoTheArchive()
        {
            using (var run = new ProgramRun())
            {
                // Each subkey of InstalledVersions names a version, and its string values point to
                // install folders.
                string versions = ProgramRun.SyncfusionKey + @"\Essential Suite\InstalledVersions\";
                // A default value, with an empty name, gathers into essential suite/<version>, as
                // defaultVersion below expects.
                run.WriteKey(versions + "20.1.0.47", ("", Path.Combine(run.Root, "es20")));
                // A named value gathers into essential suite/<name>/<version>, while LicenseKey,
                // whose value is not a folder, must give no folder of its own.
                run.WriteKey(versions + "19.4.0.38", ("Windows Forms", Path.Combine(run.Root, "wf")), ("LicenseKey", "not a folder"));
                // A subkey that is not a version must be skipped even though its folder holds the
                // same files, so no common folder is expected.
                run.WriteKey(versions + "Common", ("", Path.Combine(run.Root, "common")));
                // The same files go into every install folder so that the asserts can tell which
                // installs were gathered and which were skipped.
                foreach (string install in new[] { "es20", "wf", "common" })
                {
                    run.WriteFile(install + "/Assemblies/4.6/Syncfusion.Grid.Windows.dll");
                    // This dll lacks the product's name prefix and serves as the negative case for
                    // every assembly list.
                    run.WriteFile(install + "/Assemblies/4.6/Newtonsoft.Json.dll");
                    run.WriteFile(install + "/precompiledassemblies/Syncfusion.Core.dll");
                    // These three files are expected to be copied unchanged, so their contents are
                    // checked with Equal.
                    run.WriteFile(install + "/Infrastructure/Dashboard/dashboard.log", "dashboard log");
                    run.WriteFile(install + "/Utilities/InstallInfoGenerator/InstallInfo.xml", "<InstallInfo/>");
                    run.WriteFile(install + "/Utilities/Assembly Manager/Syncfusion.AssemblyManager.46.txt", "assembly manager");
                }
                // Only the wf install has this executable, and only its version's
                // InstallLogInformation.log is expected to report the source as installed.
                run.WriteFile("wf/Utilities/Build Manager/Buildmanagerwindows.exe");
                // GacFolder appends the Windows GAC path to the app folder, so the program's
                // Windows-style path can reach it under Mono, with each assembly in a
                // version__token folder.
                run.WriteFile(Path.Combine(run.GacFolder, "Syncfusion.Shared.Base/20.1.0.47__3d67ed1f87d44c89/Syncfusion.Shared.Base.dll"));
                // A framework assembly in the same GAC is the negative case for
                // GACAssembliesList.txt.
                run.WriteFile(Path.Combine(run.GacFolder, "System.Web/4.0.0.0__b03f5f7f11d50a3a/System.Web.dll"));

                run.Run();

                string[] defaultVersion = { "essential suite", "20.1.0.47" };
                string[] productVersion = { "essential suite", "Windows Forms", "19.4.0.38" };
                // The default-value version and the named-value version must both get the full set
                // of lists and copied files.
                foreach (string[] folder in new[] { defaultVersion, productVersion })
                {
                    // Path.Combine(folder) joins the folder pieces into one relative path before
                    // ReadGathered adds the file name.
                    string assemblies = run.ReadGathered(Path.Combine(folder), "AssembliesList.txt");
                    Assert.Contains("Syncfusion.Grid.Windows.dll", assemblies);
                    Assert.DoesNotContain("Newtonsoft.Json.dll", assemblies);
                    Assert.Contains("Syncfusion.Core.dll", run.ReadGathered(Path.Combine(folder), "PreCompiledAssembliesList.txt"));
                    Assert.Equal("dashboard log", run.ReadGathered(Path.Combine(folder), "dashboard.log"));
                    Assert.Equal("<InstallInfo/>", run.ReadGathered(Path.Combine(folder), "InstallInfo.xml"));
                    Assert.Equal("assembly manager", run.ReadGathered(Path.Combine(folder), "Syncfusion.AssemblyManager.46.txt"));
                }
                Assert.Contains("Source has not been installed", run.ReadGathered("essential suite", "20.1.0.47", "InstallLogInformation.log"));
                Assert.Contains("Source has been installed", run.ReadGathered("essential suite", "Windows Forms", "19.4.0.38", "InstallLogInformation.log"));
                // The LicenseKey value and the Common subkey must leave no folders behind.
                Assert.False(Directory.Exists(Path.Combine(run.AppFolder, "GatherLogs", "essential suite", "LicenseKey")));
                Assert.False(Directory.Exists(Path.Combine(run.AppFolder, "GatherLogs", "essential suite", "common")));

                string gac = run.ReadGathered("essential suite", "GACAssembliesList.txt");
                Assert.Contains("Syncfusion.Shared.Base.dll", gac);
                Assert.DoesNotContain("System.Web", gac);

                // ListArchive also asserts that there is exactly one archive with a date-and-time
                // name and that 7zr exits with code 0.
                string listing = run.ListArchive();
                Assert.Contains("GatherLogs/essential suite/GACAssembliesList.txt", listing);
                Assert.Contains("GatherLogs/essential suite/Windows Forms/19.4.0.38/InstallInfo.xml", listing);
            }
        }

        [Fact]
        public void OtherPlatformsGetTheirInstallInfoAndLogsByVersion()
        {
            using (var run = new ProgramRun())
            {
                run.WriteKey(ProgramRun.SyncfusionKey + @"\BigData Platform\InstalledVersions\4.1.0.10", ("BigDataSDK", Path.Combine(run.Root, "bigdata")));
                run.WriteKey(ProgramRun.SyncfusionKey + @"\Dashboard Platform\InstalledVersions\5.1.0.20", ("", Path.Combine(run.Root, "dashboard")));
                // The report install has neither InstallInfo.xml nor a Logs folder, so it gets
                // only a note in the top-level InstallLogInformation.log and no version folder.
                run.WriteKey(ProgramRun.SyncfusionKey + @"\Report Platform\InstalledVersions\3.2.0.1", ("", Path.Combine(run.Root, "report")));
                foreach (string install in new[] { "bigdata", "dashboard" })
                {
                    run.WriteFile(install + "/Utilities/InstallInfoGenerator/InstallInfo.xml", install + " info");
                    run.WriteFile(install + "/Logs/setup.log", install + " log");
                }
                run.WriteFile("report/readme.txt");

                run.Run();

                // Platform folder names are lowercased, for example BigData Platform becomes
                // bigdata platform.
                Assert.Equal("bigdata info", run.ReadGathered("bigdata platform", "4.1.0.10", "BigDataSDK", "InstallInfo.xml"));
                Assert.Equal("bigdata log", run.ReadGathered("bigdata platform", "4.1.0.10", "BigDataSDK", "setup.log"));
                Assert.Equal("dashboard info", run.ReadGathered("dashboard platform", "5.1.0.20", "InstallInfo.xml"));
                Assert.Equal("dashboard log", run.ReadGathered("dashboard platform", "5.1.0.20", "setup.log"));
                Assert.Contains("Installinfo and log files are not available in report platform Install location", run.ReadGathered("InstallLogInformation.log"));
                Assert.False(Directory.Exists(Path.Combine(run.AppFolder, "GatherLogs", "report platform", "3.2.0.1")));
            }
        }

        [Fact]
        public void KeysUnderSoftwareSyncfusionAreReadWhereThereIsNoWow6432NodeKey()
        {
            using (var run = new ProgramRun())
            {
                // This is the same layout without Wow6432Node, and no Wow6432Node key is written,
                // so the program has to fall back to this key.
                string versions = @"SOFTWARE\Syncfusion\Essential Suite\InstalledVersions\";
                run.WriteKey(versions + "20.1.0.47", ("", Path.Combine(run.Root, "es20")));
                run.WriteKey(versions + "19.4.0.38", ("Windows Forms", Path.Combine(run.Root, "wf")));
                // Assemblies sit directly in the Assemblies folder here, not in a versioned
                // subfolder as in the first test.
                run.WriteFile("es20/Assemblies/Syncfusion.Grid.Windows.dll");
                run.WriteFile("wf/Assemblies/Syncfusion.Tools.Windows.dll");

                run.Run();

                Assert.Contains("Syncfusion.Grid.Windows.dll", run.ReadGathered("essential suite", "20.1.0.47", "AssembliesList.txt"));
                Assert.Contains("Syncfusion.Tools.Windows.dll", run.ReadGathered("essential suite", "Windows Forms", "19.4.0.38", "AssembliesList.txt"));
            }
        }

        [Fact]
        public void TempLogsAreFiledUnderTheirVersionOrPlatform()
        {
            using (var run = new ProgramRun())
            {
                // TempFolder lies under the XDG_DATA_HOME that Run sets. An essentialstudio log is
                // filed under Essential Studio/<version>, and a dashboard log goes straight into
                // Dashboard Platform.
                run.WriteFile(Path.Combine(run.TempFolder, "syncfusion_20.1.0.47_essentialstudio.log"), "studio");
                run.WriteFile(Path.Combine(run.TempFolder, "syncfusion_dashboard_5.1.0.20_install.log"), "dashboard");
                // A name without the product prefix must not be gathered, even though it carries a
                // version.
                run.WriteFile(Path.Combine(run.TempFolder, "other_20.1.0.47.log"), "other");
                // A log in a subfolder of Temp must be found and filed like the others.
                run.WriteFile(Path.Combine(run.TempFolder, "setup", "syncfusion_21.1.0.35_essentialstudio.log"), "nested");

                run.Run();

                Assert.Equal("studio", run.ReadGathered("InstallationLog", "Essential Studio", "20.1.0.47", "syncfusion_20.1.0.47_essentialstudio.log"));
                Assert.Equal("dashboard", run.ReadGathered("InstallationLog", "Dashboard Platform", "syncfusion_dashboard_5.1.0.20_install.log"));
                Assert.Equal("nested", run.ReadGathered("InstallationLog", "Essential Studio", "21.1.0.35", "syncfusion_21.1.0.35_essentialstudio.log"));
                Assert.False(run.Gathered("InstallationLog", "Essential Studio", "20.1.0.47", "other_20.1.0.47.log"));
                // The version inside the dashboard log's name must not be taken as an Essential
                // Studio version.
                Assert.False(Directory.Exists(Path.Combine(run.AppFolder, "GatherLogs", "InstallationLog", "Essential Studio", "5.1.0.20")));
            }
        }

        [Fact]
        public void NoSyncfusionKeyNoTempLogsAndNoWmiStillGiveAnArchive()
        {
            using (var run = new ProgramRun())
            {
                // With no keys, no Temp logs and no WMI_REPOSITORY, the run must still write its
                // log and an archive.
                run.Run();

                string log = run.ReadGathered("InstallLogInformation.log");
                // The messages are matched exactly as the program writes them, spelling included.
                Assert.Contains(@"SOFTWARE\Syncfusion\ Registry Not Exixt", log);
                Assert.Contains("Syncfusion Log files doesn't exist", log);
                // No antivirus log is written when WMI cannot be reached.
                Assert.False(run.Gathered("AntiVirusInformation.log"));
                Assert.Contains("GatherLogs/InstallLogInformation.log", run.ListArchive());
            }
        }
    }
}
