// Stand-in for FTDI's D2XX .NET wrapper (FTD2XX_NET.dll), which no package registry serves.
// It holds only the members the two FTDI modules call. The USB adapters are devices, so each one
// is reached here as a TCP connection on this machine, named by the environment variable
// FTD2XX_DEVICES as "Description=host:port" entries separated by ';'.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FTD2XX_NET
{
    /// <summary>
    /// Carries each listed adapter as a TCP connection: OpenByDescription connects to the host and
    /// port paired with the description, Write and Read move ASCII text over that socket, and the
    /// line-setting calls only report whether the socket is connected.
    /// </summary>
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR,
        }

        public class FT_DATA_BITS
        {
            public const byte FT_BITS_8 = 8;
        }

        public class FT_STOP_BITS
        {
            public const byte FT_STOP_BITS_1 = 0;
        }

        public class FT_PARITY
        {
            public const byte FT_PARITY_NONE = 0;
        }

        public class FT_FLOW_CONTROL
        {
            public const ushort FT_FLOW_RTS_CTS = 0x0100;
        }

        public class FT_EVENTS
        {
            public const uint FT_EVENT_RXCHAR = 0x01;
            public const uint FT_EVENT_MODEM_STATUS = 0x02;
        }

        public class FT_BIT_MODES
        {
            public const byte FT_BIT_MODE_CBUS_BITBANG = 0x20;
        }

        public class FT_DEVICE_INFO_NODE
        {
            public string Description;
        }

        private TcpClient connection;
        private string portName;

        public bool IsOpen
        {
            get { return connection != null && connection.Connected; }
        }

        /// <summary>
        /// Reads the adapters of FTD2XX_DEVICES in the order they are listed.
        /// </summary>
        private static List<KeyValuePair<string, string>> ListedDevices()
        {
            var devices = new List<KeyValuePair<string, string>>();
            string setting = Environment.GetEnvironmentVariable("FTD2XX_DEVICES") ?? string.Empty;
            foreach (string entry in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = entry.LastIndexOf('=');
                if (equals > 0)
                {
                    devices.Add(new KeyValuePair<string, string>(entry.Substring(0, equals), entry.Substring(equals + 1)));
                }
            }
            return devices;
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = (uint)ListedDevices().Count;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            var devices = ListedDevices();
            if (devicelist.Length < devices.Count)
            {
                throw new Exception("The supplied buffer is not big enough.");
            }
            for (int i = 0; i < devices.Count; i++)
            {
                devicelist[i] = new FT_DEVICE_INFO_NODE { Description = devices[i].Key };
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenByDescription(string description)
        {
            var devices = ListedDevices();
            int index = devices.FindIndex(d => d.Key == description);
            if (index < 0)
            {
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            }
            string address = devices[index].Value;
            int colon = address.LastIndexOf(':');
            try
            {
                connection = new TcpClient(address.Substring(0, colon), int.Parse(address.Substring(colon + 1)));
                connection.NoDelay = true;
            }
            catch (Exception)
            {
                connection = null;
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            }
            // The port name is made up from the list position, so the first listed adapter gives
            // COM3, whereas the real driver reports the port the system assigned to the adapter.
            portName = "COM" + (index + 3);
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            if (connection == null)
            {
                return FT_STATUS.FT_INVALID_HANDLE;
            }
            connection.Close();
            connection = null;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Write(string dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            TcpClient client = connection;
            if (client == null)
            {
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }
            try
            {
                byte[] bytes = Encoding.ASCII.GetBytes(dataBuffer.Substring(0, numBytesToWrite));
                client.GetStream().Write(bytes, 0, bytes.Length);
                numBytesWritten = (uint)bytes.Length;
                return FT_STATUS.FT_OK;
            }
            catch (Exception)
            {
                return FT_STATUS.FT_IO_ERROR;
            }
        }

        public FT_STATUS GetRxBytesAvailable(ref uint rxQueue)
        {
            rxQueue = 0;
            TcpClient client = connection;
            // Stands for the USB round trip. The modules' receive loops spend their time here, so
            // their Thread.Abort lands in a wait (Mono can fail to raise it mid-loop).
            Thread.Sleep(10);
            if (client == null)
            {
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }
            try
            {
                rxQueue = (uint)client.Available;
                return FT_STATUS.FT_OK;
            }
            catch (Exception)
            {
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }
        }

        /// <summary>
        /// Gives at most numBytesToRead of the bytes already waiting; it never waits for more.
        /// </summary>
        public FT_STATUS Read(out string dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            dataBuffer = string.Empty;
            numBytesRead = 0;
            TcpClient client = connection;
            if (client == null)
            {
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            }
            try
            {
                // The real D2XX Read waits, up to the device's read timeout, for the full
                // requested count.
                int count = Math.Min((int)numBytesToRead, client.Available);
                byte[] bytes = new byte[count];
                if (count > 0)
                {
                    count = client.GetStream().Read(bytes, 0, count);
                }
                dataBuffer = Encoding.ASCII.GetString(bytes, 0, count);
                numBytesRead = (uint)count;
                return FT_STATUS.FT_OK;
            }
            catch (Exception)
            {
                return FT_STATUS.FT_IO_ERROR;
            }
        }

        /// <summary>
        /// Reports clear-to-send (0x10) while connected.
        /// </summary>
        public FT_STATUS GetModemStatus(ref byte modemStatus)
        {
            modemStatus = (byte)(IsOpen ? 0x10 : 0);
            return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS GetCOMPort(out string comPortName)
        {
            comPortName = IsOpen ? portName : string.Empty;
            return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        /// <summary>
        /// These setters change nothing here and only report whether the socket is connected,
        /// whereas the real calls configure the adapter's line, events and pins.
        /// </summary>
        public FT_STATUS SetBaudRate(uint baudRate) { return LineSetting(); }

        public FT_STATUS SetDataCharacteristics(byte dataBits, byte stopBits, byte parity) { return LineSetting(); }

        public FT_STATUS SetFlowControl(ushort flowControl, byte xon, byte xoff) { return LineSetting(); }

        public FT_STATUS SetEventNotification(uint eventMask, EventWaitHandle eventHandle) { return LineSetting(); }

        public FT_STATUS SetBitMode(byte mask, byte bitMode) { return LineSetting(); }

        public FT_STATUS ResetDevice() { return LineSetting(); }

        public FT_STATUS CyclePort() { return LineSetting(); }

        public FT_STATUS ResetPort() { return LineSetting(); }

        private FT_STATUS LineSetting()
        {
            return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }
    }
}
