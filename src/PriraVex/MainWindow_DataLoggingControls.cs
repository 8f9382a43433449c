/*
 * Runs the data-logging panel of the main window. It decides which sensors are logged, when the
 * Record and Stop buttons are live, and how the rows of logged sensors are colored. Each sensor
 * checkbox handler saves the box's state, adds or removes a LoggedSensor keyed by the checkbox
 * Name in SensorLoggingList, and then re-evaluates the buttons. The start command paints every
 * listed sensor with the recording color and launches the logger thread; the stop command halts
 * the rate timer, repaints with the stop color and clears dataLoggingRecording between Reset and
 * Set of the shared reset event. A firmware button records the current and requested air flow
 * sensor status before starting an update.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Diagnostics;
using System.Linq;

namespace PriraVex {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {

        /// <summary>
        /// Maps a checkbox Name to the background brush shown for that sensor's reading and
        /// replaces it with a new brush parsed from the color string. The Name is the only link
        /// between a checkbox, its entry in SensorLoggingList and the brush, so a checkbox renamed
        /// in the markup needs a matching case label here.
        /// </summary>
        private void DataLogging_SetSensorBackground(string checkboxName, string color) {

            // A name with no case label falls through and no brush changes. ConvertFromString
            // throws if the color text cannot be parsed as a brush.
            switch (checkboxName) {
                case "IgnitionAdvanceCheckbox":
                    ignitionAdvanceBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "KlrIgnitionAdvanceCheckbox":
                    klrIgnitionAdvanceBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "KlrIgnitionRetardCheckbox":
                    klrIgnitionRetardBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "KlrIgnitionKnockCheckbox":
                    klrIgnitionKnockBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "KlrIgnitionKnockEventCountCheckbox":
                    klrIgnitionKnockEventCountBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "DmeResetCountCheckbox":
                    DmeResetCountBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AltimeterVoltsCheckbox":
                    AltimeterVoltsBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AltimeterStatusCheckbox":
                    AltimeterStatusBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AuxInputCheckbox":
                    AuxInputBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AuxInputLine2Checkbox":
                    AuxInputLine2Background = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "ThrottleSwitchVoltsCheckbox":
                    throttleSwitchVoltsBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "ThrottleSwitchStateCheckbox":
                    throttleSwitchStateBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AirflowVoltsCheckbox":
                    AirflowVoltsBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "MapSensorRelitiveCheckBox":
                    mapSensorRelitiveBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "MapSensorAbsoluteCheckBox":
                    mapSensorAbsoluteBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "IatTempatureCheckbox":
                    IatTemperatureBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "IatAdcVoltsCheckbox":
                    IatAdcVoltsBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AirFlowSensorStatusCheckbox":
                    airFlowSensorStatusBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AfmAfAuxVoltsCheckbox":
                    afmAfAuxVoltsBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AfmAfEmulatdVoltsCheckbox":
                    afmAfSimulatedVoltsBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AfmIatMapVoltsCheckbox":
                    afmIatMapVoltsBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "MafAfmIatEmulatedVoltsCheckbox":
                    mafAfmIatEmulatedVoltsBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "MafAfDensityGsCheckbox":
                    mafAfDensityGsBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "MafAfVoltsCheckbox":
                    MafAfVoltsBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "MafIatTempCheckbox":
                    mafIatDegreesBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "MafIatVoltsCheckbox":
                    mafIatVoltsBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AfmAfEmulatedCfmCheckbox":
                    afmAfEmulatedCfmBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AfmIatEmulatedCelciusCheckbox":
                    afmIatEmulatedCelciusBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AirFlowVolumeCheckbox":
                    airFlowVolumeBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AirFlowDensityCheckbox":
                    airFlowDensityBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "MafIatAuxVoltsCheckbox":
                    mafIatAuxVoltsBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "MafCheckbox":
                    mafBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "RpmCheckbox":
                    engineRpmBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AirFlowCheckbox":
                    airFlowMeterBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AirflowSimulatedCheckbox":
                    airFlowMeterSimulatedBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "IntakeTempSimulatedVoltsCheckbox":
                    airTemperatureSimulatedDegreesBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "DMESupplyVoltageCheckbox":
                    dmeSupplyVoltageBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "IntakeTempCheckbox":
                    airTemperatureBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "IntakeTempDegreesCheckbox":
                    airTemperatureDegreesBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "CoolantTempVoltsCheckbox":
                    CollantTempBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "coolantTempUnitsCheckbox":
                    collantTempCelsiusBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "icvPercentCheckbox":
                    icvPercentBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "MarkErrorCountCheckbox":
                    markSensorErrorCountBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    // The flywheel mark error brush is a second display of the same counter. It is
                    // read before it is changed so both transition checks below test its earlier
                    // color.
                    var markSensorBackground = flywheelMarkErrorCountBackground as SolidColorBrush;
                    // The second brush follows the first only on two transitions: from black to
                    // the recording color, and from the recording color to the stop color. From
                    // any other color it keeps its value. The comparison is text against text, so
                    // it matches only when the constant uses the same ARGB form that
                    // Color.ToString produces, for example "#FF000000" for black.
                    if (markSensorBackground.Color.ToString() == Brushes.Black.ToString() && color == dataLoggingBackgroundRecording) {
                        flywheelMarkErrorCountBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    }
                    // Both checks use the color read before the first assignment, so at most one
                    // of them can match for a given call.
                    if (markSensorBackground.Color.ToString() == dataLoggingBackgroundRecording && color == dataLoggingBackgroundStop) {
                        flywheelMarkErrorCountBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    }
                    break;
                // Same mirroring as the mark error case, here for the flywheel reference (rpm)
                // error brush.
                case "ReferenceErrorCountCheckbox":
                    rpmSensorErrorCountBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    var rpmSensorBackground = flywheelRpmErrorCountBackground as SolidColorBrush;
                    if (rpmSensorBackground.Color.ToString() == Brushes.Black.ToString() && color == dataLoggingBackgroundRecording) {
                        flywheelRpmErrorCountBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    }
                    if (rpmSensorBackground.Color.ToString() == dataLoggingBackgroundRecording && color == dataLoggingBackgroundStop) {
                        flywheelRpmErrorCountBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    }
                    break;
                case "FlywheelToothCountCheckbox":
                    flywheelToothCountBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "FlywheelPorscheModelCheckBox":
                    porscheModelBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "nbo2VoltsCheckBox":
                    oxygenSensorBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "nbo2DigitalCheckBox":
                    nbo2DigitalBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "fqsSettingCheckbox":
                    fqsSettingBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "bapUnitsCheckBox":
                    bapSensorBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "mapUnitsCheckBox":
                    mapSensorBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "wbo2AfrCheckBox":
                    wb02AfrBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "wbo2LambdaCheckBox":
                    wb02LambdaBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "IgnitionDwellCheckBox":
                    ignitionDwellBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "InjectionPulseWidthCheckBox":
                    injectionPulseWidthBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "FuelPumpStatusCheckBox":
                    fuelPumpStatusBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "Chip24or28PinCheckBox":
                    chip24or28Background = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "AcStatusCheckBox":
                    acStatusBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
                case "CodeingPlugStatusCheckbox":
                    codingPlugBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(color);
                    break;
            }
        }

        /// <summary>
        /// Shared Checked/Unchecked handler for every sensor checkbox. A sender that is not a
        /// CheckBox is ignored.
        /// </summary>
        private void LoggindHandelCheckedEvent(object sender, RoutedEventArgs e) {
            CheckBox dataloggingCheckBox;
            if (sender is CheckBox) {
                dataloggingCheckBox = (CheckBox)sender;
            } else {
                return;
            }
            // The state is persisted before the list changes, so the saved choice and the logged
            // set are updated in the same event.
            DataLoggindSaveCheckBoxState(dataloggingCheckBox.Name, (bool)dataloggingCheckBox.IsChecked);

            // A checked box appends a new entry. Nothing here guards against duplicates: if the
            // same box raises Checked twice without an Unchecked, it is listed twice.
            if ((bool)dataloggingCheckBox.IsChecked) {
                LoggedSensor newLoggingListObject = new LoggedSensor();
                newLoggingListObject.sensorName = dataloggingCheckBox.Name;
                SensorLoggingList.Add(newLoggingListObject);
            } else {
                try {
                    // Single throws when there is no match or when there is more than one. The
                    // empty catch therefore makes unchecking a box that is not listed a no-op, and
                    // if a name is listed twice, neither entry is removed.
                    LoggedSensor checkboxToRemove = SensorLoggingList.Single(l => l.sensorName == dataloggingCheckBox.Name);
                    SensorLoggingList.Remove(checkboxToRemove);
                } catch {

                }
            }
            // Passing false causes loogin to be disabled. 
            DataLoggingTryToEnableLogging(true);
        }

        /// <summary>
        /// Master toggle. It saves its own state and then checks or unchecks every sensor, which in
        /// turn raises the per-sensor handler above for each box.
        /// </summary>
        private void MasterEnableDisableCheckbox_Checked(object sender, RoutedEventArgs e) {
            CheckBox masterControlCheckBox;
            if (sender is CheckBox) {
                masterControlCheckBox = (CheckBox)sender;
            } else {
                return;
            }
            // Save runs before the bulk change so the master state is already stored when the
            // cascade of sensor events starts.
            PriraVex_Application.Properties.Settings.Default.LoggingMasterEnableDisableCheckboxState = (bool)masterControlCheckBox.IsChecked;
            PriraVex_Application.Properties.Settings.Default.Save();
            if (masterControlCheckBox.IsChecked == true) {
                DataLogCheckOrUnCheckAllSensors(true);
            } else {
                DataLogCheckOrUnCheckAllSensors(false);
            }
        }

        /// <summary>
        /// Sets both button flags and their fill colors from the sensor list and the OBD link. With
        /// enabled true, two sensors and the link lime, Record turns red and Stop turns gray. With
        /// zero sensors, Record turns gray and Stop is left as it was. With enabled false, both
        /// turn gray.
        /// </summary>
        private void DataLoggingTryToEnableLogging(bool enabled) {
            // The OBD test compares brush references with Brushes.Lime, so only that shared
            // instance counts as connected; a separately built lime brush would not match.
            if (enabled) {
                // if atleast one sensor selected
                if (SensorLoggingList.Count >= 1) {
                    // And OBD is connected, enable the RECORD button
                    if (obdStatusRectangleBrush == Brushes.Lime) {
                        dataLoggingRecordButtonEnabled = true;
                        RecordButtonEllips.Fill = new SolidColorBrush(Colors.Red);
                    }
                    // Stop is disabled whenever at least one sensor is selected, even when Record
                    // stayed off because the link is down.
                    dataLoggingStopButtonEnabled = false;
                    StopButtonRectangle.Fill = new SolidColorBrush(Colors.Gray);
                    return;
                } else {
                    // This branch returns without touching the Stop button or its fill.
                    dataLoggingRecordButtonEnabled = false;
                    RecordButtonEllips.Fill = new SolidColorBrush(Colors.Gray);
                    return;
                }
            } else {
                // User isnt allowed to Record and Obd loggin is stopped so disable and gray out buttons
                dataLoggingRecordButtonEnabled = false;
                // The flags and the fills are set in pairs because the fill is what the user sees,
                // separately from the enabled flag.
                RecordButtonEllips.Fill = new SolidColorBrush(Colors.Gray);

                dataLoggingStopButtonEnabled = false;
                StopButtonRectangle.Fill = new SolidColorBrush(Colors.Gray);
            }
        }

        /// <summary>
        /// The setter raises PropertyChanged so a binding picks up a replaced command object.
        /// </summary>
        public ICommand dataLoggingStartCommand {
            get { return dataLoggingStart; }
            set {
                dataLoggingStart = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("dataLoggingStartCommand"));
            }
        }
        /// <summary>
        /// Always true, so the command itself never blocks. Whether Record can be pressed is
        /// governed by dataLoggingRecordButtonEnabled.
        /// </summary>
        private bool dataLoggingStartCommandCanExecute(Object obj) {
            return true;
        }

        /// <summary>
        /// Order: lock the sensor selection, mark recording, swap button states, color the logged
        /// rows, then reset the event and launch the logger thread.
        /// </summary>
        private void dataLoggingStartCommandExecute(Object obj) {
            logSelectionIsEnabled = false;
            dataLoggingRecording = true;
            dataLoggingRecordButtonEnabled = false;
            RecordButtonEllips.Fill = new SolidColorBrush(Colors.Gray);
            dataLoggingStopButtonEnabled = true;
            StopButtonRectangle.Fill = new SolidColorBrush(Colors.Red);

            // Only sensors in the list at this moment are colored. Rows that were unchecked
            // earlier keep whatever color they had.
            foreach (LoggedSensor logged in SensorLoggingList) {
                DataLogging_SetSensorBackground(logged.sensorName, dataLoggingBackgroundRecording);
            }

            // The event is put into the non-signaled state before the thread is launched, so the
            // new thread starts with the event already reset.
            dataLoggingManualResetEvent.Reset();
            DataLoggingLaunchLoggerThread();
        }

        /// <summary>
        /// Same notification pattern as the start command property.
        /// </summary>
        public ICommand dataLoggingStopCommand {
            get { return dataLoggingStop; }
            set {
                dataLoggingStop = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("dataLoggingStopCommand"));
            }
        }
        /// <summary>
        /// Always true, like the start command. The Stop button's availability comes from
        /// dataLoggingStopButtonEnabled.
        /// </summary>
        private bool dataLoggingStopCommandCanExecute(Object obj) {
            return true;
        }
        /// <summary>
        /// Ends a recording and returns the panel to its idle layout.
        /// </summary>
        private void dataLoggingStopCommandExecute(Object obj) {

            // The timer is stopped first, before the rows are recolored and the flag is changed.
            loggingRateDispatcherTimer.Stop();

            // Each listed sensor gets the stop color. Through the mirroring in
            // DataLogging_SetSensorBackground, a flywheel error brush that shows the recording
            // color also turns to the stop color.
            foreach (LoggedSensor logged in SensorLoggingList) {
                DataLogging_SetSensorBackground(logged.sensorName, dataLoggingBackgroundStop);
            }

            // The flag is cleared between Reset and Set, so a thread released by Set reads
            // dataLoggingRecording as false.
            dataLoggingManualResetEvent.Reset();
            dataLoggingRecording = false;
            dataLoggingManualResetEvent.Set();

            // Record is turned back on only while the OBD link is up, as in
            // DataLoggingTryToEnableLogging.
            logSelectionIsEnabled = true;
            if (obdStatusRectangleBrush == Brushes.Lime) {
                dataLoggingRecordButtonEnabled = true;
                RecordButtonEllips.Fill = new SolidColorBrush(Colors.Red);
            }
            // Stop is always grayed here, whether or not Record came back on.
            dataLoggingStopButtonEnabled = false;
            StopButtonRectangle.Fill = new SolidColorBrush(Colors.Gray);
        }

        /// <summary>
        /// Same notification pattern as the other command properties.
        /// </summary>
        public ICommand dataLoggingOpenFolderCommand {
            get { return dataLoggingOpenFolder; }
            set {
                dataLoggingOpenFolder = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("dataLoggingOpenFolderCommand"));
            }
        }
        private bool dataLoggingOpenFolderCommandCanExecute(Object obj) {
            return true;
        }
        /// <summary>
        /// Opens a fixed log folder by passing it as the argument to explorer.exe. The folder path
        /// is built into the code, not read from settings.
        /// </summary>
        private void dataLoggingOpenFolderCommandExecute(Object obj) {
            Process.Start("explorer.exe", @"C:\TORTELOR\Vehicle Logs");
        }

        /// <summary>
        /// Plain wrapper over the backing field. Unlike the command properties, setting it raises
        /// no PropertyChanged.
        /// </summary>
        public AirFlowSensorStatus AfsCurrentStatus {
            get { return _AfsCurrentStatus; }
            set { _AfsCurrentStatus = value; }
        }

        /// <summary>
        /// Sets up a firmware switch for the air flow sensor and starts it.
        /// </summary>
        private void LoadMafFirwmareButton_Click(object sender, RoutedEventArgs e) {
            // The current status is copied into AfsPreviousStatus before the sender is checked, so
            // even an ignored non-Button sender overwrites it.
            AfsPreviousStatus = AfsCurrentStatus;
            Button requestButton;
            if (sender is Button) {
                requestButton = (Button)sender;
            } else {
                return;
            }
            // Only this exact button name requests the MAF status. Any other button that uses this
            // handler requests AFM.
            if (requestButton.Name == "Load944NaMafFirmwareButton") {
                AfsRequestedStatus = AirFlowSensorStatus.MAF_944NA;
            } else {
                AfsRequestedStatus = AirFlowSensorStatus.AFM;
            }
            // Launch thread for programming
            FirmwareUpdateStart();
        }
    }
}
