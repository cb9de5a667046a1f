// Stand-in for the framework's System.Management (WMI), whose queries Mono does not implement
// (they throw NotImplementedException). brilaRio asks WMI for one thing at every start:
// "SELECT Capacity FROM Win32_PhysicalMemory". This assembly answers that class from
// /proc/meminfo: one module whose Capacity is the machine's MemTotal in bytes. Other classes
// give no objects. As the framework's, the searcher, its collection and each object are disposed
// by their caller. It is referenced instead of the framework's when not building on Windows.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementScope
    {
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; }
    }

    public class ManagementObject : System.ComponentModel.Component
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        /// <summary>
        /// Lets go of the objects; their owner disposes each.
        /// </summary>
        public void Dispose()
        {
            objects.Clear();
        }
    }

    public class ManagementObjectSearcher : System.ComponentModel.Component
    {
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.query = query;
        }

        /// <summary>
        /// Runs a "SELECT ... FROM class" query; only Win32_PhysicalMemory has objects here.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            var objects = new List<ManagementObject>();
            Match m = Regex.Match(query.QueryString, @"^\s*SELECT\s+.+?\s+FROM\s+(\w+)", RegexOptions.IgnoreCase);
            if (m.Success && m.Groups[1].Value.Equals("Win32_PhysicalMemory", StringComparison.OrdinalIgnoreCase))
            {
                Match total = Regex.Match(File.ReadAllText("/proc/meminfo"), @"^MemTotal:\s+(\d+)\s+kB", RegexOptions.Multiline);
                if (total.Success)
                {
                    var props = new Dictionary<string, object>();
                    props["Capacity"] = ulong.Parse(total.Groups[1].Value) * 1024;
                    objects.Add(new ManagementObject(props));
                }
            }
            return new ManagementObjectCollection(objects);
        }
    }
}
