/*
 * Records selected engine readings to a CSV file on a background task, one row each time a UI
 * dispatcher timer ticks. Each sensor is keyed by its checkbox name, which maps to the most
 * recently cached reading string and to a saved settings flag. Settings flags are written
 * immediately when a box changes and copied back into the window's check properties on restore.
 * The logger fills the header text of every SensorLoggingList entry and writes a header row. It
 * then loops, writing a timestamped row of values in list order and blocking on
 * dataLoggingManualResetEvent until the timer's Tick releases it, for as long as
 * dataLoggingRecording stays true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using CsvHelper;
using Properties = PriraVex_Application.Properties;


namespace PriraVex {
    public partial class MainWindow : Window, INotifyPropertyChanged {

        #region Properties
        #region Data Logging Module Settings
        #region Data Logging Properties
        #endregion

        /// <summary>
        /// Return the output value of the sensor chosen in the data logging tab
        /// </summary>
        /// <param name="checkboxName"></param>
        /// <returns></returns>
        private string DataLoggingGetSensorValue(string checkboxName) {
            // Each case returns a cached string field rather than reading a sensor, so a logged
            // row holds whatever value was last stored there when the row is built. For example, a
            // list entry named "RpmCheckbox" puts lastRpmValueString into its column. A name that
            // is added to the logging list must have a case here, or its column only ever shows
            // the default value.
            switch (checkboxName) {
                case "IgnitionAdvanceCheckbox":
                    return lastDmeIgnitionAdvanceString;
                case "KlrIgnitionAdvanceCheckbox":
                    return lastKlrIgnitionAdvanceString;
                case "KlrIgnitionRetardCheckbox":
                    return lastKlrIgnitionRetardString;
                case "KlrIgnitionKnockCheckbox":
                    return lastKlrKnockDetectedString;
                case "KlrIgnitionKnockEventCountCheckbox":
                    return lastKlrKnockEventCountString;
                case "AuxInputCheckbox":
                    return lastAuxValueString;
                case "AuxInputLine2Checkbox":
                    return lastAuxLine2ValueString;
                case "AltimeterStatusCheckbox":
                    return lastAltimeterStatusString;
                case "AltimeterVoltsCheckbox":
                    return lastAltimeterVoltsString;
                case "DmeResetCountCheckbox":
                    return lastDmeResetCountString;
                case "AirFlowSensorStatusCheckbox":
                    return lastAirFlowSensorStatusString;
                case "fqsSettingCheckbox":
                    return lastFqsSettingString;
                case "AirflowVoltsCheckbox":
                    return lastAfsAirflowVoltsString;
                case "AirFlowVolumeCheckbox":
                    return lastAirFlowVolumeString;
                case "AirFlowDensityCheckbox":
                    return lastAirFlowDensityString;
                case "IatAdcVoltsCheckbox":
                    return lastIatVoltsString;
                case "IatTempatureCheckbox":
                    return lastIatDegreesString;
                case "MapSensorRelitiveCheckBox":
                    return lastMapRelitivePressureString;
                case "MapSensorAbsoluteCheckBox":
                    return lastMapAbsolutePressureString;
                case "bapUnitsCheckBox":
                    return lastBapString;
                case "RpmCheckbox":
                    return lastRpmValueString;
                case "MarkErrorCountCheckbox":
                    return lastFlywheelMarkErrorCountString;
                case "ReferenceErrorCountCheckbox":
                    return lastFlywheelRpmErrorCountString;
                case "FlywheelToothCountCheckbox":
                    return lastFlywheelToothCountString;
                case "FlywheelPorscheModelCheckBox":
                    return lastFlywheelPorscheModelString;
                case "coolantTempUnitsCheckbox":
                    return lastEctDegreesString;
                case "DMESupplyVoltageCheckbox":
                    return lastDmeSupplyVoltageString;
                case "nbo2VoltsCheckBox":
                    return lastNbo2VoltsString;
                case "nbo2DigitalCheckBox":
                    return lastNbo2DigitalStatusString;
                case "wbo2AfrCheckBox":
                    return lastWbo2AfrString;
                case "wbo2LambdaCheckBox":
                    return lastWb02LamdaString;
                case "InjectionPulseWidthCheckBox":
                    return lastInjectionPulseWidthMs;
                case "IgnitionDwellCheckBox":
                    return lastIgnitionPulseWidthMsString;
                case "icvPercentCheckbox":
                    return lastIcvPercentValueString;
                case "ThrottleSwitchStateCheckbox":
                    return lastThrottleSwitchStatusString;
                case "ThrottleSwitchVoltsCheckbox":
                    return lastThrottleSwitchVoltsString;
                case "AltimeterCheckbox":
                    return lastAltimeterCheckboxString;
                case "FuelPumpStatusCheckBox":
                    return lastFuelPumpStatusString;
                case "Chip24or28PinCheckBox":
                    return lastdmeProgramSettingString;
                case "AcStatusCheckBox":
                    return lastAcStatusString;
                case "CodeingPlugStatusCheckbox":
                    return lastCodingPlugStatusString;
                default:
                    // An unknown name still yields a field, so each row keeps the same column
                    // count as the header row and values don't shift into the wrong column.
                    return "N/A";
            }
        }

        /// <summary>
        /// Save the checkbox state of the loggin sensors
        /// </summary>
        /// <param name="checkboxName"></param>
        /// <param name="checkBoxState"></param>
        private void DataLoggindSaveCheckBoxState(string checkboxName, bool checkBoxState) {
            // The string cases must use exactly the checkbox names used by
            // DataLoggingGetSensorValue and the logging list; a name with no case leaves every
            // setting unchanged, but Save below still runs.
            switch (checkboxName) {
                case "IgnitionAdvanceCheckbox":
                    Properties.Settings.Default.LoggingIgnitionAdvanceCheckBoxCheckedState = checkBoxState;
                    break;
                case "KlrIgnitionAdvanceCheckbox":
                    Properties.Settings.Default.LoggingKlrIgnitionAdvanceCheckboxChecked = checkBoxState;
                    break;
                case "KlrIgnitionRetardCheckbox":
                    Properties.Settings.Default.LoggingKlrIgnitionRetardCheckboxChecked = checkBoxState;
                    break;
                case "KlrIgnitionKnockCheckbox":
                    Properties.Settings.Default.LoggingKlrIgnitionKnockCheckboxChecked = checkBoxState;
                    break;
                case "KlrIgnitionKnockEventCountCheckbox":
                    Properties.Settings.Default.LoggingKlrIgnitionKnockEventCountCheckboxChecked = checkBoxState;
                    break;
                case "AuxInputCheckbox":
                    Properties.Settings.Default.LoggingAuxInputCheckboxCheckedState = checkBoxState;
                    break;
                case "AuxInputLine2Checkbox":
                    Properties.Settings.Default.LoggingAuxInputLine2CheckboxCheckedState = checkBoxState;
                    break;
                case "AltimeterVoltsCheckbox":
                    Properties.Settings.Default.LoggingAltimeterVoltsCheckBoxCheckedState = checkBoxState;
                    break;
                case "AltimeterStatusCheckbox":
                    Properties.Settings.Default.LoggingAltimeterStatusCheckBoxCheckedState = checkBoxState;
                    break;
                case "DmeResetCountCheckbox":
                    Properties.Settings.Default.LoggingDmeResetCountCheckBoxCheckedState = checkBoxState;
                    break;
                case "AirFlowSensorStatusCheckbox":
                    Properties.Settings.Default.LoggingAirflowSensorStatusCheckboxCheckedState = checkBoxState;
                    break;
                case "fqsSettingCheckbox":
                    Properties.Settings.Default.LoggingfqsSettingCheckboxCheckedState = checkBoxState;
                    break;
                case "AirflowVoltsCheckbox":
                    Properties.Settings.Default.LoggingAirflowVoltsCheckboxCheckedState = checkBoxState;
                    break;
                case "AirFlowVolumeCheckbox":
                    Properties.Settings.Default.LoggingAirFlowVolumeCheckBoxCheckedState = checkBoxState;
                    break;
                case "AirFlowDensityCheckbox":
                    Properties.Settings.Default.LoggingAirFlowDensityCheckBoxCheckedState = checkBoxState;
                    break;
                case "IatAdcVoltsCheckbox":
                    Properties.Settings.Default.LoggingIatAdcVoltsCheckboxCheckedState = checkBoxState;
                    break;
                case "IatTempatureCheckbox":
                    Properties.Settings.Default.LoggingIatTempatureCheckboxCheckedState = checkBoxState;
                    break;
                case "MapSensorRelitiveCheckBox":
                    Properties.Settings.Default.LoggingMapRelitiveCheckBoxCheckedState = checkBoxState;
                    break;
                case "MapSensorAbsoluteCheckBox":
                    Properties.Settings.Default.LoggingMapAbsoluteCheckBoxCheckedState = checkBoxState;
                    break;
                case "bapUnitsCheckBox":
                    Properties.Settings.Default.LoggingbapUnitsCheckBoxCheckedState = checkBoxState;
                    break;
                case "RpmCheckbox":
                    Properties.Settings.Default.LoggingRpmCheckboxCheckedState = checkBoxState;
                    break;
                case "MarkErrorCountCheckbox":
                    Properties.Settings.Default.LoggingMarkErrorCountCheckboxCheckedState = checkBoxState;
                    break;
                case "ReferenceErrorCountCheckbox":
                    Properties.Settings.Default.LoggingReferenceErrorCountCheckboxCheckedState = checkBoxState;
                    break;
                case "FlywheelToothCountCheckbox":
                    Properties.Settings.Default.LoggingFlywheelToothCountCheckboxCheckedState = checkBoxState;
                    break;
                case "FlywheelPorscheModelCheckBox":
                    Properties.Settings.Default.LoggingFlywheelPorscheModelCheckBoxCheckedState = checkBoxState;
                    break;
                case "coolantTempUnitsCheckbox":
                    Properties.Settings.Default.LoggingcoolantTempUnitsCheckboxCheckedState = checkBoxState;
                    break;
                case "DMESupplyVoltageCheckbox":
                    Properties.Settings.Default.LoggingDMESupplyVoltageCheckboxCheckedState = checkBoxState;
                    break;
                case "nbo2VoltsCheckBox":
                    Properties.Settings.Default.LoggingNbo2VoltsCheckBoxCeckedState = checkBoxState;
                    break;
                case "nbo2DigitalCheckBox":
                    Properties.Settings.Default.LoggingNbo2DigitalCheckBoxCeckedState = checkBoxState;
                    break;
                case "wbo2AfrCheckBox":
                    Properties.Settings.Default.Loggingwbo2AfrCheckBoxCheckedState = checkBoxState;
                    break;
                case "wbo2LambdaCheckBox":
                    Properties.Settings.Default.Loggingwbo2LambdaCheckBoxCheckedState = checkBoxState;
                    break;
                case "InjectionPulseWidthCheckBox":
                    Properties.Settings.Default.LoggingInjectionPulseWidthCheckBoxCheckedState = checkBoxState;
                    break;
                case "IgnitionDwellCheckBox":
                    Properties.Settings.Default.LoggingIgnitionDwellCheckBoxCheckedState = checkBoxState;
                    break;
                case "icvPercentCheckbox":
                    Properties.Settings.Default.LoggingicvPercentCheckboxCheckedState = checkBoxState;
                    break;
                case "ThrottleSwitchVoltsCheckbox":
                    Properties.Settings.Default.LoggingThrottleSwitchVoltsCheckboxCheckedState = checkBoxState;
                    break;
                case "ThrottleSwitchStateCheckbox":
                    Properties.Settings.Default.LoggingthrottleSwitchCheckboxCheckedState = checkBoxState;
                    break;
                case "FuelPumpStatusCheckBox":
                    Properties.Settings.Default.LoggingFuelPumpStatusCheckBoxCheckedState = checkBoxState;
                    break;
                case "Chip24or28PinCheckBox":
                    Properties.Settings.Default.LoggingChip24or28PinCheckBoxCheckedState = checkBoxState;
                    break;
                case "AcStatusCheckBox":
                    Properties.Settings.Default.LoggingAcStatusCheckBoxCheckedState = checkBoxState;
                    break;
                case "CodeingPlugStatusCheckbox":
                    Properties.Settings.Default.LoggingCodeingPlugCheckBoxCheckedState = checkBoxState;
                    break;
            }
            // Save runs on every call, even when no case matched, so each single checkbox change
            // is written to the user settings store at once rather than at shutdown.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Restore the data logging checkbox status
        /// </summary>
        private void DataLoggingRestoreCheckboxStatus() {

            // Copies each saved flag into the window's matching check property, starting with the
            // master enable flag. The setting names don't always mirror the property names, so
            // each pairing must match the one used when the flag was saved.
            MasterCheckboxChecked = Properties.Settings.Default.LoggingMasterEnableDisableCheckboxState;
            IgnitionAdvanceCheckboxChecked = Properties.Settings.Default.LoggingIgnitionAdvanceCheckBoxCheckedState;
            KlrIgnitionAdvanceCheckboxChecked = Properties.Settings.Default.LoggingKlrIgnitionAdvanceCheckboxChecked;
            KlrIgnitionRetardCheckboxChecked = Properties.Settings.Default.LoggingKlrIgnitionRetardCheckboxChecked;
            KlrIgnitionKnockCheckboxChecked = Properties.Settings.Default.LoggingKlrIgnitionKnockCheckboxChecked;
            KlrIgnitionKnockEventCountCheckboxChecked = Properties.Settings.Default.LoggingKlrIgnitionKnockEventCountCheckboxChecked;
            AuxInputCheckBoxChecked = Properties.Settings.Default.LoggingAuxInputCheckboxCheckedState;
            AuxInputLine2CheckboxChecked = Properties.Settings.Default.LoggingAuxInputLine2CheckboxCheckedState;
            AltimeterStatusCheckBoxChecked = Properties.Settings.Default.LoggingAltimeterStatusCheckBoxCheckedState;
            AltimeterVoltsCheckBoxChecked = Properties.Settings.Default.LoggingAltimeterVoltsCheckBoxCheckedState;
            AltimeterStatusCheckBoxChecked = Properties.Settings.Default.LoggingAltimeterStatusCheckBoxCheckedState;
            DmeResetCountCheckBoxChecked = Properties.Settings.Default.LoggingDmeResetCountCheckBoxCheckedState;
            airFlowSensorStatusCheckBoxChecked = Properties.Settings.Default.LoggingAirflowSensorStatusCheckboxCheckedState;
            fqsSettingCheckboxChecked = Properties.Settings.Default.LoggingfqsSettingCheckboxCheckedState;
            AirflowVoltsCheckBoxChecked = Properties.Settings.Default.LoggingAirflowVoltsCheckboxCheckedState;
            AirFlowVolumeCheckBoxChecked = Properties.Settings.Default.LoggingAirFlowVolumeCheckBoxCheckedState;
            AirFlowDensityCheckBoxChecked = Properties.Settings.Default.LoggingAirFlowDensityCheckBoxCheckedState;
            IatAdcVoltsCheckBoxChecked = Properties.Settings.Default.LoggingIatAdcVoltsCheckboxCheckedState;
            IatTempatureCheckBoxChecked = Properties.Settings.Default.LoggingIatTempatureCheckboxCheckedState;
            mapRelitiveCheckBoxChecked = Properties.Settings.Default.LoggingMapRelitiveCheckBoxCheckedState;
            mapAbsoluteCheckBoxChecked = Properties.Settings.Default.LoggingMapAbsoluteCheckBoxCheckedState;
            bapUnitsCheckBoxChecked = Properties.Settings.Default.LoggingbapUnitsCheckBoxCheckedState;
            RpmCheckboxChecked = Properties.Settings.Default.LoggingRpmCheckboxCheckedState;
            MarkErrorCountCheckboxChecked = Properties.Settings.Default.LoggingMarkErrorCountCheckboxCheckedState;
            ReferenceErrorCountCheckboxChecked = Properties.Settings.Default.LoggingReferenceErrorCountCheckboxCheckedState;
            FlywheelToothCountCheckboxChecked = Properties.Settings.Default.LoggingFlywheelToothCountCheckboxCheckedState;
            FlywheelPorscheModelCheckBoxChecked = Properties.Settings.Default.LoggingFlywheelPorscheModelCheckBoxCheckedState;
            coolantTempUnitsCheckboxChecked = Properties.Settings.Default.LoggingcoolantTempUnitsCheckboxCheckedState;
            DMESupplyVoltageCheckboxChecked = Properties.Settings.Default.LoggingDMESupplyVoltageCheckboxCheckedState;
            nbo2VoltsCheckBoxCecked = Properties.Settings.Default.LoggingNbo2VoltsCheckBoxCeckedState;
            nbo2DigitalCheckBoxCecked = Properties.Settings.Default.LoggingNbo2DigitalCheckBoxCeckedState;
            wbo2AfrCheckBoxChecked = Properties.Settings.Default.Loggingwbo2AfrCheckBoxCheckedState;
            wbo2LambdaCheckBoxChecked = Properties.Settings.Default.Loggingwbo2LambdaCheckBoxCheckedState;
            InjectionPulseWidthCheckBoxChecked = Properties.Settings.Default.LoggingInjectionPulseWidthCheckBoxCheckedState;
            IgnitionDwellCheckBoxChecked = Properties.Settings.Default.LoggingIgnitionDwellCheckBoxCheckedState;
            icvPercentCheckboxChecked = Properties.Settings.Default.LoggingicvPercentCheckboxCheckedState;
            // The volts property reads the ThrottleSwitchVolts setting and the state property
            // reads the throttleSwitch setting, matching the two throttle cases in
            // DataLoggindSaveCheckBoxState.
            throttleSwitchVoltsCheckboxChecked = Properties.Settings.Default.LoggingThrottleSwitchVoltsCheckboxCheckedState;
            ThrottleSwitchStateCheckboxChecked = Properties.Settings.Default.LoggingthrottleSwitchCheckboxCheckedState;
            FuelPumpStatusCheckBoxChecked = Properties.Settings.Default.LoggingFuelPumpStatusCheckBoxCheckedState;
            Chip24or28PinCheckBoxChecked = Properties.Settings.Default.LoggingChip24or28PinCheckBoxCheckedState;
            AcStatusCheckBoxChecked = Properties.Settings.Default.LoggingAcStatusCheckBoxCheckedState;
            CodeingPlugCheckBoxChecked = Properties.Settings.Default.LoggingCodeingPlugCheckBoxCheckedState;

        }

        /// <summary>
        /// Check and un-check all data logging sensors
        /// </summary>
        /// <param name="checkBoxState"></param>
        private void DataLogCheckOrUnCheckAllSensors(bool checkBoxState) {
            // Sets the check properties directly to one value and never touches
            // Properties.Settings or MasterCheckboxChecked. Any saving of these states depends on
            // whatever the property setters do.
            IgnitionAdvanceCheckboxChecked = checkBoxState;
            KlrIgnitionAdvanceCheckboxChecked = checkBoxState;
            KlrIgnitionRetardCheckboxChecked = checkBoxState;
            KlrIgnitionKnockCheckboxChecked = checkBoxState;
            KlrIgnitionKnockEventCountCheckboxChecked = checkBoxState;
            AuxInputCheckBoxChecked = checkBoxState;
            AuxInputLine2CheckboxChecked = checkBoxState;
            AltimeterStatusCheckBoxChecked = checkBoxState;
            AltimeterVoltsCheckBoxChecked = checkBoxState;
            airFlowSensorStatusCheckBoxChecked = checkBoxState;
            AltimeterStatusCheckBoxChecked = checkBoxState;
            DmeResetCountCheckBoxChecked = checkBoxState;
            AirflowVoltsCheckBoxChecked = checkBoxState;
            IatAdcVoltsCheckBoxChecked = checkBoxState;
            IatTempatureCheckBoxChecked = checkBoxState;
            KlrIgnitionRetardCheckboxChecked = checkBoxState;
            AltimeterStatusCheckBoxChecked = checkBoxState;
            AirFlowDensityCheckBoxChecked = checkBoxState;
            AirFlowVolumeCheckBoxChecked = checkBoxState;
            afmAirTempVoltsCheckboxChecked = checkBoxState;
            RpmCheckboxChecked = checkBoxState;
            DMESupplyVoltageCheckboxChecked = checkBoxState;
            AfmIntakeTempVoltsCheckboxChecked = checkBoxState;
            MafIntakeTempDegreesCheckboxChecked = checkBoxState;
            MafIatAuxVoltsCheckboxChecked = checkBoxState;
            IntakeTempDegreesCheckboxChecked = checkBoxState;
            CoolantTempVoltsCheckboxChecked = checkBoxState;
            coolantTempUnitsCheckboxChecked = checkBoxState;
            ThrottleSwitchStateCheckboxChecked = checkBoxState;
            icvPercentCheckboxChecked = checkBoxState;
            MarkErrorCountCheckboxChecked = checkBoxState;
            ReferenceErrorCountCheckboxChecked = checkBoxState;
            FlywheelToothCountCheckboxChecked = checkBoxState;
            FlywheelPorscheModelCheckBoxChecked = checkBoxState;
            nbo2VoltsCheckBoxCecked = checkBoxState;
            nbo2DigitalCheckBoxCecked = checkBoxState;
            fqsSettingCheckboxChecked = checkBoxState;
            bapUnitsCheckBoxChecked = checkBoxState;
            mapAbsoluteCheckBoxChecked = checkBoxState;
            mapRelitiveCheckBoxChecked = checkBoxState;
            wbo2AfrCheckBoxChecked = checkBoxState;
            wbo2LambdaCheckBoxChecked = checkBoxState;
            IgnitionDwellCheckBoxChecked = checkBoxState;
            InjectionPulseWidthCheckBoxChecked = checkBoxState;
            FuelPumpStatusCheckBoxChecked = checkBoxState;
            Chip24or28PinCheckBoxChecked = checkBoxState;
            CodeingPlugCheckBoxChecked = checkBoxState;
            AcStatusCheckBoxChecked = checkBoxState;
            throttleSwitchVoltsCheckboxChecked = checkBoxState;
        }


        /// <summary>
        /// Data logging dispatcher timer thread sync event timer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dispatcherTimer_Tick(object sender, EventArgs e) {
            // The logger task resets this event before each wait, so each tick lets through at
            // most one row. Several ticks that arrive while a row is still being written collapse
            // into one, because the Reset clears them.
            dataLoggingManualResetEvent.Set();  // release the logger on every tick
            // Makes WPF re-query the CanExecute state of commands on every tick, so controls bound
            // to commands refresh while logging runs.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Column order in both the header row and every data row follows this list's order. The
        /// background task iterates it on every row, so the list must be built before launch and
        /// left unchanged while recording; a change mid-run would misalign the columns or break the
        /// enumeration.
        /// </summary>
        private List<LoggedSensor> SensorLoggingList = new List<LoggedSensor>();

        /// <summary>
        /// The data logging task
        /// </summary>
        public void DataLoggingLaunchLoggerThread() {

            // dispatch timer
            loggingRateDispatcherTimer = new DispatcherTimer(DispatcherPriority.Send);
            // Send is the highest dispatcher priority, so ticks run ahead of other queued UI work.
            // The tick handler still runs on the UI thread, and only the event signal crosses over
            // to the task.
            loggingRateDispatcherTimer.Tick += dispatcherTimer_Tick;
            // A 1 ms interval asks for the fastest possible pacing; the real row rate is limited
            // by how often the dispatcher can actually raise Tick and by how long each row takes
            // to write.
            loggingRateDispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 1);
            loggingRateDispatcherTimer.Start();
            // The lambda runs on a thread-pool thread and this method returns at once. The
            // returned Task is not kept, so an exception inside the loop ends logging without
            // reaching the caller.
            Task.Factory.StartNew(() => {
                // Incremented once per row written; it counts rows and is not otherwise read in
                // this method.
                double loopCount = 0.0;   // counter to determine logging rate
                // Start and Stop bracket only the row-writing work, so Elapsed accumulates total
                // write time across all rows and excludes the time spent waiting for ticks.
                Stopwatch stopWatch = new Stopwatch();   // stopwatch to measure elapsed logging time
                // Fixed absolute folder; every log from every run goes here.
                string path = @"C:\TORTELOR\Vehicle Logs\";  // logging folder

                #region Create Log Folder If Not Exists
                // On an IOException the task returns before any file is opened, so no log is
                // produced and nothing reports the failure.
                try {
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                }
                catch (IOException) {
                    // something went wrong with generating the log file folder or the file itself.
                    return;
                }
                #endregion

                // ToFileTime is the current time as a count of 100-nanosecond intervals since 1601
                // UTC. Each launch therefore gets a new numeric suffix and does not overwrite an
                // earlier log.
                string logFileName = $"Porsche Log-{DateTime.Now.ToFileTime()}.csv";

                // The nested using blocks flush and close the file once the do-while loop ends.
                // Rows are only guaranteed to be on disk after that point, or as the buffers fill.
                using (StreamWriter writer = new StreamWriter(Path.Combine(path, logFileName))) {
                    // InvariantCulture keeps number and separator formatting the same on every
                    // machine locale. The false argument is leaveOpen, so disposing the CsvWriter
                    // also disposes the StreamWriter.
                    using (CsvWriter csv = new CsvWriter(writer, CultureInfo.InvariantCulture, false)) {

                        #region Perform Sensor Logging
                        // Header text must be filled in before the header loop below reads
                        // logFileHeadder from each entry.
                        DataLoggingGenerateHeadders();

                        // This first column lines up with the timestamp field written first in
                        // every data row.
                        csv.WriteField("Time Stamp");
                        foreach (LoggedSensor checkboxEntry in SensorLoggingList) {
                            csv.WriteField(checkboxEntry.logFileHeadder);
                        }
                        dataLoggingManualResetEvent.Set();
                        // As a do-while, the body always writes at least one row.
                        // dataLoggingRecording is checked only after a tick wakes the wait, so
                        // clearing it stops logging after one more tick, and a final row is
                        // written first.
                        do {
                            // "HH" is a 24-hour clock, and "ffffff" gives microseconds. For
                            // example, 14:05:03.1234567 is written as 14:05:03:123456.
                            string timeStamp = DateTime.Now.ToString("HH:mm:ss:ffffff");
                            // Start resumes the same stopwatch rather than restarting it, which is
                            // what makes Elapsed a running total.
                            stopWatch.Start();
                            // NextRecord ends the previous record, either the header row or the
                            // prior data row, before the new fields start. As a result each row
                            // begins on a new line and the file ends without a trailing line
                            // break.
                            csv.NextRecord();
                            csv.WriteField(timeStamp);

                            foreach (LoggedSensor checkboxEntry in SensorLoggingList) {
                                // Values are looked up by sensorName, not by header text. These
                                // reads of the cached strings happen on the background thread
                                // while other code may be updating them.
                                csv.WriteField(DataLoggingGetSensorValue(checkboxEntry.sensorName));
                            }
                            // The count and stopwatch are updated after the whole row, so a partly
                            // written row is never counted.
                            loopCount++;
                            stopWatch.Stop();
                            // Reset discards any ticks that arrived during this row, and WaitOne
                            // then blocks until the next Set. Swapping the order would let a stale
                            // signal through and write rows back to back without waiting.
                            dataLoggingManualResetEvent.Reset();
                            dataLoggingManualResetEvent.WaitOne();
                        } while (dataLoggingRecording);
                        #endregion
                    }
                }
            });

        }

        /// <summary>
        /// To save time we dont check every logging checkbox if its checked
        /// just add checked ones to a List and process them separately
        /// </summary>
        private void DataLoggingGenerateHeadders() {
            // Overwrites each entry's header text with the name returned for its sensorName. It
            // only processes entries already in the list, so an empty list yields a header row
            // holding only "Time Stamp".
            foreach (LoggedSensor logFileHeadder in SensorLoggingList) {
                logFileHeadder.logFileHeadder = GetHeaderName(logFileHeadder.sensorName);
            }
        }

        #endregion
        #endregion
    }

}
