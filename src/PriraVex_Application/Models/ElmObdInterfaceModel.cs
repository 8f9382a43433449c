/*
 * Drives an OBD adapter reached through an FTDI USB device, turning three fixed commands into
 * framed packets and passing replies back to one attached handler. The FTDI and packet-framing
 * modules are static and shared by every instance, and the framer is built on the FTDI module. The
 * constructor attaches the reply callback. OpenObdInterface must then succeed before commands are
 * sent: it wires received data into the framer, opens the device at 115200 baud and starts
 * receiving. Replies queued by the framer are drained in arrival order and forwarded as command
 * and payload strings, while errors are counted in three lists: this model's static list and each
 * module's own.
 */
using System;
using System.Collections.Generic;
using Modules.FtdiInterface;
using Modules.ElmPacketFraming;
using log4net;
using System.Windows.Threading;

namespace PriraVex_Application.Models
{
    public class ElmObdInterfaceModel
    {
        private static readonly ILog log = LogManager.GetLogger("ElmObdInterface");

        /// <summary>
        /// Static, so every instance of this model shares one device and one framer; static
        /// initializers run in declaration order, so this module exists before the framer below is
        /// built around it.
        /// </summary>
        static ElmFtdiInterfaceModule elmftdiInterface = new ElmFtdiInterfaceModule();
        static ElmPacketFramingModule elmPacketFraming = new ElmPacketFramingModule(elmftdiInterface);
        private readonly Dispatcher MainDispatcher;

        /// <summary>
        /// Device name used both when opening the device and when checking whether it is present.
        /// </summary>
        private const string obdInterfaceName = "OBDLink SX";
        private const UInt32 baudRate = 115200;
        private const int commandTimoutMs = 1000;

        /// <summary>
        /// Command strings passed unchanged to the framer: ATZ resets the adapter, and 010F and
        /// 0110 are OBD mode 01 requests for parameter ids 0F and 10.
        /// </summary>
        public struct CommandDefinitions
        {
            public const string ElmInterfaceReset = "ATZ";
            public const string IntakeAirTempature = "010F";
            public const string MassAirFlowSensor = "0110";
        }

        /// <summary>
        /// Handler signature that receives the command a reply belongs to and that reply's payload,
        /// as reported by the framer.
        /// </summary>
        public delegate void commandResponceEvent(string command, string responce);
        public event commandResponceEvent commandResponceNotification;

        public struct ErrorDefinitions
        {
            public const string ftdiInitalizeFail = "Could not open FTDI Interface";
            public const string unhandeledError = "Error definition not found";
            public const string ftdiRxDataReceiveError = "FTDI Data was expected, but not available";
            public const string ftdiRemoveRxError = "Could not removed expected FTDI Recieve Error";
            public const string duplicateCommand = "Command allready being processed";
        }

        /// <summary>
        /// Static and public, so errors from every instance land in one shared list that outside
        /// code can also change.
        /// </summary>
        public static List<string> errorList = new List<string>();

        public ElmObdInterfaceModel()
        {
            MainDispatcher = Dispatcher.CurrentDispatcher;
            PacketFramingInitalize();
        }

        /// <summary>
        /// Initialization attaches the framer as the receive handler and opens the device;
        /// reception is started only after that succeeds, otherwise false is returned.
        /// </summary>
        public bool OpenObdInterface()
        {
            
            if (FtdiInterfaceInitalize() == false) //Open USB device
            {
                return false;
            }

            elmftdiInterface.StartRxDataRecieve();
            return true;
        }

        public int GetErrorCount()
        {
            return errorList.Count;
        }

        public int GetFtdiInterfaceErrorCount()
        {
            return elmftdiInterface.errorList.Count;
        }

        public int GetPackerFramingErrorCount()
        {
            return elmPacketFraming.errorList.Count;
        }

        public int GetFtdiRxBytesAvailable()
        {
            return elmftdiInterface.GetBytesInBuffer();
        }

        public bool UsbInterfaceIsPresent()
        {
            return elmftdiInterface.IsInterfacePresent(obdInterfaceName);
        }

        public bool UsbInterfaceIsOpen()
        {
            return elmftdiInterface.IsOpen();
        }

        /// <summary>
        /// Returns true when the device is already closed, so a second call reports success without
        /// touching the device.
        /// </summary>
        public bool CloseObdInterface()
        {
            if (elmftdiInterface.IsOpen() == false)
            {
                return true;
            }
       
            if (false == elmftdiInterface.CloseInterface())
            {
                return false;
            }

            return true;
        }
        
        private static string ftdiRxStorageBuffer = String.Empty;

        /// <summary>
        /// Assigning the event from inside the class replaces any handler attached earlier, so only
        /// the latest handler receives replies.
        /// </summary>
        public void AttachedCommandResponceHandeler(commandResponceEvent commandResponceHandeler)
        {
            commandResponceNotification = commandResponceHandeler;
        }

