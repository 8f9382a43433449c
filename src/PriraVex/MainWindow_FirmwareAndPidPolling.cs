/*
 * Finds and reports the installed FTDI USB driver versions, launches the bundled driver installer,
 * runs the firmware update dialog, and drives the polling loop that requests values from the OBD
 * interface and routes each reply to an update method. Driver versions come from the text output
 * of pnputil. Positions of the FTDI package title in that text mark where the bus and port version
 * strings are cut out for the status bar labels. A firmware update sets disablePidRequests and
 * firmwareUpdateMode and pauses the interface timer before the dialog opens, and
 * FirmwareUpdateResumeGui later clears firmwareUpdateMode and resets the timer. The polling loop
 * uses per-PID rank counters to decide which requests go out on each pass, and
 * HandelObdCommandResponce maps each reply code to the matching update method and pulses the
 * watchdog once initialization is complete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

using PriraVex.Models.ObdInterface;
using Helpers;

namespace PriraVex
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region FTDI_Installation_Logic
        //Updates Version Number of Installed Drivers in Statusbar 
        private bool FtdiUpdateVersionStrings()
        {
            // Returns false before any parsing, which leaves the labels and ftdiPackagesFound
            // unchanged.
            if (!FtdiDriversInstalled())
            {
                log.Debug($@"FTDI Driver packages not installed");
                return false;
            }

            //Get list of drivers
            GetDriverRepository(out String DriverPackages);

            // The version text for each package begins right after one of these device class
            // headings and ends just before the next "Signer".
            String BusString = "Universal Serial Bus controllers";
            String PortString = "Ports (COM & LPT)";

            // The count of matches decides which blocks below run: one or more matches parse the
            // bus version, and two or more also parse the port version.
            List<Int32> AllPositions = DriverPackages.AllIndexesOf(ftdiDriverPackageTitle);

            //This Block of code works assuming that the Bus Driver is always listed before the Port Driver in pnputil
            if (AllPositions.Count > 0)
            {
                //FTDI Bus Driver details....
                var ftdiBusVersionIndexStart = DriverPackages.IndexOf(BusString, AllPositions[0]) + BusString.Count();
                // IndexOf returns -1 when no "Signer" follows the match, so the end index then
                // falls below the start index and goes to the swap below or to the catch.
                var ftdiBusVersionIndexEnd = DriverPackages.IndexOf("Signer", AllPositions[0]);

                //Ftdi put the Port driver above the bus driver in the latest version. so this fixes hat issue
                if (ftdiBusVersionIndexEnd < ftdiBusVersionIndexStart && AllPositions.Count > 1)
                {
                    // Reached when the first match's "Signer" comes before its bus heading,
                    // meaning the port package is listed first.
                    ftdiBusVersionIndexStart = DriverPackages.IndexOf(BusString, AllPositions[1]) + BusString.Count();
                    // Now the second match is treated as the bus package, and its own heading and
                    // "Signer" bound the slice.
                    ftdiBusVersionIndexEnd = DriverPackages.IndexOf("Signer", AllPositions[1]);
                }

                //FTDI Bus Driver version cleanup/parse
                string DriverBusVersionStringWithSpaces = String.Empty;
                string DriverBusVersionString;
                // Substring and Remove throw on negative or out-of-range positions, so any
                // unexpected layout ends in the catch instead of propagating out of the method.
                try
                {
                    // Length is end minus start, so the slice runs from just past the heading up
                    // to, but not including, "Signer".
                    DriverBusVersionStringWithSpaces = DriverPackages.Substring(ftdiBusVersionIndexStart, ftdiBusVersionIndexEnd - ftdiBusVersionIndexStart);

                    // Drops the last two characters of the slice, which sits just before "Signer"
                    // in the pnputil output.
                    DriverBusVersionStringWithSpaces = DriverBusVersionStringWithSpaces.Remove(DriverBusVersionStringWithSpaces.Length - 2);
                    DriverBusVersionString = DriverBusVersionStringWithSpaces;
                    // Skips a fixed 29-character prefix to leave only the version text. This
                    // assumes the pnputil layout; any other layout ends in the catch below.
                    DriverBusVersionString = DriverBusVersionString.Remove(0, 29);
                    // The label only receives text when every cut succeeded, and the catch below
                    // writes notAvailableString instead.
                    FtdiBusDriverLabel.Content = DriverBusVersionString;
                }
                catch (Exception ex)
                {
                    // Both indexes and the full pnputil output are logged so that a changed layout
                    // can be seen in the log.
                    log.Error($@"Failed to Parse DriverPackages", ex);
                    log.Error($@"ftdiBusVersionIndexStart : " + ftdiBusVersionIndexStart);
                    log.Error($@"ftdiBusVersionIndexEnd : " + ftdiBusVersionIndexEnd);
                    log.Error($@"installed Driver Packages:" + DriverPackages);
                    FtdiBusDriverLabel.Content = notAvailableString;
                }
            }

            // The port block relies on a second title match and has no try/catch, so it checks the
            // index order itself before cutting.
            if (AllPositions.Count > 1)
            {
                //FTDI Port Driver details....                    
                var ftdiPortVersionIndexStart = DriverPackages.IndexOf(PortString, AllPositions[1]) + PortString.Count();
                // Starts with the second match as the port package, which mirrors the bus block
                // that starts with the first.
                var ftdiPortVersionIndexEnd = DriverPackages.IndexOf("Signer", AllPositions[1]);

                //Ftdi put the Port driver above the bus driver in the latest version. so this fixes hat issue
                if (ftdiPortVersionIndexEnd < ftdiPortVersionIndexStart)
                {
                    // Used when the second match's "Signer" comes before its port heading, which
                    // means the first match holds the port heading.
                    ftdiPortVersionIndexStart = DriverPackages.IndexOf(PortString, AllPositions[0]) + PortString.Count();
                    ftdiPortVersionIndexEnd = DriverPackages.IndexOf("Signer", AllPositions[0]);
                }

                string ftdiPortVersionString = String.Empty;
                // A negative length would make Substring throw, so in that case notAvailableString
                // is stored and the trimming below is skipped.
                if (ftdiPortVersionIndexEnd >= ftdiPortVersionIndexStart)
                {
                    ftdiPortVersionString = DriverPackages.Substring(ftdiPortVersionIndexStart, ftdiPortVersionIndexEnd - ftdiPortVersionIndexStart);
                }
                else
                {
                    ftdiPortVersionString = notAvailableString;
                }

                // The label text is compared with the sentinel set above to decide whether the
                // slice still needs trimming.
                if (ftdiPortVersionString != notAvailableString)
                {
                    // Uses the same two cuts as the bus string: the last two characters and then
                    // the fixed 29-character prefix are removed.
                    ftdiPortVersionString = ftdiPortVersionString.Remove(ftdiPortVersionString.Length - 2);
                    ftdiPortVersionString = ftdiPortVersionString.Remove(0, 29);
                    FtdiPortDriverLabel.Content = ftdiPortVersionString;
                }
                else
                {
                    FtdiPortDriverLabel.Content = notAvailableString;
                }
            }
            // Records how many title matches were found, even when parsing fell back to
            // notAvailableString, and the method returns true whenever the drivers are installed.
            ftdiPackagesFound = AllPositions.Count();
            return true;
        }

        ///<summary> 
        ///Gets the driver Package repository from the windows package manager using pnputils and returns its output
        ///</summary> 
        private bool GetDriverRepository(out String driverPackages)
        {
            StringBuilder output = new StringBuilder();
            // The out parameter is assigned at the start so that it always has a value.
            driverPackages = String.Empty;

            //create pnputil.exe start info
            ProcessStartInfo pnputilInfo = new ProcessStartInfo();
            pnputilInfo.CreateNoWindow = true;
            // Redirecting standard output requires UseShellExecute to be false, which is set
            // below.
            pnputilInfo.RedirectStandardOutput = true;
            pnputilInfo.RedirectStandardInput = true;
            pnputilInfo.UseShellExecute = false;
            // With "/e", pnputil lists the installed third-party driver packages as text.
            pnputilInfo.Arguments = "/e";
            pnputilInfo.FileName = "pnputil.exe";

            //create process from info
            Process pnputil = new Process();
            pnputil.StartInfo = pnputilInfo;
            pnputil.EnableRaisingEvents = true;

            //Start pnputil process
            pnputil.Start();

            //Read output            
            using (StreamReader reader = pnputil.StandardOutput)
            {
                // ReadToEnd blocks until pnputil closes its output, so the whole listing comes
                // back as one string.
                driverPackages = reader.ReadToEnd();
                reader.Close();
                // Close releases the Process component, and disposal of the reader follows when
                // the using block exits.
                pnputil.Close();
            }

            // Returns true whenever it gets this far. If pnputil cannot be started, Start throws
            // to the caller instead.
            return true;
        }

        ///<summary> 
        ///Launches FTDI CDM Driver Installer
        ///</summary> 
        private void LaunchFtdiInstaller()
        {
            Process installDriver = new Process();
            // Any exception from starting the batch file is swallowed, including a refused
            // elevation prompt, so the caller gets no sign of failure.
            try
            {
                Process.Start(CreateFtdiInfo());

            }
            catch (Exception)
            {
            }

        }

        ///<summary> 
        ///Creates startup infor for giving install command.
        ///</summary> 
        private ProcessStartInfo CreateFtdiInfo()
        {
            //Startup Information Creation
            string FtdiInstallDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The installer is expected in a "FTDI Driver" subfolder next to the running assembly,
            // whatever the current directory is.
            FtdiInstallDirectory += "\\FTDI Driver\\";

            // The "runas" verb asks Windows for elevation, which is only honored when
            // UseShellExecute is true, and the hidden window style hides the batch console.
            ProcessStartInfo startInfo = new ProcessStartInfo()
            {
                FileName = "installDriver.bat",
                WorkingDirectory = FtdiInstallDirectory,
                Verb = "runas",
                Arguments = String.Empty,
                WindowStyle = ProcessWindowStyle.Hidden,
                UseShellExecute = true
            };

            return startInfo;
        }

        ///<summary> 
        ///Launch Installer, Button Pushed Version
        ///</summary> 
        private void LaunchFtdiInstaller_Click(object sender, RoutedEventArgs e)
        {
            // The button handler only forwards to LaunchFtdiInstaller, so the click and the code
            // path share the same behavior.
            LaunchFtdiInstaller();
        }
        #endregion
        #region Firmware_Update
        ///<summary> 
        ///Launch Firmware Installer, Button Pushed Version
        ///</summary> 
        private void LaunchFirmwareInstaller_Click(object sender, RoutedEventArgs e)
        {
            // Forwards the click to FirmwareUpdateStart, which pauses polling before the dialog
            // opens.
            FirmwareUpdateStart();
        }
        ///<summary> 
        ///starts firmware update process. 
        ///</summary> 
        private void FirmwareUpdateStart()
        {
            // Both flags are set before anything else. The polling loop waits while
            // disablePidRequests is true and sleeps in its else branch while firmwareUpdateMode is
            // true.
            disablePidRequests = true;
            firmwareUpdateMode = true;
            // The interface timer is paused, so it stays idle during the update until
            // FirmwareUpdateResumeGui resets it.
            UsbObdInterfaceTimerPause();
            // Blocks the calling thread for graphMaxVerticalAxis milliseconds before the GUI is
            // reset.
            Thread.Sleep(graphMaxVerticalAxis);
            ResetGuiToStartupDefaults();

            // When the update is started by hand, the user can back out with the cancel button.
            DisplayFirmwareUpdateDialog(cancelbuttonIsVisable: true);
        }
        ///<summary> 
        ///Moves Update Dialog Box into view
        ///</summary> 
        private void DisplayFirmwareUpdateDialog(bool cancelbuttonIsVisable)
        {
            //Disable GUI, at least the Table Editor
            UserInterface.IsEnabled = false;
            // Turns the status indicator yellow while the dialog is open.
            obdStatusRectangleBrush = Brushes.Yellow;
            // Hidden, unlike Collapsed, keeps the cancel button's space in the layout, and
            // disabling it also blocks keyboard activation.
            if (cancelbuttonIsVisable)
            {
                FirmwareUpdateCancelButton.Visibility = Visibility.Visible;
                FirmwareUpdateCancelButton.IsEnabled = true;
            }
            else
            {
                FirmwareUpdateCancelButton.Visibility = Visibility.Hidden;
                FirmwareUpdateCancelButton.IsEnabled = false;
            }

            FirmwareUpdateDialog.Visibility = Visibility.Visible;
            // The update button is enabled every time the dialog opens, so the first click can
            // proceed.
            FirmwareUpdateButton.IsEnabled = true;
        }

        /// <summary>
        /// The dialog text acts as the state here: the required text starts an update, the failed
        /// text acknowledges a failure, and any other text only clears the requested sensor mode.
        /// </summary>
        private void FirmwareUpdateButton_Click(object sender, RoutedEventArgs e)
        {
            switch (FirmwareUpdateTextBlock.Text)
            {
                case fwUpdateRequiredString:
                    // An Unknown requested mode falls back to AFM firmware. For example, if
                    // AfsRequestedStatus was never set, the update uses AirFlowSensorStatus.AFM.
                    if (AfsRequestedStatus == AirFlowSensorStatus.Unknown)
                    {
                        FirmwareUpdate(AirFlowSensorStatus.AFM);
                    }
                    else
                    {
                        FirmwareUpdate(AfsRequestedStatus);
                    }
                    break;
                case fwUpdateFailedString:
                    // After a failure only the requested mode is cleared, and the dialog stays
                    // open with its text unchanged.
                    FirmwareUpdateFail();
                    break;
                default:
                    AfsRequestedStatus = AirFlowSensorStatus.Unknown;
                    break;
            }
        }
        /// <summary>
        /// The GUI is resumed first, and then the sensor state saved before the request is
        /// restored, so the polling and the sensor flags return to where they were.
        /// </summary>
        private void FirmwareUpdateCancelButton_Click(object sender, RoutedEventArgs e)
        {
            FirmwareUpdateResumeGui();
            RestorePreviouseFirmwareStatus(AfsPreviousStatus);
            AfsRequestedStatus = AirFlowSensorStatus.Unknown;
        }
        /// <summary>
        /// Restores AfsCurrentStatus for every value, but the status text and the load flags are
        /// only reset for Unknown, AFM and MAF_944NA, and the default branch leaves them as they
        /// are.
        /// </summary>
        private void RestorePreviouseFirmwareStatus(AirFlowSensorStatus previousAfsStatus)
        {
            AfsCurrentStatus = previousAfsStatus;

            switch (previousAfsStatus)
            {
                default:
                    return;

                case AirFlowSensorStatus.Unknown:
                    lastAirFlowSensorStatusString = "N/A";
                    afsLoadMafFirmwareIsEnabled = true;
                    afsLoadAfmFirmwareIsEnabled = true;
                    return;

                case AirFlowSensorStatus.AFM:
                    lastAirFlowSensorStatusString = "AFM (Air-Flow Meter)";
                    afsLoadMafFirmwareIsEnabled = true;
                    afsLoadAfmFirmwareIsEnabled = false;
                    return;

                case AirFlowSensorStatus.MAF_944NA:
                    lastAirFlowSensorStatusString = "MAF (944 NA)";
                    afsLoadMafFirmwareIsEnabled = false;
                    afsLoadAfmFirmwareIsEnabled = true;
                    return;

                // MAF_944T and MAF_911 update only the text, and the load-button flags keep
                // whatever values they had.
                case AirFlowSensorStatus.MAF_944T:
                    lastAirFlowSensorStatusString = "MAF (944 Turbo)";
                    return;

                case AirFlowSensorStatus.MAF_911:
                    lastAirFlowSensorStatusString = "MAF (911 NA)";
                    return;
            }
        }

        ///<summary> 
        ///Method for Updating Device Firmware
        ///</summary> 
        private async void FirmwareUpdate(AirFlowSensorStatus airFlowSensorMode)
        {
            // While the update runs, the start button is disabled so it cannot be clicked twice,
            // and the text turns to the in-progress message in yellow.
            FirmwareUpdateCancelButton.IsEnabled = true;
            FirmwareUpdateButton.IsEnabled = false;
            FirmwareUpdateTextBlock.Text = fwUpdateInProgressString;
            FirmwareUpdateTextBlock.Foreground = yellowSolidColorBrush;
            // The progress timer ticks on the dispatcher, which only works because the update
            // itself runs off the UI thread below.
            FirmwareUpdateProgressStart();

            // The update runs on a thread-pool task so the UI thread stays free. The mode is
            // passed by its enum name, for example "AFM".
            bool updateStatus = await Task.Run(() => obdInterface.UpdateFirmware(isBetaFirmware, airFlowSensorMode.ToString()));

            // Fills the bar to 100 whatever the outcome, before the result is checked.
            FirmwareUpdateProgressStop();

            //if firmware update is successful
            if (updateStatus == true)
            {
                //Display Firmware update sucsess then close the dialog and resume normal operation
                await Task.Run(() => 
                {
                    // Runs on a worker task so that the three-second pause inside it does not
                    // freeze the window, and FirmwareUpdateResumeGui runs only after that pause.
                    FirmwareUpdateSucuessDialogUpdate();
                });
                FirmwareUpdateResumeGui();                
            }
            // If firmware update failed
            else
            {
                // On failure the GUI is not resumed. The dialog stays up and waits for the user to
                // acknowledge the failure.
                FirmwareUpdateFailDialogUpdate();
            }
        }

        private void FirmwareUpdateResumeGui()
        {
            // The GUI is reset before the flags change, and then firmwareUpdateMode is cleared so
            // the polling loop leaves its sleep branch.
            ResetGuiToStartupDefaults();
            firmwareUpdateMode = false;
            // firmwareUpdateCompleted is set on both the success path and the cancel path, since
            // both end here.
            firmwareUpdateCompleted = true;
            // Resetting the interface timer restarts the watchdog that FirmwareUpdateStart paused.
            UsbObdInterfaceTimerReset();
            UserInterface.IsEnabled = true;                
        }
        ///<summary> 
        ///Resets the requested air flow sensor status after a failed firmware update.
        ///</summary> 
        private void FirmwareUpdateFail()
        {
            // Clearing the request means the next update falls back to AFM in
            // FirmwareUpdateButton_Click, unless a mode is requested again.
            AfsRequestedStatus = AirFlowSensorStatus.Unknown;
        }

        ///<summary> 
        ///Updates Firmware Update Dialog Box in the Event of a Successful Firmware Update
        ///</summary> 
        private void FirmwareUpdateSucuessDialogUpdate()
        {
            // Called from a worker task, so the control changes are marshalled to the UI thread
            // with Invoke.
            this.Dispatcher.Invoke(() =>
            {
                FirmwareUpdateTextBlock.Foreground = greenSolidColorBrush;
                FirmwareUpdateTextBlock.Text = "Firmware Update Successful!";
            });
            // The sleep runs on the worker thread, which keeps the success text on screen for
            // three seconds before the caller resumes the GUI.
            Thread.Sleep(3000);
        }

        ///<summary> 
        ///Updates Firmware Update Dialog Box in the Event of a Failed Firmware Update
        ///and waits for user input.
        ///</summary> 
        private void FirmwareUpdateFailDialogUpdate()
        {
            // Runs on the UI thread after the await, so the controls can be set directly.
            FirmwareUpdateTextBlock.Foreground = redSolidColorBrush;
            // Setting the text to fwUpdateFailedString makes the next click of the update button
            // go to FirmwareUpdateFail.
            FirmwareUpdateTextBlock.Text = fwUpdateFailedString;
            FirmwareUpdateButton.IsEnabled = true;
        }

        ///<summary> 
        ///Start Firmware Update Progress Bar
        ///</summary> 
        private void FirmwareUpdateProgressStart()
        {
            // Any earlier timer is stopped and dropped so only one timer ticks the bar, but its
            // Tick handler stays attached to the old instance.
            if (firmwareUpdateProgressTimer != null)
            {
                firmwareUpdateProgressTimer.IsEnabled = false;
                firmwareUpdateProgressTimer.Stop();
                firmwareUpdateProgressTimer = null;
            }
            firmwareUpdateProgressTimer = new DispatcherTimer();
            // The interval is one hundredth of firmwareUpdateTimeMs, so a full sweep of 100 steps
            // takes about that long. For example, 30000 ms gives a tick every 300 ms.
            firmwareUpdateProgressTimer.Interval = TimeSpan.FromMilliseconds(firmwareUpdateTimeMs / 100);
            firmwareUpdateProgressTimer.Tick += FirmwareUpdateProgress_Tick;
            firmwareUpdateProgressTimer.Start();
        }
        ///<summary> 
        ///Stops Firmware Update Progress Bar
        ///</summary> 
        private void FirmwareUpdateProgressStop()
        {
            // Also safe to call when no timer exists, because it only stops a timer that is
            // present.
            if (firmwareUpdateProgressTimer != null)
            {
                firmwareUpdateProgressTimer.IsEnabled = false;
                firmwareUpdateProgressTimer.Stop();
                firmwareUpdateProgressTimer = null;
            }
            // A full bar marks the end of the update, whatever the result.
            FirmwareUpdateProgressBar.Value = 100;
        }
        ///<summary> 
        ///Tick event for incrementally updating Firmware Update Progress Bar
        ///</summary>      
        private void FirmwareUpdateProgress_Tick(object sender, EventArgs e)
        {
            // When the update runs longer than expected, the bar wraps from 100 back to 0 and
            // keeps moving instead of stopping.
            if (FirmwareUpdateProgressBar.Value < 100)
            {
                FirmwareUpdateProgressBar.Value += 1;
            }
            else
            {
                FirmwareUpdateProgressBar.Value = 0;
            }
        }
        #endregion


        //ObdResponceEvent Handlers

        #region Event_Handlers_for_OBd_Command_Responses

        //Sends requests in order of priorty
        private void PidPollingEvent_Tick(ObdInterfaceModel obdInterface, MainWindow GUI)
        {           
            //Initialize OBD Interface 
            if (obdInterface == null)
            {
                // A missing interface is created here, and the window's response handler is
                // attached so replies reach HandelObdCommandResponce.
                obdInterface = new ObdInterfaceModel();

                //Create response Handeler 
                obdInterface.AttachedCommandResponceHandeler(GUI.HandelObdCommandResponce);
            }

            // This loop has no exit, so the method never returns and keeps the calling thread busy
            // sending requests.
            while (true)
            {

                //Pause polling for Firmware update
                if (firmwareUpdateMode == false)
                {
                    while (disablePidRequests) { Thread.Sleep(250); };
                    //Force delay between requests
                    for (uint i = 0; i < pidDelay; i++) { };

                    //Determine if pid needs to be requested
                    if (CheckForPidRequest(RankVehicalModel, ref RankCountVehicalModel))                { obdInterface.GetVehicalModel();  }
                    // Each line asks CheckForPidRequest whether its PID is due on this pass, and
                    // the order of the lines sets the order of the requests within one pass.
                    if (CheckForPidRequest(RankAuxVpwm, ref RankCountRankAuxVpwm))                      { obdInterface.GetAuxFlexFuel(); }
                    if (CheckForPidRequest(RankAuxVolts, ref RankCountAuxInputVolts))                   { obdInterface.GetAuxVolts(); }
                    if (CheckForPidRequest(RankAltitudeSwitchVolts, ref RankCountAltitudeSwitchVolts))  { obdInterface.GetAltududeSwitch_Volts(); }
                    if (CheckForPidRequest(RankDmeResetCount, ref RankCountDmeResetCount))              { obdInterface.GetDmeResetCount(); }
                    if (CheckForPidRequest(RankVersionString, ref RankCountVersionString))              { obdInterface.GetVersionString(); }
                    if (CheckForPidRequest(RankFirmwareCompatibilityRev, ref RankCountFirmwareCompatibilityRev)) { obdInterface.GetFirmwareCompatibilityRev(); }
                    // UpdateIsMafEnabledStatus sets RankIsMafEnabled to 0 after a reply, so this
                    // request stops once it has been answered.
                    if (CheckForPidRequest(RankIsMafEnabled, ref RankCountIsMafEnabledStatus))          { obdInterface.GetIsMafEnabledStatus(); }
                    if (CheckForPidRequest(RankAirFlowVolume, ref RankCountAirFlowVolume))              { obdInterface.GetAirFlowVolume(); }
                    if (CheckForPidRequest(RankAirFlowDensity, ref RankCountAirFlowDensity))            { obdInterface.GetEngineAirFlowGramsSecond(); }
                    if (CheckForPidRequest(RankAirTempVolts, ref RankCountAirTempVolts))                { obdInterface.GetAirTempVolts(); }
                    if (CheckForPidRequest(RankIgnitionAdvanceDegrees, ref RankCountIgnitionAdvanceDegrees))    { obdInterface.GetIgnitionAdvance(); }
                    if (CheckForPidRequest(RankIcvMs, ref RankCountIcvMs))                              { obdInterface.GetIdelControlValveMs(); }
                    if (CheckForPidRequest(Rank5vSupplyVolts, ref RankCount5vSupplyVolts))              { obdInterface.Get5vSupplyVolts(); }
                    if (CheckForPidRequest(RankDmeVoltageVolts, ref RankCountDmeVoltageVolts))          { obdInterface.GetDmeVoltageVolts(); }
                    if (CheckForPidRequest(RankIatDegrees, ref RankCountIatDegrees))                    { obdInterface.GetAirTempDegrees(); }
                    if (CheckForPidRequest(RankCoolantTempCelsius, ref RankCountCoolantTempCelsius))    { obdInterface.GetCoolantTempCelsius(); }
                    if (CheckForPidRequest(RankCoolantTempVolts, ref RankCountCoolantTempVolts))        { obdInterface.GetCoolantTempVolts(); }
                    if (CheckForPidRequest(RankAirFlowVolts, ref RankCountAirFlowVolts))                { obdInterface.GetAirFlowVolts(); }
                    if (CheckForPidRequest(RankNbo2Volts, ref RankCountNbo2Volts))                      { obdInterface.GetNbo2Volts(); }
                    if (CheckForPidRequest(RankMapVolts, ref RankCountMapVolts))                        { obdInterface.GetMapVolts(); }
                    if (CheckForPidRequest(RankFqsVolts, ref RankCountFqsVolts))                        { obdInterface.GetFqsVolts(); }
                    if (CheckForPidRequest(RankWbo2Volts, ref RankCountWbo2Volts))                      { obdInterface.GetWbo2Volts(); }
                    if (CheckForPidRequest(RankIdelFullLoadVolts, ref RankCountIdelFullLoadVolts))      { obdInterface.GetIdelFullLoadVolts(); }
                    if (CheckForPidRequest(RankBarometricPressureVolts, ref RankCountBarometricPressureVolts)) { obdInterface.GetBarometricPressureVolts(); }
                    if (CheckForPidRequest(RankEnginRotationRpm, ref RankCountEnginRotationRpm))        { obdInterface.GetEnginRotationRpm(); }
                    if (CheckForPidRequest(RankIgnitionPulseWidthMs, ref RankCountIgnitionPulseWidthMs)) { obdInterface.GetIgnitionPulseWidthMs(); }
                    if (CheckForPidRequest(RankIjectorPulseWidthMs, ref RankCountIjectorPulseWidthMs))  { obdInterface.GetIjectorPulseWidthMs(); }
                    if (CheckForPidRequest(RankNbo2Digital, ref RankCountNbo2Digital))                  { obdInterface.GetNbo2Digital(); }
                    if (CheckForPidRequest(RankFuelPumpStatus, ref RankCountFuelPumpStatus))            { obdInterface.GetFuelPumpStatus(); }
                    if (CheckForPidRequest(RankChip24or28PinMode, ref RankCountChip24or28PinMode))      { obdInterface.GetChip24or28PinMode(); }
                    if (CheckForPidRequest(RankAcCompressorStatus, ref RankCountAcCompressorStatus))    { obdInterface.GetAcCompressorStatus(); }
                    if (CheckForPidRequest(RankCodeingPlugStatus, ref RankCountCodeingPlugStatus))      { obdInterface.GetCodeingPlugStatus(); }
                    if (CheckForPidRequest(RankReferenceErrorCount, ref RankCountReferenceErrorCount))  { obdInterface.GetFlywheelReferenceErrorCount(); }
                    if (CheckForPidRequest(RankMarkErrorCount, ref RankCountMarkErrorCount))            { obdInterface.GetFlywheelMarkErrorCount(); }
                    if (CheckForPidRequest(RankFlywheelMarkRpm, ref RankCountFlywheelMarkRpm))          { obdInterface.GetFlywheelMarkRpm(); }
                    if (CheckForPidRequest(RankFlywheelRpmIncrement, ref RankCountFlywheelRpmIncrement)) { obdInterface.GetFlywheelRpmIncrement(); }
                    if (CheckForPidRequest(RankFlywheelMarkIncrement, ref RankCountFlywheelMarkIncrement)){ obdInterface.GetFlywheelMarkIncrement(); }
                    if (CheckForPidRequest(RankFlywheelToothCount, ref RankCountFlywheelToothCount))    { obdInterface.GetFlywheelToothCount(); }
                    // After the last check the outer loop starts the next pass, and the counters
                    // carry over between passes.
                    if (CheckForPidRequest(RankFlywheelMarkRefPresent, ref RankCountFlywheelMarkRefPresent)) { obdInterface.GetFlywheelMarkRefPresent(); }
                }
                else { Thread.Sleep(250); }
            }
        }

        /// <summary>
        /// A PID with rank N is requested on its first pass and then on every Nth pass after that.
        /// For example, with Rank 3 the counter goes from -1 to 0 (send), then 1, then 2, then back
        /// to 0 (send).
        /// </summary>
        private bool CheckForPidRequest(uint Rank, ref int RankCount)
        {
            // A rank of 0 turns the PID off. Checking it first also keeps Rank - 1 from wrapping
            // around, since Rank is unsigned.
            if (Rank == 0)
            {
                return false;
            }
            else if (RankCount == -1)
            {
                // A counter of -1 marks a PID that has not been requested yet, so it is sent right
                // away and the counter starts at 0.
                RankCount = 0;
                return true;
            }
            else if (RankCount < Rank - 1)
            {
                // While the counter is below Rank - 1 it only counts up. With Rank 1 that
                // comparison is 0 < 0, so the PID is sent on every pass.
                RankCount += 1;
                return false;
            }
            else
            {
                RankCount = 0;
                return true;
            }
        }

        /// <summary>
        /// Each reply code maps to exactly one update method. A code not listed here updates
        /// nothing but still counts toward pidCount and pulses the watchdog.
        /// </summary>
        private void HandelObdCommandResponce(string command, string payload)
        {
            switch (command)
            {
                //Base Metal
                case "64":      UpdateIgnitionAdvance(payload); break;
                case "6F":      UpdateAuxFlexFuel(payload); break;
                case "2E":      UpdateAuxVoltage(payload);  break;
                case "25":      UpdateAltitudeSwitchVolts(payload);  break;
                case "11":      UpdateVersionString(payload);    break; //Output 11
                case "12":      UpdateHardwareString(payload);    break; //Output 12               
                // This reply also sets RankIsMafEnabled to 0, which stops further requests for it
                // in the polling loop.
                case "15":      UpdateIsMafEnabledStatus(payload);  break; //Outputs 15, Changes output when new firmware is uploaded, requiring a restart of interface               
                case "17":      UpdateDmeReset_Count(payload);  break;


                //MAF Specific                
                case "33":      UpdateAirflowDensity_Gs(payload);  break;
                case "21":      UpdateAfsAirflowVolts(payload); break;
                case "32":      UpdateAfsAirflowVolume_Cfm(payload); break;
                case "23":      UpdateIatVolts(payload);  break;
                 
                case "45":      UpdateMafAfmAfEmulatedVolts(payload);  break;
                case "46":      UpdateMafAfmIatEmulatedVolts(payload); break;
                case "36":      UpdateMafAfDensityAtAdcGs(payload);  break;
                case "2F":      UpdateMafAfVolts(payload); break;

                case "37":      UpdateMafIatDegreesC(payload);  break;
                case "47":      UpdateAfmAfEmulatedCfm(payload); break;
                case "20":      UpdateMafIatVolts(payload);  break;
                case "48":      UpdateAfmIatEmulatedCelcius(payload);  break;

                //Pretty Much Everything Else
                case "13":      UpdateVehicalModel(payload); break;                
                case "65":      UpdateFlywheelMarkRpm(payload);  break;                
                case "6E":      UpdateIdelControlValveMs(payload);  break;
                case "72":      UpdateMafSetTableElement(payload)  ; break;
                case "71":      UpdateMafGetTableElement(payload); break;
                
                case "2D":      UpdateWb02(payload);  break;
                case "22":      UpdateDmeSupplyVoltage(payload);  break;
                case "34":      UpdateAfsAirTempDegrees(payload);  break;
                case "35":      UpdateCoolantTempScaled(payload);  break;
                case "24":      UpdateCoolantTempVolts(payload);  break;
                
                case "2C":      UpdateNbo2Volts(payload);  break;
                case "26":      UpdateManafoldPressureVolts(payload);  break;
                case "28":      UpdateFqsVolts(payload);  break;
                case "27":      UpdateThrottleSwitchVolts(payload);  break;
                case "2B":      UpdateBapVolts(payload);  break;
                case "14":      Update5vSupplyVolts(payload);  break;
                case "61":      UpdateEngineRpm(payload);  break;
                case "62":      UpdateIgnitionPulseWidth(payload);  break;
                case "63":      UpdateInjectionPulseWidth(payload);   break;
                
                case "56":      UpdateNbo2Digital(payload); break;
                case "53":      UpdateFuelPumpStatus(payload); break;  
                case "52":      UpdateChip24or28PinMode(payload);    break;
                case "54":      UpdateAcCompressorStatus(payload); break;
                case "55":      UpdateCodingPlugStatus(payload); break;
                case "66":      UpdateFlywheelRpmErrorCount(payload);  break;
                case "67":      UpdateFlywheelMarkErrorCount(payload); break;
                case "68":      UpdateFlywheelToothCount(payload); break;
                case "69":      UpdateFlywheelSignalStatus(payload); break;
                case "6B":      UpdateFlywheelMarkIncrement(payload); break;
                case "6A":      UpdateFlywheelRpmIncrement(payload);   break;
            }
        
            //update pid count
            pidCount += 1;

            // The watchdog is only reset after initialization is complete, so replies that arrive
            // earlier cannot keep an interface that is still starting up alive.
            if(initializationComplete == true)
            {
                //Pulse Watch Dog
                UsbObdInterfaceTimerReset();
            }
        }
        //Pid 11
        private void UpdateVersionString(string payload)
        {
            // The counter goes up on every reply, even when the version text has not changed.
            versionStringUpdateCount += 1;
            firmwareVersion = payload;
        }

        //Pid 12
        private void UpdateHardwareString(string payload)
        {
            hardwareStringUpdateCount += 1;
            // The same payload is stored as the hardware version and as
            // hardwareCompatibilityRevision, and the status is marked as updated.
            CurrentHwVerion = payload;
            hardwareStringStatus = HardwareStringStatus.updated;
            hardwareCompatibilityRevision = payload;
        }
        //Pid 15
        private void UpdateIsMafEnabledStatus(string payload)
        {            
            IsMafEnabledUpdateCount += 1;
            // A payload outside "0" to "6" matches no case, so the sensor fields keep their values
            // but the status text becomes "N/A".
            string airSensorString = "N/A";

            switch (payload)
            {
                //model 944 NA
                case "0":
                    {
                        AfsCurrentStatus = AirFlowSensorStatus.AFM;                        
                        afsLoadMafFirmwareIsEnabled = true;
                        afsLoadAfmFirmwareIsEnabled = false;                        
                        airSensorString = "AFM (Air-Flow Meter)";
                        currentAirflowSensor = AirFlowSensorStatus.AFM;
                        klrKnockParametersVisability = Visibility.Visible;
                        // Modes that show the knock parameters also add the KLR graph selections,
                        // and modes that collapse them remove those selections.
                        GraphingAddKlrSelections();
                    }
                    break;
                case "1": 
                    {
                        AfsCurrentStatus = AirFlowSensorStatus.MAF_944NA;                        
                        afsLoadMafFirmwareIsEnabled = false;
                        afsLoadAfmFirmwareIsEnabled = true;
                        airSensorString = "MAF (944 NA)";
                        currentAirflowSensor = AirFlowSensorStatus.MAF_944NA;
                        klrKnockParametersVisability = Visibility.Collapsed;
                        GraphingRemoveKlrSelections();
                    }
                    break;
                //model 944 Turbo
                case "2":
                    {
                        AfsCurrentStatus = AirFlowSensorStatus.MAF_944T;                        
                        afsLoadMafFirmwareIsEnabled = false;
                        afsLoadAfmFirmwareIsEnabled = true;
                        airSensorString = "MAF (944 Turbo)";
                        currentAirflowSensor = AirFlowSensorStatus.MAF_944T;
                        klrKnockParametersVisability = Visibility.Visible;
                        GraphingAddKlrSelections();
                    }
                    break;
                case "3": 
                    {
                        AfsCurrentStatus = AirFlowSensorStatus.MAF_911;                        
                        afsLoadMafFirmwareIsEnabled = false;
                        afsLoadAfmFirmwareIsEnabled = true;
                        airSensorString = "MAF (911 NA)";
                        currentAirflowSensor = AirFlowSensorStatus.MAF_911;
                        klrKnockParametersVisability = Visibility.Collapsed;
                        GraphingRemoveKlrSelections();
                    }
                    break;
                //operating in AFM mode
                case "4":
                    {
                        AfsCurrentStatus = AirFlowSensorStatus.AFM_944NA;                        
                        afsLoadMafFirmwareIsEnabled = true;
                        afsLoadAfmFirmwareIsEnabled = false;
                        airSensorString = "AFM (944 NA)";
                        currentAirflowSensor = AirFlowSensorStatus.AFM_944NA;
                        klrKnockParametersVisability = Visibility.Collapsed;
                        GraphingRemoveKlrSelections();
                    }
                    break;
                case "5":
                    {
                        AfsCurrentStatus = AirFlowSensorStatus.AFM_944T;                        
                        afsLoadMafFirmwareIsEnabled = false;
                        // In modes "5" and "6" both load buttons are turned off, which differs
                        // from the other AFM-style codes.
                        afsLoadAfmFirmwareIsEnabled = false;
                        airSensorString = "AFM (944 Turbo)";
                        currentAirflowSensor = AirFlowSensorStatus.AFM_944T;
                        klrKnockParametersVisability = Visibility.Visible;
                        GraphingAddKlrSelections();
                    }
                    break;
                case "6":
                    {
                        AfsCurrentStatus = AirFlowSensorStatus.AFM_911;                        
                        afsLoadMafFirmwareIsEnabled = false;
                        afsLoadAfmFirmwareIsEnabled = false;
                        airSensorString = "AFM (911 NA)";
                        currentAirflowSensor = AirFlowSensorStatus.AFM_911;
                        klrKnockParametersVisability = Visibility.Collapsed;
                        GraphingRemoveKlrSelections();
                    }
                    break;
            }

            // Setting the rank to zero stops the polling loop from asking again after the first
            // reply.
            RankIsMafEnabled = 0;

            // The string is compared first so it is only written when the sensor text actually
            // changes.
            if (lastAirFlowSensorStatusString != airSensorString)
            {
                lastAirFlowSensorStatusString = airSensorString;
            }            
        }

        //Pid 13
        private void UpdateVehicalModel(string payload)
        {
            // Every reply is logged with its raw payload, including codes the switch below does
            // not handle.
            log.Info($@"Vechical Model Updated: " + payload);

            switch (payload)
            {
                case "0":
                    {
                        vehicalModel = "944/951";
                        engineTemperatureString = "Coolant Temperture";
                        // The setting is only written and saved when it changes, so repeated
                        // replies do not rewrite the settings file.
                        if (PriraVex_Application.Properties.Settings.Default.LastVehicalModel != "944")
                        {
                            PriraVex_Application.Properties.Settings.Default.LastVehicalModel = "944";
                            PriraVex_Application.Properties.Settings.Default.Save();
                        }
                        // The polling rank is reloaded from the saved settings whenever a known
                        // model code arrives.
                        RankVehicalModel = PriraVex_Application.Properties.Settings.Default.RankVehicalModel;
                    }
                    break;
                case "1":
                    {
                        vehicalModel = "944SPEC";
                        engineTemperatureString = "Coolant Temperture";
                        if (PriraVex_Application.Properties.Settings.Default.LastVehicalModel != "944")
                        {
                            PriraVex_Application.Properties.Settings.Default.LastVehicalModel = "944";
                            PriraVex_Application.Properties.Settings.Default.Save();
                        }
                        RankVehicalModel = PriraVex_Application.Properties.Settings.Default.RankVehicalModel;
                    }
                    break;
                case "2":
                    {
                        vehicalModel = "911 3.2L Carrera";
                        engineTemperatureString = "Cyl. Head Temperture";
                        if (PriraVex_Application.Properties.Settings.Default.LastVehicalModel != "911")
                        {
                            PriraVex_Application.Properties.Settings.Default.LastVehicalModel = "911";
                            PriraVex_Application.Properties.Settings.Default.Save();
                        }
                        RankVehicalModel = PriraVex_Application.Properties.Settings.Default.RankVehicalModel;

                        //Show cylinder head temperature gauge in place of coolant gauge
                        // The Dispatcher is used because responses arrive off the UI thread.
                        this.Dispatcher.Invoke(() =>
                        {
                            if (CylHeadTempGuageViewbox.Visibility == Visibility.Hidden)
                            {
                                CylHeadTempGuageViewbox.Visibility = Visibility.Visible;
                                CoolantGuageViewbox.Visibility = Visibility.Hidden;
                            }
                        });
                    }
                    // The return skips the coolant-gauge restore below, which runs for payloads
                    // "0", "1" and any unmatched code.
                    return;
            }

            // This runs for payloads other than "2": the coolant gauge comes back in place of the
            // head gauge.
            this.Dispatcher.Invoke(() =>
            {
                // The gauges are only swapped when the head gauge is showing, so this is a no-op
                // when the coolant gauge is already visible.
                if (CylHeadTempGuageViewbox.Visibility == Visibility.Visible)
                {
                    CylHeadTempGuageViewbox.Visibility = Visibility.Hidden;
                    CoolantGuageViewbox.Visibility = Visibility.Visible;
                }
            });
        }

        private void UpdateAuxInputVolts(string payload)
        {
            // The average starts at zero but is only used on the path where a reading has been
            // parsed.
            float afmAfAuxVoltsAverage = 0;

            if (displayNa != true)
            {
                float auxInputVolts;
                // If the raw value cannot be parsed, the method returns early and leaves the
                // previous display values unchanged.
                if (ProcessAnalogRawValue(payload, out auxInputVolts) == false) { return; }

                //Update Aux Input Volts Queue for average
                if (UpdateAuxInputVoltsQueue.Count < 10)
                {
                    UpdateAuxInputVoltsQueue.Enqueue(auxInputVolts);
                }
                else
                {
                    UpdateAuxInputVoltsQueue.Enqueue(auxInputVolts);
                    UpdateAuxInputVoltsQueue.Dequeue();
                }
                //Average Aux Input Volts
                afmAfAuxVoltsAverage = (UpdateAuxInputVoltsQueue.Sum()) / (UpdateAuxInputVoltsQueue.Count);
            }
            else
            {
                // When displayNa is set, the queue is left as it is and only the text is replaced
                // with invalidString.
                lastAfmAfAuxVoltsString = invalidString;
                return;
            }
        
            // The number and its text are only updated when the three-decimal text changes, so the
            // stored float stays in step with what is shown.
            if (lastAfmAfAuxVoltsString != afmAfAuxVoltsAverage.ToString("0.000"))
            {
                lastAfmAfAuxVoltsString = afmAfAuxVoltsAverage.ToString("0.000");
                lastAfmAfAuxVoltsDouble = afmAfAuxVoltsAverage;
            }
        }

        ///<summary> 
        /// Pid 45 :: MafAfSmAdc :: Airflow in MafAf mode Simulated Voltage
        ///</summary>         
        private void UpdateMafAfmAfEmulatedVolts(string payload)
        {
            float mafAfVoltsRaw;

            if (displayNa != true)
            {
                //Calculate Simulated AF Voltage
                if (ProcessAnalogRawValue(payload, out mafAfVoltsRaw) == false) { return; }

                // Same rolling average as the aux input, but over a window of 40 readings, which
                // smooths the emulated voltage more.
                if (UpdateMafAfmAfSimulatedVoltsQueue.Count < 40)
                {
                    UpdateMafAfmAfSimulatedVoltsQueue.Enqueue(mafAfVoltsRaw);
                }
                else
                {
                    UpdateMafAfmAfSimulatedVoltsQueue.Enqueue(mafAfVoltsRaw);
                    UpdateMafAfmAfSimulatedVoltsQueue.Dequeue();
                }
                //Average Simulated Volts   
                var afmSimulatedVoltsAverage = (UpdateMafAfmAfSimulatedVoltsQueue.Sum()) / (UpdateMafAfmAfSimulatedVoltsQueue.Count);
            
                // Both the text and the float are updated only when the rounded three-decimal
                // value changes.
                if (lastAfmAfSimulatedVoltsString != afmSimulatedVoltsAverage.ToString("0.000"))
                {
                    lastAfmAfSimulatedVoltsString = afmSimulatedVoltsAverage.ToString("0.000");
                    lastAfmAfSimulatedVoltsDouble = afmSimulatedVoltsAverage;
                }
            }
            else
            {
               // As with the aux input, the window is kept while the display shows invalidString.
               lastAfmAfSimulatedVoltsString = invalidString;
               return;
            }
        }
        #endregion
    }
}
