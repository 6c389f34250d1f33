/*
 * Lists serial port names such as "COM3" from the WMI class MSSerial_PortName in root\WMI, running
 * the query inside HostingEnvironment.Impersonate. GetPortsList matches ComName against this list,
 * and a failing query reaches it as ManagementException.
 */
using System.Collections.Generic;
using System.Management;
using System.Web.Hosting;
using System.IO.Ports;

namespace RenreNia
{
    public class PortInfo
    {
        public static List<string> FindComPorts()
        {
            List<string> comPorts = new List<string>();
            using (HostingEnvironment.Impersonate())
            {
                using (ManagementObjectSearcher data = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSSerial_PortName"))
                {
                    foreach (ManagementObject result in data.Get())
                    {
                        comPorts.Add(result["PortName"].ToString());
                    }
                }
            }
            return comPorts;
        }
    }
}
