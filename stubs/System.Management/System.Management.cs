// Stand-in for Windows Management Instrumentation's Security Center classes (AntivirusProduct in
// root\SecurityCenter2 and root\SecurityCenter). Mono leaves System.Management unimplemented, so this
// library answers the same queries from a plain folder named by the environment variable WMI_REPOSITORY:
// <WMI_REPOSITORY>/<namespace>/<class>/<one file per instance>, each file one property=value a line.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// Impersonation level of a WMI connection.
    /// </summary>
    public enum ImpersonationLevel
    {
        Impersonate = 3
    }

    /// <summary>
    /// Settings of a WMI connection.
    /// </summary>
    public class ConnectionOptions
    {
        public bool EnablePrivileges { get; set; }

        public ImpersonationLevel Impersonation { get; set; }
    }

    /// <summary>
    /// A WMI namespace, such as \\machine\root\SecurityCenter2, kept as a folder of the repository.
    /// </summary>
    public class ManagementScope
    {
        public ManagementScope(string path, ConnectionOptions options)
        {
            string NamespacePath = path.TrimStart('\\');
            NamespacePath = NamespacePath.Substring(NamespacePath.IndexOf('\\') + 1);
            NamespaceFolder = Path.Combine(Environment.GetEnvironmentVariable("WMI_REPOSITORY") ?? string.Empty, NamespacePath.Replace('\\', Path.DirectorySeparatorChar));
        }

        internal string NamespaceFolder { get; private set; }

        /// <summary>
        /// Fails as WMI does when the repository has no such namespace.
        /// </summary>
        public void Connect()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("WMI_REPOSITORY")) || !Directory.Exists(NamespaceFolder))
            {
                throw new DirectoryNotFoundException("Invalid namespace " + NamespaceFolder);
            }
        }
    }

    /// <summary>
    /// A WQL query such as SELECT * FROM AntivirusProduct.
    /// </summary>
    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            ClassName = Regex.Match(queryString, @"\bFROM\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
        }

        internal string ClassName { get; private set; }
    }

    /// <summary>
    /// Runs a query in a scope.
    /// </summary>
    public class ManagementObjectSearcher
    {
        private readonly ManagementScope Scope;
        private readonly ObjectQuery Query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            Scope = scope;
            Query = query;
        }

        /// <summary>
        /// Reads each file of the class folder as one instance; a class with no folder has no instance.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            string ClassFolder = Path.Combine(Scope.NamespaceFolder, Query.ClassName);
            var Instances = new List<ManagementObject>();

            if (Directory.Exists(ClassFolder))
            {
                foreach (string file in Directory.GetFiles(ClassFolder).OrderBy(file => file, StringComparer.Ordinal))
                {
                    Instances.Add(new ManagementObject(File.ReadAllLines(file)));
                }
            }

            return new ManagementObjectCollection(Instances);
        }
    }

    /// <summary>
    /// The instances that a query gives.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> Instances;

        internal ManagementObjectCollection(List<ManagementObject> instances)
        {
            Instances = instances;
        }

        public int Count
        {
            get { return Instances.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return Instances.GetEnumerator();
        }
    }

    /// <summary>
    /// One instance of a class, its properties read from property=value lines.
    /// </summary>
    public class ManagementObject
    {
        private readonly Dictionary<string, object> Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(IEnumerable<string> lines)
        {
            foreach (string line in lines.Where(line => line.Contains('=')))
            {
                Properties[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
        }

        public object this[string propertyName]
        {
            get { return Properties[propertyName]; }
        }
    }
}
