/*
 * Collects installation diagnostics for products registered under a vendor key in the SOFTWARE
 * registry hive, and packs them into one archive next to the executable. Main walks the platform
 * names from GetInstallPlatforms, then the versions from GetInstallVersion, then install folders
 * from GetInstallLocation or, per product, from GetInstalledProducts and GetInstallLocations.
 * Along the way it writes assembly listings through GatherAssembliesFromFolder and copies logs
 * through the CopyTo overloads into a GatherLogs tree under the startup folder. Each step reports
 * into InstallLogInformation.log files, and the Logentries overload's arguments choose which
 * subfolder gets the file. After the walk, Gather_InstallLog sorts Temp-folder setup logs,
 * CheckAntiVirusInstalled records security products through WMI, and CompressionProcess archives
 * the GatherLogs folder and waits for Enter; giving any command-line argument skips all of this.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Text.RegularExpressions;
using System.Management;
using System.Diagnostics;

namespace GatherLogs
{
    /// <summary>
    /// Every member is static and no field is declared. The methods share state only through the
    /// GatherLogs folder tree under Application.StartupPath, and each caller rebuilds those paths
    /// from platform, product and version strings. A change to one path layout must therefore be
    /// mirrored in the Logentries and CopyTo overloads that write into the same folders.
    /// </summary>
    class Program
    {
        

        /// <summary>
        /// Runs the collection in a fixed order: registry walk per platform and version, then
        /// Temp-folder install logs, then antivirus details, then the archive. Nothing is returned;
        /// failures are written as text into InstallLogInformation.log files. The archive step runs
        /// even when the walk throws, so a partial GatherLogs tree is still packed.
        /// </summary>
        static void Main(string[] args)
        {

            // Holds the same value as the Application.StartupPath calls used further down, so both
            // spellings address one GatherLogs tree; changing one without the other would split
            // output across two roots.
            string GatherLogsFolder = Application.StartupPath;
            string installInfo = "InstallInfo.xml";
            string SDKManifest = "SDKManifest.xml";

            // These three locals are reassigned before each read inside the loops, so no value
            // carries from one platform, version or product to the next; location in particular is
            // replaced on every version and every product.
            string tsrcPath = string.Empty;
            string tDestPath = string.Empty;
            string location = string.Empty;
            // Subfolders under the install location's Utilities folder whose .log files are copied
            // at any depth. Build Manager also gets a separate pass for .txt files further down,
            // because this list is only ever searched with a .log pattern.
            string[] ToolBoxInstallers = { "ToolBoxInstallers", "WebConfigSwitcher", "Extensions", "Sample Creator", "Build Manager" };

            // Subfolders of the install location's Infrastructure folder whose .log files are
            // copied, searched recursively in the same way as the Utilities entries.
            string[] Infrastructure = { "Dashboard", "StartSampleBrowser" };
            // One Assembly Manager log name per framework level. Each is looked up under
            // Utilities\Assembly Manager of a version's install folder and copied under the same
            // name when present.
            string syncfusion46FileName = "Syncfusion.AssemblyManager.46.txt";
            string syncfusion451FileName = "Syncfusion.AssemblyManager.451.txt";
            string syncfusion45FileName = "Syncfusion.AssemblyManager.45.txt";
            string syncfusion40FileName = "Syncfusion.AssemblyManager.40.txt";
            string syncfusion35FileName = "Syncfusion.AssemblyManager.35.txt";
            // Printed before the argument check, so it also appears on runs that then do nothing
            // else.
            Console.WriteLine("\r\nSyncfusion GatherLog Tool collecting log information. Please wait for a while...\r\n");
            // Any command-line argument skips the whole run, including the archive step and the
            // closing Enter prompt, so the process ends right after the banner.
            if (args.Count() == 0)
            {
                // Outer guard for exceptions that escape the inner per-product and per-version
                // handlers. When it fires, Gather_InstallLog and CheckAntiVirusInstalled are
                // skipped, but CompressionProcess still runs because it sits after this try and
                // catch.
                try
                {
                    // GetInstallPlatforms returns an empty string when the registry key is missing
                    // or reading fails. Split then yields a single empty entry, which the loop
                    // below still visits and sends to the non-suite branch.
                    string InstallPlatforms = GetInstallPlatforms();
                    // Entries keep their registry spelling and case and become folder names under
                    // GatherLogs, so output folders mirror the registry subkey names exactly.
                    string[] GetInstallPlatformList = InstallPlatforms.Split(',');

                    foreach (string InstalledPlatform in GetInstallPlatformList)
                    {

                        // Lowercasing makes the test case-insensitive, and it is a substring test.
                        // Any platform whose name contains the phrase takes this branch, which
                        // adds GAC and assembly listings; every other name goes to the simpler
                        // branch further down.
                        if (InstalledPlatform.ToLower().Contains("essential suite"))
                        {
                            // Besides writing the line, this call creates GatherLogs\<platform>
                            // when it is missing, because the two-argument Logentries creates the
                            // directory before appending.
                            Logentries("\r\nAction:Get the list of Syncfusion assemblies installed into GAC\r\n", InstalledPlatform);

                            // The GAC folder is checked at a fixed C:\Windows path. When it is
                            // absent, only a note is logged and the version processing below still
                            // runs.
                            if (Directory.Exists(@"C:\Windows\Microsoft.NET\assembly\GAC_MSIL\"))
                            {

                                // The folder is needed because File.AppendAllText below creates
                                // the file but not its directory; CreateDirectory would also
                                // succeed on an existing folder, so the check only saves a call.
                                if (!Directory.Exists(GatherLogsFolder + @"\GatherLogs\" + InstalledPlatform))
                                {

                                    Directory.CreateDirectory(GatherLogsFolder + @"\GatherLogs\" + InstalledPlatform);
                                }

                                // Each run appends rather than overwrites, so running the tool
                                // twice from the same folder leaves two listings in
                                // GACAssembliesList.txt, separated by this blank line.
                                File.AppendAllText(GatherLogsFolder + @"\GatherLogs\" + InstalledPlatform + @"\GACAssembliesList.txt", " \r\n ");

                                // Writes the folder's own short name as a heading. Every line
                                // written here and in GatherAssembliesFromFolder ends with a
                                // space, CR LF and a space, so each following line starts with one
                                // space.
                                File.AppendAllText(GatherLogsFolder + @"\GatherLogs\" + InstalledPlatform + @"\GACAssembliesList.txt", new DirectoryInfo(@"C:\Windows\Microsoft.NET\assembly\GAC_MSIL\").Name + " \r\n ");

                                // Under GAC_MSIL every subfolder path contains gac, so
                                // GatherAssembliesFromFolder descends only into subfolders whose
                                // path also contains its filter word. This keeps the listing to
                                // the product's own assemblies instead of the whole GAC.
                                GatherAssembliesFromFolder(@"C:\Windows\Microsoft.NET\assembly\GAC_MSIL\", GatherLogsFolder + @"\GatherLogs\" + InstalledPlatform + @"\GACAssembliesList.txt");

                                Logentries("\r\nAction:Write the entries into GACAssembliesList.txt file\r\n", InstalledPlatform);
                            }
                            else
                            {
                                Logentries("\r\nAction:Syncfusion assemblies not installed in GAC location.\r\n", InstalledPlatform);
                            }
                            // Versions come back as a comma list of registry subkey names shaped
                            // like four-part version numbers, in reverse of the registry
                            // enumeration order. An empty result leaves only an empty entry, which
                            // the check below skips.
                            string getVersion = GetInstallVersion(InstalledPlatform);

                            string[] getInstallVersionList = getVersion.Split(',');

                            foreach (string GetInstalledVersion in getInstallVersionList)
                            {
                                if (!string.IsNullOrEmpty(GetInstalledVersion))
                                {
                                    // GetInstallLocation returns null only when the version key
                                    // exists but lacks the value it reads; it returns an empty
                                    // string when the platform or version key cannot be opened or
                                    // reading throws. Only null sends the version to the
                                    // per-product lookup; an empty string goes to the else branch.
                                    location = GetInstallLocation(GetInstalledVersion, InstalledPlatform);

                                    if (location == null)
                                    {
                                        // Product names are the value names stored under the
                                        // version key, excluding the unnamed default value and any
                                        // name containing license. Each value's data is then read
                                        // as that product's install folder.
                                        string getProducts = GetInstalledProducts(GetInstalledVersion, InstalledPlatform);

                                        string[] getInstallProductList = getProducts.Split(',');

                                        // Each product has its own try, so a failure in one
                                        // product is logged and the loop moves on to the next
                                        // product of the same version.
                                        foreach (string InstalledProduct in getInstallProductList)
                                        {
                                            try
                                            {
                                                if (!String.IsNullOrEmpty(InstalledProduct))
                                                {
                                                    // Reads the product's value from the version key. If
                                                    // that value is missing or not a string, location
                                                    // becomes null and the Path.Combine in the check
                                                    // below throws, which lands in this product's catch
                                                    // after the first Logentries line.
                                                    location = GetInstallLocations(GetInstalledVersion, InstalledPlatform, InstalledProduct);

                                                    // This call must come before the AppendAllText calls
                                                    // below. The four-argument Logentries creates
                                                    // GatherLogs\<platform>\<product>\<version>, and
                                                    // File.AppendAllText fails when that folder does not
                                                    // exist.
                                                    Logentries("\r\nAction:Get the list of Syncfusion assemblies exists in the precompiledassemblies location\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                    if (Directory.Exists(Path.Combine(location, "precompiledassemblies\\")))
                                                    {

                                                        // The heading line below uses the folder's Name,
                                                        // while GatherAssembliesFromFolder writes FullName
                                                        // for each nested folder, so top-level and nested
                                                        // headings differ in form.
                                                        string sourcepath = Path.Combine(location, "precompiledassemblies\\");

                                                        File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\PreCompiledAssembliesList.txt", " \r\n ");

                                                        File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\PreCompiledAssembliesList.txt", new DirectoryInfo(sourcepath).Name + " \r\n ");

                                                        // Lists matching files at the top of the folder and
                                                        // then recurses into every subfolder whose path has
                                                        // no gac segment. Install paths normally lack that
                                                        // segment, so the whole tree is walked.
                                                        GatherAssembliesFromFolder(sourcepath, Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\PreCompiledAssembliesList.txt");

                                                        Logentries("\r\nAction:Write the entries into PreCompiledAssembliesList.txt\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nAction:PreCompiled Assemblies not exist for this version.\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                    }

                                                    Logentries("\r\nAction:Get the list of Syncfusion assemblies exists in the Assemblies location\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                    // Same three-step pattern as the precompiled folder:
                                                    // a blank separator, the folder-name heading, then
                                                    // the recursive listing into AssembliesList.txt.
                                                    if (Directory.Exists(Path.Combine(location, "Assemblies\\")))
                                                    {

                                                        string sourcepath = Path.Combine(location, "Assemblies\\");

                                                        File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\AssembliesList.txt", " \r\n ");

                                                        File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\AssembliesList.txt", new DirectoryInfo(sourcepath).Name + " \r\n ");

                                                        GatherAssembliesFromFolder(sourcepath, Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\AssembliesList.txt");

                                                        Logentries("\r\nAction:Write the entries into AssembliesList.txt\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nAction:Assemblies not exist for this version.\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }

                                                    // Gathering Silverlight Assemblies

                                                    if (Directory.Exists(Path.Combine(location, "Assemblies for Silverlight4\\")))
                                                    {
                                                        // Only the Silverlight 4 branch logs a start action.
                                                        // Both Silverlight folders append to one
                                                        // SilverlightAssembliesList.txt, each under its own
                                                        // folder-name heading, so the file holds two
                                                        // sections when both exist.
                                                        Logentries("\r\nAction:Get the list of Silverlight assemblies\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                        string sourcepath = Path.Combine(location, "Assemblies for Silverlight4\\");

                                                        File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\SilverlightAssembliesList.txt", " \r\n ");

                                                        File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\SilverlightAssembliesList.txt", new DirectoryInfo(sourcepath).Name + " \r\n ");

                                                        GatherAssembliesFromFolder(sourcepath, Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\SilverlightAssembliesList.txt");
                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nAction:Silverlight 4 Assemblies not exist for this version.\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }

                                                    if (Directory.Exists(Path.Combine(location, "Assemblies for Silverlight5\\")))
                                                    {
                                                        string sourcepath = Path.Combine(location, "Assemblies for Silverlight5\\");

                                                        File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\SilverlightAssembliesList.txt", " \r\n ");

                                                        File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\SilverlightAssembliesList.txt", new DirectoryInfo(sourcepath).Name + " \r\n ");

                                                        GatherAssembliesFromFolder(sourcepath, Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\SilverlightAssembliesList.txt");
                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nAction:Silverlight 5 Assemblies not exist for this version.\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }

                                                    // Gathering Patches

                                                    if (Directory.Exists(Path.Combine(location, "Backup Assemblies\\Patch\\")))
                                                    {
                                                        // Patch assemblies sit under Backup
                                                        // Assemblies\Patch. The listing records their names
                                                        // only and copies no files, and a missing folder is
                                                        // logged as no patches installed.
                                                        string sourcepath = Path.Combine(location, "Backup Assemblies\\Patch\\");

                                                        File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\PatchAssembliesList.txt", " \r\n ");

                                                        File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\PatchAssembliesList.txt", new DirectoryInfo(sourcepath).Name + " \r\n ");

                                                        GatherAssembliesFromFolder(sourcepath, Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\PatchAssembliesList.txt");


                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nAction:No Syncfusion patches has been installed for this version \r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                    }

                                                    // The four-argument Logentries already created this
                                                    // folder, so the check below normally finds it, yet
                                                    // it still guards the copies that follow. Every
                                                    // copied file lands flat in this one folder.
                                                    string targetfilepath = Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + InstalledProduct + @"\" + GetInstalledVersion + @"\";

                                                    if (!Directory.Exists(targetfilepath))
                                                    {
                                                        Directory.CreateDirectory(targetfilepath);
                                                    }

                                                    // For each Utilities subfolder, every .log file at
                                                    // any depth is copied into the flat target folder
                                                    // under its bare file name. Two logs with the same
                                                    // name in different subfolders therefore collide,
                                                    // and CopyTo keeps whichever arrives first.
                                                    foreach (string ToolBox in ToolBoxInstallers)
                                                    {

                                                        tsrcPath = (Path.Combine(location, @"Utilities\" + ToolBox + "\\"));

                                                        if (Directory.Exists(tsrcPath))
                                                        {
                                                            foreach (string file in Directory.EnumerateFiles(tsrcPath, "*.log", SearchOption.AllDirectories))
                                                            {

                                                                tDestPath = Path.Combine(targetfilepath, Path.GetFileName(file));

                                                                // Files just returned by the enumeration normally
                                                                // exist, so the else branch only runs if a file
                                                                // disappears between enumeration and this check.
                                                                if (File.Exists(file))
                                                                {
                                                                    CopyTo(file, tDestPath, InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                                }
                                                                else
                                                                {
                                                                    Logentries("\r\nAction:" + ToolBox + "log file not exist for this version \r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                                }
                                                            }
                                                        }
                                                    }

                                                    // Same copy pattern as the Utilities loop, applied
                                                    // to the Infrastructure subfolders; destination
                                                    // names again come from the file name alone.
                                                    foreach (string Infra in Infrastructure)
                                                    {

                                                        tsrcPath = (Path.Combine(location, @"Infrastructure\" + Infra + "\\"));

                                                        if (Directory.Exists(tsrcPath))
                                                        {
                                                            foreach (string file in Directory.EnumerateFiles(tsrcPath, "*.log", SearchOption.AllDirectories))
                                                            {

                                                                tDestPath = Path.Combine(targetfilepath, Path.GetFileName(file));

                                                                if (File.Exists(file))
                                                                {
                                                                    CopyTo(file, tDestPath, InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                                }
                                                                else
                                                                {
                                                                    Logentries("\r\nAction:" + Infra + "log file not exist for this version \r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                                }
                                                            }
                                                        }
                                                    }

                                                    // Install Log holds .xml records rather than .log
                                                    // files, so it gets its own recursive pass with an
                                                    // .xml pattern.
                                                    tsrcPath = (Path.Combine(location, @"Infrastructure\Install Log\"));

                                                    if (Directory.Exists(tsrcPath))
                                                    {
                                                        foreach (string file in Directory.EnumerateFiles(tsrcPath, "*.xml", SearchOption.AllDirectories))
                                                        {

                                                            tDestPath = Path.Combine(targetfilepath, Path.GetFileName(file));

                                                            if (File.Exists(file))
                                                            {
                                                                CopyTo(file, tDestPath, InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                            }
                                                            else
                                                            {
                                                                Logentries("\r\nAction:Infrastructure Install info  xml file not exist for this version \r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                            }
                                                        }
                                                    }

                                                    // Build Manager .txt files are copied here in
                                                    // addition to the .log files taken by the
                                                    // ToolBoxInstallers loop, because that loop only
                                                    // matches .log.
                                                    tsrcPath = (Path.Combine(location, @"Utilities\Build Manager\"));

                                                    if (Directory.Exists(tsrcPath))
                                                    {
                                                        foreach (string file in Directory.EnumerateFiles(tsrcPath, "*.txt", SearchOption.AllDirectories))
                                                        {

                                                            tDestPath = Path.Combine(targetfilepath, Path.GetFileName(file));

                                                            if (File.Exists(file))
                                                            {
                                                                CopyTo(file, tDestPath, InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                            }
                                                            else
                                                            {
                                                                Logentries("\r\nAction:Build Manager text file not exist for this version \r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                            }
                                                        }
                                                    }

                                                    // InstallInfo.xml is taken from one fixed folder and
                                                    // not searched for elsewhere; its absence is logged
                                                    // and processing continues.
                                                    string InstallInfosrcPath = Path.Combine(location, @"Utilities\InstallInfoGenerator\");


                                                    string InstallInfofile = Path.Combine(InstallInfosrcPath, installInfo);
                                                    string InstallInfoDest = Path.Combine(targetfilepath, installInfo);

                                                    if (File.Exists(InstallInfofile))
                                                    {
                                                        CopyTo(InstallInfofile, InstallInfoDest, InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nAction:Installinfo.xml file not exist for this version \r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                    }

                                                    // SDKManifest.xml is looked up only under Universal
                                                    // Windows\10.0\SDK of the install folder; no other
                                                    // SDK version folder is checked.
                                                    string wUniversalSrcPath = Path.Combine(location, @"Universal Windows\10.0\SDK\");


                                                    string wUniversalInfofile = Path.Combine(wUniversalSrcPath, SDKManifest);
                                                    string wUniversalInfoDest = Path.Combine(targetfilepath, SDKManifest);

                                                    if (File.Exists(wUniversalInfofile))
                                                    {
                                                        CopyTo(wUniversalInfofile, wUniversalInfoDest, InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nAction:SDKManifest.xml file not exist for this version \r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                    }



                                                    // Gathering log files from the install location

                                                    try
                                                    {
                                                        // This sweep covers the whole Infrastructure and
                                                        // Utilities trees and overlaps the targeted loops
                                                        // above. CopyTo skips any destination that already
                                                        // exists, without a log line, so files already taken
                                                        // are neither copied nor reported twice.
                                                        Logentries("\r\nAction:Getting log files from the install location ", InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                        string[] installLocations = { "Infrastructure", "Utilities" };

                                                        foreach (string installlocation in installLocations)
                                                        {
                                                            string source = Path.Combine(location, installlocation + @"\");

                                                            if (Directory.Exists(source))
                                                            {

                                                                // GetFiles builds the full list before the loop
                                                                // starts. An unreadable subfolder therefore throws
                                                                // here, and the catch below abandons the sweep for
                                                                // both roots, not only the current one.
                                                                var files = Directory.GetFiles(source, "*.log", SearchOption.AllDirectories);

                                                                foreach (var file in files)
                                                                {
                                                                    // This is a case-sensitive substring test on the
                                                                    // full path. A file is excluded only when the two
                                                                    // folder names appear joined by one backslash with
                                                                    // exactly this capitalization.
                                                                    if (!file.Contains(@"Utilities\Sample Creator"))
                                                                    {
                                                                        string filename = Path.GetFileName(file);

                                                                        string destination = Path.Combine(targetfilepath, filename);

                                                                        CopyTo(file, destination, InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                Logentries("\r\nAction:The " + installlocation + " not exist for this version\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                            }
                                                        }



                                                    }
                                                    catch (Exception)
                                                    {

                                                        // Only this sweep is abandoned on an exception; the
                                                        // Assembly Manager copies and the source check below
                                                        // still run for the product.
                                                        Logentries("\r\nException while getting log files from the install location.", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }


                                                    Logentries("\r\nAction:Get the AssemblyManager Log file from the installed location\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                    // Each framework log is looked up by its fixed name
                                                    // in this folder. Missing ones are logged one by
                                                    // one, so the record shows which framework levels
                                                    // had no log.
                                                    string assemblyMgr = Path.Combine(location, @"Utilities\Assembly Manager\");

                                                    string assembly35source = Path.Combine(assemblyMgr, syncfusion35FileName);

                                                    string assembly35dest = Path.Combine(targetfilepath, syncfusion35FileName);

                                                    string assembly40source = Path.Combine(assemblyMgr, syncfusion40FileName);

                                                    string assembly40dest = Path.Combine(targetfilepath, syncfusion40FileName);

                                                    string assembly45source = Path.Combine(assemblyMgr, syncfusion45FileName);

                                                    string assembly45dest = Path.Combine(targetfilepath, syncfusion45FileName);

                                                    string assembly451source = Path.Combine(assemblyMgr, syncfusion451FileName);

                                                    string assembly451dest = Path.Combine(targetfilepath, syncfusion451FileName);

                                                    string assembly46source = Path.Combine(assemblyMgr, syncfusion46FileName);

                                                    string assembly46dest = Path.Combine(targetfilepath, syncfusion46FileName);

                                                    if (File.Exists(assembly35source))
                                                    {

                                                        Logentries("\r\nAction:Get the AssemblyManager Log file for 3.5 framework from the installed location\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                        CopyTo(assembly35source, assembly35dest, InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nAction:AssemblyManager Log file for 3.5 framework not exist for this version\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }

                                                    if (File.Exists(assembly40source))
                                                    {
                                                        Logentries("\r\nAction:Get the AssemblyManager Log file for 4.0 framework from the installed location\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                        CopyTo(assembly40source, assembly40dest, InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nAction:AssemblyManager Log file for 4.0 framework not exist for this version\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }

                                                    if (File.Exists(assembly45source))
                                                    {
                                                        Logentries("\r\nAction:Get the AssemblyManager Log file for 4.5 framework from the installed location\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                        CopyTo(assembly45source, assembly45dest, InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nAction:AssemblyManager Log file for 4.5 framework not exist for this version\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }
                                                    if (File.Exists(assembly451source))
                                                    {
                                                        Logentries("\r\nAction:Get the AssemblyManager Log file for 4.5.1 framework from the installed location\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                        CopyTo(assembly451source, assembly451dest, InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nAction:AssemblyManager Log file for 4.5.1 framework not exist for this version\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }
                                                    if (File.Exists(assembly46source))
                                                    {
                                                        Logentries("\r\nAction:Get the AssemblyManager Log file for 4.6 framework from the installed location\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                        CopyTo(assembly46source, assembly46dest, InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nAction:AssemblyManager Log file for 4.6 framework not exist for this version\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);

                                                    }

                                                    // Whether Buildmanagerwindows.exe exists in
                                                    // Utilities\Build Manager is the only test used to
                                                    // report if source was installed for this version
                                                    // and product.
                                                    string sourceExists = Path.Combine(location, @"Utilities\Build Manager\Buildmanagerwindows.exe");
                                                    if (File.Exists(sourceExists))
                                                    {
                                                        Logentries("\r\nSource has been installed for the respective Syncfusion version\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nSource has not been installed for the respective Syncfusion version\r\n", InstalledPlatform, InstalledProduct, GetInstalledVersion);
                                                    }

                                                }

                                            }
                                            catch (Exception e)
                                            {
                                                // The single-argument Logentries writes to
                                                // GatherLogs\InstallLogInformation.log at the root,
                                                // so product-level exceptions collect there rather
                                                // than in the product's own folder. The exception
                                                // text includes its stack trace.
                                                Logentries("\r\nException:\r\n" + e);

                                            }
                                        }

                                    }
                                    else
                                    {
                                        // Reached with location as a non-null string, which may be
                                        // empty when the platform or version key could not be
                                        // opened. Output here goes to
                                        // GatherLogs\<platform>\<version>, one level shallower
                                        // than the per-product branch, and the three-argument
                                        // Logentries takes the version before the platform.
                                        if (location != null)
                                        {

                                            // As in the per-product branch, this call creates
                                            // GatherLogs\<platform>\<version> before the
                                            // AppendAllText calls below write into it.
                                            Logentries("\r\nAction:Get the list of Syncfusion assemblies exists in the precompiledassemblies location\r\n", GetInstalledVersion, InstalledPlatform);

                                            // When location is empty, Path.Combine returns just
                                            // the relative folder name, so these Exists checks
                                            // resolve against the current working directory.
                                            if (Directory.Exists(Path.Combine(location, "precompiledassemblies\\")))
                                            {

                                                string sourcepath = Path.Combine(location, "precompiledassemblies\\");

                                                File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\PreCompiledAssembliesList.txt", " \r\n ");

                                                File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\PreCompiledAssembliesList.txt", new DirectoryInfo(sourcepath).Name + " \r\n ");

                                                GatherAssembliesFromFolder(sourcepath, Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\PreCompiledAssembliesList.txt");

                                                Logentries("\r\nAction:Write the entries into PreCompiledAssembliesList.txt\r\n", GetInstalledVersion, InstalledPlatform);

                                            }
                                            else
                                            {
                                                Logentries("\r\nAction:PreCompiled Assemblies not exist for this version.\r\n", GetInstalledVersion, InstalledPlatform);

                                            }
                                            Logentries("\r\nAction:Get the list of Syncfusion assemblies exists in the Assemblies location\r\n", GetInstalledVersion, InstalledPlatform);

                                            if (Directory.Exists(Path.Combine(location, "Assemblies\\")))
                                            {

                                                string sourcepath = Path.Combine(location, "Assemblies\\");

                                                File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\AssembliesList.txt", " \r\n ");

                                                File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\AssembliesList.txt", new DirectoryInfo(sourcepath).Name + " \r\n ");

                                                GatherAssembliesFromFolder(sourcepath, Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\AssembliesList.txt");

                                                Logentries("\r\nAction:Write the entries into AssembliesList.txt\r\n", GetInstalledVersion, InstalledPlatform);
                                            }
                                            else
                                            {
                                                Logentries("\r\nAction:Assemblies not exist for this version.\r\n", GetInstalledVersion, InstalledPlatform);
                                            }



                                            // Gathering silverlight Assemblies

                                            if (Directory.Exists(Path.Combine(location, "Assemblies for Silverlight4\\")))
                                            {
                                                Logentries("\r\nAction:Get the list of Silverlight assemblies\r\n", GetInstalledVersion, InstalledPlatform);

                                                string sourcepath = Path.Combine(location, "Assemblies for Silverlight4\\");

                                                File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\SilverlightAssembliesList.txt", " \r\n ");

                                                File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\SilverlightAssembliesList.txt", new DirectoryInfo(sourcepath).Name + " \r\n ");

                                                GatherAssembliesFromFolder(sourcepath, Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\SilverlightAssembliesList.txt");
                                            }
                                            else
                                            {
                                                Logentries("\r\nAction:Silverlight 4 Assemblies not exist for this version.\r\n", GetInstalledVersion, InstalledPlatform);
                                            }

                                            if (Directory.Exists(Path.Combine(location, "Assemblies for Silverlight5\\")))
                                            {
                                                string sourcepath = Path.Combine(location, "Assemblies for Silverlight5\\");

                                                File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\SilverlightAssembliesList.txt", " \r\n ");

                                                File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\SilverlightAssembliesList.txt", new DirectoryInfo(sourcepath).Name + " \r\n ");

                                                GatherAssembliesFromFolder(sourcepath, Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\SilverlightAssembliesList.txt");
                                            }
                                            else
                                            {
                                                Logentries("\r\nAction:Silverlight 5 Assemblies not exist for this version.\r\n", GetInstalledVersion, InstalledPlatform);
                                            }

                                            // Gathering Patches

                                            if (Directory.Exists(Path.Combine(location, "Backup Assemblies\\Patch\\")))
                                            {
                                                string sourcepath = Path.Combine(location, "Backup Assemblies\\Patch\\");

                                                File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\PatchAssembliesList.txt", " \r\n ");

                                                File.AppendAllText(Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\PatchAssembliesList.txt", new DirectoryInfo(sourcepath).Name + " \r\n ");

                                                GatherAssembliesFromFolder(sourcepath, Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\PatchAssembliesList.txt");


                                            }
                                            else
                                            {
                                                Logentries("\r\nAction:No Syncfusion patches has been installed for this version \r\n", GetInstalledVersion, InstalledPlatform);
                                            }

                                            // Output folder for this version's copies. It matches
                                            // the folder the three-argument Logentries uses, so
                                            // the copied files and the log of copy actions sit
                                            // side by side.
                                            string targetfilepath = Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\";

                                            if (!Directory.Exists(targetfilepath))
                                            {
                                                Directory.CreateDirectory(targetfilepath);
                                            }


                                            // Same Utilities log loop as in the per-product
                                            // branch. The four-argument CopyTo used here takes the
                                            // version before the platform and logs through the
                                            // matching three-argument Logentries.
                                            foreach (string ToolBox in ToolBoxInstallers)
                                            {

                                                tsrcPath = (Path.Combine(location, @"Utilities\" + ToolBox + "\\"));

                                                if (Directory.Exists(tsrcPath))
                                                {
                                                    foreach (string file in Directory.EnumerateFiles(tsrcPath, "*.log", SearchOption.AllDirectories))
                                                    {

                                                        tDestPath = Path.Combine(targetfilepath, Path.GetFileName(file));

                                                        if (File.Exists(file))
                                                        {
                                                            CopyTo(file, tDestPath, GetInstalledVersion, InstalledPlatform);
                                                        }
                                                        else
                                                        {
                                                            Logentries("\r\nAction:" + ToolBox + "log file not exist for this version \r\n", GetInstalledVersion, InstalledPlatform);

                                                        }
                                                    }
                                                }
                                            }

                                            foreach (string Infra in Infrastructure)
                                            {

                                                tsrcPath = (Path.Combine(location, @"Infrastructure\" + Infra + "\\"));

                                                if (Directory.Exists(tsrcPath))
                                                {
                                                    foreach (string file in Directory.EnumerateFiles(tsrcPath, "*.log", SearchOption.AllDirectories))
                                                    {

                                                        tDestPath = Path.Combine(targetfilepath, Path.GetFileName(file));

                                                        if (File.Exists(file))
                                                        {
                                                            CopyTo(file, tDestPath, GetInstalledVersion, InstalledPlatform);
                                                        }
                                                        else
                                                        {
                                                            Logentries("\r\nAction:" + Infra + "log file not exist for this version \r\n", GetInstalledVersion, InstalledPlatform);

                                                        }
                                                    }
                                                }
                                            }

                                            tsrcPath = (Path.Combine(location, @"Infrastructure\Install Log\"));

                                            if (Directory.Exists(tsrcPath))
                                            {
                                                foreach (string file in Directory.EnumerateFiles(tsrcPath, "*.xml", SearchOption.AllDirectories))
                                                {

                                                    tDestPath = Path.Combine(targetfilepath, Path.GetFileName(file));

                                                    if (File.Exists(file))
                                                    {
                                                        CopyTo(file, tDestPath, GetInstalledVersion, InstalledPlatform);
                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nAction:Infrastructure Install info  xml file not exist for this version \r\n", GetInstalledVersion, InstalledPlatform);

                                                    }
                                                }
                                            }

                                            tsrcPath = (Path.Combine(location, @"Utilities\Build Manager\"));

                                            if (Directory.Exists(tsrcPath))
                                            {
                                                foreach (string file in Directory.EnumerateFiles(tsrcPath, "*.txt", SearchOption.AllDirectories))
                                                {

                                                    tDestPath = Path.Combine(targetfilepath, Path.GetFileName(file));

                                                    if (File.Exists(file))
                                                    {
                                                        CopyTo(file, tDestPath, GetInstalledVersion, InstalledPlatform);
                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nAction:Build Manager text file not exist for this version \r\n", GetInstalledVersion, InstalledPlatform);

                                                    }
                                                }
                                            }

                                            string InstallInfosrcPath = Path.Combine(location, @"Utilities\InstallInfoGenerator\");


                                            string InstallInfofile = Path.Combine(InstallInfosrcPath, installInfo);
                                            string InstallInfoDest = Path.Combine(targetfilepath, installInfo);

                                            if (File.Exists(InstallInfofile))
                                            {
                                                CopyTo(InstallInfofile, InstallInfoDest, GetInstalledVersion, InstalledPlatform);
                                            }
                                            else
                                            {
                                                Logentries("\r\nAction:Installinfo.xml file not exist for this version \r\n", GetInstalledVersion, InstalledPlatform);

                                            }

                                            string wUniversalSrcPath = Path.Combine(location, @"Universal Windows\10.0\SDK\");


                                            string wUniversalInfofile = Path.Combine(wUniversalSrcPath, SDKManifest);
                                            string wUniversalInfoDest = Path.Combine(targetfilepath, SDKManifest);

                                            if (File.Exists(wUniversalInfofile))
                                            {
                                                CopyTo(wUniversalInfofile, wUniversalInfoDest, GetInstalledVersion, InstalledPlatform);
                                            }
                                            else
                                            {
                                                Logentries("\r\nAction:SDKManifest.xml file not exist for this version \r\n", GetInstalledVersion, InstalledPlatform);

                                            }



                                            // Gathering log files from the install location

                                            try
                                            {
                                                // Same overlapping sweep as in the per-product
                                                // branch; its catch logs one line, and the Assembly
                                                // Manager checks still follow.
                                                Logentries("\r\nAction:Getting log files from the install location ", GetInstalledVersion, InstalledPlatform);

                                                string[] installLocations = { "Infrastructure", "Utilities" };

                                                foreach (string installlocation in installLocations)
                                                {
                                                    string source = Path.Combine(location, installlocation + @"\");

                                                    if (Directory.Exists(source))
                                                    {

                                                        var files = Directory.GetFiles(source, "*.log", SearchOption.AllDirectories);

                                                        foreach (var file in files)
                                                        {
                                                            if (!file.Contains(@"Utilities\Sample Creator"))
                                                            {
                                                                string filename = Path.GetFileName(file);

                                                                string destination = Path.Combine(targetfilepath, filename);

                                                                CopyTo(file, destination, GetInstalledVersion, InstalledPlatform);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Logentries("\r\nAction:The " + installlocation + " not exist for this version\r\n", GetInstalledVersion, InstalledPlatform);
                                                    }
                                                }



                                            }
                                            catch (Exception)
                                            {

                                                Logentries("\r\nException while getting log files from the install location.", GetInstalledVersion, InstalledPlatform);
                                            }


                                            Logentries("\r\nAction:Get the AssemblyManager Log file from the installed location\r\n", GetInstalledVersion, InstalledPlatform);

                                            string assemblyMgr = Path.Combine(location, @"Utilities\Assembly Manager\");

                                            string assembly35source = Path.Combine(assemblyMgr, syncfusion35FileName);

                                            string assembly35dest = Path.Combine(targetfilepath, syncfusion35FileName);

                                            string assembly40source = Path.Combine(assemblyMgr, syncfusion40FileName);

                                            string assembly40dest = Path.Combine(targetfilepath, syncfusion40FileName);

                                            string assembly45source = Path.Combine(assemblyMgr, syncfusion45FileName);

                                            string assembly45dest = Path.Combine(targetfilepath, syncfusion45FileName);

                                            string assembly451source = Path.Combine(assemblyMgr, syncfusion451FileName);

                                            string assembly451dest = Path.Combine(targetfilepath, syncfusion451FileName);

                                            string assembly46source = Path.Combine(assemblyMgr, syncfusion46FileName);

                                            string assembly46dest = Path.Combine(targetfilepath, syncfusion46FileName);

                                            if (File.Exists(assembly35source))
                                            {

                                                Logentries("\r\nAction:Get the AssemblyManager Log file for 3.5 framework from the installed location\r\n", GetInstalledVersion, InstalledPlatform);
                                                CopyTo(assembly35source, assembly35dest, GetInstalledVersion, InstalledPlatform);
                                            }
                                            else
                                            {
                                                Logentries("\r\nAction:AssemblyManager Log file for 3.5 framework not exist for this version\r\n", GetInstalledVersion, InstalledPlatform);
                                            }

                                            if (File.Exists(assembly40source))
                                            {
                                                Logentries("\r\nAction:Get the AssemblyManager Log file for 4.0 framework from the installed location\r\n", GetInstalledVersion, InstalledPlatform);
                                                CopyTo(assembly40source, assembly40dest, GetInstalledVersion, InstalledPlatform);

                                            }
                                            else
                                            {
                                                Logentries("\r\nAction:AssemblyManager Log file for 4.0 framework not exist for this version\r\n", GetInstalledVersion, InstalledPlatform);
                                            }

                                            if (File.Exists(assembly45source))
                                            {
                                                Logentries("\r\nAction:Get the AssemblyManager Log file for 4.5 framework from the installed location\r\n", GetInstalledVersion, InstalledPlatform);
                                                CopyTo(assembly45source, assembly45dest, GetInstalledVersion, InstalledPlatform);
                                            }
                                            else
                                            {
                                                Logentries("\r\nAction:AssemblyManager Log file for 4.5 framework not exist for this version\r\n", GetInstalledVersion, InstalledPlatform);
                                            }

                                            if (File.Exists(assembly451source))
                                            {
                                                Logentries("\r\nAction:Get the AssemblyManager Log file for 4.5.1 framework from the installed location\r\n", GetInstalledVersion, InstalledPlatform);
                                                CopyTo(assembly451source, assembly451dest, GetInstalledVersion, InstalledPlatform);
                                            }
                                            else
                                            {
                                                Logentries("\r\nAction:AssemblyManager Log file for 4.5.1 framework not exist for this version\r\n", GetInstalledVersion, InstalledPlatform);
                                            }
                                            if (File.Exists(assembly46source))
                                            {
                                                Logentries("\r\nAction:Get the AssemblyManager Log file for 4.6 framework from the installed location\r\n", GetInstalledVersion, InstalledPlatform);
                                                CopyTo(assembly46source, assembly46dest, GetInstalledVersion, InstalledPlatform);
                                            }
                                            else
                                            {
                                                Logentries("\r\nAction:AssemblyManager Log file for 4.6 framework not exist for this version\r\n", GetInstalledVersion, InstalledPlatform);

                                            }

                                            // Same Build Manager executable marker as in the
                                            // per-product branch, reported at version level.
                                            string sourceExists = Path.Combine(location, @"Utilities\Build Manager\Buildmanagerwindows.exe");
                                            if (File.Exists(sourceExists))
                                            {
                                                Logentries("\r\nSource has been installed for the respective Syncfusion version\r\n", GetInstalledVersion, InstalledPlatform);
                                            }
                                            else
                                            {
                                                Logentries("\r\nSource has not been installed for the respective Syncfusion version\r\n", GetInstalledVersion, InstalledPlatform);
                                            }


                                        }
                                        else
                                        {
                                            Logentries("\r\nThere is no files found related to the version " + GetInstalledVersion + " in the installed location.\r\n", GetInstalledVersion, InstalledPlatform);
                                        }

                                    }

                                }

                            }
                        }
                        else
                        {
                            // Platforms outside the first branch get no GAC or assembly listings;
                            // only InstallInfo.xml and .log files from their install folders are
                            // copied.
                            string getInstallVersion = GetInstallVersion(InstalledPlatform);
                            string[] getInstallVersionList = getInstallVersion.Split(',');

                            // One try covers every version of the platform. An exception not
                            // caught by the inner handlers ends the remaining versions of this
                            // platform, and the outer loop moves to the next platform.
                            try
                            {
                                foreach (string GetInstalledVersion in getInstallVersionList)
                                {
                                    if (!string.IsNullOrEmpty(GetInstalledVersion))
                                    {
                                        // For platform names containing bigdata or odbc, in any
                                        // case, install folders are stored per product under the
                                        // version key, so each product is located and copied
                                        // separately. Other names use the version key's own
                                        // location.
                                        if (InstalledPlatform.ToLower().Contains("bigdata") || InstalledPlatform.ToLower().Contains("odbc"))
                                        {
                                            string getProducts = GetInstalledProducts(GetInstalledVersion, InstalledPlatform);

                                            string[] getInstallProductList = getProducts.Split(',');

                                            foreach (string InstalledProduct in getInstallProductList)
                                            {
                                                try
                                                {
                                                    if (!String.IsNullOrEmpty(InstalledProduct))
                                                    {
                                                        location = GetInstallLocations(GetInstalledVersion, InstalledPlatform, InstalledProduct);


                                                        // Directory.Exists returns false for a null or empty
                                                        // path, so a product without a stored folder is
                                                        // skipped without any log line.
                                                        if (Directory.Exists(location))
                                                        {
                                                            string  installInfologdestFile;
                                                            // The destination order here is platform, version,
                                                            // product, which differs from the platform, product,
                                                            // version order used in the first branch.
                                                            installInfologdestFile = Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\" + InstalledProduct + @"\";

                                                            string InstallInfoSrcPath = Path.Combine(location, @"Utilities\InstallInfoGenerator\");

                                                            string InstallInfosourcefile = Path.Combine(InstallInfoSrcPath, installInfo);
                                                            string InstallInfoDestfile = Path.Combine(installInfologdestFile, installInfo);

                                                           

                                                            // Searches the entire install folder recursively for
                                                            // .log files, once. The array decides whether
                                                            // anything is copied and then supplies the files,
                                                            // all flattened into one folder by file name.
                                                            var installLogs = Directory.GetFiles(location, "*.log", SearchOption.AllDirectories);
                                                            // The destination folder is created only when there
                                                            // is something to copy, so a product with neither
                                                            // file leaves no empty folder behind.
                                                            if (File.Exists(InstallInfosourcefile) || installLogs.Length > 0)
                                                            {
                                                                if (!Directory.Exists(installInfologdestFile))
                                                                {
                                                                    Directory.CreateDirectory(installInfologdestFile);
                                                                }

                                                                if (File.Exists(InstallInfosourcefile))
                                                                {
                                                                    CopyTo(InstallInfosourcefile, InstallInfoDestfile, InstalledPlatform, GetInstalledVersion, InstalledProduct);
                                                                }
                                                                else
                                                                {
                                                                    Logentries("\r\nAction:Installinfo xml files does not exist for " + InstalledPlatform + ". \r\n", InstalledPlatform, GetInstalledVersion, InstalledProduct);
                                                                }

                                                                if (installLogs.Length > 0)
                                                                {
                                                                    foreach (var file in installLogs)
                                                                    {
                                                                        string filename = Path.GetFileName(file);

                                                                        // The InstallInfo destination variable is reused for
                                                                        // each log's destination. CopyTo keeps the first
                                                                        // file of each name, so same-named logs from
                                                                        // different subfolders are not all kept.
                                                                        InstallInfoDestfile = Path.Combine(installInfologdestFile, filename);

                                                                        CopyTo(file, InstallInfoDestfile, InstalledPlatform, GetInstalledVersion, InstalledProduct);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    Logentries("\r\nAction:Log files does not exist for " + InstalledPlatform + ". \r\n", InstalledPlatform, GetInstalledVersion, InstalledProduct);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Logged at the GatherLogs root through the
                                                                // one-argument overload, with the product named in
                                                                // the text, since no product folder was created.
                                                                Logentries("\r\nAction:Installinfo and log files are not available in " + InstalledProduct + " Install location. \r\n");
                                                            }
                                                        }
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    Logentries("\r\nException:\r\n" + e);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Non-product platforms read one folder per version. A
                                            // null or empty result makes Directory.Exists below
                                            // return false, so the version is skipped silently.
                                            location = GetInstallLocation(GetInstalledVersion, InstalledPlatform);

                                            try
                                            {
                                                if (Directory.Exists(location))
                                                {
                                                    string installInfologdestFile;
                                                    // Layout is GatherLogs\<platform>\<version>, the
                                                    // same as the three-argument Logentries and
                                                    // four-argument CopyTo use, so copy failures and
                                                    // copy actions land beside the copies.
                                                    installInfologdestFile = Application.StartupPath + @"\GatherLogs\" + InstalledPlatform + @"\" + GetInstalledVersion + @"\";

                                                    string InstallInfoSrcPath = Path.Combine(location, @"Utilities\InstallInfoGenerator\");

                                                    string InstallInfosourcefile = Path.Combine(InstallInfoSrcPath, installInfo);
                                                    string InstallInfoDestfile = Path.Combine(installInfologdestFile, installInfo);

                                                   

                                                    var installLogs = Directory.GetFiles(location, "*.log", SearchOption.AllDirectories);
                                                    if (File.Exists(InstallInfosourcefile) || installLogs.Length > 0)
                                                    {
                                                        if (!Directory.Exists(installInfologdestFile))
                                                        {
                                                            Directory.CreateDirectory(installInfologdestFile);
                                                        }

                                                        if (File.Exists(InstallInfosourcefile))
                                                        {
                                                            CopyTo(InstallInfosourcefile, InstallInfoDestfile, GetInstalledVersion, InstalledPlatform);
                                                        }
                                                        else
                                                        {
                                                            Logentries("\r\nAction:Installinfo xml files does not exist for " + InstalledPlatform + ". \r\n", GetInstalledVersion, InstalledPlatform);
                                                        }

                                                        if (installLogs.Length > 0)
                                                        {
                                                            foreach (var file in installLogs)
                                                            {
                                                                string filename = Path.GetFileName(file);

                                                                InstallInfoDestfile = Path.Combine(installInfologdestFile, filename);

                                                                CopyTo(file, InstallInfoDestfile, GetInstalledVersion, InstalledPlatform);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Logentries("\r\nAction:Log files does not exist for " + InstalledPlatform + ". \r\n", GetInstalledVersion, InstalledPlatform);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Written to the root log because neither source
                                                        // exists, and the version folder was not created for
                                                        // this platform.
                                                        Logentries("\r\nAction:Installinfo and log files are not available in " + InstalledPlatform + " Install location. \r\n");
                                                    }
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                Logentries("\r\nException:\r\n" + e);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                Logentries("\r\nException:\r\n" + e);

                            }
                        }

                    }

                    // Gathering install log 

                    Logentries("\r\nGathering the Install Log files.\r\n");
                    // Runs after every platform has been walked. It reads setup logs from the
                    // user's local Temp folder rather than from install locations, and sorts them
                    // into GatherLogs\InstallationLog.
                    Gather_InstallLog();

                    // Its WMI queries sit inside catch-all handlers; only its final file write can
                    // throw into the catch below.
                    CheckAntiVirusInstalled();
                }
                catch (Exception e)
                {
                    // Prints the full exception, then records only its Message with a timestamp in
                    // the root log. The first branch appends to an existing log; the second starts
                    // the file.
                    Console.WriteLine(e.ToString());

                    if (File.Exists(Application.StartupPath + @"\GatherLogs\InstallLogInformation.log"))
                    {
                        string filename = Application.StartupPath + @"\GatherLogs\InstallLogInformation.log";

                        // Sixty-five asterisks close each entry so that repeated failures stay
                        // readable in one file.
                        File.AppendAllText(filename, "\r\n\r\nDate Time : " + DateTime.Now.ToString() + "\r\n\r\nError Details : " + e.Message + "\r\n\r\n" + new string('*', 65));
                    }
                    else
                    {
                        string filename = Application.StartupPath + @"\GatherLogs\InstallLogInformation.log";

                        File.WriteAllText(filename, "Date Time : " + DateTime.Now.ToString() + "\r\n\r\nError Details : " + e.Message + "\r\n\r\n" + new string('*',65));
                    }
                }
                // Runs whether the walk finished or failed, archiving whatever GatherLogs holds at
                // this point, and then blocks on the Enter prompt.
                CompressionProcess();
            }
        }

        /// <summary>
        /// Looks up installed antivirus products through WMI and writes their names and versions to
        /// AntiVirusInformation.log. The SecurityCenter2 namespace is tried first and
        /// SecurityCenter second. Every query and read is inside catch-all handlers, so failures
        /// leave the product text empty and no file is written.
        /// </summary>
        public static void CheckAntiVirusInstalled()
        {
            string antiVirusProduct = string.Empty;
            string antiVirusVersion = string.Empty;
                
            try
            {
                // Builds a WMI path to the local machine by name; on a machine named PC01 it reads
                // \\PC01\root\SecurityCenter2.
                string wmipathstr = @"\\" + Environment.MachineName + @"\root\SecurityCenter2";

                ConnectionOptions coOptions = new ConnectionOptions();
                // Privileges and impersonation are enabled for the query. Connect throws when the
                // namespace is absent, and the outer catch turns that into no output.
                coOptions.EnablePrivileges = true;
                coOptions.Impersonation = ImpersonationLevel.Impersonate;

                ManagementScope scope = new ManagementScope(wmipathstr, coOptions);
                scope.Connect();
                ObjectQuery query = new ObjectQuery("SELECT * FROM AntivirusProduct");

                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

                ManagementObjectCollection instances = searcher.Get();

                // The older SecurityCenter namespace is tried only when SecurityCenter2 reports no
                // product. If that attempt throws, the empty collection from the first query is
                // kept and nothing is written.
                if (instances.Count <1)
                {
                    try
                    {

                        wmipathstr = @"\\" + Environment.MachineName + @"\root\SecurityCenter";

                        scope = new ManagementScope(wmipathstr, coOptions);
                        scope.Connect();
                        query = new ObjectQuery("SELECT * FROM AntivirusProduct");

                        searcher = new ManagementObjectSearcher(scope, query);

                        instances = searcher.Get();

                    }
                    catch
                    {
                    }
                }
                try
                {
                    string virusProduct = string.Empty;
                    string virusPath = string.Empty;

                    if(instances.Count > 0)
                    {
                        foreach (ManagementObject item in instances)
                        {
                            // The first product sets the text and each later one is appended after
                            // a comma. With two products, A at version 1.2 and B whose version is
                            // not found, the result is A 1.2, B with a trailing space, because a
                            // null version concatenates as empty.
                            if (!string.IsNullOrEmpty(antiVirusProduct))
                            {
                                // A missing displayName or pathToSignedProductExe property makes
                                // this line throw. The surrounding catch then drops every
                                // remaining product but keeps those already added.
                                virusProduct = item["displayName"].ToString();
                                virusPath = item["pathToSignedProductExe"].ToString();
                                antiVirusVersion = GetAntiVirusVersion(virusPath);

                                virusProduct = virusProduct + " " + antiVirusVersion;

                                antiVirusProduct = antiVirusProduct + ", " + virusProduct;
                            }
                            else
                            {
                                antiVirusProduct = item["displayName"].ToString();
                                virusPath = item["pathToSignedProductExe"].ToString();
                                antiVirusVersion = GetAntiVirusVersion(virusPath);

                                antiVirusProduct = antiVirusProduct + " " + antiVirusVersion;
                            }
                        }
                        
                    }
                }
                catch
                {
                }
            }
            catch
            {

            }

            if(!string.IsNullOrEmpty(antiVirusProduct))
            {
                // The path is relative, so the file goes under the process's current working
                // directory; that matches the startup folder only when the tool is launched from
                // there. WriteAllText replaces any earlier file.
                File.WriteAllText(@"GatherLogs\" + "AntiVirusInformation.log", "Installed AntiVirus Product: \r\n" + antiVirusProduct + "\r\n");
            }
        }

        /// <summary>
        /// Returns the product version of an antivirus executable, or null when the file cannot be
        /// found or reading fails. A path that exists is used as is. A path containing
        /// %ProgramFiles% is rebuilt under the system drive, trying Program Files first and Program
        /// Files (x86) second.
        /// </summary>
        public static string GetAntiVirusVersion(string AntiVirusFilePath)
        {
            try
            {
                string productVersion = string.Empty;
                string sourceFileExistingPath = string.Empty;

                //Get Antivirus Version
                if (File.Exists(AntiVirusFilePath))
                {
                    sourceFileExistingPath = AntiVirusFilePath;
                }
                else if (AntiVirusFilePath.Contains(@"%ProgramFiles%"))
                {
                    // Everything after the last percent sign is kept. For
                    // %ProgramFiles%\Vendor\av.exe, LastIndexOf returns 13 and Substring(14) gives
                    // \Vendor\av.exe; with a system drive of C:, the first candidate becomes
                    // C:\Program Files\Vendor\av.exe.
                    int initialDriveString = AntiVirusFilePath.LastIndexOf('%');

                    AntiVirusFilePath = AntiVirusFilePath.Substring(initialDriveString + 1);

                    string sourceCheckPath = Environment.ExpandEnvironmentVariables("%systemdrive%") + @"\Program Files" + AntiVirusFilePath;

                    if (File.Exists(sourceCheckPath))
                    {
                        sourceFileExistingPath = sourceCheckPath;

                    }
                    else
                    {
                        // The x86 candidate is taken without an existence check; the File.Exists
                        // below decides whether it is used or null is returned.
                        string sourceCheckPath1 = Environment.ExpandEnvironmentVariables("%systemdrive%") + @"\Program Files (x86)" + AntiVirusFilePath;

                        sourceFileExistingPath = sourceCheckPath1;
                    }
                }

                //Get Antivirus version and the release time
                if (File.Exists(sourceFileExistingPath))
                {
                    // ProductVersion is the version string stored in the file's version resource,
                    // and it can itself be null when the file has none.
                    FileVersionInfo antiVirusVersionInfo = FileVersionInfo.GetVersionInfo(sourceFileExistingPath);

                    productVersion = antiVirusVersionInfo.ProductVersion;

                    return productVersion;
                }
                else
                    return null;

            }
            catch
            {
                // Any failure returns null instead of stopping the antivirus listing. For example,
                // a null path passes File.Exists as false and then throws on Contains.
                return null;
            }

        }
        /// <summary>
        /// Copy the Install Log files to LogFolder location.
        /// </summary>


        public static void Gather_InstallLog()
        {
            try
            {
                string LogFolder = Application.StartupPath;
                // Setup logs are read from Temp under the local application data folder, searched
                // recursively for names matching the fixed prefix pattern and ending in .log.
                string source = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Temp";
                string copypath, InstallLogpath, destpath;
                string dashInstallLogpath = string.Empty;
                string regexPattern = @"_\d{1,2}\.\d{1,2}\.\d\.\d{1,3}_";

                var TempfileLocation = Directory.GetFiles(source, "syncfusion*.log", SearchOption.AllDirectories);

                // With no matching file, one note goes to the root log and the method returns
                // before any InstallationLog folder is created.
                if (TempfileLocation.Count()<1)
                {
                    Logentries("\r\nSyncfusion Log files doesn't exist in the " + source + " location\r\n");
                    return;
                }

                foreach (var tempFile in TempfileLocation)
                {
                    string filename = Path.GetFileName(tempFile);

                    // Splitting on underscores and wrapping each piece in underscores again means
                    // the pattern matches only when a whole piece is a version, since a piece
                    // holds no underscore of its own. A version placed last, as in
                    // x_17.1.0.38.log, is not recognized, because its piece ends in .log.
                    string[] WordSplit = filename.Split('_');
                    foreach (var version in WordSplit)
                    {
                        // Files whose names contain any listed word never go to a version folder,
                        // even when they carry a version piece. The else branch handles them
                        // instead, once for every piece that is not a version.
                        if (Regex.IsMatch(@"_" + version + @"_", regexPattern) && !filename.ToLower().Contains("dashboard") && !filename.ToLower().Contains("report") && !filename.ToLower().Contains("user") && !filename.ToLower().Contains("machine") && !filename.ToLower().Contains("integration") && !filename.ToLower().Contains("big") && !filename.ToLower().Contains("odbc"))
                        {

                            // Destination is a fixed suite folder under InstallationLog, one
                            // subfolder per version piece, so logs of one version gather together
                            // however many there are.
                            InstallLogpath = LogFolder + @"\GatherLogs\InstallationLog\Essential Studio\" + version;
                            copypath = tempFile;
                            destpath = Path.Combine(InstallLogpath, Path.GetFileName(tempFile));

                            if (!Directory.Exists(InstallLogpath))
                            {
                                Directory.CreateDirectory(InstallLogpath);
                            }
                            if (tempFile.ToLower().Contains(version))
                            {
                                // Overwrite is allowed, so a file with the same name from another
                                // Temp subfolder replaces the earlier copy.
                                File.Copy(copypath, destpath, true);
                            }
                        }
                        else
                        {
                            // This branch runs once for each non-version piece of a keyword file.
                            // One file is therefore copied several times to the same destination,
                            // and each copy overwrites the last.
                            if (filename.ToLower().Contains("dashboard") || filename.ToLower().Contains("report") || filename.ToLower().Contains("user") || filename.ToLower().Contains("machine") || filename.ToLower().Contains("integration") || filename.ToLower().Contains("big") || filename.ToLower().Contains("odbc"))
                            {
                                // Keywords are tested in this order and the first match wins:
                                // dashboard, report, integration, odbc, big, machine, and
                                // otherwise the user folder. A name such as x_big_odbc.log
                                // therefore goes to ODBC Platforms, and a name containing only
                                // user falls to the last folder.
                                dashInstallLogpath = filename.ToLower().Contains("dashboard") ? "Dashboard Platform" : filename.ToLower().Contains("report") ? "Report Platform" : filename.ToLower().Contains("integration") ? "Data Integration Platform" : filename.ToLower().Contains("odbc") ? "ODBC Platforms" : filename.ToLower().Contains("big") ? "Big Data Platform" : filename.ToLower().Contains("machine") ? "Machine Learning Platform" : "User Management Server";

                                // Keyword logs go directly under InstallationLog\<platform
                                // folder>, with no version level.
                                InstallLogpath = LogFolder + @"\GatherLogs\InstallationLog\" + dashInstallLogpath;

                                copypath = tempFile;
                                destpath = Path.Combine(InstallLogpath, Path.GetFileName(tempFile));

                                if (!Directory.Exists(InstallLogpath))
                                {
                                    Directory.CreateDirectory(InstallLogpath);
                                }

                                File.Copy(copypath, destpath, true);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are printed and logged to the root log. The first failing file ends the
                // whole method, so later Temp logs are not copied.
                Console.WriteLine(e.ToString());

                Logentries("\r\nException:\r\n" + e);
            }
        }
        /// <summary>
        /// Copying files to target location and write details in log file which is existed or not existed.
        /// </summary>
        /// <param name="sourcefile">Source file path.</param>
        /// <param name="destinationfile">Destination file path.</param>
        /// <param name="version">Version of the product.</param>
        /// <param name="platform">Platform of the installed version.</param>
        public static void CopyTo(string sourcefile, string destinationfile, string version, string platform)
        {
            // Copies sourcefile to destinationfile only when the destination does not exist yet.
            // The first file of a given name wins, and later ones are skipped without a log line.
            // A missing source is recorded instead in
            // GatherLogs\<platform>\<version>\InstallLogInformation.log with a timestamp.
            string LogFolder = Application.StartupPath;
            if (File.Exists(sourcefile))
            {
                if (!File.Exists(destinationfile))
                {
                    // GetParent on the destination yields its folder, which is created here when
                    // absent, so copies into new folders work without a prior Logentries call.
                    var DestBaseDirectory = Directory.GetParent(destinationfile).ToString();

                    if (!Directory.Exists(DestBaseDirectory))
                    {
                        Directory.CreateDirectory(DestBaseDirectory);
                    }
                    File.Copy(sourcefile, destinationfile, true);
                    Logentries("\r\nAction:Copied the " + sourcefile + " file into the log files location \r\n", version, platform);
                }
            }
            else
            {
                // Both branches write the same entry: the first appends to an existing log, and
                // the second starts the file with no leading blank lines. WriteAllText needs the
                // version folder to exist already, which the callers in Main arrange through
                // earlier Logentries or CreateDirectory calls.
                if (File.Exists(LogFolder + @"\GatherLogs\" + platform + @"\" + version + @"\InstallLogInformation.log"))
                {
                    File.AppendAllText(LogFolder + @"\GatherLogs\" + platform + @"\" + version + @"\InstallLogInformation.log", "\r\n\r\nDate Time : " + DateTime.Now + "\r\n\r\nError Details : Could not find file " + sourcefile + "\r\n");
                }
                else
                {
                    File.WriteAllText(LogFolder + @"\GatherLogs\" + platform + @"\" + version + @"\InstallLogInformation.log", "Date Time : " + DateTime.Now.ToString() + "\r\n\r\nError Details : Could not find file " + sourcefile + "\r\n");
                }
            }
        }

        /// <summary>
        /// Uses the same copy rule as the four-argument overload, but with platform, product and
        /// version. The copy action is logged through the four-argument Logentries, whose folder is
        /// platform\product\version, while a missing source is recorded under
        /// platform\version\product.
        /// </summary>
        public static void CopyTo(string sourcefile, string destinationfile, string platform, string product, string version)
        {
            string LogFolder = Application.StartupPath;
            if (File.Exists(sourcefile))
            {
                if (!File.Exists(destinationfile))
                {
                    var DestBaseDirectory = Directory.GetParent(destinationfile).ToString();

                    if (!Directory.Exists(DestBaseDirectory))
                    {
                        Directory.CreateDirectory(DestBaseDirectory);
                    }
                    File.Copy(sourcefile, destinationfile, true);
                    Logentries("\r\nAction:Copied the " + sourcefile + " file into the log files location \r\n", platform, product, version);
                }
            }
            else
            {
                if (File.Exists(LogFolder + @"\GatherLogs\" + platform + @"\" + version + @"\" + product + @"\InstallLogInformation.log"))
                {
                    File.AppendAllText(LogFolder + @"\GatherLogs\" + platform + @"\" + version + @"\" + product + @"\InstallLogInformation.log", "\r\n\r\nDate Time : " + DateTime.Now + "\r\n\r\nError Details : Could not find file " + sourcefile + "\r\n");
                }
                else
                {
                    File.WriteAllText(LogFolder + @"\GatherLogs\" + platform + @"\" + version + @"\" + product + @"\InstallLogInformation.log", "Date Time : " + DateTime.Now.ToString() + "\r\n\r\nError Details : Could not find file " + sourcefile + "\r\n");
                }
            }
        }

        /// <summary>
        /// Uses the same copy rule with no platform or version. Both the copy action and a missing
        /// source are recorded in the root GatherLogs\InstallLogInformation.log.
        /// </summary>
        public static void CopyTo(string sourcefile, string destinationfile)
        {
            string LogFolder = Application.StartupPath;
            if (File.Exists(sourcefile))
            {
                if (!File.Exists(destinationfile))
                {
                    var DestBaseDirectory = Directory.GetParent(destinationfile).ToString();

                    if (!Directory.Exists(DestBaseDirectory))
                    {
                        Directory.CreateDirectory(DestBaseDirectory);
                    }
                    File.Copy(sourcefile, destinationfile, true);
                    Logentries("\r\nAction:Copied the " + sourcefile + " file into the log files location \r\n");
                }
            }
            else
            {
                if (File.Exists(LogFolder + @"\GatherLogs\InstallLogInformation.log"))
                {
                    File.AppendAllText(LogFolder + @"\GatherLogs\InstallLogInformation.log", "\r\n\r\nDate Time : " + DateTime.Now + "\r\n\r\nError Details : Could not find file " + sourcefile + "\r\n");
                }
                else
                {
                    File.WriteAllText(LogFolder + @"\GatherLogs\InstallLogInformation.log", "Date Time : " + DateTime.Now.ToString() + "\r\n\r\nError Details : Could not find file " + sourcefile + "\r\n");
                }
            }
        }

        /// <summary>
        /// Writing log entries into a log file in the following order. GatherLog -> InstallLogInformation
        /// </summary>
        /// <param name="text">Action</param>
        public static void Logentries(string text)
        {

            // Appends text to GatherLogs\InstallLogInformation.log at the root. Both branches
            // append, and the second first creates GatherLogs, so the first call of a run works on
            // a fresh folder. Text is written as given, so callers supply their own line breaks.
            string LogFolder = Application.StartupPath;
            if (File.Exists(LogFolder + @"\GatherLogs\InstallLogInformation.log"))
            {
                File.AppendAllText(LogFolder + @"\GatherLogs\InstallLogInformation.log", text);
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFolder + @"\GatherLogs\InstallLogInformation.log"));
                File.AppendAllText(LogFolder + @"\GatherLogs\InstallLogInformation.log", text);
            }

        }

        /// <summary>
        /// Writing log entries into a log file in the following order. GatherLog -> platform -> InstallLogInformation
        /// </summary>
        /// <param name="text">Action</param>
        /// <param name="platform">Platform of the installed version.</param>
        public static void Logentries(string text, string platform)
        {
            // Writes to GatherLogs\<platform>\InstallLogInformation.log and creates the platform
            // folder on demand.
            string LogFolder = Application.StartupPath;

            if (File.Exists(LogFolder + @"\GatherLogs\" + platform + @"\InstallLogInformation.log"))
            {
                File.AppendAllText(LogFolder + @"\GatherLogs\" + platform + @"\InstallLogInformation.log", text);
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFolder + @"\GatherLogs\" + platform + @"\InstallLogInformation.log"));
                File.AppendAllText(LogFolder + @"\GatherLogs\" + platform + @"\InstallLogInformation.log", text);
            }

        }

        /// <summary>
        /// Writing log entries into a log file in the following order. GatherLog -> platform -> version -> InstallLogInformation
        /// </summary>
        /// <param name="text">Action</param>
        /// <param name="platform">Platform of the installed version.</param>
        /// <param name="version">Version of the installed product.</param>
        public static void Logentries(string text, string version, string platform)
        {
            string LogFolder = Application.StartupPath;
            if (File.Exists(LogFolder + @"\GatherLogs\" + platform + @"\" + version + @"\InstallLogInformation.log"))
            {
                File.AppendAllText(LogFolder + @"\GatherLogs\" + platform + @"\" + version + @"\InstallLogInformation.log", text);
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFolder + @"\GatherLogs\" + platform + @"\" + version + @"\InstallLogInformation.log"));
                File.AppendAllText(LogFolder + @"\GatherLogs\" + platform + @"\" + version + @"\InstallLogInformation.log", text);
            }
        }

        /// <summary>
        /// Writing log entries into a log file in the following order. GatherLog -> platform -> product -> version -> InstallLogInformation
        /// </summary>
        /// <param name="text">Action</param>
        /// <param name="platform">Platform of the installed version</param>
        /// <param name="product">Product name of the installed version</param>
        /// <param name="version">version of the installed version</param>
        public static void Logentries(string text, string platform, string product, string version)
        {
            // Path order is platform, product, version, the layout Main's per-product branch
            // copies into. The folder chain is created on demand, and Main relies on that before
            // appending assembly listings.
            string LogFolder = Application.StartupPath;
            if (File.Exists(LogFolder + @"\GatherLogs\" + platform + @"\" + product + @"\" + version + @"\InstallLogInformation.log"))
            {
                File.AppendAllText(LogFolder + @"\GatherLogs\" + platform + @"\" + product + @"\" + version + @"\InstallLogInformation.log", text);
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFolder + @"\GatherLogs\" + platform + @"\" + product + @"\" + version + @"\InstallLogInformation.log"));
                File.AppendAllText(LogFolder + @"\GatherLogs\" + platform + @"\" + product + @"\" + version + @"\InstallLogInformation.log", text);
            }
        }

        /// <summary>
        ///  Compressing the gathered log files into a 7z archive using the 7zr command.
        /// </summary>

        public static void CompressionProcess()
        {
            // The archive, the GatherLogs source and 7zr.exe are all expected in the startup
            // folder, since Process.Start is given that full path. An exception here is caught
            // neither in this method nor by Main's handler.
            string LogFolder = Application.StartupPath;

            //Date and time to create the archive naming
            DateTime timeresult = DateTime.Now;
            // hh is the 12-hour clock with no AM or PM marker, so 14:05:09 gives 020509, the same
            // as 02:05:09 in the morning.
            string timePart = timeresult.ToString("hhmmss");
            DateTime dateresult = DateTime.Today;
            string currentDate = dateresult.ToString("yyyyMMdd");


            Logentries("\r\nAction:Start compressing the log files \r\n");

            // For 14:05:09 on a given day, the name is the fixed prefix, the yyyyMMdd date, an
            // underscore and 020509, ending in .7z.
            string targetfile = LogFolder + @"\SyncfusionLogs_" + currentDate + "_" + timePart + ".7z";
            string sourceFolder = LogFolder + @"\" + "GatherLogs";
            // The arguments are a (add) and -t7z for the archive type, followed by the quoted
            // archive and source paths; the quotes keep paths with spaces whole.
            string Arguments = @"a -t7z  """ + targetfile + @""" """ + sourceFolder + @"""";

            var processInfo = new ProcessStartInfo(Application.StartupPath + @"\7zr.exe", Arguments);
            processInfo.UseShellExecute = false;
            // Standard output is redirected and read to the end before WaitForExit. This is the
            // usual order that keeps the child from blocking on a full output pipe, and the text
            // itself is discarded.
            processInfo.RedirectStandardOutput = true;
            processInfo.WindowStyle = ProcessWindowStyle.Hidden;
            processInfo.CreateNoWindow = true;
            Process p = Process.Start(processInfo);
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();

            // Logged after the archiver exits, so this line and the one before the archive call
            // are not both inside the archive it produced.
            Logentries("\r\nAction:Compression process completed \r\n");

            Console.WriteLine("\r\nLog information has been collected for the specified versions and packed into the SyncfusionLogs_" + currentDate + "_" + timePart + ".7z file in the same folder.\r\n");

            Console.WriteLine("\r\nClick Enter to end.\r\n");

            // Blocks until Enter, so the completion message stays on screen.
            Console.ReadLine();

        }

        /// <summary>
        /// Get Install Platform from Registry
        /// </summary>
        /// <returns>List of Install Platforms</returns>
        public static string GetInstallPlatforms()
        {

            string ListofInstalledPlatforms = string.Empty;
            // The Wow6432Node path is tried first, and the plain SOFTWARE path only when it cannot
            // be opened. The last key tried is the one named in the not-found log line.
            string Key = @"SOFTWARE\Wow6432Node\Syncfusion";
            try
            {

                RegistryKey InstalledPlatforms = Registry.LocalMachine.OpenSubKey(Key, RegistryKeyPermissionCheck.ReadSubTree);

                if (InstalledPlatforms == null)
                {
                    Key = @"SOFTWARE\Syncfusion\";

                    InstalledPlatforms = Registry.LocalMachine.OpenSubKey(Key, RegistryKeyPermissionCheck.ReadSubTree);
                }


                if (InstalledPlatforms != null)
                {
                    foreach (string platformName in InstalledPlatforms.GetSubKeyNames())
                    {
                        // Each name is put in front of the list after its trailing comma is
                        // removed. For subkeys A, B, C the list goes A, then B,A, then C,B,A, so
                        // the result is in reverse order and ends in a comma only when there is
                        // exactly one subkey.
                        ListofInstalledPlatforms = platformName + "," + ListofInstalledPlatforms.TrimEnd(',');

                    }
                }
                else
                {
                    Logentries("\r\n" + Key + " Registry Not Exixt \r\n");
                }
            }
            catch (Exception e)
            {
                Logentries("\r\nException in getting installed platforms. \r\n" + e);
            }

            // Returns an empty string when the key is missing or reading fails; callers split on
            // commas and get one empty entry.
            return ListofInstalledPlatforms;
        }

        /// <summary>
        /// Get the Installed Products name from the Registry key.
        /// </summary>
        /// <param name="versionNumber">Version</param>
        /// <param name="InstallPlatform">Platform name</param>
        /// <returns>List of installed product names</returns>
        public static string GetInstalledProducts(string versionNumber, string InstallPlatform)
        {

            string mySubKey = string.Empty;
            string ListofInstalledProducts = string.Empty;
            // The root is chosen by whether the platform exists under Wow6432Node. If it does not,
            // the plain SOFTWARE root is assumed without checking.
            string SyncfusionKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Syncfusion\" + InstallPlatform, RegistryKeyPermissionCheck.ReadSubTree) != null ? @"SOFTWARE\Wow6432Node\Syncfusion\" : @"SOFTWARE\Syncfusion\";
            // Versions may sit under an InstalledVersions child or directly under the platform
            // key. The first open decides which, and the key opened here is only used for that
            // test.
            mySubKey = SyncfusionKey + InstallPlatform + @"\InstalledVersions";
            RegistryKey SubKey = Registry.LocalMachine.OpenSubKey(mySubKey, RegistryKeyPermissionCheck.ReadSubTree);
            try
            {
                if (SubKey == null)
                {
                    mySubKey = SyncfusionKey + InstallPlatform;
                }

                // Opens the version key itself; a missing key leaves the list empty.
                SubKey = Registry.LocalMachine.OpenSubKey(mySubKey + @"\" + versionNumber);


                if (SubKey != null)
                {
                    foreach (string productName in SubKey.GetValueNames())
                    {
                        // The default value has an empty name and is skipped, as are names
                        // containing license in any case. The list is built in reverse enumeration
                        // order like the other helpers, so values P1 then P2 give P2,P1.
                        if (!string.IsNullOrEmpty(productName) && !productName.ToLower().Contains("license"))
                        {
                            ListofInstalledProducts = productName + "," + ListofInstalledProducts.TrimEnd(',');
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logentries("\r\nException in getting installed products. \r\n" + e);
            }

            return ListofInstalledProducts;
        }
        /// <summary>
        /// Get the Version number from the Registry.
        /// </summary>
        /// <param name="platform">Platform name</param>
        /// <returns>List of version numbers</returns>
        public static string GetInstallVersion(string platform)
        {
            string ListofInstalledVersion = string.Empty;
            
            // Starts with the Wow6432Node InstalledVersions key and falls back to the platform key
            // itself. Only when that fallback key is also missing does the search move to the
            // plain SOFTWARE root, with the same two steps.
            string InstalledVersion = @"SOFTWARE\Wow6432Node\Syncfusion\" + platform + @"\InstalledVersions";

            RegistryKey SubKey = Registry.LocalMachine.OpenSubKey(InstalledVersion, RegistryKeyPermissionCheck.ReadSubTree);

            if (SubKey == null)
            {
                InstalledVersion = @"SOFTWARE\Wow6432Node\Syncfusion\" + platform;
            }

            try
            {
                SubKey = Registry.LocalMachine.OpenSubKey(InstalledVersion, RegistryKeyPermissionCheck.ReadSubTree);

                if (SubKey != null)
                {
                    foreach (string vKeyName in SubKey.GetSubKeyNames())
                    {
                        string regEx = @"\d{1,2}\.\d{1,2}\.\d\.\d{1,3}";

                        if (Regex.IsMatch(vKeyName, regEx))
                        {
                            // Same prepend step as the platform list, so versions come out in
                            // reverse of the registry enumeration order.
                            ListofInstalledVersion = vKeyName + "," + ListofInstalledVersion.TrimEnd(',');
                        }

                    }
                }
                else
                {
                    // Reached only when neither Wow6432Node key opened. The plain root is then
                    // tried with InstalledVersions first, then the platform key.
                    InstalledVersion = @"SOFTWARE\Syncfusion\" + platform + @"\InstalledVersions";

                    SubKey = Registry.LocalMachine.OpenSubKey(InstalledVersion, RegistryKeyPermissionCheck.ReadSubTree);
                    if (SubKey == null)
                    {
                        
                        InstalledVersion = @"SOFTWARE\Syncfusion\" + platform;
                    }

                    SubKey = Registry.LocalMachine.OpenSubKey(InstalledVersion, RegistryKeyPermissionCheck.ReadSubTree);

                    if (SubKey != null)
                    {
                        foreach (string vKeyName in SubKey.GetSubKeyNames())
                        {
                            string regEx = @"\d{1,2}\.\d{1,2}\.\d\.\d{1,3}";

                            if (Regex.IsMatch(vKeyName, regEx))
                            {
                                 ListofInstalledVersion = vKeyName + "," + ListofInstalledVersion.TrimEnd(',');
                            }

                        }
                    }

                }
            }
            catch (Exception e)
            {
                Logentries("\r\nException in getting installed versions. \r\n" + e);
            }

            // An empty string means no version was found or the lookup failed; in the second case
            // the exception text goes to the root log.
            return ListofInstalledVersion;
        }
        /// <summary>
        /// Get the Install location from the Registry key.
        /// </summary>
        /// <param name="versionNumber">Version</param>
        /// <param name="InstallPlatform">Platform name</param>
        /// <returns>Install location</returns>
        public static string GetInstallLocation(string versionNumber, string InstallPlatform)
        {
            string mySubKey = string.Empty;
            string installLocation = string.Empty;

            string SyncfusionKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Syncfusion\" + InstallPlatform, RegistryKeyPermissionCheck.ReadSubTree) != null ? @"SOFTWARE\Wow6432Node\Syncfusion\" : @"SOFTWARE\Syncfusion\";
            mySubKey = SyncfusionKey + InstallPlatform + @"\InstalledVersions";

            RegistryKey SubKey = Registry.LocalMachine.OpenSubKey(mySubKey, RegistryKeyPermissionCheck.ReadSubTree);
            if (SubKey == null)
            {
                mySubKey = SyncfusionKey + InstallPlatform;
            }

            try
            {
                SubKey = Registry.LocalMachine.OpenSubKey(mySubKey, RegistryKeyPermissionCheck.ReadSubTree);

                if (SubKey != null)
                {
                    // Opens the version key under whichever parent was chosen. A missing version
                    // key leaves the result an empty string, not null.
                    var productsubKey = Registry.LocalMachine.OpenSubKey(mySubKey + @"\" + versionNumber);

                    if (productsubKey != null)
                    {
                        // RegistryKey.ToString returns the key's full name, including the platform
                        // and version segments. The lowercase test therefore looks at those names:
                        // a path with machine learning reads the MachineLearning value, a path
                        // containing etl anywhere reads ETL, and all others read the unnamed
                        // default value.
                        if (productsubKey.ToString().ToLower().Contains("machine learning"))
                        {
                            installLocation = productsubKey.GetValue("MachineLearning") as string;
                        }
                        else if (productsubKey.ToString().ToLower().Contains("etl"))
                        {
                            installLocation = productsubKey.GetValue("ETL") as string;
                        }
                        else
                        {
                            // GetValue returns null for an absent value, and the as cast turns a
                            // non-string value into null; Main takes that null as the signal to
                            // look up per-product folders.
                            installLocation = productsubKey.GetValue("") as string;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logentries("\r\nException in getting install location . \r\n" + e);
            }

            return installLocation;
        }

        /// <summary>
        /// Appends a listing of a folder tree to filePath. At each level it writes the names of
        /// matching files, then for each accepted subfolder a blank line, its full path as a
        /// heading, and a recursive listing. Recursion has no depth limit, and each append opens
        /// and closes the file.
        /// </summary>
        public static void GatherAssembliesFromFolder(string path, string filePath)
        {
            //Getting the list of files in the given path

            foreach (string file in Directory.GetFiles(path))
            {
                // The test is on the full path, lowercased. When the root path already contains
                // the filter word, every file below it is listed; otherwise only files whose own
                // names contain it are.
                if (file.ToLower().Contains("syncfusion"))
                {
                    File.AppendAllText(filePath, new FileInfo(file).Name + " \r\n ");
                }

            }

            foreach (string directory in Directory.GetDirectories(path))
            {
                // A subfolder is skipped only when its full path contains gac but not the filter
                // word. Under GAC_MSIL that keeps only matching assembly folders, while under
                // folders whose paths lack gac every subfolder is walked.
                if (!directory.ToLower().Contains("gac") || directory.ToLower().Contains("syncfusion"))
                {

                    File.AppendAllText(filePath, " \r\n ");
                    File.AppendAllText(filePath, new DirectoryInfo(directory).FullName + " \r\n ");

                    // Unreadable subfolders throw from GetFiles or GetDirectories and nothing here
                    // catches that, so the caller's handler ends the listing part way through.
                    GatherAssembliesFromFolder(directory, filePath);
                }
            }
        }

        /// <summary>
        /// Works like GetInstallLocation, but reads the value named after the product from the
        /// version key. The result is empty when a key is missing, and null when the product value
        /// is absent or not a string, which makes later Path.Combine calls in Main throw.
        /// </summary>
        public static string GetInstallLocations(string versionNumber, string InstallPlatform, string product)
        {
            string mySubKey = string.Empty;
            string installLocation = string.Empty;

            string SyncfusionKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Syncfusion\" + InstallPlatform, RegistryKeyPermissionCheck.ReadSubTree) != null ? @"SOFTWARE\Wow6432Node\Syncfusion\" : @"SOFTWARE\Syncfusion\";
            mySubKey = SyncfusionKey + InstallPlatform + @"\InstalledVersions";

            RegistryKey SubKey = Registry.LocalMachine.OpenSubKey(mySubKey, RegistryKeyPermissionCheck.ReadSubTree);
            if (SubKey == null)
            {
                mySubKey = SyncfusionKey + InstallPlatform;
            }

            try
            {
                SubKey = Registry.LocalMachine.OpenSubKey(mySubKey, RegistryKeyPermissionCheck.ReadSubTree);

                if (SubKey != null)
                {
                    var productsubKey = Registry.LocalMachine.OpenSubKey(mySubKey + @"\" + versionNumber);

                    if (productsubKey != null)
                    {
                        installLocation = productsubKey.GetValue(product) as string;
                    }
                }
            }
            catch (Exception e)
            {
                Logentries("\r\nException in getting install location . \r\n" + e);
            }

            return installLocation;
        }
    }
}
