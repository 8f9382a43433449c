/*
 * Wraps a USB FTDI link to an OBD interface board. It opens and closes the link, turns each named
 * getter or setter into a command code plus operand, frames that through the packet-framing module
 * and sends it, then hands replies back to one caller-supplied handler. The FTDI module, framing
 * module, flash loader and error list are static, so every instance shares one link, one reply
 * queue and one error list. Open the link with OpenObdInterface before sending. A send reports
 * only whether the bytes went out; each reply arrives later through commandResponceNotification.
 * The class also compares firmware build numbers and runs a firmware update by switching CBUS
 * pins, closing the link for the flash loader and reopening it.
 */
using PriraVex_Application.Models;
using Modules.FtdiInterface;
using Modules.PacketFraming;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;


namespace PriraVex.Models.ObdInterface
{
    public class ObdInterfaceModel
    {
        /// <summary>
        /// Captures the dispatcher of the thread that constructs the model; it is set once in the
        /// constructor and never replaced.
        /// </summary>
        readonly Dispatcher MainDispatcher;

        /// <summary>
        /// Logger obtained from log4net under the name "ObdInterface", shared by all instances
        /// because it is static.
        /// </summary>
        private static readonly log4net.ILog log =
        log4net.LogManager.GetLogger("ObdInterface");


        /// <summary>
        /// Command codes passed as the command argument of SendInterfaceCommand. Each public getter
        /// or setter below sends exactly one of them. No two codes in this struct share a value, so
        /// a reply's command string identifies which request it answers.
        /// </summary>
        public struct CommandDefinitions
        {
            public const string GetVersionString = "11";
            public const string GetFirmwareCompatibilityRev = "12";
            public const string GetVehicalModel = "13";
            public const string Volts5vSupply_Volts = "14";
            public const string IsMafEnabledStatus = "15";
            public const string SetVehicalModel = "16";
            public const string DmeResetCount = "17";

            // Datalogging
            public const string AirflowAtAdc_Volts              = "21";
            public const string DmeVoltageAtAdc_Volts           = "22";
            public const string IntakeAirTempAtAdc_Volts        = "23";
            public const string EngineCoolantTempAtAdc_Volts    = "24";
            public const string AltitudeSwitchAtAdc_Volts       = "25";
            public const string ManafoldPressureAtAdc_Volts     = "26";
            public const string IdelFullLoadAtAdc_Volts         = "27";
            public const string FuelQualitySwitchAtAdc_Volts    = "28";
            public const string InjectorCurrent_Volts           = "29";
            public const string IgnitionCurrent_Volts_          = "2A";
            public const string BarometricPressure_Volts        = "2B";
            public const string NarroBandOxygenSensor_Volts     = "2C";
            public const string WideBandOxygenSensor_Volts      = "2D";
            public const string AuxInputVolts                   = "2E";
            public const string MafAfVolts                      = "2F";
            public const string MafIatVolts                     = "20";
            public const string VbattVoltage_Volts              = "31";
            public const string AirFlowVolume_Cfm               = "32";
            public const string AirFlowDensity_Gs               = "33";
            public const string IntakeAirTemp_Celsius           = "34";
            public const string EngineTemperature_Celsius       = "35";
            public const string MafIatDegreesC                  = "37";
            public const string AfmIatAtMap_Volts               = "38";
            public const string MafAfDensityAtAdc_Gs            = "36";
            public const string MafAfmAfSimulatedVolts          = "45";
            public const string MafAfmIatEmulatedVolts          = "46";
            public const string AfmAfEmulatedCfm                = "47";
            public const string AfmIatEmulatedCelcius           = "48";

            // Diagnostics - ignition
            public const string EngineRotation_Rpm              = "61";
            public const string IgnitionPulseWidth_Ms           = "62";
            public const string InjectorPulseWidth_Ms           = "63";
            public const string IgnitionAdvanceDegrees          = "64";
            public const string FlywheelMarkRpm                 = "65";
            public const string FlywheelRpmErrorCount           = "66";
            public const string FlywheelMarkErrorCount          = "67";
            public const string FlywheelToothCount              = "68";
            public const string FlywheelMarkRefSignalPresent    = "69";
            public const string FlywheelRpmIncrement            = "6A";
            public const string FlywheelMarkIncrement           = "6B";
            public const string KlrIgnitionAdvance              = "6D";
            public const string IdelControlvalveMs              = "6E";
            public const string AuxFlexFuel                     = "6F";