        /// <summary>
        /// Clears this model's shared list and the FTDI module's list; the framing module's list,
        /// counted by GetPackerFramingErrorCount, is left as it is.
        /// </summary>
        public void ClearErrors()
        {
            errorList.Clear();
            elmftdiInterface.ClearErrors();
        }
        
        private void ThisObjectErrorHandeler(string error)
        {
            switch(error)
            {
                case ErrorDefinitions.ftdiInitalizeFail:
                case ErrorDefinitions.ftdiRxDataReceiveError:
                case ErrorDefinitions.unhandeledError:
                    break;

                default:
                    errorList.Add(ErrorDefinitions.unhandeledError);
                    break;
            }
        }

        /// <summary>
        /// Known FTDI module errors are left out of the list; any other string is recorded as the
        /// generic unhandled error.
        /// </summary>
        private void FtdiErrorHandler(string ftdiError)
        {
            switch (ftdiError)
            {
                case ElmFtdiInterfaceModule.ErrorDefinitions.ftdiNotInstanitated:
                case ElmFtdiInterfaceModule.ErrorDefinitions.getDeviceListFail:
                case ElmFtdiInterfaceModule.ErrorDefinitions.ftidNotFound:
                case ElmFtdiInterfaceModule.ErrorDefinitions.duplicateInterfaceFound:
                case ElmFtdiInterfaceModule.ErrorDefinitions.openInterfaceFail:
                case ElmFtdiInterfaceModule.ErrorDefinitions.setBaudFail:
                case ElmFtdiInterfaceModule.ErrorDefinitions.setProtocolFail:
                case ElmFtdiInterfaceModule.ErrorDefinitions.setFlowControlFail:
                case ElmFtdiInterfaceModule.ErrorDefinitions.rxDataThreadStartFail:
                case ElmFtdiInterfaceModule.ErrorDefinitions.rxDataThreadAbortFail:

                    break;

                default:
                    errorList.Add(ErrorDefinitions.unhandeledError);
                    break;
            }
        }

        /// <summary>
        /// Device reset, port cycle and port reset are forwarded straight to the shared FTDI
        /// module, without checking whether it is open.
        /// </summary>
        public void ResetObdDevice()
        {
            elmftdiInterface.ResetDevice();
        }

        public void CycleObdPort()
        {
            elmftdiInterface.CyclePort();
        }

        public void ResetObdPort()
        {
            elmftdiInterface.ResetPort();
        }
        
        /// <summary>
        /// Each request returns only whether the framed packet was handed to the device; the reply
        /// arrives later through the attached handler, not as this return value.
        /// </summary>
        public bool GetAtzReset()
        {
            return SendInterfaceCommand(CommandDefinitions.ElmInterfaceReset, String.Empty);   
        }

        public bool GetAirTempDegrees()
        {
            return SendInterfaceCommand(CommandDefinitions.IntakeAirTempature, String.Empty);
        }

        public bool GetMassAirFlow()
        {
            return SendInterfaceCommand(CommandDefinitions.MassAirFlowSensor, String.Empty);
        }

        /// <summary>
        /// Frames the command with its operand into a transmit packet, then sends it; all three
        /// callers pass an empty operand, and the result is the send result alone.
        /// </summary>
        private bool SendInterfaceCommand(string command, string opperand)
        {
            string txPacket;

            elmPacketFraming.GenerateTxPacket(command, opperand, out txPacket);

            if (false == elmftdiInterface.Send(txPacket))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Data received from the device is routed to the framer's RecivedModuleData; this handler
        /// is attached even when opening the device then fails.
        /// </summary>
        private bool FtdiInterfaceInitalize()
        {
            //Attach a Rx more data handeler
            elmftdiInterface.AttachRxNotification(elmPacketFraming.RecivedModuleData);

            if (false == elmftdiInterface.Initalize(obdInterfaceName, baudRate))
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Called from the constructor; because the framer is shared, each new model passes its own
        /// ProcessCommandResponce to the same framer.
        /// </summary>
        private void PacketFramingInitalize()
        {
            elmPacketFraming.AttachCommandResponceHandeler(ProcessCommandResponce);
        }

        /// <summary>
        /// Drains the framer's reply list from the front, so replies are reported in the order they
        /// were queued; each entry is removed only after the handler returns, so an exception from
        /// the handler leaves that entry at the head of the list.
        /// </summary>
        private void ProcessCommandResponce()
        {
            while (elmPacketFraming.commandResponceList.Count > 0)
            {
                // With no handler attached, the reply is dropped.
                commandResponceNotification?.Invoke(elmPacketFraming.commandResponceList[0].command, elmPacketFraming.commandResponceList[0].payload);
                elmPacketFraming.commandResponceList.RemoveAt(0); //Remove processed packet from list
            }
        }
    }
}
