namespace com.aldalin.brasalordriver.DeviceDrivers.Protocol.Configurations
{
    /// <summary>
    /// Serial link settings of a device: the port (a device path under Mono, "COM1" on Windows), its
    /// speed, whether DTR is raised, and how long a command waits for its answer, in milliseconds.
    /// </summary>
    public class ProtocolConfiguration
    {
        public string PortName { get; set; }

        public int BaudRate { get; set; } = 9600;

        public bool DtrEnable { get; set; }

        public int CommandTimeout { get; set; } = 1000;
    }
}