            // Tuning
            public const string Chip24or28PinMode   = "52";
            public const string FuelPumpStatus      = "53";
            public const string AcCompressorStatus  = "54";
            public const string CodingPlugStatus    = "55";
            public const string Nbo2Digital         = "56";
            public const string MafGetTuningTableElement = "71";
            public const string MafSetTuningTableElement = "72";
        }

        /// <summary>
        /// Texts appended to errorList. ThisObjectErrorHandeler compares incoming strings against
        /// some of these values, so changing a text here also changes which strings that switch
        /// accepts silently.
        /// </summary>
        public struct ErrorDefinitions
        {
            public const string ftdiInitalizeFail       = "Could not open FTDI Interface";
            public const string unhandeledError         = "Error definition not found";
            public const string ftdiRxDataReceiveError  = "FTDI Data was expected, but not available";
            public const string ftdiRemoveRxError       = "Could not removed expected FTDI Recieve Error";
            public const string duplicateCommand         = "Command allready being processed";
            public const string updateFwNoUSB           = "Update Firmware Failed: Usb Interface is not present";
            public const string updateFwNotOpen         = "Update Firmware Failed: Usb Interface is not open";
            public const string updateFwSetModeFailed   = "Update Firmware Failed: Could not set target to update mode";
            public const string updateFwUploadFailed    = "Update Firmware Failed: Could not upload firmware to target";
            public const string updateFwCloseFailed     = "Update Firmware Failed: Could not cose update mode";
            public const string malfomedVersionString   = "The verion of the current OBD Interface is malformed";
            public const string parseCurrentBuildError  = "Failed to parse current verion build number";
            public const string parseRequiredBuildError = "Failed to parse required verion build number";
            public const string versionCheckFailed      = "Unknown error occured durning verison check";
        }

        /// <summary>
        /// Result of VerifyFirmwareVerion. It is unknown whenever that method returns false, and
        /// one of the other three whenever it returns true.
        /// </summary>
        public enum VersionStatusEnum
        {
            olderFirmware,
            sameFirmware,
            newerFirmware,
            unknown
        }


        public ObdInterfaceModel()
        {
            // Runs before the framing handler is attached, so the dispatcher is already stored
            // when replies start to be routed to this instance.
            MainDispatcher = Dispatcher.CurrentDispatcher;
            // Connects the shared framing module's reply queue to this instance's
            // ProcessCommandResponce. Without it, replies would queue up in the framing module and
            // never reach commandResponceNotification.
            PacketFramingInitalize();
        }


        public int GetErrorCount()
        {
            // Counts only this model's shared list; the FTDI and framing modules keep their own
            // lists, which the two methods below report.
            return errorList.Count;
        }

        public int GetFtdiInterfaceErrorCount()
        {
            return ftdiInterface.errorList.Count;
        }

        public int GetPackerFramingErrorCount()
        {
            return packetFraming.errorList.Count;
        }

        public int GetFtdiRxBytesAvailable()
        {
            return ftdiInterface.GetBytesInBuffer();
        }

        public bool UsbInterfaceIsPresent()
        {
            // Looks the device up by the fixed name in obdInterfaceName, the same name used to
            // open it.
            return ftdiInterface.IsInterfacePresent(obdInterfaceName);
        }

        public bool UsbInterfaceIsOpen()
        {
            return ftdiInterface.IsOpen();
        }

        public bool OpenObdInterface()
        {
            // Routes received data to the framing module, then opens the device; on failure the
            // receive loop below is not started.
            if (!FtdiInterfaceInitalize())
            {
                return false;
            }
                // Starts receiving only after a successful open, so incoming bytes flow into
                // packetFraming.RecivedModuleData.
                ftdiInterface.StartRxDataRecieve();

            return true;
        }

        public bool CloseObdInterface()
        {
            // A link that is already closed counts as success, so callers can close without
            // checking first.
            if(!ftdiInterface.IsOpen())
            { return true; }

            if (!ftdiInterface.CloseInterface())
            { return false; }

            return true;
        }

        public event commandResponceEvent commandResponceNotification;
        /// <summary>
        /// Receives the command code and payload string of one framed reply, in the order the
        /// framing module queued them.
        /// </summary>
        public delegate void commandResponceEvent(string command, string responce);

