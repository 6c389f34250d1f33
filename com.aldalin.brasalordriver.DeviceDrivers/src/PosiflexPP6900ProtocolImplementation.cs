/*
 * Serial transport for the PP6900. The port is created and opened lazily through a DataCache on
 * first access to SerialPort, using settings from ProtocolConfiguration with 8 data bits, no
 * parity and one stop bit. SendCommand writes raw bytes. ExecuteCommand writes a query and reads
 * one reply byte, returned as a BitArray, or null when no byte arrives.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Collections;
using com.aldalin.brasalor.Commons.DataCache;
using com.aldalin.brasalor.Commons.Helpers;
using com.aldalin.brasalordriver.DeviceDrivers.Protocol.Configurations;

namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900
{
    public class PosiflexPP6900ProtocolImplementation : IDisposable
    {
        protected ProtocolConfiguration Configuration { get; set; }

        protected DataCache<SerialPort> SerialPortCache { get; set; }

        private SerialPort openedSerialPort;

        protected SerialPort SerialPort
        {
            get
            {
                return SerialPortCache.Value;
            }
        }

        public PosiflexPP6900ProtocolImplementation(ProtocolConfiguration configuration)
        {
            this.Configuration = configuration;
            // The factory also stores the port in openedSerialPort, so Dispose closes a port only
            // if one was actually opened.
            this.SerialPortCache = new DataCache<SerialPort>(() => this.openedSerialPort = this.InitializeSerialPort());
        }

        protected virtual SerialPort InitializeSerialPort()
        {
            SerialPort port = new SerialPort(Configuration.PortName, Configuration.BaudRate, Parity.None, 8, StopBits.One);
            port.DtrEnable = Configuration.DtrEnable;
            port.ReadTimeout = Configuration.CommandTimeout;
            port.Open();

            return port;
        }

        public virtual void SendCommand(params byte[] command)
        {
            SerialPort.Write(command, 0, command.Length);
        }

        public virtual BitArray ExecuteCommand(params byte[] command)
        {
            // Pending input is discarded first so a stale byte is not taken as the reply; the read
            // timeout is reapplied after sending.
            SerialPort.DiscardInBuffer();
            SendCommand(command);
            SerialPort.ReadTimeout = Configuration.CommandTimeout;

            try
            {
                return BinaryHelper.ToBitArray(ReadByte());
            }
            catch (EndOfStreamException)
            {
                return null;
            }
            catch (TimeoutException)
            {
                return null;
            }
        }

        protected byte ReadByte()
        {
            int ret = SerialPort.ReadByte();

            // SerialPort.ReadByte returns -1 at end of stream; that case becomes an exception,
            // which ExecuteCommand maps to null.
            if (ret == -1) throw new EndOfStreamException();

            return (byte)ret;
        }

        public virtual void Dispose()
        {
            openedSerialPort?.Dispose();
        }
    }
}
