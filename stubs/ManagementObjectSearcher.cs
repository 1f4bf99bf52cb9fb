// Stand-in for WMI, which Mono does not implement on Linux; only what CheckService uses. It answers
// "SELECT * FROM Win32_Service WHERE Name = '...'" from the table of ServiceController.cs.
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string query;

        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            Match match = Regex.Match(this.query, @"^SELECT \* FROM Win32_Service WHERE Name = '((?:[^'\\]|\\.)*)'$");
            if (!match.Success)
                throw new NotSupportedException(this.query);

            // WQL escapes a backslash or a quote with a backslash.
            string name = Regex.Replace(match.Groups[1].Value, @"\\(.)", "$1");
            var collection = new ManagementObjectCollection();
            collection.AddRange(ServiceController.Righe().Where(riga => riga[0] == name).Select(riga => new ManagementObject { riga = riga }));
            return collection;
        }

        // Nothing is held between calls, so there is nothing to release.
        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>, IDisposable
    {
        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        private static readonly string[] colonne = { "Name", "State", "StartMode" };
        internal string[] riga;

        public object GetPropertyValue(string propertyName)
        {
            return this.riga[Array.IndexOf(colonne, propertyName)];
        }
    }
}