        public void AttachedCommandResponceHandeler(commandResponceEvent commandResponceHandeler)
        {
            // Plain assignment inside the class, so the new handler replaces any earlier one
            // rather than adding to it; passing null stops reply delivery.
            commandResponceNotification = commandResponceHandeler;
        }
        public void ClearErrors()
        {
            // Clears this model's list and the FTDI module's list; the framing module's list is
            // not cleared here, so GetPackerFramingErrorCount can stay above zero afterwards.
            errorList.Clear();
            ftdiInterface.ClearErrors();
         }

        public void ResetObdDevice()
        {
            ftdiInterface.ResetDevice();
        }

        public void CycleObdPort()
        {
            ftdiInterface.CyclePort();
        }

        public void ResetObdPort()
        {
            ftdiInterface.ResetPort();
        }
        private void AttachedFirmwareUpdateStatusNotifications()
        {
        }

        public bool VerifyFirmwareVerion(string currentInterfaceVersion, out VersionStatusEnum versionStatus)
        {
            // Only the last dot-separated component of each string is compared. For example,
            // current "2.0.18" against the required "1.0.18" yields sameFirmware, because both
            // builds parse to 18.
            string[] requiredVersionComponents = obdInterfaceRequiredVersion.Split('.');
            string[] currentVersionComponents = currentInterfaceVersion.Split('.');

            string currentStringBuild = currentVersionComponents[currentVersionComponents.Length - 1];
            string requiredStringBuild = requiredVersionComponents[requiredVersionComponents.Length - 1];

            int currentIntBuild;
            int requiredIntBuild;
            // Build parsing happens before the length check. For current "1.0.x", "x" fails to
            // parse, so the result is unknown and parseCurrentBuildError is recorded.
            if (!int.TryParse(currentStringBuild, out currentIntBuild))
            {
                versionStatus = VersionStatusEnum.unknown;
                errorList.Add(ErrorDefinitions.parseCurrentBuildError);
                return false;
            }
            if (!int.TryParse(requiredStringBuild, out requiredIntBuild))
            {
                versionStatus = VersionStatusEnum.unknown;
                errorList.Add(ErrorDefinitions.parseRequiredBuildError);
                return false;
            }

            // Reached only once both builds have parsed. For example, "2.18" parses its build as
            // 18 but has two components, so it is reported as malformed with a false return.
            if(currentVersionComponents.Length != 3)
            {
                errorList.Add(ErrorDefinitions.malfomedVersionString);
                versionStatus = VersionStatusEnum.unknown;
                return false;
            }

            if (currentIntBuild == requiredIntBuild)
            { versionStatus = VersionStatusEnum.sameFirmware; return true; }
            // With the required build 18, current "1.0.17" gives 17 < 18, so the result is
            // olderFirmware, and "1.0.19" gives newerFirmware; both return true.
            if (currentIntBuild < requiredIntBuild)
            { versionStatus = VersionStatusEnum.olderFirmware; return true; }
            if (currentIntBuild > requiredIntBuild) 
            { versionStatus = VersionStatusEnum.newerFirmware; return true; }

            // This should not happen, but if it does flag it.
            versionStatus = VersionStatusEnum.unknown;
            errorList.Add(ErrorDefinitions.versionCheckFailed);
            return false;
        }
        // ----------------------------------- AIRFLOW METER STM32 STLINKV3 UPDATING FIRMWARE FUNCTIONALITY ------------------------------------ // 

