/*
 * Wraps one FTDI USB serial device through the FTD2XX_NET driver. Initalize finds the device by
 * its description, opens it and sets 8N1 framing with RTS/CTS flow control; callers then attach a
 * receive handler, start the receive thread, and send strings or query line status. The driver
 * object, the receive buffer and the handler are static, so every instance shares one device and
 * one callback. The receive thread calls RxDataRead over and over; it gathers text until the
 * counts of '#' and carriage returns match, then hands the text to the handler. Failures return
 * false and add an ErrorDefinitions message to errorList.
 */
using FTD2XX_NET;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Modules.FtdiInterface
{
    public class FtdiInterfaceModule
    {
        /// <summary>
        /// Created unstarted by each Initalize; StartRxDataRecieve starts it and CloseInterface
        /// aborts it.
        /// </summary>
        private Thread RxDataThread;

        /// <summary>
        /// Static, so the handler attached last through any instance gets all received text.
        /// </summary>
        private static RxNotificationDelegate rxNotificationDelegate; 
        
        /// <summary>
        /// Status of the most recent driver call, shared by the configuration, list and reset
        /// methods.
        /// </summary>
        private FTDI.FT_STATUS ftStatus;
        private byte dataBits = 8;
        private byte parity = FTDI.FT_PARITY.FT_PARITY_NONE;
        private byte stopBits = FTDI.FT_STOP_BITS.FT_STOP_BITS_1;
        private ushort flowControl = FTDI.FT_FLOW_CONTROL.FT_FLOW_RTS_CTS;
       
        /// <summary>
        /// Collects messages across calls until ClearErrors or Initalize clears it, so callers read
        /// it after a false return.
        /// </summary>
        public List<string> errorList = new List<string>();

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("FtdiInterface");

        private static FTDI ftdi = new FTDI();
        /// <summary>
        /// Holds partly received text between RxDataRead calls until a complete, long enough block
        /// is handed on.
        /// </summary>
        private static volatile string rxBufferData = string.Empty;
        /// <summary>
        /// Order: close any earlier session, replace the shared driver object, find the device (two
        /// tries), open by description, then configure. Returns false at the first failing step
        /// with its error already in errorList.
        /// </summary>
        public bool Initalize(string interfaceName, uint baudRate)
        {
            ClearErrors();
            // Closes the device and ends the receive thread of an earlier Initalize.
            _ = CloseInterface();
            // Replacing the static object affects every instance, since all share it.
            ftdi = new FTDI();
            // A new thread object is needed because a started thread cannot be started again.
            RxDataThread = new Thread(RxDataEvent);

            if (!GetFtdiDeviceList(out var deviceList))
            {
                return false;
            }
            if (!IsInterfacePresent(deviceList, interfaceName))
            {
                // The second check reads the device list again, after a one-second pause.
                Thread.Sleep(1000);
                _ = GetFtdiDeviceList(out deviceList);
                if (!IsInterfacePresent(deviceList, interfaceName))
                {
                    errorList.Add(ErrorDefinitions.ftidNotFound);
                    return false;
                }
            }

            if (!OpenFtdiInterface(interfaceName))
            {
                return false;
            }

            if (!ConfigureFtdiCommsChannel(baudRate))
            {
                return false;
            }
            EventWaitHandle eventRxData = new EventWaitHandle(false, EventResetMode.AutoReset, string.Empty);
            _ = ftdi.SetEventNotification(FTDI.FT_EVENTS.FT_EVENT_RXCHAR, eventRxData);

            return true;
        }

        public bool IsUsbClearToSend()
        {
            byte areWeClearToSend = 0;
            // The driver status is ignored; if the call fails the byte stays 0 and the result is
            // false. Example: status 0x30 & 0x10 = 0x10, so true.
            _ = ftdi.GetModemStatus(ref areWeClearToSend);
            // CTS is bit 4 (0x10) of the modem status byte.
            if ((areWeClearToSend & 0x10) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Overwrites any earlier handler; passing null stops notifications, as RxDataRead uses a
        /// null-conditional call.
        /// </summary>
        public void AttachRxNotification(RxNotificationDelegate rxDataRecievedHandeler)
        {
            rxNotificationDelegate = rxDataRecievedHandeler;

        }
        /// <summary>
        /// Needs a successful Initalize first, because the thread is created there; calling it
        /// twice for one Initalize throws when Start runs again.
        /// </summary>
        public bool StartRxDataRecieve()
        {
            RxDataThread.IsBackground = true;
            RxDataThread.Priority = ThreadPriority.Highest;
            RxDataThread.Start();
            if (!RxDataThread.IsAlive)
            {
                errorList.Add(ErrorDefinitions.rxDataThreadStartFail);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes txData.Length characters; success means only that the driver returned FT_OK.
        /// </summary>
        public bool Send(string txData)
        {
            uint bytesSent = 0;
            if (ftdi.Write(txData, txData.Length, ref bytesSent) != FTDI.FT_STATUS.FT_OK)
            {
                errorList.Add(ErrorDefinitions.txDataFailed);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when there is nothing to close. If the driver's Close fails it returns
        /// false and leaves the receive thread running.
        /// </summary>
        public bool CloseInterface()
        {
            if (ftdi is null)
            {
                return true;
            }
            if (ftdi.IsOpen != true)
            {
                return true;
            }
             if (ftdi.Close() != FTDI.FT_STATUS.FT_OK)
            {
                return false;
            }
            if (RxDataThread is null)
            {
                return true;
            }
            if (RxDataThread.IsAlive != true)
            {
                return true;
            }
            // After the abort it polls every 10 ms for about a second, and returns true whether or
            // not the thread has ended by then.
            RxDataThread.Abort();
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            do
            {
                Thread.Sleep(10);
            } while (RxDataThread.IsAlive && stopWatch.ElapsedMilliseconds <= 1000);
            stopWatch.Stop();
 
            return true;
        }
        /// <summary>
        /// On no devices it clears the whole errorList and returns false; a list failure keeps its
        /// error and returns false.
        /// </summary>
        public bool IsInterfacePresent(string interfaceName)
        {
            if (!GetFtdiDeviceList(out FTDI.FT_DEVICE_INFO_NODE[] deviceList))
            {
                if (errorList.Contains(ErrorDefinitions.noFtdiDevices))
                {
                    errorList.Clear();
                    return false;
                }
                if (errorList.Contains(ErrorDefinitions.getDeviceListFail))
                {
                    return false;
                }
            }
            return IsInterfacePresent(deviceList, interfaceName);
        }

        public void ClearErrors()
        {
            errorList.Clear();
        }
        public bool IsOpen()
        {
            return ftdi.IsOpen;
        }

        /// <summary>
        /// This and the next two methods record the status in ftStatus and add nothing to
        /// errorList.
        /// </summary>
        public bool ResetDevice()
        {
            ftStatus = ftdi.ResetDevice();
            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                return false;
            }
            return true;
        }

        public bool CyclePort()
        {
            ftStatus = ftdi.CyclePort();
            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                return false;
            }
            return true;
        }
        public bool ResetPort()
        {
            ftStatus = ftdi.ResetPort();
            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The driver status is ignored; the unsigned count is cast to int.
        /// </summary>
        public int GetBytesInBuffer()
        {
            uint rxBytes = 0;
            if (ftdi is not null)
            {
                _ = ftdi.GetRxBytesAvailable(ref rxBytes);
                return (int)rxBytes;
            }
            return 0;
        }

        public bool SetDeviceName(string comPort, string ftdiDeviceName)
        {
            return true;
        }

        public void SetCbusGPIO(byte maskState)
        {
            _ = ftdi.SetBitMode(maskState, FTDI.FT_BIT_MODES.FT_BIT_MODE_CBUS_BITBANG);
        }

        /// <summary>
        /// The driver status of GetCOMPort is not checked once the device is open.
        /// </summary>
        public bool GetComPortNumber(out string comPortNumber)
        {
            comPortNumber = string.Empty;
            if (!ftdi.IsOpen)
            {
                errorList.Add(ErrorDefinitions.ftdiNotOpen);
                return false;
            }
            _ = ftdi.GetCOMPort(out comPortNumber);
            return true;
        }
        /// <summary>
        /// Opening uses the same exact description that IsInterfacePresent matched.
        /// </summary>
        private bool OpenFtdiInterface(string interfaceName)
        {
            if (ftdi.IsOpen)
            {
                _ = ftdi.Close();
            }
            ftStatus = ftdi.OpenByDescription(interfaceName);
            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                errorList.Add(ErrorDefinitions.openInterfaceFail);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies baud rate, then framing from the fields, then RTS/CTS with zero XON/XOFF
        /// characters; the first failure stops the rest and records its own error.
        /// </summary>
        private bool ConfigureFtdiCommsChannel(uint baudRate)
        {
            ftStatus = ftdi.SetBaudRate(baudRate);
            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                errorList.Add(ErrorDefinitions.setBaudFail);
                return false;
            }

            ftStatus = ftdi.SetDataCharacteristics(dataBits, parity, stopBits);
            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                errorList.Add(ErrorDefinitions.setProtocolFail);
                return false;
            }

            ftStatus = ftdi.SetFlowControl(flowControl, 0, 0);
            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                errorList.Add(ErrorDefinitions.setFlowControlFail);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sizes the array from the current device count before filling it.
        /// </summary>
        private bool GetFtdiDeviceList(out FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList)
        {
            uint deviceCount = 0;
            _ = ftdi.GetNumberOfDevices(ref deviceCount);
            ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[deviceCount];
            // With no devices this returns false with the no-devices error, and the list is left
            // empty.
            if (deviceCount < 1)
            {
                errorList.Add(ErrorDefinitions.noFtdiDevices);
                return false;
            }

            try
            {
                ftStatus = ftdi.GetDeviceList(ftdiDeviceList);
            }
            catch(Exception ex)
            {
              // Only this exact exception message gets one retry, with the count read again and a
              // new array; any other exception leaves ftStatus at its previous value, which is
              // then checked below.
              if (ex.Message == "The supplied buffer is not big enough.")
                {
                    deviceCount = 0;
                    _ = ftdi.GetNumberOfDevices(ref deviceCount);
                    ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[deviceCount];
                    ftStatus = ftdi.GetDeviceList(ftdiDeviceList);
                }
            }
            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                errorList.Add(ErrorDefinitions.getDeviceListFail);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Logs each description until one equals interfaceName exactly (case-sensitive); an empty
        /// list returns false.
        /// </summary>
        private bool IsInterfacePresent(FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList, string interfaceName)
        {
            foreach (FTDI.FT_DEVICE_INFO_NODE node in ftdiDeviceList)
            {
                log.Info($"Device Found: {node.Description}");
                if (node.Description == interfaceName)
                {
                    return true;
                }
            }
            return false;
        }

        
        /// <summary>
        /// WaitOne(0) returns at once, so the loop calls RxDataRead back to back whether or not the
        /// event is signalled.
        /// </summary>
        private static void RxDataEvent()
        {
            AutoResetEvent autoResetEvent = new AutoResetEvent(false);
            _ = ftdi.SetEventNotification(FTDI.FT_EVENTS.FT_EVENT_RXCHAR | FTDI.FT_EVENTS.FT_EVENT_MODEM_STATUS, autoResetEvent);
            while (true)
            {
                _ = autoResetEvent.WaitOne(0);
                RxDataRead();
            }
        }

        /// <summary>
        /// These texts are what callers find in errorList; IsInterfacePresent compares entries
        /// against them.
        /// </summary>
        public struct ErrorDefinitions
        {
            public const string ftdiNotInstanitated = "FTDI Initalize: Ftdi object in instanitated";
            public const string noFtdiDevices = "FTDI Initalize: No FTDI devices connected";
            public const string ftidNotFound = "FTDI Initalize: FTDI interface not found";
            public const string openInterfaceFail = "FTDI Initalize: Could not open FTDI interface";
            public const string getDeviceListFail = "Could not get list of FTDI devices";
            public const string duplicateInterfaceFound = "More than one FTDI interface found";

            public const string setBaudFail = "Could not set FTDI baudrate";
            public const string setProtocolFail = "Could not set FTDI data bits, parity and/or stop bits";
            public const string setFlowControlFail = "Could not set FTDI flow control";
            public const string rxDataThreadStartFail = "Could not start FTDI recieve data thread";
            public const string rxDataThreadAbortFail = "Could not abort FTDI recieve data thread";
            public const string noRxDataAvailable = "No data in FTDI buffer";
            public const string txDataFailed = "Could not send FTDI Tx Data";
            public const string noRxHandelerAttached = "No handeler for Recieved data attached";
            public const string ftdiNotOpen = "FTDI interface not Open";
        }
        /// <summary>
        /// Reads until the buffer holds as many '#' as carriage returns, then hands it on if it has
        /// at least 5 characters and the last read succeeded.
        /// </summary>
        public static void RxDataRead()
        {
            uint numBytesToRead = 0;
            uint bytesRead = 0;
            FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;
            int txCount = 0;
            int rxCount = 9;
            int errorTimeout = 10;
            int errorCount = 0;

            do
            {
                // Counts passes; the loop body always runs at least once, so the starting values
                // of txCount and rxCount are overwritten.
                errorCount++;
                _ = ftdi.GetRxBytesAvailable(ref numBytesToRead);
                string rxData;
                ftStatus = ftdi.Read(out rxData, numBytesToRead, ref bytesRead);

                rxBufferData += rxData;
 
                // Example: "#AB\r#C" gives 2 and 1, so it reads again; "#AB\r" gives 1 and 1 and
                // ends. An empty buffer gives 0 and 0 and also ends.
                txCount = rxBufferData.Count(c => c == '#');
                rxCount = rxBufferData.Count(c => c == '\r');
                // On the eleventh pass the counts are forced equal so the loop ends whatever the
                // buffer holds.
                if(errorCount > errorTimeout)
                {
                    txCount = 1;    //Lets us bomnb out of the loop and bomb maybe corrupt data!
                    rxCount = 1;
                }
            } while (!(txCount == rxCount));

            // Short text stays in the buffer and is joined with later reads on the next call.
            if (rxBufferData.Length < 5)
            {
               return;
            }
             
            // Only the status of the last Read decides; on failure the text is kept for the next
            // call.
            if (ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                //Reply back to the RXthread to do the stuff with the data.
                log.Info(rxBufferData);
                rxNotificationDelegate?.Invoke(rxBufferData);
                // Clearing after the handler returns means the handler sees the whole block before
                // the next read starts.
                rxBufferData = string.Empty;
            }
        }
   }
}
