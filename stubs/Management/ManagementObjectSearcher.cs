// Stand-in for the part of Windows' WMI (System.Management) that RenreNia calls: the query
// "SELECT * FROM MSSerial_PortName" in root\WMI, answered with this machine's serial ports as Mono's
// SerialPort.GetPortNames() lists them (/dev/ttyS*, /dev/ttyUSB*, /dev/ttyACM*).
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        public ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get
            {
                if (!properties.TryGetValue(propertyName, out object value))
                {
                    throw new ManagementException("Not found: " + propertyName);
                }
                return value;
            }
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string scope;
        private readonly string queryString;

        public ManagementObjectSearcher(string scope, string queryString)
        {
            this.scope = scope;
            this.queryString = queryString;
        }

        public IEnumerable<ManagementObject> Get()
        {
            // Unlike WMI, which runs any WQL query, Get accepts only SELECT * FROM
            // MSSerial_PortName in root\WMI and throws ManagementException otherwise. It answers
            // from SerialPort.GetPortNames() with objects that hold only PortName.
            if (!string.Equals(scope, "root\\WMI", StringComparison.OrdinalIgnoreCase))
            {
                throw new ManagementException("Invalid namespace: " + scope);
            }
            Match query = Regex.Match(queryString, @"^\s*SELECT\s+\*\s+FROM\s+(\w+)\s*$", RegexOptions.IgnoreCase);
            if (!query.Success)
            {
                throw new ManagementException("Invalid query: " + queryString);
            }
            if (!string.Equals(query.Groups[1].Value, "MSSerial_PortName", StringComparison.OrdinalIgnoreCase))
            {
                throw new ManagementException("Invalid class: " + query.Groups[1].Value);
            }
            return SerialPort.GetPortNames().OrderBy(name => name)
                .Select(name => new ManagementObject(new Dictionary<string, object> { { "PortName", name } }))
                .ToList();
        }

        public void Dispose() { }
    }
}