        public bool UpdateFirmware(bool isBetaFirmware, string airflowSensorMode)
        {
            // Filled by the FTDI module and handed to the flash loader, which then talks to the
            // board over that COM port instead of through the FTDI driver.
            string comPortNumber = string.Empty;
            string mcuTypeString = string.Empty;

            if (!UsbInterfaceIsPresent())
            {
                errorList.Add(ErrorDefinitions.updateFwNoUSB);
                return false;
            }

            // A failure here returns false without adding an entry to errorList, so GetErrorCount
            // may not reflect it.
            if(!ftdiInterface.GetComPortNumber(out comPortNumber))
            { return false; }

            // The board must be switched into update mode while the FTDI link is still open,
            // because the switch is done through the link's CBUS pins.
            if (!SetFirmwareUpdateMode())
            {
                errorList.Add(ErrorDefinitions.updateFwSetModeFailed);
                return false;
            }

            // The link is closed so that the flash loader can use the COM port. The pause that
            // follows uses commandTimoutMs, 1000 ms, before the loader touches the port.
            if(!CloseObdInterface())
            {   return false;   }

            Thread.Sleep(commandTimoutMs);

            // The MCU type string returned here is passed unchanged to the upload call on the next
            // line.
            mcuTypeString = stmFloashLoader.IdentifyMcu(comPortNumber);

            // The loader's full text output is kept in firmwareUpdateOutput, and the overall
            // result is decided from it further down.
            firmwareUpdateOutput = stmFloashLoader.UpdateFirmware(comPortNumber, isBetaFirmware, mcuTypeString, airflowSensorMode);

            // The link is reopened and update mode is closed even when flashing failed, so the
            // board is returned to normal mode before success is judged.
            if (!OpenObdInterface())
            {
                return false;
            }

            if (!CloseFirmwareUpdateMode())
            {
                errorList.Add(ErrorDefinitions.updateFwCloseFailed);
                return false;
            }

            // Success is decided only by whether the loader output contains this phrase; every
            // earlier step can succeed and the method still return false.
            if (firmwareUpdateOutput.Contains("File download complete"))
            {
                return true;
            }

            return false;
        }

        public bool SetFirmwareUpdateMode()
        {
            // Writes two CBUS pin values 250 ms apart. The method always returns true, because the
            // results of the writes are not checked.
            ftdiInterface.SetCbusGPIO(0xC4);
            Thread.Sleep(250);
            ftdiInterface.SetCbusGPIO(0xCC);
            return true;
        }

        public bool CloseFirmwareUpdateMode()
        {
            // The reverse sequence to SetFirmwareUpdateMode, with a 500 ms pause between the two
            // writes. It also returns true without checking either write.
            ftdiInterface.SetCbusGPIO(0xC0);
            Thread.Sleep(500);
            ftdiInterface.SetCbusGPIO(0xC8);
            return true;
        }

        private bool GetInterfaceComPortNumber(out string comPortNumber)
        {
            comPortNumber = string.Empty;
            return false;
        }
        // ---------------------------------------------------------------------------  //



        // ---------------------------------------------------------------------------  //
        // BEGIN FIRST ROS COMMUNICATIONS INTERFACE DEVELOPMENT                         //
        public bool GetAltududeSwitch_Volts()
        {
            // Every getter from here on only queues a request. A true return means the framed
            // bytes were accepted by the FTDI module, and the value itself arrives later through
            // commandResponceNotification, tagged with this command code.
            return SendInterfaceCommand(CommandDefinitions.AltitudeSwitchAtAdc_Volts, string.Empty);
        }

        public bool GetIsMafEnabledStatus()
        {
            return SendInterfaceCommand(CommandDefinitions.IsMafEnabledStatus, string.Empty);
        }

        public bool GetAuxVolts()
        {
            return SendInterfaceCommand(CommandDefinitions.AuxInputVolts, string.Empty);
        }

        public bool GetMafAfmAfEmulatedVolts()
        {
            // Sends MafAfmAfSimulatedVolts, so the reply's command string is that code, not one
            // named after this method.
            return SendInterfaceCommand(CommandDefinitions.MafAfmAfSimulatedVolts, string.Empty);
        }

        public bool GetAfmIatAtMapVolts()
        {
            return SendInterfaceCommand(CommandDefinitions.AfmIatAtMap_Volts, string.Empty);
        }


        public bool GetMafAfmIatEmulatedVolts()
        {
            return SendInterfaceCommand(CommandDefinitions.MafAfmIatEmulatedVolts, string.Empty);
        }



        public bool GetMafAfDensityAtAdcGs()
        {
            return SendInterfaceCommand(CommandDefinitions.MafAfDensityAtAdc_Gs, string.Empty);
        }

        public bool GetMafAfVolts()
        {
            return SendInterfaceCommand(CommandDefinitions.MafAfVolts, string.Empty);
        }

        public bool GetMafIatDegreesC()
        {
            return SendInterfaceCommand(CommandDefinitions.MafIatDegreesC, string.Empty);
        }

        public bool GetMafIatVolts()
        {
            return SendInterfaceCommand(CommandDefinitions.MafIatVolts, string.Empty);
        }

        public bool GetAfmAfEmulatedCfm()
        {
            return SendInterfaceCommand(CommandDefinitions.AfmAfEmulatedCfm, string.Empty);
        }

