/*
 * Runs the main window's USB/OBD connection monitor: a repeating UI timer detects the driver and
 * interface, opens the link, enables start-up PIDs, then checks the firmware version and either
 * finishes start-up or starts a firmware update. Closing or unplugging resets shared flags and
 * counters such as initPidsEnabed, initializationComplete and the version and hardware counters,
 * so the next connection repeats the whole sequence. Settings-bound combo boxes, unit radio
 * buttons and sliders persist their choices to application settings and then refresh readouts or
 * graphs. A graph controller and a PID-rate timer report live values and link statistics on the
 * dispatcher thread.
 */
using PriraVex.Models.ObdInterface;
using RealTimeGraphX.DataPoints;
using RealTimeGraphX.WPF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Properties = PriraVex_Application.Properties;

namespace PriraVex
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
      
        /// <summary>
        /// The first checked radio button wins, in the order PSI, BAR, Pa; if none is true,
        /// mapPressureUnits keeps its previous value.
        /// </summary>
        private void SetMapPressureUnits()
        {
            if (unitsMapPsiIsChecked == true)
            {
                mapPressureUnits = PressureUnits.PSI;
                return;
            }
            else if (unitsMapBarIsChecked == true)
            {
                mapPressureUnits = PressureUnits.BAR;
                return;
            }
            else if (unitsMapPaIsChecked == true)
            {
                mapPressureUnits = PressureUnits.Pa;
                return;
            }
        }
        /// <summary>
        /// InitalizeRealTimeGraphX must run first, because it creates Controller and adds the
        /// series that the indexed Stroke assignments below rely on; before that, Controller is
        /// null.
        /// </summary>
        private void InitalizeGraphing()
        {
            //Initalize graphConfig object
            InitalizeRealTimeGraphX();
            //Initalize graph series colors
            GraphingSetGraphAColor(Properties.Settings.Default.GraphAColorSelection);
            // The colour for each graph is applied from its saved selection before the Get calls
            // below read it back for the series strokes.
            GraphingSetGraphBColor(Properties.Settings.Default.GraphBColorSelection);
            GraphingSetGraphCColor(Properties.Settings.Default.GraphCColorSelection);
            GraphingSetGraphDColor(Properties.Settings.Default.GraphDColorSelection);

            // Only series 0 to 2 (A to C) get a stroke here.
            Controller.DataSeriesCollection[0].Stroke = GetGraphAColor();
            Controller.DataSeriesCollection[1].Stroke = GetGraphBColor();
            Controller.DataSeriesCollection[2].Stroke = GetGraphCColor();

            // The sliders are set from the same saved thicknesses that InitalizeRealTimeGraphX
            // already put on the series, so the controls start out matching the drawn lines.
            graphAThicknessSlider.Value = Properties.Settings.Default.GraphAThickness;
            graphBThicknessSlider.Value = Properties.Settings.Default.GraphBThickness;
            graphCThicknessSlider.Value = Properties.Settings.Default.GraphCThickness;
            graphDThicknessSlider.Value = Properties.Settings.Default.GraphDThickness;

        }
        /// <summary>
        /// Creates the graph controller with series A to D, each with its saved line thickness, and
        /// a timer that adds the current value of each graph selection, put on the 0 to 1000 axis
        /// by that graph's slope and intercept.
        /// </summary>
        private void InitalizeRealTimeGraphX()
        {
            Controller = new WpfGraphController<TimeSpanDataPoint, DoubleDataPoint>();
            Controller.DataSeriesCollection.Add(new WpfGraphDataSeries { Name = "Graph A", StrokeThickness = (float)Properties.Settings.Default.GraphAThickness });
            Controller.DataSeriesCollection.Add(new WpfGraphDataSeries { Name = "Graph B", StrokeThickness = (float)Properties.Settings.Default.GraphBThickness });
            Controller.DataSeriesCollection.Add(new WpfGraphDataSeries { Name = "Graph C", StrokeThickness = (float)Properties.Settings.Default.GraphCThickness });
            Controller.DataSeriesCollection.Add(new WpfGraphDataSeries { Name = "Graph D", StrokeThickness = (float)Properties.Settings.Default.GraphDThickness });
            // Controller is an auto-property with no change notification, so bindings only see the
            // new controller through this explicit PropertyChanged call.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Controller)));

            // Elapsed time since this call is the X value of every point, so the time axis starts
            // at zero when graphing is initialised.
            System.Diagnostics.Stopwatch graphStopwatch = System.Diagnostics.Stopwatch.StartNew();
            DispatcherTimer graphTimer = new DispatcherTimer();
            // At 100 ms the graph receives about ten points per second; the timer ticks on the
            // dispatcher thread, so reading UI-bound values in the handler needs no marshalling.
            graphTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            // The selections, slopes and intercepts are read again on every tick, so a changed
            // selection or scale takes effect on the next point without rebuilding the graph; for
            // example, a value of 50 with slope 2 and intercept 100 plots at 200.
            graphTimer.Tick += (sender, e) => Controller.PushData(new TimeSpanDataPoint(graphStopwatch.Elapsed),
                new DoubleDataPoint(GraphAGetCurrentValue(Properties.Settings.Default.GraphASelection) * graphASlope + graphAIntercept),
                new DoubleDataPoint(GraphBGetCurrentValue(Properties.Settings.Default.GraphBSelection) * graphBSlope + graphBIntercept),
                new DoubleDataPoint(GraphCGetCurrentValue(Properties.Settings.Default.GraphCSelection) * graphCSlope + graphCIntercept),
                new DoubleDataPoint(GraphDGetCurrentValue(Properties.Settings.Default.GraphDSelection) * graphDSlope + graphDIntercept));
            graphTimer.Start();
        }
        private void AuxInitalizeInput()
        {
            // Both aux ranks are cleared first, so only the input chosen below gets a non-zero
            // rank from settings.
            AuxDisablePids();
            //Load Comboxbox data
            AuxComboBox.ItemsSource = AuxLoadComboBoxData();
            //Load last used input
            AuxComboBox.SelectedIndex = Properties.Settings.Default.AuxSetting;
            // The cases match the combo box text exactly, so they must stay identical to the
            // strings in AuxLoadComboBoxData; "Disabled" or an unmatched text leaves both ranks at
            // zero.
            switch (AuxComboBox.Text)
            {
                case "Disabled":
                    break;
                case "Fuel Pressure (Autex 5823950559)":
                    RankAuxVolts = Properties.Settings.Default.RankAuxVolts;
                    break;
                case "Flex-Fuel (ACDelco 13577429)":
                    RankAuxVpwm = Properties.Settings.Default.RankAuxVpwm;
                    break;
            }
        }
        private void AuxDisablePids()
        {
            RankAuxVolts = 0;
            RankAuxVpwm = 0;
        }
        /// <summary>
        /// The saved AuxSetting is an index into this array, so reordering or inserting entries
        /// changes what a stored index selects; index 0 means no aux input.
        /// </summary>
        private string[] AuxLoadComboBoxData()
        {
            //Correlate this list with the SelectedIndex in Settings
            return new[]{    "Disabled",
                                "Fuel Pressure (Autex 5823950559)",
                                "Flex-Fuel (ACDelco 13577429)"};
        }
        /// <summary>
        /// The exception is logged with its message and then marked handled, so the dispatcher
        /// keeps running instead of ending the application.
        /// </summary>
        private void OnDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            log.Error("Unhandled Exception", e.Exception);
            e.Handled = true; // This prevents programme from being brought down and allows it to revive from what may have been a glitch
        }
        #region Initalize Components
   
        /// <summary>
        /// Wbo2Setting stores an index into this list; index 0 is the disabled state that
        /// SetWbo2Defaults and SetSensorReadoutToNa test for.
        /// </summary>
        private string[] LoadWb02ComboBoxData()
        {
            //Correlate this list with the SelectedIndex in Settings
            return new[]{
                                "Disabled",	                
                                "AEM 30-0300",
                                "Autometer",
                                "Autometer 2650-1828-77",
                                "Innovate Motorsports",
                                "PLX"};
        }
        /// <summary>
        /// MapSetting stores an index into this list, and index 0 is treated as disabled by
        /// mapComboBox_SelectionChanged and SetSensorReadoutToNa.
        /// </summary>
        private string[] LoadMapComboBoxData()
        {
            //Correlate this list with the SelectedIndex in Settings
            return new[]{
                                "Disabled",
                                "3 Bar GM 12223861-16040749",
                                };
        }
        private void mapComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The index is saved before branching, so the disabled choice is persisted as well.
            Properties.Settings.Default.MapSetting = this.mapComboBoxSelectedIndex;
            Properties.Settings.Default.Save();
            // Disabled shows the disabled text and sets the MAP voltage rank to 0. Any other index
            // shows not-available text until new readings arrive and restores the rank from
            // settings.
            if (this.mapComboBoxSelectedIndex == 0)
            {
                this.lastMapRelitivePressureString = disabledString;
                this.lastMapAbsolutePressureString = disabledString;
                RankMapVolts = 0;
                return;
            }
            else
            {
                lastMapRelitivePressureString = notAvailableString;
                lastMapAbsolutePressureString = notAvailableString;
                RankMapVolts = Properties.Settings.Default.RankMapVolts;
            }
        }
     
        #endregion
        #region GraphConfig
        public WpfGraphController<TimeSpanDataPoint, DoubleDataPoint> Controller { get; set; }
        #endregion
        #region UpdateGuiFromSettings
        /// <summary>
        /// There are three outcomes: index 0 shows "Disabled" and sets the voltage rank to 0;
        /// otherwise displayNa picks not-available text; otherwise the invalid text is shown. Only
        /// the disabled branch changes RankWbo2Volts.
        /// </summary>
        public void SetWbo2Defaults()
        {
            if (this.wbo2SelectedIndex == 0)
            {
                lastWbo2AfrString = "Disabled";
                lastWb02LamdaString = "Disabled";
                RankWbo2Volts = 0;
                return;
            }
            if (this.displayNa == true)
            {
                lastWbo2AfrString = notAvailableString;
                lastWb02LamdaString = notAvailableString;
                return;
            }
            lastWbo2AfrString = invalidString;
            lastWb02LamdaString = invalidString;
        }
        #endregion
        #region ResetGuiStates
        /// <summary>
        /// PIDs are disabled first. The start-up flags and the version and hardware counters are
        /// then reset, so the next monitor ticks repeat the whole initialisation and wait for the
        /// counts to pass 5 again.
        /// </summary>
        private void ResetGuiToStartupDefaults()
        {
            DisableAllPids();
            this.KlrPreviousKnockDetectedString = "No";
            this.initializationComplete = false;
            this.initPidsEnabed = false;
            this.versionStringUpdateCount = 0;
            this.hardwareStringUpdateCount = 0;
            this.RankIsMafEnabled = Properties.Settings.Default.RankIsMafEnabled;
            // A model string that matches neither case leaves both gauge visibilities as they
            // were.
            switch (Properties.Settings.Default.LastVehicalModel)
            {
                case ("944"):
                    {
                        // Dispatcher.Invoke runs the lambda on the UI thread and blocks until it
                        // finishes. The direct control assignments later in this method also need
                        // the UI thread.
                        this.Dispatcher.Invoke(() =>
                        {
                            this.CylHeadTempGuageViewbox.Visibility = System.Windows.Visibility.Hidden;
                            this.CoolantGuageViewbox.Visibility = System.Windows.Visibility.Visible;
                        });
                        break;
                    }
                case ("911"):
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            this.CylHeadTempGuageViewbox.Visibility = System.Windows.Visibility.Visible;
                            this.CoolantGuageViewbox.Visibility = System.Windows.Visibility.Hidden;
                        });
                        break;
                    }
            }

            // This runs after the flags are reset, so the wideband readout shows disabled,
            // not-available or invalid text according to the current selection and displayNa.
            this.SetWbo2Defaults();
            this.afsLoadMafFirmwareIsEnabled = false;
            this.afsLoadAfmFirmwareIsEnabled = false;
            this.lastAirFlowSensorStatusString = "N/A";
            this.FirmwareUpdateDialog.Visibility = Visibility.Hidden;
            // The button is disabled here and enabled again a few lines below, so it ends up
            // enabled while the update dialog stays hidden.
            this.FirmwareUpdateButton.IsEnabled = false;
            this.FirmwareUpdateProgressBar.Value = 0;
            this.FirmwareUpdateTextBlock.Text = fwUpdateRequiredString;
            this.FirmwareUpdateTextBlock.Foreground = whiteSolidColorBrush;
            this.FirmwareUpdateButton.Content = fwUpdateNowString;
            this.FirmwareUpdateButton.IsEnabled = true;
            this.GraphingConfigBorder.Visibility = Visibility.Hidden;
            this.ReferencesensorErrorCountBorder.Background = new SolidColorBrush(Colors.Black);
            this.MarkErrorCountBorder.Background = new SolidColorBrush(Colors.Black);
            this.SensorUpdateTextBlock.Text = "Pid Rate: N/A";
            this.FirmwareUpdateDialog.Visibility = Visibility.Hidden;

            this.usbStatusRectangleBrush = System.Windows.Media.Brushes.Red;
            this.obdStatusRectangleBrush = System.Windows.Media.Brushes.Red;
            // Logging is turned off until the monitor tick finishes a successful start-up and
            // calls this again with true.
            DataLoggingTryToEnableLogging(false);
            this.ReLoadFirmwareButton.IsEnabled = false;

        }
        #endregion

        /// <summary>
        /// MAP and wideband readouts use the disabled text when their selection index is 0 and the
        /// not-available text otherwise. Every other readout gets the not-available text, and the
        /// status brushes return to white text on black.
        /// </summary>
        private void SetSensorReadoutToNa()
        {
            if (mapComboBoxSelectedIndex == 0)
            {
                this.lastMapAbsolutePressureString = disabledString;
                this.lastMapRelitivePressureString = disabledString;
            } else
            {
                this.lastMapAbsolutePressureString = notAvailableString;
                this.lastMapRelitivePressureString = notAvailableString;
            }
            if(wbo2SelectedIndex == 0)
            {
                this.lastWbo2AfrString = disabledString;
                this.lastWb02LamdaString = disabledString;
            } else
            {
                this.lastWbo2AfrString = notAvailableString;
                this.lastWb02LamdaString = notAvailableString;
            }
 
            this.lastKlrIgnitionAdvanceString = notAvailableString;
            this.lastKlrIgnitionRetardString = notAvailableString;
            this.lastKlrKnockDetectedString = notAvailableString;
            this.lastKlrKnockEventCountString = notAvailableString;
            this.AuxUnitsString = notAvailableString;
            this.lastAirFlowVolumeString = notAvailableString;
            this.lastAirFlowDensityString = notAvailableString;
            this.lastIatVoltsString = notAvailableString;
            this.lastDmeIgnitionAdvanceString = notAvailableString;
            this.lastThrottleSwitchVoltsString = notAvailableString;
            this.lastThrottleSwitchStatusString = notAvailableString;
            this.lastAltimeterStatusString = notAvailableString;
            this.lastAltimeterVoltsString = notAvailableString;
            this.lastFlywheelMarkRpmValueString = notAvailableString;
            this.lastIcvPercentValueString      = notAvailableString;
            this.lastMafIatDegreesString        = notAvailableString;
            this.lastIatDegreesString           = notAvailableString;
            this.lastAfmAirTempSimulatedVoltsString = notAvailableString;
            this.lastDmeSupplyVoltageString     = notAvailableString;
            this.lastMafAirflowGsString         = notAvailableString;
            this.lastAfsAirflowVoltsString      = notAvailableString;
            this.lastSimulatedAfsVolts          = notAvailableString;
            this.lastAirTempVoltsString         = notAvailableString;
            this.lastEctDegreesString           = notAvailableString;
            this.lastEctVolts                   = notAvailableString;
            this.lastFqsSettingString           = notAvailableString;
            this.lastBapString                  = notAvailableString;
            this.lastRpmValueString             = notAvailableString;
            this.lastIgnitionPulseWidthMsString = notAvailableString;
            this.lastInjectionPulseWidthMs      = notAvailableString;
            this.lastNbo2VoltsString            = notAvailableString;
            this.lastNbo2DigitalStatusString    = notAvailableString;
            this.lastFuelPumpStatusString       = notAvailableString;
            this.lastdmeProgramSettingString    = notAvailableString;
            this.lastAcStatusString             = notAvailableString;
            this.lastCodingPlugStatusString     = notAvailableString;
            this.lastFlywheelMarkErrorCountString = notAvailableString;
            this.lastFlywheelRpmErrorCountString = notAvailableString;
            this.lastFlywheelToothCountString     = notAvailableString;
            this.lastFlywheelPorscheModelString   = notAvailableString;
            this.lastCodingPlugStatusString       = notAvailableString;
            this.lastdmeProgramSettingString      = notAvailableString;
            this.nbo2DigitalForeground = Brushes.White;
            this.flywheelRpmErrorCountBackground = Brushes.Black;
            this.flywheelRpmErrorCountForeground = Brushes.White;
            this.flywheelMarkErrorCountBackground = Brushes.Black;
            this.flywheelMarkErrorCountForeground = Brushes.White;
            this.iacTextForgroundColor = Brushes.White;
        }
        #region ObdInterface
        
        /// <summary>
        /// Any earlier timer is stopped and dropped before the new one is created, so repeated
        /// calls never leave two timers both calling UpdateObdUsbStatus_Tick.
        /// </summary>
        private void StartupUsbObdInterfaceMonitor()
        {
            //Init and start interface timer
            if (this.usbObdInterfaceTimer != null)
            {
                this.usbObdInterfaceTimer.IsEnabled = false;
                this.usbObdInterfaceTimer.Stop();
                this.usbObdInterfaceTimer = null;
            }
            this.usbObdInterfaceTimer = new System.Windows.Threading.DispatcherTimer();
            // The first tick comes after 250 ms; later intervals come from
            // interfaceMonitorIntervelMs, which UsbObdInterfaceTimerReset applies.
            this.usbObdInterfaceTimer.Interval = TimeSpan.FromMilliseconds(250);
            this.usbObdInterfaceTimer.Tick += UpdateObdUsbStatus_Tick;
            this.usbObdInterfaceTimer.Start();
        }
        private void UpdateObdUsbStatus_Tick(object sender, EventArgs e)
        {
            // The timer is stopped for the whole tick and restarted only through
            // UsbObdInterfaceTimerReset. Paths that return without calling it, such as the
            // unsupported-hardware cases, leave monitoring stopped.
            this.UsbObdInterfaceTimerPause();
            //Check if FTDI drivers are installed
            if (this.ftdiDriversInstalled == false)
            {
                //check FTDI drivers are installed
                if (this.FtdiDriversInstalled() == true)
                {
                    this.ftdiDriversInstalled = true;
                    //get FTDI driver version info
                    FtdiUpdateVersionStrings();
                }
                
                // With fewer than two driver packages counted, the tick gives up and retries. With
                // two or more, it logs an identification error and carries on to the interface
                // check even if the driver flag is still false.
                if(this.ftdiPackagesFound < 2)
                {
                    log.Error("UpdateObdUsbstatus_Tick: FTDI Drivers not installed");
                    this.UsbObdInterfaceTimerReset();
                    return;
                }
                log.Error("UpdateObdUsbstatus_Tick: FTDI Drivers not properly identifyed");
            }
            // On disconnect, the counters and flags are cleared, logging stops, an open interface
            // is closed and the hardware string goes back to notRequested, so reconnecting repeats
            // the full start-up.
            if (obdInterface.UsbInterfaceIsPresent() == false)
            {
                this.versionStringUpdateCount   = 0;
                this.hardwareStringUpdateCount  = 0;
                this.IsMafEnabledUpdateCount    = 0;
                this.initPidsEnabed             = false;
                this.usbStatusRectangleBrush    = System.Windows.Media.Brushes.Red;               
                DataLoggingTryToEnableLogging(false);
                this.ReLoadFirmwareButton.IsEnabled = false;
                if (this.obdInterfaceIsOpen == true)
                {
                    CloseObdInterface();
                }
                this.hardwareStringStatus       = HardwareStringStatus.notRequested;
                log.Info("UpdateObdUsbstatus_Tick: OBD Interface Not Present");
                this.UsbObdInterfaceTimerReset();
                return;
            }
            log.Info("UpdateObdUsbstatus_Tick: OBD Interface Present");
            this.usbStatusRectangleBrush = System.Windows.Media.Brushes.Lime;
            this.ReLoadFirmwareButton.IsEnabled = true;
            if(this.firmwareUpdateCompleted)
            {
                this.firmwareUpdateCompleted = false;
            }
            //Open OBD interface
            if (this.obdInterfaceIsOpen == false)
            {
                log.Info("UpdateObdUsbstatus_Tick: OBD Interface is not open");
                // The result is not checked here: if opening fails, obdInterfaceIsOpen stays false
                // and the next tick tries again.
                OpenObdInterface();
            }
            // Start-up PIDs are set up only once per connection, and only after the interface
            // reports it is clear to send; until then, each tick waits and retries.
            if (this.initPidsEnabed == false)
            {
                if (obdInterface.IsObdInterfaceClearToSend() == false)
                {
                    this.UsbObdInterfaceTimerReset();
                    return;
                }
                this.initPidsEnabed = true;
                this.DisableAllPids();
                this.EnableInizialtionPids();
                this.disablePidRequests = false;
            }
            // The UI thread is blocked for 20 ms here, because the tick runs on the dispatcher.
            System.Threading.Thread.Sleep(20);
            // Nothing is checked until the version counter has passed 5; until then, the OBD
            // status stays red.
            if (this.versionStringUpdateCount > 5)
            {
                // On success, the build number is written straight into the firmwareBuildNumber
                // field. For example, "v1.0.155" gives 155.
                if(this.ParseVersionString(out this.firmwareBuildNumber))
                {
                    log.Info("Firmware Version: " + this.firmwareVersion);
                    if (this.firmwareVersion == FirmwareRequiredVersion)
                    {
                        // While the version matches and the hardware count stays above 5, this
                        // block runs again on every later tick. That repeats
                        // RestoreAllPidsToDefaults and the logging enable.
                        if (this.hardwareStringUpdateCount > 5)
                        {
                            //Beta hardware rev string is "A", not supported
                            if(hardwareCompatibilityRevision == "A")
                            {
                                log.Error("*** Beta hardware not supported ***");
                                this.obdStatusRectangleBrush = System.Windows.Media.Brushes.Red;       
                                return;
                            }
                            this.initializationComplete = true;
                            this.obdStatusRectangleBrush = System.Windows.Media.Brushes.Lime;
                            this.RestoreAllPidsToDefaults();
                            this.disablePidRequests = false;
                            this.DataLoggingTryToEnableLogging(true);
                           
                        }
                        //else wait for next itteration
                    }
                    else
                    {
                        // Build numbers up to 50 are rejected with a red status, and the return
                        // skips the timer reset.
                        if(firmwareBuildNumber <= 50)
                        {
                            log.Error("*** Beta hardware not supported ***");
                            this.obdStatusRectangleBrush = System.Windows.Media.Brushes.Red;
                            return;
                        }
                        //if build number <=154 update without prompt 
                        if (firmwareBuildNumber > 50 && firmwareBuildNumber <= 154)
                        {
                            this.AfsRequestedStatus = AirFlowSensorStatus.AFM;
                            this.FirmwareUpdateStart();
                        }
                        else if(firmwareBuildNumber > 154)
                        {
                            // Builds above 154 wait for the MAF-enabled count to pass 5, so that
                            // the update can keep the current airflow sensor type. Unknown types
                            // fall back to AFM.
                            if(this.IsMafEnabledUpdateCount > 5)
                            {

                                switch (currentAirflowSensor)
                                {
                                    case (AirFlowSensorStatus.AFM):
                                        {
                                            AfsRequestedStatus = AirFlowSensorStatus.AFM;
                                            break;
                                        }
                                    case (AirFlowSensorStatus.MAF_944NA):
                                        {
                                            AfsRequestedStatus = AirFlowSensorStatus.MAF_944NA;
                                            break;
                                        }
                                    case (AirFlowSensorStatus.MAF_944T):
                                        {
                                            AfsRequestedStatus = AirFlowSensorStatus.MAF_944T;
                                            break;
                                        }
                                    default:
                                        {
                                            AfsRequestedStatus = AirFlowSensorStatus.AFM;
                                            break;
                                        }
                                 }
                                // After the update starts, control falls through to
                                // UsbObdInterfaceTimerReset, which does nothing while
                                // firmwareUpdateMode is true.
                                FirmwareUpdateStart();
                            }
                            else
                            {
                                // The MAF state is not known yet; the check repeats on the next
                                // tick.
                                this.UsbObdInterfaceTimerReset();
                                return;
                            }
                        }
                    }              
                } else {
                    // A version text that does not parse is asked for again on the next tick.
                    this.UsbObdInterfaceTimerReset();
                    return;
                }
                
            }
            else
            {
                this.obdStatusRectangleBrush = System.Windows.Media.Brushes.Red;
            }
            this.UsbObdInterfaceTimerReset();
        }

        /// <summary>
        /// The version must split on '.' into exactly three parts, and the first part must contain
        /// a lowercase "v". The third part becomes the build number. "v1.0.155" gives 155 and true;
        /// "1.0.155" and "v1.0" give false; "v1.0.beta" logs the bad part and gives false.
        /// </summary>
        private bool ParseVersionString(out int buildNumber)
        {
            buildNumber = 0;
            string rawVerionString = firmwareVersion;
            List<string> versionStringList = rawVerionString.Split('.').ToList();
            if (versionStringList.Count != 3)
            {
                return false;
            }
            if (!versionStringList[0].Contains("v"))
            {
                return false;
            }
            try
            {
                // Convert.ToInt32 uses Int32.Parse rules, so surrounding whitespace and a leading
                // sign are accepted, while non-digits or values beyond the int range throw.
                buildNumber = Convert.ToInt32(versionStringList[2]);
            } catch
            {
                log.Error("Unknown firmware build number: " +  versionStringList[2]);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Stop only pauses the ticks; the interval and handler stay in place for the restart.
        /// </summary>
        private void UsbObdInterfaceTimerPause()
        {
            this.usbObdInterfaceTimer.Stop();
        }
        private void UsbObdInterfaceTimerReset()
        {
            // During a firmware update the monitor stays stopped, so no tick can reopen or
            // reinitialise the interface while the update runs.
            if(this.firmwareUpdateMode == true)
            {
                return;
            }
            try
            {
                // Stopping before setting Interval and starting again makes the next tick a full
                // interval from now. Any exception from these calls is swallowed.
                this.usbObdInterfaceTimer.Stop();
                this.usbObdInterfaceTimer.Interval = TimeSpan.FromMilliseconds(interfaceMonitorIntervelMs);
                this.usbObdInterfaceTimer.Start();
            }
            catch
            {
                //do nothing
                return;
            }
            return;
        }
        private bool OpenObdInterface()
        {
            //Attach responce delegate
            obdInterface.AttachedCommandResponceHandeler(new ObdInterfaceModel.commandResponceEvent(this.HandelObdCommandResponce));
            if (!obdInterface.OpenObdInterface())
            {
                return false;
            }
            // The flag is set only after a successful open, which lets the monitor tick retry on
            // failure.
            this.obdInterfaceIsOpen = true;
            return true;
        }
        private bool CloseObdInterface()
        {
            // PID requests are disabled before the port is closed. The start-up flags and the
            // firmware and hardware identity are cleared so that the next connection parses them
            // again.
            this.disablePidRequests = true;
            this.obdInterfaceIsOpen = false;
            this.initializationComplete = false;
            this.initPidsEnabed = false;
            this.firmwareVersion = notAvailableString;
            this.hardwareCompatibilityRevision = notAvailableString;
            this.vehicalModel = notAvailableString;
            this.obdStatusRectangleBrush = System.Windows.Media.Brushes.Red;
            this.ReferencesensorErrorCountBorder.Background = new SolidColorBrush(Colors.Black);
            this.MarkErrorCountBorder.Background = new SolidColorBrush(Colors.Black);
            this.ReferenceErrorCountTextBlock.Foreground = new SolidColorBrush(Colors.White);
            this.MarkErrorCountTextBlock.Foreground = new SolidColorBrush(Colors.White);
            // The readouts are reset before the close call, so the UI shows not-available values
            // even when closing fails and false is returned.
            SetSensorReadoutToNa();
            if (!obdInterface.CloseObdInterface())
            {
                return false;
            }
            return true;
        }
        #endregion
        #region PidRequests
        /// <summary>
        /// Any previous rate timer is stopped and replaced. The new one fires every 500 ms on the
        /// dispatcher thread.
        /// </summary>
        private void PidRateTimerInitaize()
        {
            if (this.sensorReadRateTimer != null)
            {
                this.sensorReadRateTimer.Stop();
                this.sensorReadRateTimer = null;
            }
            this.sensorReadRateTimer = new System.Windows.Threading.DispatcherTimer();
            this.sensorReadRateTimer.Tick += PidRateTimerUpdate_Tick;
            this.sensorReadRateTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            this.sensorReadRateTimer.Start();
        }
        private bool PidPollingTaskStart()
        {

            // The token is passed to StartNew, so a token cancelled before the task is scheduled
            // stops the delegate from running. This method returns true in every case.
            this.PidPollingTask = Task.Factory.StartNew(() =>
            {
                PidPollingEvent_Tick(obdInterface, this);
            }, pidPollingCancellationTokenSource.Token);

            return true;
        }
        private void PidRateTimerUpdate_Tick(object sender, EventArgs e)
        {

            // The count is read and zeroed on each 500 ms tick, so the displayed number is PIDs
            // per half second. For example, 40 counted shows "PID Rate: 40", which is about 80 per
            // second.
            int sensorReadRate = pidCount;
            pidCount = 0;
            
            // The timer already ticks on the UI thread, so Invoke runs this lambda synchronously.
            this.Dispatcher.Invoke(() =>
            {
                if (this.enablePidRequests == true)
                {
                    this.SensorUpdateTextBlock.Text = "PID Rate: " + sensorReadRate.ToString();
                }
                else
                {
                    this.SensorUpdateTextBlock.Text = "PID Rate: 0";
                }
                this.FtdiInterfaceErroCountLabel.Content = Convert.ToString(obdInterface.GetFtdiInterfaceErrorCount());
                this.obdInterfaceErroCountLabel.Content = Convert.ToString(obdInterface.GetErrorCount());
                this.PacketFramingErrorCountLabel.Content = Convert.ToString(obdInterface.GetPackerFramingErrorCount());
                this.buffersizeInt = obdInterface.GetFtdiRxBytesAvailable();
                // The received byte count is scaled so that 65535 bytes reads as 100%. For
                // example, 32768 bytes gives 50.0, shown as "50%"; the uint cast drops the
                // fraction.
                this.bufferPercentFull = (uint)((1.0 / 655.35) * this.buffersizeInt);
                this.FtdiBufferSizeTextBlock.Text = Convert.ToString(this.bufferPercentFull) + "%";

            });
        }
  
        #endregion

        #region Tab Config Visability
        /// <summary>
        /// SelectionChanged is a routed event, so selection changes in selectors inside a tab also
        /// reach this handler and apply the current tab's PID set again.
        /// </summary>
        private void NavigationTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tabControl = (sender as TabControl).SelectedValue as TabItem;
            if (tabControl == null)
            {
                return;
            }
            // The MAF and graphing tabs swap in their own PIDs after disabling the non-logging
            // ones. The grid tab and any unnamed tab restore the defaults, and the settings and
            // about tabs keep whatever PIDs are active.
            switch (tabControl.Name)
            {
                case "MafTabItem":
                    this.DisableAllPidsNotLogging();     //wait for pid request to complete
                    EnableAllMafCalibrationPids();
                    break;
                case "GridTabItem":
                    {
                        this.RestoreAllPidsToDefaults();
                        break;
                    }
                case "GraphingTabItem":
                    {
                        this.DisableAllPidsNotLogging();     //wait for pid request to complete
                        this.EnableGraphingPids();
                        break;
                    }
                case "SettingsTabItem":
                    {
                        break;
                    }
                case "AboutTabItem":
                    {
                        break;
                    }
                default:
                    {
                        this.RestoreAllPidsToDefaults();
                        break;
                    }
            }
            // Any tab other than MAF, including settings and about, clears the calibration request
            // state and both tables, so returning to the MAF tab starts the table scan again from
            // index 0.
            if(tabControl.Name != "MafTabItem")
            {
                this.mafCalibrationButtonsEnabled = false;
                this.mafGetCalibrationRequestsPending = false;
                this.mafGetCalibrationStatus = "Not Requested";
                this.mafGetCalibrationStatusForground = Brushes.Yellow;
                this.allElementsRequested = false;
                this.nextIndex = 0;
                this.scannedElementCount = 0;
                this.mafCurrentTuningTableList.Clear();
                this.mafOrginalCalibrationTableList.Clear();
                this.mafCalibrationButtonsEnabled = false;

            }
        }
        #endregion

        #region PidDelaySlider
        private void pidDelaySlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Only the displayed value changes here: the slider value times 0.000025, truncated.
            // For example, 40000 gives 1, 39999 gives 0 and 100000 gives 2. The delay itself is
            // stored when the slider is released.
            this.pidDelayPercent = (uint)(pidDelaySlider.Value * 0.000025);
            this.SliderDelayTextBlock.Text = pidDelayPercent.ToString();

        }

        private void pidDelaySlider_TouchUp(object sender, TouchEventArgs e)
        {
            // The raw slider value, truncated to uint, becomes the delay and is saved on release,
            // so dragging does not write settings on every change. For example, 1234.7 is stored
            // as 1234.
            this.pidDelay = (uint)pidDelaySlider.Value;
            Properties.Settings.Default.pidRequestDelay = (uint)pidDelaySlider.Value;
            Properties.Settings.Default.Save();
        }

        private void pidDelaySlider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // This does the same as the touch handler, for mouse release.
            this.pidDelay = (uint)pidDelaySlider.Value;
            Properties.Settings.Default.pidRequestDelay = (uint)pidDelaySlider.Value;
            Properties.Settings.Default.Save();
        }
        #endregion

        #region Flywheelcount
        /// <summary>
        /// The flag is written and saved at once, so it persists even if the application closes
        /// before any other settings are saved.
        /// </summary>
        private void FlywheelLoggingCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.flywheelLoggingEnabled = true;
            Properties.Settings.Default.Save();
        }

        private void FlywheelLoggingCheckBox_UnChecked(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.flywheelLoggingEnabled = false;
            Properties.Settings.Default.Save();
        }
        #endregion

        #region UnitChangedEvents
        /// <summary>
        /// Only index 2 (the flex-fuel input) has a temperature on its second line, so only that
        /// index gets a degree unit; indices 0 and 1 leave AuxLine2UnitsString unchanged.
        /// </summary>
        private void UpdateAuxUnits()
        {
            switch (this.AuxComboBox.SelectedIndex)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    if (this.unitsFahrenheitIsChecked == true)
                    {
                        this.AuxLine2UnitsString = "°" + "F".ToString();
                    }
                    else
                    {
                        this.AuxLine2UnitsString = "°" + "C".ToString();
                    }
                    break;

            }
        }
        private void TempatureUnitsChangedEvent(object sender, RoutedEventArgs e)
        {
            // The two checks are independent ifs. If neither box is checked, the units stay as
            // they were, but the settings are still saved and the gauges and graphs refreshed.
            if (this.unitsFahrenheitIsChecked)
            {
                this.iatEctTempatureUnits = TemperatureUnits.F;
                Properties.Settings.Default.UnitsTemperature = TemperatureUnits.F.ToString();
                this.temperatureUnitsString = "°" + "F".ToString();
                UpdateAuxUnits();
            }
            if (this.unitsCelsiusIsChecked)
            {
                this.iatEctTempatureUnits = TemperatureUnits.C;
                Properties.Settings.Default.UnitsTemperature = TemperatureUnits.C.ToString();
                this.temperatureUnitsString = "°" + "C".ToString();
                UpdateAuxUnits();
            }
            // Settings are saved before the gauge scale and graph selections are refreshed, so
            // both use the new units.
            Properties.Settings.Default.Save();
            UpdateTempatureGuageScaleUnits();
            GraphRefreshSelections();

        }
        private void FuelPressureUnitsChangedEvent(object sender, RoutedEventArgs e)
        {

            // Only index 1 (fuel pressure) records pressure units, and index 0 shows not-available
            // text. Index 2 changes nothing in this switch.
            switch (this.AuxComboBoxSelectedIndex)
            {
                case 0:
                    {
                        AuxUnitsString = notAvailableString;
                        break;
                    }
                case 1:
                    {
                        if (this.unitsFuelPressurePsiIsChecked)
                        {
                            Properties.Settings.Default.UnitsFuelPressure = PressureUnits.PSI.ToString();
                            this.AuxUnitsString = "PSI";
                        }
                        else if (this.unitsFuelPressureBarIsChecked)
                        {
                            Properties.Settings.Default.UnitsFuelPressure = PressureUnits.BAR.ToString();
                            this.AuxUnitsString = "BAR";
                        }
                        else if (this.unitsFuelPressurePaIsChecked)
                        {
                            Properties.Settings.Default.UnitsFuelPressure = PressureUnits.Pa.ToString();
                            this.AuxUnitsString = "Pa";
                        }
                        break;
                    }
            }
            Properties.Settings.Default.Save();
            // The field is parsed from the stored setting on every path, so it follows the last
            // saved unit even when the aux input is not fuel pressure. Enum.Parse ignores case and
            // throws if the stored text is not a PressureUnits name.
            this.fuelPressureUnits = (PressureUnits)Enum.Parse(typeof(PressureUnits), Properties.Settings.Default.UnitsFuelPressure, true);
            GraphRefreshSelections();
        }

        private void BapPressureUnitsChangedEvent(object sender, RoutedEventArgs e)
        {
            if (this.unitsBapPsiIsChecked)
            {
                Properties.Settings.Default.UnitsBapPressure = PressureUnits.PSI.ToString();
                this.bapPressureUnits = PressureUnits.PSI;
            }
            else if (this.unitsBapBarIsChecked)
            {
                Properties.Settings.Default.UnitsBapPressure = PressureUnits.BAR.ToString();
                this.bapPressureUnits = PressureUnits.BAR;
            }
            else if (this.unitsBapPaIsChecked)
            {
                Properties.Settings.Default.UnitsBapPressure = PressureUnits.Pa.ToString();
                this.bapPressureUnits = PressureUnits.Pa;
            }
            // The label is read back from the stored setting, so with no box checked it shows the
            // previously saved unit name.
            this.unitsBapPressureString = Properties.Settings.Default.UnitsBapPressure;
            Properties.Settings.Default.Save();
            GraphRefreshSelections();
        }

        private void AltitudeUnitsChangedEvent(object sender, RoutedEventArgs e)
        {
            if (this.unitsAltitudeFeetIsChecked)
            {
                Properties.Settings.Default.UnitsAltimeter = AltitudeUnits.feet.ToString();
            }
            else if (this.unitsAltitudeMetersIsChecked)
            {
                Properties.Settings.Default.UnitsAltimeter = AltitudeUnits.meters.ToString();
            }
            // Only the stored string and its label change here; the label shows the enum name,
            // such as "feet" or "meters".
            this.unitsAltimeterString = Properties.Settings.Default.UnitsAltimeter;
            Properties.Settings.Default.Save();
            GraphRefreshSelections();
        }

        private void MapPressureUnitsChangedEvent(object sender, RoutedEventArgs e)
        {

            // The same PSI, BAR, Pa priority as SetMapPressureUnits applies, and here the choice
            // is also persisted and the label updated from the stored setting.
            if (this.unitsMapPsiIsChecked)
            {
                Properties.Settings.Default.UnitsMapPressure = PressureUnits.PSI.ToString();
                this.mapPressureUnits = PressureUnits.PSI;
            }
            else if (this.unitsMapBarIsChecked)
            {
                Properties.Settings.Default.UnitsMapPressure = PressureUnits.BAR.ToString();
                this.mapPressureUnits = PressureUnits.BAR;
            }
            else if (this.unitsMapPaIsChecked)
            {
                Properties.Settings.Default.UnitsMapPressure = PressureUnits.Pa.ToString();
                this.mapPressureUnits = PressureUnits.Pa;
            }
            this.unitsMapPressureString = Properties.Settings.Default.UnitsMapPressure;
            Properties.Settings.Default.Save();
            GraphRefreshSelections();
        }

        private void DensityUnitsChangedEvent(object sender, RoutedEventArgs e)
        {
            // If neither box is checked, the units and label are unchanged, but the settings are
            // still saved and the graphs refreshed.
            if (this.unitsGsIsChecked)
            {
                this.airflowDensityUnits = DensityUnits.gs;
                Properties.Settings.Default.UnitsAirFlowDensity = DensityUnits.gs.ToString();
                this.airflowDensityUnitsString = "g/s";
            }
            else if (this.unitsLbMinIsChecked)
            {
                this.airflowDensityUnits = DensityUnits.lbMin;
                Properties.Settings.Default.UnitsAirFlowDensity = DensityUnits.lbMin.ToString();
                this.airflowDensityUnitsString = "lb/min";
            }
            Properties.Settings.Default.Save();
            GraphRefreshSelections();
        }

        private void VolumeUnitsChangedEvent(object sender, RoutedEventArgs e)
        {
            // The stored setting uses the enum names "CFM" or "m3min", while the label shows "CFM"
            // or "m3/min".
            if (this.unitsCfmIsChecked)
            {
                this.airflowVolumeUnits = VolumeUnits.CFM;
                Properties.Settings.Default.UnitsAirFlowVolume = VolumeUnits.CFM.ToString();
                this.airflowVolumeUnitsString = "CFM";
            }
            else if (this.unitsCm3mIsChecked)
            {
                this.airflowVolumeUnits = VolumeUnits.m3min;
                Properties.Settings.Default.UnitsAirFlowVolume = VolumeUnits.m3min.ToString();
                this.airflowVolumeUnitsString = "m3/min";
            }
            Properties.Settings.Default.Save();
            GraphRefreshSelections();
        }

        private void wb02ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The index is saved before SetWbo2Defaults runs. Unlike the MAP handler, a non-zero
            // index does not restore RankWbo2Volts here; only index 0 changes it, setting it to 0.
            Properties.Settings.Default.Wbo2Setting = wbo2SelectedIndex;
            Properties.Settings.Default.Save();
            SetWbo2Defaults();

        }
        #endregion
    }
}
