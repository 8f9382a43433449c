/*
 * Wraps one FTDI device through the FTD2XX_NET library. Initalize closes any earlier session,
 * finds the device by its exact description (retrying once after a pause), opens it and sets the
 * baud rate, 8 data bits and RTS/CTS flow control. StartRxDataRecieve then runs a background
 * thread that polls for received bytes and passes them as text to the handler set by
 * AttachRxNotification, on that thread. The device object, the handler and the pending receive
 * text are static, so all instances share them. Errors are appended as text to errorList, which
 * Initalize clears first; the reset and port helpers report only through their return values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using FTD2XX_NET;

namespace Modules.FtdiInterface
{
    public class ElmFtdiInterfaceModule
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("FtdiInterface");
        /// <summary>
        /// Shared by all instances and by the static receive loop; Initalize replaces it with a
        /// fresh object each time.
        /// </summary>
        private static FTDI ftdi = new FTDI();
        private Thread RxDataThread;
        /// <summary>
        /// Static, so AttachRxNotification on any instance sets the handler for the single receive
        /// thread.
        /// </summary>
        private static RxNotificationDelegate rxNotificationDelegate;
        private FTDI.FT_STATUS ftStatus;

        /// <summary>
        /// Left at zero, which the D2XX constants define as no parity and one stop bit.
        /// </summary>
        private byte parity;
        private byte stopBits;
        private byte dataBits = FTDI.FT_DATA_BITS.FT_BITS_8;
        private UInt16 flowControl = FTDI.FT_FLOW_CONTROL.FT_FLOW_RTS_CTS;

        /// <summary>
        /// Received text waiting to be handed to the handler, shared by the static receive methods.
        /// </summary>
        private static volatile string rxBufferData = string.Empty;

        public List<string> errorList = new List<string>();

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
        };

        public bool Initalize(string interfaceName, uint baudRate)
        {
            // Errors from earlier calls are cleared first, so after a false return errorList holds
            // only the reasons from this attempt.
            ClearErrors();

            // Closes the device and ends the receive thread of an earlier Initalize.
            CloseInterface();

            // A new thread object is created each time, because a thread that has already run
            // cannot be started again; it is not started until StartRxDataRecieve.
            ftdi = new FTDI();
            RxDataThread = new Thread(RxDataEvent);
           
            FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList;
            if (GetFtdiDeviceList(out ftdiDeviceList) == false)
            {
                return false;
            }
            if (IsInterfacePresent(ftdiDeviceList, interfaceName) == false)
            {
                // The retry reads the list again after the one-second pause, so a device that
                // appears during the wait is seen.
                Thread.Sleep(1000);
                GetFtdiDeviceList(out ftdiDeviceList);
                if (IsInterfacePresent(ftdiDeviceList, interfaceName) == false)
                {
                    errorList.Add(ErrorDefinitions.ftidNotFound);
                    return false;
                }
                        
            }
            // Opening uses the same description text that was just matched in the device list.
            if (OpenFtdiInterface(interfaceName) == false)
            {
                return false;
            }
            if (ConfigureFtdiCommsChannel(baudRate) == false)
            {
                return false;
            }




            // This handle is local and is never waited on; the receive loop registers its own wait
            // handle with the device when its thread starts.
            EventWaitHandle rxEventWait =  new EventWaitHandle(false, EventResetMode.AutoReset, "");
            ftdi.SetEventNotification(FTDI.FT_EVENTS.FT_EVENT_RXCHAR, rxEventWait);


            return true;
        }

        public void AttachRxNotification(RxNotificationDelegate rxDataRecievedHandeler)
        {
            rxNotificationDelegate = rxDataRecievedHandeler;
        }

        /// <summary>
        /// Requires a completed Initalize, which creates RxDataThread. The thread is a background
        /// thread, so it does not keep the process alive, and it runs at highest priority.
        /// </summary>
        public bool StartRxDataRecieve()
        {
            RxDataThread.IsBackground = true;
            RxDataThread.Priority = ThreadPriority.Highest;
            RxDataThread.Start();
            
            if (RxDataThread.IsAlive == false)
            {
                errorList.Add(ErrorDefinitions.rxDataThreadStartFail);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes txData.Length characters of the string; only a non-OK status counts as failure
        /// and adds txDataFailed.
        /// </summary>
        public bool Send(string txData)
        {
            uint numBytesWritten = 0;
            if (ftdi.Write(txData, txData.Length, ref numBytesWritten) != FTDI.FT_STATUS.FT_OK)
            {
                errorList.Add(ErrorDefinitions.txDataFailed);
                return false;
            }
            return true;
            
        }

        /// <summary>
        /// Returns true without touching the thread when there is no device object or the device is
        /// not open, and returns false without stopping the thread if Close fails. Only after a
        /// successful close is the receive thread aborted and then polled every 10 ms for up to
        /// about one second. The result is true whether or not the thread has ended by then.
        /// </summary>
        public bool CloseInterface()
        {
            if (ftdi == null)
            {
                return true;
            }

            if (ftdi.IsOpen == false)
            {
                return true;
            }
            
            if (ftdi.Close() != FTDI.FT_STATUS.FT_OK)
            {
                return false;
            }

            if (RxDataThread == null)
            {
                return true;
            }
            
            if (RxDataThread.IsAlive == false)
            {
                return true;
            }
            RxDataThread.Abort();

            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            do
            {
                Thread.Sleep(10);
            }
            while (RxDataThread.IsAlive == true && stopWatch.ElapsedMilliseconds <= 1000);
            stopWatch.Stop();

            return true;
        }

        /// <summary>
        /// When no devices are connected, the whole errorList is cleared, not only that entry, and
        /// false is returned. A list failure returns false and keeps its error. Otherwise the
        /// description scan decides the result.
        /// </summary>
        public bool IsInterfacePresent(string interfaceName)
        {
            FTDI.FT_DEVICE_INFO_NODE[]  ftdiDeviceList;
            if (GetFtdiDeviceList(out ftdiDeviceList) == false)
            {
                if(errorList.Contains(ErrorDefinitions.noFtdiDevices))
                {
                    errorList.Clear();
                    return false;
                }
                else if (errorList.Contains(ErrorDefinitions.getDeviceListFail))
                {
                    return false;
                }
            }
            return IsInterfacePresent(ftdiDeviceList, interfaceName);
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
        /// Each of these three device calls stores its status in ftStatus and returns true only for
        /// FT_OK, without adding to errorList.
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
        /// Returns 0 when there is no device object; otherwise returns the count written by
        /// GetRxBytesAvailable, which starts from 0.
        /// </summary>
        public int GetBytesInBuffer()
        {
            uint byteCount = 0;
            if (ftdi != null)
            {
                ftdi.GetRxBytesAvailable(ref byteCount);
                return (int)byteCount;
            }
            return 0;
        }
        public bool SetDeviceName(string comPort, string ftdiDeviceName)
        {
            return true;
        }

        public void SetCbusGPIO(byte maskState)
        {
            // maskState holds the pin directions and levels.
            ftdi.SetBitMode(maskState, FTDI.FT_BIT_MODES.FT_BIT_MODE_CBUS_BITBANG);
        }

        
        /// <summary>
        /// Fails with ftdiNotOpen and an empty string when the device is closed; otherwise the port
        /// name is whatever GetCOMPort writes.
        /// </summary>
        public bool GetComPortNumber(out string comPortNumber)
        {
            comPortNumber = string.Empty;
            if(ftdi.IsOpen == false)
            {
                errorList.Add(ErrorDefinitions.ftdiNotOpen);
                return false;
            }

            ftdi.GetCOMPort(out comPortNumber);
            return true;
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////

        private bool OpenFtdiInterface(string interfaceName)
        {
            // A device already open on this object is closed first, so the open by description
            // starts from a closed handle.
            if (ftdi.IsOpen == true)
            {
                ftdi.Close();
            }
            ftStatus = ftdi.OpenByDescription(interfaceName);
            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                errorList.Add(ErrorDefinitions.openInterfaceFail);
                return false;
            }
            return true;
        }

        private bool ConfigureFtdiCommsChannel(uint baudRate)
        {
            // Applies the baud rate, then data bits, parity and stop bits, then flow control,
            // stopping at the first failure with its own error. The XON and XOFF characters are
            // passed as zero.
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

            ftStatus = ftdi.SetFlowControl(flowControl, 0x00, 0x00);
            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                errorList.Add(ErrorDefinitions.setFlowControlFail);
                return false;
            }

            return true;
        }

        private bool GetFtdiDeviceList(out FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList)
        {
            uint deviceCount = 0;
            ftdi.GetNumberOfDevices(ref deviceCount);
            ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[deviceCount];
            // With no devices, the method returns false with the no-devices error and leaves an
            // empty array.
            if (deviceCount < 1)
            {
                errorList.Add(ErrorDefinitions.noFtdiDevices);
                return false;
            }
            // If the device count grows between counting and fetching, the fetch throws because
            // the array is too small. The count is then read again and the fetch repeated once
            // with a new array; only that exact exception message triggers the retry.
            try
            {
                ftStatus = ftdi.GetDeviceList(ftdiDeviceList);
            }
            catch(Exception e)
            {
                if(e.Message == "The supplied buffer is not big enough.")
                {
                    deviceCount = 0;
                    ftdi.GetNumberOfDevices(ref deviceCount);
                    ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[deviceCount];
                    ftStatus = ftdi.GetDeviceList(ftdiDeviceList);
                }
            }
            // A non-OK first fetch, or a failed retry, ends here with getDeviceListFail.
            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                errorList.Add(ErrorDefinitions.getDeviceListFail);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Matches the description exactly, case included, and logs each description as it scans;
        /// devices after the first match are not logged.
        /// </summary>
        private bool IsInterfacePresent(FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList, string interfaceName)
        {
            foreach (FTDI.FT_DEVICE_INFO_NODE element in  ftdiDeviceList)
            {
                log.Info("Device Found: " + element.Description);

                if (element.Description == interfaceName)
                {
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// Runs on the receive thread. It registers an auto-reset event for received characters and
        /// modem status, then loops forever. WaitOne(0) returns at once, so each pass calls
        /// RxDataRead directly; CloseInterface stops the loop by aborting the thread.
        /// </summary>
        private static void RxDataEvent()
        {
            var rxEventWait = new AutoResetEvent(false);
            ftdi.SetEventNotification(FTDI.FT_EVENTS.FT_EVENT_RXCHAR | FTDI.FT_EVENTS.FT_EVENT_MODEM_STATUS, rxEventWait);
            while (true)
            {
                rxEventWait.WaitOne(0);
                RxDataRead();
                
            }
        }

        /// <summary>
        /// Called by the receive loop, on the receive thread.
        /// </summary>
        public static void RxDataRead()
        {
            uint numBytesRead = 0;
            uint numBytesAvailable = 0;

            ftdi.GetRxBytesAvailable(ref numBytesAvailable);

            // Nothing to read returns at once without calling the handler.
            if (numBytesAvailable < 1)
            {
                return;
            }

            string data;
            // Reads every byte reported as available as one string.
            FTDI.FT_STATUS status =  ftdi.Read(out data, numBytesAvailable, ref numBytesRead);
            rxBufferData += data;
            log.Info("FtdiInterfaceModule: " + rxBufferData);
            // Only a successful read delivers the accumulated text and resets it; after a failed
            // read the text is kept and sent together with the next successful one.
            if (status == FTDI.FT_STATUS.FT_OK)
            {
                rxNotificationDelegate?.Invoke(rxBufferData);
                rxBufferData = string.Empty;
            }
            
        }
    }
}