        public bool GetAfmIatEmulatedCelcius()
        {
            return SendInterfaceCommand(CommandDefinitions.AfmIatEmulatedCelcius, string.Empty);
        }

        public bool GetMafCalibrationTableElement(string opperand)
        {
            // The operand is passed through unchanged to packet framing, so the caller must supply
            // it already in the form the board expects.
            return SendInterfaceCommand(CommandDefinitions.MafGetTuningTableElement, opperand);
        }

        public bool SetMafCalibrationTableElement(string opperand)
        {
            // Same framing path as the getter above but with the set code. Whether the write took
            // effect is known only from the reply delivered to the handler.
            return SendInterfaceCommand(CommandDefinitions.MafSetTuningTableElement, opperand);
        }

        public bool GetVersionString()
        {
            return SendInterfaceCommand(CommandDefinitions.GetVersionString, string.Empty);
        }

        public bool GetFirmwareCompatibilityRev()
        {
            return SendInterfaceCommand(CommandDefinitions.GetFirmwareCompatibilityRev, string.Empty);
        }

        public bool GetVehicalModel()
        {
            return SendInterfaceCommand(CommandDefinitions.GetVehicalModel, string.Empty);
        }

        public bool GetDmeVoltageVolts()
        {
            return SendInterfaceCommand(CommandDefinitions.DmeVoltageAtAdc_Volts, string.Empty);
        }

        public bool GetAirFlowVolts()
        {
            return SendInterfaceCommand(CommandDefinitions.AirflowAtAdc_Volts, string.Empty);
        }

        public bool GetCoolantTempCelsius()
        {
            // Sends EngineTemperature_Celsius, so the reply for coolant temperature carries that
            // code.
            return SendInterfaceCommand(CommandDefinitions.EngineTemperature_Celsius, string.Empty);
        }

        public bool GetCoolantTempVolts()
        {
            return SendInterfaceCommand(CommandDefinitions.EngineCoolantTempAtAdc_Volts, string.Empty);
        }

        public bool GetAirTempVolts()
        {
            return SendInterfaceCommand(CommandDefinitions.IntakeAirTempAtAdc_Volts, string.Empty);
        }

        public bool GetAirFlowVolume()
        {
            return SendInterfaceCommand(CommandDefinitions.AirFlowVolume_Cfm, string.Empty);
        }

        public bool GetEngineAirFlowGramsSecond()
        {
            return SendInterfaceCommand(CommandDefinitions.AirFlowDensity_Gs, string.Empty);
        }

        public bool GetAirTempDegrees()
        {
            return SendInterfaceCommand(CommandDefinitions.IntakeAirTemp_Celsius, string.Empty);
        }

        public bool GetNbo2Volts()
        {
            return SendInterfaceCommand(CommandDefinitions.NarroBandOxygenSensor_Volts, string.Empty);
        }

        public bool GetWbo2Volts()
        {
            return SendInterfaceCommand(CommandDefinitions.WideBandOxygenSensor_Volts, string.Empty);
        }

        public bool GetMapVolts()
        {
            return SendInterfaceCommand(CommandDefinitions.ManafoldPressureAtAdc_Volts, string.Empty);
        }

        public bool GetFqsVolts()
        {
            return SendInterfaceCommand(CommandDefinitions.FuelQualitySwitchAtAdc_Volts, string.Empty);
        }

        public bool GetIdelFullLoadVolts()
        {
            return SendInterfaceCommand(CommandDefinitions.IdelFullLoadAtAdc_Volts, string.Empty);
        }

        public bool GetBarometricPressureVolts()
        {
            return SendInterfaceCommand(CommandDefinitions.BarometricPressure_Volts, string.Empty);
        }

        public bool Get5vSupplyVolts()
        {
            // Uses code Volts5vSupply_Volts from the first group of definitions, alongside the
            // version and model queries.
            return SendInterfaceCommand(CommandDefinitions.Volts5vSupply_Volts, string.Empty);
        }

        public bool GetAuxFlexFuel()
        {
            return SendInterfaceCommand(CommandDefinitions.AuxFlexFuel, string.Empty);
        }

        // Diagnostics - ignition
        public bool GetIgnitionAdvance()
        {
            return SendInterfaceCommand(CommandDefinitions.IgnitionAdvanceDegrees, string.Empty);
        }

        public bool GetKlrIgnitionAdvance()
        {
            return SendInterfaceCommand(CommandDefinitions.KlrIgnitionAdvance, string.Empty);
        }

