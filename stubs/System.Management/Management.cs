// Stand-in for the WMI service and its client assembly System.Management, which Mono does not run.
// It holds only the members that ListSharesSecurityWithWMI calls, and answers from the data file
// named by the environment variable WMI_DATA (its format: see sample.wmi beside this file).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace System.Management
{
    public enum ImpersonationLevel { Impersonate }

    public class ConnectionOptions
    {
        public ImpersonationLevel Impersonation;
        public bool EnablePrivileges;
    }

    public class ManagementScope
    {
        string machine;
        internal List<ManagementObject> shares;

        /// <summary>
        /// options are ignored in this stub, unlike System.Management, where they set impersonation
        /// and privileges for the connection.
        /// </summary>
        public ManagementScope(string path, ConnectionOptions options)
        {
            // \\machine\root\cimv2
            machine = path.TrimStart('\\').Split('\\')[0];
        }

        public void Connect()
        {
            bool found = false, refuses = false, current = false;
            ManagementObject share = null;
            shares = new List<ManagementObject>();
            foreach (string line in File.ReadAllLines(Environment.GetEnvironmentVariable("WMI_DATA")))
            {
                string[] f = line.Split('\t');
                if (f[0] == "machine")
                {
                    current = string.Equals(f[1], machine, StringComparison.OrdinalIgnoreCase);
                    found |= current;
                    refuses |= current && f.Length > 2 && f[2] == "refuse";
                }
                else if (current && f[0] == "share")
                {
                    share = new ManagementObject("Name", f[1]);
                    if (f.Length > 2 && f[2] == "nulldacl")
                        share.dacl = null;
                    shares.Add(share);
                }
                else if (current && f[0] == "ace")
                {
                    share.dacl.Add(new ManagementBaseObject("AceType", Convert.ToUInt32(f[1], 16),
                        "AceFlags", Convert.ToUInt32(f[2], 16), "AccessMask", Convert.ToUInt32(f[3], 16),
                        "Trustee", new ManagementBaseObject("Name", f[4])));
                }
            }
            if (!found)
                throw new COMException("Machine " + machine + " is not in the WMI data file.");
            if (refuses)
                throw new UnauthorizedAccessException("Machine " + machine + " refuses access.");
        }
    }

    public class ObjectQuery
    {
        internal string text;

        public ObjectQuery(string query)
        {
            text = query;
        }
    }

    public class ManagementObjectSearcher
    {
        ManagementScope scope;
        ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            // Only two query shapes are answered, and any other throws ArgumentException;
            // System.Management passes any WQL query to the WMI service.
            Match m = Regex.Match(query.text, @"^SELECT \* FROM (\w+)(?: where Name = '(.*)')?$", RegexOptions.IgnoreCase);
            if (m.Groups[1].Value == "Win32_Share" && !m.Groups[2].Success)
                return new ManagementObjectCollection(scope.shares);
            if (m.Groups[1].Value == "Win32_LogicalShareSecuritySetting" && m.Groups[2].Success)
            {
                // undo the WQL escapes \\ and \'
                string name = Regex.Replace(m.Groups[2].Value, @"\\(.)", "$1");
                return new ManagementObjectCollection(scope.shares.FindAll(s => (string)s["Name"] == name));
            }
            throw new ArgumentException("Query not supported: " + query.text);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementBaseObject
    {
        Dictionary<string, object> properties = new Dictionary<string, object>();

        // name, value, name, value, ...
        internal ManagementBaseObject(params object[] namesAndValues)
        {
            for (int i = 0; i < namesAndValues.Length; i += 2)
                properties[(string)namesAndValues[i]] = namesAndValues[i + 1];
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal List<ManagementBaseObject> dacl = new List<ManagementBaseObject>();

        internal ManagementObject(params object[] namesAndValues) : base(namesAndValues)
        {
        }

        /// <summary>
        /// Any method name but GetSecurityDescriptor throws here, whereas System.Management invokes
        /// any method the WMI class defines; inParameters and options are ignored and ReturnValue
        /// is always 0.
        /// </summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, object options)
        {
            if (methodName != "GetSecurityDescriptor")
                throw new NotSupportedException(methodName);
            return new ManagementBaseObject("ReturnValue", 0u,
                "Descriptor", new ManagementBaseObject("DACL", dacl == null ? null : dacl.ToArray()));
        }
    }
}
