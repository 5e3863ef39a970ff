/*
 * Checks the antivirus report that the program builds from AntivirusProduct instances in the run's
 * WMI repository folder, where each instance is one property=value file under
 * root/<namespace>/AntivirusProduct. Each test turns on UseWmiRepository so that Run passes the
 * folder through WMI_REPOSITORY, writes the instances, runs the program once and then reads
 * AntiVirusInformation.log.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace GatherLogs.Tests
{
    /// <summary>
    /// Runs of the program on a WMI repository folder that holds AntivirusProduct instances.
    /// </summary>
    public class AntiVirusReportTests
    {
        [Fact]
        public void SecurityCenter2ProductsAreListedWithTheVersionOfTheirFile()
        {
            using (var run = new ProgramRun { UseWmiRepository = true })
            {
                string exe = Path.Combine(run.AppFolder, "GatherLogs.exe");
                // Instance files are read in ordinal order of their names, so instance 1 comes
                // before instance 2 in the report.
                run.WriteFile(Path.Combine(run.WmiRepository, "root/SecurityCenter2/AntivirusProduct/1"), "displayName=Guard One\npathToSignedProductExe=" + exe + "\nproductState=397568\n");
                run.WriteFile(Path.Combine(run.WmiRepository, "root/SecurityCenter2/AntivirusProduct/2"), "displayName=Guard Two\npathToSignedProductExe=%ProgramFiles%\\Guard Two\\guard.exe\n");
                // Mono's File.Exists takes the backslashes as part of the name, FileVersionInfo as separators.
                File.Copy(exe, Path.Combine(run.AppFolder, @"%systemdrive%\Program Files (x86)\Guard Two\guard.exe"));
                Directory.CreateDirectory(Path.Combine(run.AppFolder, "%systemdrive%/Program Files (x86)/Guard Two"));
                // Both copies are the program itself, so Guard Two's expanded path leads to a file
                // with the same product version as Guard One.
                File.Copy(exe, Path.Combine(run.AppFolder, "%systemdrive%/Program Files (x86)/Guard Two/guard.exe"));

                run.Run();

                string version = FileVersionInfo.GetVersionInfo(exe).ProductVersion;
                Assert.False(string.IsNullOrEmpty(version));
                // The header line is followed by entries joined with ", ", each a display name, a
                // space and a version, all with CRLF endings.
                Assert.Equal("Installed AntiVirus Product: \r\nGuard One " + version + ", Guard Two " + version + "\r\n", run.ReadGathered("AntiVirusInformation.log"));
                Assert.Contains("GatherLogs/AntiVirusInformation.log", run.ListArchive());
            }
        }

        [Fact]
        public void SecurityCenterIsAskedWhenSecurityCenter2HasNoProduct()
        {
            using (var run = new ProgramRun { UseWmiRepository = true })
            {
                // An empty class folder lets Connect succeed but gives zero instances, which is
                // what sends the program on to root\SecurityCenter.
                Directory.CreateDirectory(Path.Combine(run.WmiRepository, "root/SecurityCenter2/AntivirusProduct"));
                run.WriteFile(Path.Combine(run.WmiRepository, "root/SecurityCenter/AntivirusProduct/1"), "displayName=Old Guard\npathToSignedProductExe=/nowhere/guard.exe\n");

                run.Run();

                // No file exists at /nowhere/guard.exe, so the display name is followed by a space
                // and an empty version.
                Assert.Equal("Installed AntiVirus Product: \r\nOld Guard \r\n", run.ReadGathered("AntiVirusInformation.log"));
            }
        }
    }
}