        public bool GetFlywheelMarkRpm()
        {
            return SendInterfaceCommand(CommandDefinitions.FlywheelMarkRpm, string.Empty);
        }

        public bool GetEnginRotationRpm()
        {
            // Sends EngineRotation_Rpm; the FlywheelMarkRpm request above is a separate code with
            // its own reply.
            return SendInterfaceCommand(CommandDefinitions.EngineRotation_Rpm, string.Empty);
        }

        public bool GetIgnitionPulseWidthMs()
        {
            return SendInterfaceCommand(CommandDefinitions.IgnitionPulseWidth_Ms, string.Empty);
        }

        public bool GetIjectorPulseWidthMs()
        {
            return SendInterfaceCommand(CommandDefinitions.InjectorPulseWidth_Ms, string.Empty);
        }

        public bool GetFlywheelMarkErrorCount()
        {
            return SendInterfaceCommand(CommandDefinitions.FlywheelMarkErrorCount, string.Empty);
        }

        public bool GetFlywheelReferenceErrorCount()
        {
            // Sends FlywheelRpmErrorCount, so the reply's command string is that code, not one
            // named after this method.
            return SendInterfaceCommand(CommandDefinitions.FlywheelRpmErrorCount, string.Empty);
        }

        public bool GetFlywheelToothCount()
        {
            return SendInterfaceCommand(CommandDefinitions.FlywheelToothCount, string.Empty);
        }

        public bool GetFlywheelMarkRefPresent()
        {
            return SendInterfaceCommand(CommandDefinitions.FlywheelMarkRefSignalPresent, string.Empty);
        }

        public bool GetFlywheelMarkIncrement()
        {
            return SendInterfaceCommand(CommandDefinitions.FlywheelMarkIncrement, string.Empty);
        }

        public bool GetFlywheelRpmIncrement()
        {
            return SendInterfaceCommand(CommandDefinitions.FlywheelRpmIncrement, string.Empty);
        }

        public bool GetIdelControlValveMs()
        {
            return SendInterfaceCommand(CommandDefinitions.IdelControlvalveMs, string.Empty);
        }
        public bool GetDmeResetCount()
        {
            // Sends DmeResetCount from the first group of command definitions.
            return SendInterfaceCommand(CommandDefinitions.DmeResetCount, string.Empty);
        }

        public bool GetChip24or28PinMode()
        {
            return SendInterfaceCommand(CommandDefinitions.Chip24or28PinMode, string.Empty);
        }

        public bool GetFuelPumpStatus()
        {
            return SendInterfaceCommand(CommandDefinitions.FuelPumpStatus, string.Empty);
        }

        public bool GetAcCompressorStatus()
        {
            return SendInterfaceCommand(CommandDefinitions.AcCompressorStatus, string.Empty);
        }

        public bool GetCodeingPlugStatus()
        {
            return SendInterfaceCommand(CommandDefinitions.CodingPlugStatus, string.Empty);
        }

        public bool GetNbo2Digital()
        {
            return SendInterfaceCommand(CommandDefinitions.Nbo2Digital, string.Empty);
        }

 

        public bool IsObdInterfaceClearToSend()
        {
            // Asks the FTDI module whether the USB side can accept data now; nothing here waits on
            // it before sending.
            return ftdiInterface.IsUsbClearToSend();
        }
        // END FIRST ROS COMMUNICAITONS INTERFACE DEVELOPMENT                           //
        //------------------------------------------------------------------------------//

        private bool SendInterfaceCommand(string command, string opperand)
        {
            string framedPacket;
            // Builds the framed text from the command code and operand; getters pass string.Empty
            // as the operand.
            packetFraming.GenerateTxPacket(command, opperand, out framedPacket);
            // The result reflects only whether the FTDI module accepted the bytes, not whether the
            // board replied.
            if (!ftdiInterface.Send(framedPacket))
            { return false; }

            return true;
        }
        private bool FtdiInterfaceInitalize()
        {
            // The framing module is attached as the receiver before the device is opened, so it is
            // already in place when the receive loop is started later.
            ftdiInterface.AttachRxNotification(packetFraming.RecivedModuleData);

            // Opens by device name at 2,000,000 baud; a false result leaves OpenObdInterface
            // returning false.
            if (!ftdiInterface.Initalize(obdInterfaceName, baudRate))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Static field initializers run in textual order, so this module exists before
        /// packetFraming is constructed with it. Declaring packetFraming above this line would hand
        /// that constructor null.
        /// </summary>
        static FtdiInterfaceModule ftdiInterface = new FtdiInterfaceModule();
        private const string obdInterfaceName = "F9T OBD Interface";
        /// <summary>
        /// Only the build after the last dot ("18") is used by VerifyFirmwareVerion.
        /// </summary>
        private const string obdInterfaceRequiredVersion = "1.0.18";
        /// <summary>
        /// Holds the flash loader output from the latest UpdateFirmware call that got as far as the
        /// upload.
        /// </summary>
        private string firmwareUpdateOutput = string.Empty;

        private const uint baudRate = 2000000;
        /// <summary>
        /// Used as the pause in milliseconds between closing the link and identifying the MCU
        /// during a firmware update.
        /// </summary>
        private const int commandTimoutMs = 1000;
        /// <summary>
        /// Public and static, so every instance and any outside code append to and read one list,
        /// which grows until ClearErrors is called.
        /// </summary>
        public static List<string> errorList = new List<string>();

        private static string ftdiRxStorageBuffer = string.Empty;

        /// <summary>
        /// Shares the single FTDI module, so its reply queue serves every instance of this model.
        /// </summary>
        static PacketFramingModule packetFraming = new PacketFramingModule(ftdiInterface);
        static StmFlashLoaderModel stmFloashLoader = new StmFlashLoaderModel();




        private void PacketFramingInitalize()
        {
            // Registers the reply drain with the framing module, which calls it when replies are
            // queued.
            packetFraming.AttachCommandResponceHandeler(ProcessCommandResponce);
        }

        private void ProcessCommandResponce()
        {
            // Drains every queued reply in arrival order. Each entry is removed only after the
            // listener returns, so an exception in the listener leaves that entry at the head of
            // the list. With no handler attached, the reply is dropped.
            while (packetFraming.commandResponceList.Count > 0)
            {
                // The listener gets the head entry's command code and payload, the same two
                // strings described by commandResponceEvent.
                commandResponceNotification?.Invoke(packetFraming.commandResponceList[0].command, packetFraming.commandResponceList[0].payload);
                packetFraming.commandResponceList.RemoveAt(0);
            }
        }

        private void ThisObjectErrorHandeler(string error)
        {
            // String switch cases use exact ordinal comparison, so these three texts are accepted
            // only as written in ErrorDefinitions.
            switch (error)
            {
                case ErrorDefinitions.ftdiInitalizeFail:
                    break;

                case ErrorDefinitions.ftdiRxDataReceiveError:
                    break;

                case ErrorDefinitions.unhandeledError:
                    break;

                default:
                    // Any other text, including other ErrorDefinitions values such as
                    // duplicateCommand, is recorded as the generic unhandled error rather than as
                    // itself.
                    errorList.Add(ErrorDefinitions.unhandeledError);
                    break;
            }
        }

        /// <summary>
        /// Known FTDI module errors are accepted silently. Any other string is recorded as the
        /// generic unhandled error.
        /// </summary>
        private void FtdiErrorHandler(string ftdiError)
        {
            switch (ftdiError)
            {
                case FtdiInterfaceModule.ErrorDefinitions.ftdiNotInstanitated:
                    break;

                case FtdiInterfaceModule.ErrorDefinitions.getDeviceListFail:
                    break;

                case FtdiInterfaceModule.ErrorDefinitions.ftidNotFound:
                    break;

                case FtdiInterfaceModule.ErrorDefinitions.duplicateInterfaceFound:
                    break;

                case FtdiInterfaceModule.ErrorDefinitions.openInterfaceFail:
                    break;

                case FtdiInterfaceModule.ErrorDefinitions.setBaudFail:
                    break;

                case FtdiInterfaceModule.ErrorDefinitions.setProtocolFail:
                    break;

                case FtdiInterfaceModule.ErrorDefinitions.setFlowControlFail:
                    break;

                case FtdiInterfaceModule.ErrorDefinitions.rxDataThreadStartFail:
                    break;

                case FtdiInterfaceModule.ErrorDefinitions.rxDataThreadAbortFail:
                    break;

                // The original text is not kept. For example, a misspelled or differently cased
                // FTDI error adds only "Error definition not found" to errorList.
                default:
                    errorList.Add(ErrorDefinitions.unhandeledError);
                    break;
            }
        }
    }
}
