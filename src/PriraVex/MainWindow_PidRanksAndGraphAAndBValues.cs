/*
 * Decides which data-stream PIDs the polling loop requests, and turns the latest decoded readings
 * into numbers for graphs A and B. Each PID has a uint rank field, and 0 means it is not polled.
 * EnableSensor copies a saved rank from the application settings into the field for one display
 * sensor name. The set methods zero, restore or pick ranks in bulk, mostly by calling
 * EnableSensor. DisableAllPidsNotLogging keeps only what the logging checkboxes need, reaching
 * each rank field by reference through LoggedSensorRank. The graph getters read the last* fields,
 * map status text to fixed plot levels, and leave the readout text in graphALastValueString or
 * graphBLastValueString.
 */
using System;

namespace PriraVex
{
    public partial class MainWindow
    {
        // ----------------------------
        // Enable logic (name -> rank)
        // ----------------------------
        private void EnableSensor(string sensorName)
        {
            // The case labels are the display names used by the graph selections and by the name
            // lists below. Names that share a case also share one rank field, so "Cyl. Head
            // Temperature" turns on the same poll as "Engine Coolant Temperature". A name with no
            // case, such as "Disabled", changes nothing. No case ever lowers a rank, so turning a
            // sensor off is left to callers that zero fields first.
            switch (sensorName)
            {
                // KLR / Timing
                case "Ignition Advance":
                // Every KLR view rides on the ignition advance rank, so selecting any one of them
                // polls that same field. LoggedSensorRank maps the KLR checkboxes to it too.
                case "KLR":
                case "KLR Ignition Advance":
                case "KLR Ignition Retard":
                case "KLR Active Knock":
                case "KLR Knock Events":
                    RankIgnitionAdvanceDegrees = PriraVex_Application.Properties.Settings.Default.RankIgnitionAdvanceDegrees;
                    break;

                // Ethanol content (AUX PWM / scaled)
                case "Ethanol %":
                // Ethanol content and fuel temperature both enable the PWM aux rank. The graph
                // getters read them from lastAuxValue and lastAuxLine2Value respectively.
                case "Fuel Temperature":
                    RankAuxVpwm = PriraVex_Application.Properties.Settings.Default.RankAuxInputPwm;
                    break;

                // Fuel pressure (AUX Volts)
                case "Fuel Pressure":
                    // Fuel pressure enables the voltage aux rank instead. The aux selection
                    // therefore decides which of the two aux ranks is live, as
                    // RestoreAllPidsToDefaults shows with its index checks.
                    RankAuxVolts = PriraVex_Application.Properties.Settings.Default.RankAuxIinputVoltage;
                    break;

                // Manifold / Baro
                case "MAP Absolute Pressure":
                case "Manifold Air Pressure":
                    // Relative and absolute manifold pressure both enable the one MAP voltage
                    // rank. RestoreAllPidsToDefaults enables it through the "Manifold Air
                    // Pressure" name.
                    RankMapVolts = PriraVex_Application.Properties.Settings.Default.RankMapVolts;
                    break;

                // Altimeter
                case "Altimeter (Status)":
                case "Altimeter (Volts)":
                    // Altimeter status and volts share a rank. That is why
                    // RestoreAllPidsToDefaults lists only "Altimeter (Volts)" and still covers the
                    // status view.
                    RankAltitudeSwitchVolts = PriraVex_Application.Properties.Settings.Default.RankAltitudeSwitchVolts;
                    break;

                // Airflow / Air temp
                case "IAT (Volts)":
                    // Intake air temperature volts and degrees have separate rank fields. Graphing
                    // one of them does not poll the other.
                    RankAirTempVolts = PriraVex_Application.Properties.Settings.Default.RankAirTempVolts;
                    break;

                case "IAT Temperature":
                    RankIatDegrees = PriraVex_Application.Properties.Settings.Default.RankIatDegrees;
                    break;

                case "Airflow (Volts)":
                    // The three airflow readings each have their own rank.
                    // EnableAllMafCalibrationPids and RestoreAllPidsToDefaults enable all three by
                    // name.
                    RankAirFlowVolts = PriraVex_Application.Properties.Settings.Default.RankAirFlowVolts;
                    break;

                case "Airflow (Volume)":
                    RankAirFlowVolume = PriraVex_Application.Properties.Settings.Default.RankAirFlowVolume;
                    break;

                case "Airflow (Density)":
                    RankAirFlowDensity = PriraVex_Application.Properties.Settings.Default.RankAirFlowDensity;
                    break;

                // Temperature
                case "Engine Coolant Temperature":
                case "Cyl. Head Temperature":
                    // Cylinder head temperature shares the coolant rank. The graph getters also
                    // return the same coolant readings for both names.
                    RankCoolantTempCelsius = PriraVex_Application.Properties.Settings.Default.RankCoolantTempCelsius;
                    break;

                // Engine RPM & Flywheel
                case "Engine RPM":
                    RankEnginRotationRpm = PriraVex_Application.Properties.Settings.Default.RankEnginRotationRpm;
                    break;

                case "Flywheel Mark RPM":
                    RankFlywheelMarkRpm = PriraVex_Application.Properties.Settings.Default.RankFlywheelMarkRpm;
                    break;

                case "Flywheel Mark Error Count":
                    // The field is RankMarkErrorCount while its setting is
                    // RankFlywheelMarkErrorCount. The next case pairs RankReferenceErrorCount with
                    // the reference setting in the same way, so both names must be kept when
                    // either is renamed.
                    RankMarkErrorCount = PriraVex_Application.Properties.Settings.Default.RankFlywheelMarkErrorCount;
                    break;

                case "Flywheel RPM Error Count":
                    RankReferenceErrorCount = PriraVex_Application.Properties.Settings.Default.RankFlywheelReferenceErrorCount;
                    break;

                case "Flywheel Tooth Count":
                case "Flywheel Vehicle":
                    // The vehicle view shares the tooth count rank. The getters turn the model
                    // text into a plot level.
                    RankFlywheelToothCount = PriraVex_Application.Properties.Settings.Default.RankFlywheelToothCount;
                    break;

                case "Flywheel Mark Increment":
                    RankFlywheelMarkIncrement = PriraVex_Application.Properties.Settings.Default.RankFlywheelMarkIncrement;
                    break;

                case "Flywheel RPM Increment":
                    RankFlywheelRpmIncrement = PriraVex_Application.Properties.Settings.Default.RankFlywheelRpmIncrement;
                    break;

                // NBO2 / WBO2
                case "NBO2":
                    RankNbo2Volts = PriraVex_Application.Properties.Settings.Default.RankNbo2Volts;
                    break;

                case "NBO2 Digital":
                    RankNbo2Digital = PriraVex_Application.Properties.Settings.Default.RankNbo2Digital;
                    break;

                case "WBO2 AFR":
                case "WBO2 Lamda":
                    // AFR and lambda both enable the WBO2 voltage rank, so one poll feeds both
                    // views.
                    RankWbo2Volts = PriraVex_Application.Properties.Settings.Default.RankWbo2Volts;
                    break;

                // Timing & pulses
                case "Injection Pulse Width":
                    RankIjectorPulseWidthMs = PriraVex_Application.Properties.Settings.Default.RankIjectorPulseWidthMs;
                    break;

                case "Ignition Dwell":
                    RankIgnitionPulseWidthMs = PriraVex_Application.Properties.Settings.Default.RankIgnitionPulseWidthMs;
                    break;

                // ICV / Supply / Misc
                case "Idle Control Valve":
                    RankIcvMs = PriraVex_Application.Properties.Settings.Default.RankIcvMs;
                    break;

                case "DME Supply Voltage":
                    RankDmeVoltageVolts = PriraVex_Application.Properties.Settings.Default.RankDmeVoltageVolts;
                    break;

                // Switches / Status
                case "Throttle Switch (Volts)":
                case "Throttle Switch (Status)":
                    // Volts and status of the throttle switch share one rank.
                    RankIdelFullLoadVolts = PriraVex_Application.Properties.Settings.Default.RankIdelFullLoadVolts;
                    break;

                case "Fuel Quality Switch":
                    RankFqsVolts = PriraVex_Application.Properties.Settings.Default.RankFqsVolts;
                    break;

                case "Barometric Air Pressure":
                    RankBarometricPressureVolts = PriraVex_Application.Properties.Settings.Default.RankBarometricPressureVolts;
                    break;

                case "Fuel Pump":
                    RankFuelPumpStatus = PriraVex_Application.Properties.Settings.Default.RankFuelPumpStatus;
                    break;

                case "DME Program":
                    // "DME Program" enables RankChip24or28PinMode. The getters plot its "28 Pin"
                    // or "24 Pin" text as a level.
                    RankChip24or28PinMode = PriraVex_Application.Properties.Settings.Default.RankChip24or28PinMode;
                    break;

                case "AC Compressor":
                    RankAcCompressorStatus = PriraVex_Application.Properties.Settings.Default.RankAcCompressorStatus;
                    break;

                case "Coding Plug":
                    RankCodeingPlugStatus = PriraVex_Application.Properties.Settings.Default.RankCodeingPlugStatus;
                    break;
            }
        }

        // ----------------------------
        // Whole PID sets (rank 0 = not polled)
        // ----------------------------
        private void DisableAllPids()
        {
            // Every PID the polling loop requests goes to rank 0, so nothing is sent until a set
            // is enabled again.
            RankVehicalModel = 0;
            // The aux ranks are zeroed here as well. That is why DisableAllPidsNotLogging reads
            // them before calling this method.
            RankAuxVpwm = 0;
            RankAuxVolts = 0;
            RankAltitudeSwitchVolts = 0;
            // Fields that EnableSensor has no name for are cleared here too. These include the
            // reset count, version string, revision and 5 V supply. They come back through
            // EnableInizialtionPids, RestoreAllPidsToDefaults or the graph getters.
            RankDmeResetCount = 0;
            RankVersionString = 0;
            RankFirmwareCompatibilityRev = 0;
            RankIsMafEnabled = 0;
            RankAirFlowVolume = 0;
            RankAirFlowDensity = 0;
            RankAirTempVolts = 0;
            RankIgnitionAdvanceDegrees = 0;
            RankIcvMs = 0;
            Rank5vSupplyVolts = 0;
            RankDmeVoltageVolts = 0;
            RankIatDegrees = 0;
            RankCoolantTempCelsius = 0;
            RankCoolantTempVolts = 0;
            RankAirFlowVolts = 0;
            RankNbo2Volts = 0;
            RankMapVolts = 0;
            RankFqsVolts = 0;
            RankWbo2Volts = 0;
            RankIdelFullLoadVolts = 0;
            RankBarometricPressureVolts = 0;
            RankEnginRotationRpm = 0;
            RankIgnitionPulseWidthMs = 0;
            RankIjectorPulseWidthMs = 0;
            RankNbo2Digital = 0;
            RankFuelPumpStatus = 0;
            RankChip24or28PinMode = 0;
            RankAcCompressorStatus = 0;
            RankCodeingPlugStatus = 0;
            RankReferenceErrorCount = 0;
            RankMarkErrorCount = 0;
            RankFlywheelMarkRpm = 0;
            RankFlywheelRpmIncrement = 0;
            RankFlywheelMarkIncrement = 0;
            RankFlywheelToothCount = 0;
            RankFlywheelMarkRefPresent = 0;
        }

        /// <summary>
        /// Sets three ranks and touches no others, so any PID still ranked above 0 keeps being
        /// polled. Callers wanting only these replies must clear the rest first. The version and
        /// revision get a fixed 0x1, while the airflow mode takes its saved rank.
        /// </summary>
        private void EnableInizialtionPids()
        {
            // Only the replies the start-up check counts: version (11), hardware revision (12)
            // and airflow sensor mode (15).
            RankVersionString = 0x1;
            RankFirmwareCompatibilityRev = 0x1;
            RankIsMafEnabled = PriraVex_Application.Properties.Settings.Default.RankIsMafEnabled;
        }

        /// <summary>
        /// Works in three passes: fixed-rank fields, then the sensor name list, then the three
        /// selectable inputs. After it runs, every field cleared by DisableAllPids is set again,
        /// except the aux, MAP and WBO2 ranks whose inputs are unselected.
        /// </summary>
        private void RestoreAllPidsToDefaults()
        {
            // PIDs with a saved rank take it from the settings, as EnableSensor does; the others
            // go back to their start-up rank of 0x1. The aux, MAP and WBO2 inputs are polled only
            // when they are selected.
            RankVersionString = 0x1;
            RankFirmwareCompatibilityRev = 0x1;
            RankDmeResetCount = 0x1;
            RankCoolantTempVolts = 0x1;
            RankFlywheelMarkRefPresent = 0x1;
            RankVehicalModel = PriraVex_Application.Properties.Settings.Default.RankVehicalModel;
            RankIsMafEnabled = PriraVex_Application.Properties.Settings.Default.RankIsMafEnabled;
            Rank5vSupplyVolts = PriraVex_Application.Properties.Settings.Default.Rank5vSupplyVolts;
            // One name per rank field is enough, because names that share a case in EnableSensor
            // set the same field. The aux, MAP and WBO2 names are left out of this list and
            // handled by the checks below.
            foreach (string sensorName in new[] {
                "Ignition Advance", "Altimeter (Volts)", "IAT (Volts)", "IAT Temperature", "Airflow (Volts)",
                "Airflow (Volume)", "Airflow (Density)", "Engine Coolant Temperature", "Engine RPM",
                "Flywheel Mark RPM", "Flywheel Mark Error Count", "Flywheel RPM Error Count",
                "Flywheel Tooth Count", "Flywheel Mark Increment", "Flywheel RPM Increment", "NBO2",
                "NBO2 Digital", "Injection Pulse Width", "Ignition Dwell", "Idle Control Valve",
                "DME Supply Voltage", "Throttle Switch (Volts)", "Fuel Quality Switch",
                "Barometric Air Pressure", "Fuel Pump", "DME Program", "AC Compressor", "Coding Plug"
            })
            {
                EnableSensor(sensorName);
            }
            // Zeroed first because EnableSensor never lowers a rank. Without this, an aux input
            // chosen earlier would stay polled after the selection changes.
            RankAuxVolts = 0;
            RankAuxVpwm = 0;
            // Index 1 enables the voltage aux rank and index 2 the PWM one; index 0 or any other
            // leaves both at 0. For example, switching from index 2 to 1 leaves RankAuxVpwm at 0
            // and sets RankAuxVolts from its setting.
            if (AuxComboBoxSelectedIndex == 1) { EnableSensor("Fuel Pressure"); }
            if (AuxComboBoxSelectedIndex == 2) { EnableSensor("Ethanol %"); }
            RankMapVolts = 0;
            // Any nonzero MAP selection polls the MAP voltage rank, and index 0 leaves it off.
            if (mapComboBoxSelectedIndex != 0) { EnableSensor("Manifold Air Pressure"); }
            RankWbo2Volts = 0;
            // Any nonzero WBO2 index enables the AFR rank, which lambda shares, and 0 leaves it
            // off.
            if (wbo2SelectedIndex != 0) { EnableSensor("WBO2 AFR"); }
        }

        /// <summary>
        /// Order matters: the ranks are read before DisableAllPids clears them and written back
        /// afterwards. Each logged sensor therefore keeps the rank it had, including 0 if it was
        /// not being polled. An empty SensorLoggingList leaves every field that DisableAllPids
        /// clears at 0.
        /// </summary>
        private void DisableAllPidsNotLogging()
        {
            // The sensors being logged keep the ranks they have now; every other PID goes to 0.
            uint[] loggedRanks = new uint[SensorLoggingList.Count];
            for (int i = 0; i < SensorLoggingList.Count; i++)
            {
                loggedRanks[i] = LoggedSensorRank(SensorLoggingList[i].sensorName);
            }
            // Both aux ranks are set aside before clearing, because the aux checkboxes have no
            // field in LoggedSensorRank and resolve to unpolledRank.
            uint auxVolts = RankAuxVolts;
            uint auxVpwm = RankAuxVpwm;
            DisableAllPids();
            for (int i = 0; i < SensorLoggingList.Count; i++)
            {
                // Assigning through the returned reference stores the value in the real rank
                // field. Names without a field write into unpolledRank instead.
                LoggedSensorRank(SensorLoggingList[i].sensorName) = loggedRanks[i];
                // Both aux lines come from whichever aux input is selected.
                if (SensorLoggingList[i].sensorName.StartsWith("AuxInput"))
                {
                    RankAuxVolts = auxVolts;
                    RankAuxVpwm = auxVpwm;
                }
            }
        }

        /// <summary>
        /// Stands for the rank of a logged sensor that has no rank field of its own (the aux lines).
        /// </summary>
        private uint unpolledRank;

        /// <summary>
        /// The rank field of the PID that a data-logging checkbox logs; the aux lines and unknown
        /// names give unpolledRank.
        /// </summary>
        private ref uint LoggedSensorRank(string checkboxName)
        {
            // Returns a reference rather than a value, so DisableAllPidsNotLogging can read and
            // later assign the same field through one lookup. The keys are logging checkbox names,
            // not the display names EnableSensor uses. A new sensor therefore needs a case in both
            // switches.
            switch (checkboxName)
            {
                case "IgnitionAdvanceCheckbox":
                case "KlrIgnitionAdvanceCheckbox":
                case "KlrIgnitionRetardCheckbox":
                case "KlrIgnitionKnockCheckbox":
                case "KlrIgnitionKnockEventCountCheckbox":
                    // The KLR checkboxes all resolve to the ignition advance rank, matching
                    // EnableSensor.
                    return ref RankIgnitionAdvanceDegrees;
                case "AltimeterVoltsCheckbox":
                case "AltimeterStatusCheckbox":
                    return ref RankAltitudeSwitchVolts;
                // The reset count and airflow mode fields are reachable here, although
                // EnableSensor has no name for them.
                case "DmeResetCountCheckbox":
                    return ref RankDmeResetCount;
                case "AirFlowSensorStatusCheckbox":
                    return ref RankIsMafEnabled;
                case "fqsSettingCheckbox":
                    return ref RankFqsVolts;
                case "AirflowVoltsCheckbox":
                    return ref RankAirFlowVolts;
                case "AirFlowVolumeCheckbox":
                    return ref RankAirFlowVolume;
                case "AirFlowDensityCheckbox":
                    return ref RankAirFlowDensity;
                case "IatAdcVoltsCheckbox":
                    return ref RankAirTempVolts;
                case "IatTempatureCheckbox":
                    return ref RankIatDegrees;
                case "MapSensorRelitiveCheckBox":
                case "MapSensorAbsoluteCheckBox":
                    // Relative and absolute MAP checkboxes share the MAP voltage rank, as their
                    // display names do in EnableSensor.
                    return ref RankMapVolts;
                case "bapUnitsCheckBox":
                    return ref RankBarometricPressureVolts;
                case "RpmCheckbox":
                    return ref RankEnginRotationRpm;
                case "MarkErrorCountCheckbox":
                    return ref RankMarkErrorCount;
                case "ReferenceErrorCountCheckbox":
                    return ref RankReferenceErrorCount;
                case "FlywheelToothCountCheckbox":
                case "FlywheelPorscheModelCheckBox":
                    // The vehicle checkbox shares the tooth count rank.
                    return ref RankFlywheelToothCount;
                case "coolantTempUnitsCheckbox":
                    return ref RankCoolantTempCelsius;
                case "DMESupplyVoltageCheckbox":
                    return ref RankDmeVoltageVolts;
                case "nbo2VoltsCheckBox":
                    return ref RankNbo2Volts;
                case "nbo2DigitalCheckBox":
                    return ref RankNbo2Digital;
                case "wbo2AfrCheckBox":
                case "wbo2LambdaCheckBox":
                    // AFR and lambda checkboxes share the WBO2 voltage rank.
                    return ref RankWbo2Volts;
                case "InjectionPulseWidthCheckBox":
                    return ref RankIjectorPulseWidthMs;
                case "IgnitionDwellCheckBox":
                    return ref RankIgnitionPulseWidthMs;
                case "icvPercentCheckbox":
                    return ref RankIcvMs;
                case "ThrottleSwitchVoltsCheckbox":
                case "ThrottleSwitchStateCheckbox":
                    return ref RankIdelFullLoadVolts;
                case "FuelPumpStatusCheckBox":
                    return ref RankFuelPumpStatus;
                case "Chip24or28PinCheckBox":
                    return ref RankChip24or28PinMode;
                case "AcStatusCheckBox":
                    return ref RankAcCompressorStatus;
                case "CodeingPlugStatusCheckbox":
                    return ref RankCodeingPlugStatus;
                default:
                    // Every unlisted name, the aux lines included, gets the one shared
                    // unpolledRank. Several such names can read and write it in a single pass, so
                    // its value says nothing about any particular sensor.
                    return ref unpolledRank;
            }
        }

        /// <summary>
        /// Raises the ranks for the four saved graph selections through EnableSensor. A selection
        /// of "Disabled", or any name without a case, is ignored, and no other rank is lowered.
        /// </summary>
        private void EnableGraphingPids()
        {
            EnableSensor(PriraVex_Application.Properties.Settings.Default.GraphASelection);
            EnableSensor(PriraVex_Application.Properties.Settings.Default.GraphBSelection);
            EnableSensor(PriraVex_Application.Properties.Settings.Default.GraphCSelection);
            EnableSensor(PriraVex_Application.Properties.Settings.Default.GraphDSelection);
        }

        /// <summary>
        /// Adds the airflow volts, volume and density and both intake air readings to whatever is
        /// already polled. Nothing is zeroed here.
        /// </summary>
        private void EnableAllMafCalibrationPids()
        {
            // The airflow sensor's own readings and its mode (15).
            foreach (string sensorName in new[] { "Airflow (Volts)", "Airflow (Volume)", "Airflow (Density)", "IAT (Volts)", "IAT Temperature" })
            {
                EnableSensor(sensorName);
            }
            RankIsMafEnabled = PriraVex_Application.Properties.Settings.Default.RankIsMafEnabled;
        }

        // ----------------------------
        // Single getter for Graph A
        // ----------------------------
        private double GraphAGetCurrentValue(string graphSetting)
        {
            // Each call also sets the 5 V supply rank. When displayNa is true it gets its saved
            // rank back; otherwise, with graphingTabItemBool true, it drops to 0; in any other
            // state it is left alone.
            if (displayNa == true)
                Rank5vSupplyVolts = PriraVex_Application.Properties.Settings.Default.Rank5vSupplyVolts;
            else if (graphingTabItemBool == true)
                Rank5vSupplyVolts = 0;

            // Sets graphALastValueString for the readout and returns the number to plot. Numeric
            // sensors return their last decoded double. Status sensors map their text to fixed
            // levels of 750, 500, 250 or 0 by exact, case-sensitive comparison, so "On" plots 0
            // where "ON" plots 750.
            switch (graphSetting)
            {
                // A disabled graph plots a flat 0 and shows "N/A".
                case "Disabled":
                    graphALastValueString = "N/A";
                    return 0;

                case "Ignition Advance":
                    graphALastValueString = lastDmeIgnitionAdvanceString;
                    return lastDmeIgnitionAdvanceDouble;

                case "KLR Ignition Advance":
                    graphALastValueString = lastKlrIgnitionAdvanceString;
                    return lastKlrIgnitionAdvanceDouble;

                case "KLR Ignition Retard":
                    graphALastValueString = lastKlrIgnitionRetardString;
                    return lastKlrIgnitionRetardDouble;

                case "KLR Active Knock":
                    graphALastValueString = lastKlrKnockDetectedString;
                    // Knock uses the lower pair of levels: "Yes" plots 500, "No" plots 250, and
                    // any other text plots 0.
                    return (lastKlrKnockDetectedString == "Yes") ? 500 : (lastKlrKnockDetectedString == "No" ? 250 : 0);

                case "KLR Knock Events":
                    graphALastValueString = lastKlrKnockEventCountString;
                    return lastKlrKnockEventCountDouble;

                // "Ethanol %" and "Fuel Pressure" read the same lastAuxValue fields, so what the
                // number holds depends on the selected aux input.
                case "Ethanol %":
                    graphALastValueString = lastAuxValueString;
                    return lastAuxValueDouble;

                case "Fuel Temperature":
                    graphALastValueString = lastAuxLine2ValueString;
                    return lastAuxLine2ValueDouble;

                case "Fuel Pressure":
                    graphALastValueString = lastAuxValueString;
                    return lastAuxValueDouble;

                case "Altimeter (Status)":
                    graphALastValueString = lastAltimeterStatusString;
                    // Readings above either threshold plot 750, readings below plot 500, and
                    // "Coding Plug" plots 250. For example, "< 3281" gives 500. Any other text
                    // gives 0.
                    if (lastAltimeterStatusString == "> 1000") return 750;
                    if (lastAltimeterStatusString == "< 1000") return 500;
                    if (lastAltimeterStatusString == "> 3281") return 750;
                    if (lastAltimeterStatusString == "< 3281") return 500;
                    if (lastAltimeterStatusString == "Coding Plug") return 250;
                    return 0;

                case "Altimeter (Volts)":
                    graphALastValueString = lastAltimeterVoltsString;
                    return lastAltimeterVoltsDouble;

                case "Fuel Quality Switch":
                    graphALastValueString = lastFqsSettingString;
                    return lastFqsSettingDouble;

                case "Airflow (Volts)":
                    graphALastValueString = lastAfsAirflowVoltsString;
                    return lastAfsAirflowVoltsDouble;

                case "Airflow (Volume)":
                    graphALastValueString = lastAirFlowVolumeString;
                    return lastAirFlowVolumeDouble;

                case "Airflow (Density)":
                    graphALastValueString = lastAirFlowDensityString;
                    return lastAirFlowDensityDouble;

                case "IAT (Volts)":
                    // The text comes from lastIatVoltsString while the plotted number comes from
                    // lastAirTempVoltsDouble.
                    graphALastValueString = lastIatVoltsString;
                    return lastAirTempVoltsDouble;

                case "IAT Temperature":
                    graphALastValueString = lastIatDegreesString;
                    // The plotted number switches unit with unitsFahrenheitIsChecked, while the
                    // string is used as it stands.
                    return unitsFahrenheitIsChecked ? lastIatDegreesFahrenheitDouble : lastIatDegreesCelsiusDouble;

                case "Manifold Air Pressure":
                    graphALastValueString = lastMapRelitivePressureString;
                    return lastMapRelitivePressureDouble;

                case "MAP Absolute Pressure":
                    graphALastValueString = lastMapAbsolutePressureString;
                    return lastMapAbsolutePressureDouble;

                case "Barometric Air Pressure":
                    // The text is made here from the double with one decimal in the current
                    // culture. For example, 98.26 shows as "98.3", while the plotted value stays
                    // 98.26.
                    graphALastValueString = lastBarometricPressureDouble.ToString("0.0");
                    return lastBarometricPressureDouble;

                case "Engine RPM":
                    graphALastValueString = lastRpmValueString;
                    return lastRpmValueDouble;

                case "Flywheel Mark Error Count":
                    graphALastValueString = lastFlywheelMarkErrorCountString;
                    return lastFlywheelMarkErrorCountDouble;

                case "Flywheel RPM Error Count":
                    graphALastValueString = lastFlywheelRpmErrorCountString;
                    return lastFlywheelRpmErrorCountDouble;

                case "Flywheel Tooth Count":
                    graphALastValueString = lastFlywheelToothCountString;
                    return lastFlywheelToothCountDouble;

                case "Flywheel Vehicle":
                    graphALastValueString = lastFlywheelPorscheModelString;
                    // "944 Turbo" plots 750, the two NA models plot 500, "Unknown" plots 250, and
                    // any other text plots 0.
                    if (lastFlywheelPorscheModelString == "944 Turbo") return 750;
                    if (lastFlywheelPorscheModelString == "944 NA") return 500;
                    if (lastFlywheelPorscheModelString == "911 3.2L") return 500;
                    if (lastFlywheelPorscheModelString == "Unknown") return 250;
                    return 0;

                case "Engine Coolant Temperature":
                    graphALastValueString = lastEctDegreesString;
                    return unitsFahrenheitIsChecked ? LastEctFahrenheitDouble : lastEctCelsiusDouble;

                case "Cyl. Head Temperature":
                    // Head temperature returns the coolant fields, matching the shared rank in
                    // EnableSensor.
                    graphALastValueString = lastEctDegreesString;
                    return unitsFahrenheitIsChecked ? LastEctFahrenheitDouble : lastEctCelsiusDouble;

                case "DME Supply Voltage":
                    // Two decimals here, so 13.8 shows as "13.80".
                    graphALastValueString = lastDmeSupplyVoltageDouble.ToString("0.00");
                    return lastDmeSupplyVoltageDouble;

                case "NBO2":
                    graphALastValueString = lastNbo2ValueDouble.ToString("0.00");
                    return lastNbo2ValueDouble;

                case "NBO2 Digital":
                    graphALastValueString = lastNbo2DigitalStatusString;
                    // "Rich" plots 500, "Lean" plots 250, and anything else plots 0.
                    return (lastNbo2DigitalStatusString == "Rich") ? 500 : (lastNbo2DigitalStatusString == "Lean" ? 250 : 0);

                case "WBO2 AFR":
                    graphALastValueString = lastWbo2AfrString;
                    return lastWb02AfrDouble;

                case "WBO2 Lamda":
                    // Lambda text is formatted with one decimal, so 0.98 shows as "1.0" while the
                    // plot keeps 0.98.
                    graphALastValueString = lastWb02LamdaDouble.ToString("0.0");
                    return lastWb02LamdaDouble;

                case "Injection Pulse Width":
                    graphALastValueString = lastInjPulseValueString;
                    return lastInjPulseValueDouble;

                case "Ignition Dwell":
                    graphALastValueString = lastIgnitionPulseWidthMsDouble.ToString("0.0");
                    return lastIgnitionPulseWidthMsDouble;

                case "Idle Control Valve":
                    graphALastValueString = lastIcvPercentValueString;
                    double icv = 0;
                    // The percentage is parsed from its display string, using the current culture.
                    // Text that cannot be parsed is caught and plotted as 0. A null string
                    // converts to 0 without throwing.
                    try { icv = Convert.ToDouble(lastIcvPercentValueString); } catch { icv = 0; }
                    return icv;

                case "Throttle Switch (Volts)":
                    graphALastValueString = lastThrottleSwitchVoltsString;
                    return lastThrottleSwitchVoltsDouble;

                case "Throttle Switch (Status)":
                    graphALastValueString = lastThrottleSwitchStatusString;
                    // Three states: "Full Load" plots 750, "Off Idle" 500, "Idle" 250, and
                    // anything else 0.
                    if (lastThrottleSwitchStatusString == "Full Load") return 750;
                    if (lastThrottleSwitchStatusString == "Off Idle") return 500;
                    if (lastThrottleSwitchStatusString == "Idle") return 250;
                    return 0;

                case "Fuel Pump":
                    graphALastValueString = lastFuelPumpStatusString;
                    // Two-state items, here and in the next three cases, plot 750 for the first
                    // state and 500 for the second. Any other text, including an empty string,
                    // plots 0 so it is told apart from a known state.
                    return (lastFuelPumpStatusString == "ON") ? 750 : (lastFuelPumpStatusString == "OFF" ? 500 : 0);

                case "DME Program":
                    graphALastValueString = lastdmeProgramSettingString;
                    return (lastdmeProgramSettingString == "28 Pin") ? 750 : (lastdmeProgramSettingString == "24 Pin" ? 500 : 0);

                case "AC Compressor":
                    graphALastValueString = lastAcStatusString;
                    return (lastAcStatusString == "ON") ? 750 : (lastAcStatusString == "OFF" ? 500 : 0);

                case "Coding Plug":
                    graphALastValueString = lastCodingPlugStatusString;
                    return (lastCodingPlugStatusString == "Installed") ? 750 : (lastCodingPlugStatusString == "Removed" ? 500 : 0);

                case "Flywheel Mark Increment":
                    graphALastValueString = lastFlywheelMarkIncrementString;
                    return lastFlywheelMarkIncrementDouble;

                case "Flywheel RPM Increment":
                    graphALastValueString = lastFlywheelRpmIncrementString;
                    return lastFlywheelRpmIncrementDouble;

                default:
                    // An unlisted name returns 0 without touching graphALastValueString, so the
                    // readout keeps the previous selection's text.
                    return 0;
            }
        }

        // ----------------------------
        // Single getter for Graph B
        // ----------------------------
        private double GraphBGetCurrentValue(string graphSetting)
        {
            // Same 5 V rank handling as the graph A getter. Calling both getters in one pass
            // applies it twice with the same result.
            if (displayNa == true)
                Rank5vSupplyVolts = PriraVex_Application.Properties.Settings.Default.Rank5vSupplyVolts;
            else if (graphingTabItemBool == true)
                Rank5vSupplyVolts = 0;

            // Mirrors GraphAGetCurrentValue case for case, but writes graphBLastValueString. A
            // change to one getter's names, levels or formats must also be made in the other, or
            // the two graphs will plot the same sensor differently.
            switch (graphSetting)
            {
                case "Disabled":
                    graphBLastValueString = "N/A";
                    return 0;

                case "Ignition Advance":
                    graphBLastValueString = lastDmeIgnitionAdvanceString;
                    return lastDmeIgnitionAdvanceDouble;

                case "KLR Ignition Advance":
                    graphBLastValueString = lastKlrIgnitionAdvanceString;
                    return lastKlrIgnitionAdvanceDouble;

                case "KLR Ignition Retard":
                    graphBLastValueString = lastKlrIgnitionRetardString;
                    return lastKlrIgnitionRetardDouble;

                case "KLR Active Knock":
                    graphBLastValueString = lastKlrKnockDetectedString;
                    // Same lower pair of levels as graph A: "Yes" plots 500, "No" plots 250, and
                    // anything else plots 0.
                    return (lastKlrKnockDetectedString == "Yes") ? 500 : (lastKlrKnockDetectedString == "No" ? 250 : 0);

                case "KLR Knock Events":
                    graphBLastValueString = lastKlrKnockEventCountString;
                    return lastKlrKnockEventCountDouble;

                case "Ethanol %":
                    graphBLastValueString = lastAuxValueString;
                    return lastAuxValueDouble;

                case "Fuel Temperature":
                    graphBLastValueString = lastAuxLine2ValueString;
                    return lastAuxLine2ValueDouble;

                case "Fuel Pressure":
                    graphBLastValueString = lastAuxValueString;
                    return lastAuxValueDouble;

                case "Altimeter (Status)":
                    graphBLastValueString = lastAltimeterStatusString;
                    // Same altimeter levels as graph A: above a threshold plots 750, below plots
                    // 500, and "Coding Plug" plots 250.
                    if (lastAltimeterStatusString == "> 1000") return 750;
                    if (lastAltimeterStatusString == "< 1000") return 500;
                    if (lastAltimeterStatusString == "> 3281") return 750;
                    if (lastAltimeterStatusString == "< 3281") return 500;
                    if (lastAltimeterStatusString == "Coding Plug") return 250;
                    return 0;

                case "Altimeter (Volts)":
                    graphBLastValueString = lastAltimeterVoltsString;
                    return lastAltimeterVoltsDouble;

                case "Fuel Quality Switch":
                    graphBLastValueString = lastFqsSettingString;
                    return lastFqsSettingDouble;

                case "Airflow (Volts)":
                    graphBLastValueString = lastAfsAirflowVoltsString;
                    return lastAfsAirflowVoltsDouble;

                case "Airflow (Volume)":
                    graphBLastValueString = lastAirFlowVolumeString;
                    return lastAirFlowVolumeDouble;

                case "Airflow (Density)":
                    graphBLastValueString = lastAirFlowDensityString;
                    return lastAirFlowDensityDouble;

                case "IAT (Volts)":
                    graphBLastValueString = lastIatVoltsString;
                    return lastAirTempVoltsDouble;

                case "IAT Temperature":
                    graphBLastValueString = lastIatDegreesString;
                    // The plotted unit follows unitsFahrenheitIsChecked, as in graph A.
                    return unitsFahrenheitIsChecked ? lastIatDegreesFahrenheitDouble : lastIatDegreesCelsiusDouble;

                case "Manifold Air Pressure":
                    graphBLastValueString = lastMapRelitivePressureString;
                    return lastMapRelitivePressureDouble;

                case "MAP Absolute Pressure":
                    graphBLastValueString = lastMapAbsolutePressureString;
                    return lastMapAbsolutePressureDouble;

                case "Barometric Air Pressure":
                    graphBLastValueString = lastBarometricPressureDouble.ToString("0.0");
                    return lastBarometricPressureDouble;

                case "Engine RPM":
                    graphBLastValueString = lastRpmValueString;
                    return lastRpmValueDouble;

                case "Flywheel Mark Error Count":
                    graphBLastValueString = lastFlywheelMarkErrorCountString;
                    return lastFlywheelMarkErrorCountDouble;

                case "Flywheel RPM Error Count":
                    graphBLastValueString = lastFlywheelRpmErrorCountString;
                    return lastFlywheelRpmErrorCountDouble;

                case "Flywheel Tooth Count":
                    graphBLastValueString = lastFlywheelToothCountString;
                    return lastFlywheelToothCountDouble;

                case "Flywheel Vehicle":
                    graphBLastValueString = lastFlywheelPorscheModelString;
                    if (lastFlywheelPorscheModelString == "944 Turbo") return 750;
                    if (lastFlywheelPorscheModelString == "944 NA") return 500;
                    if (lastFlywheelPorscheModelString == "911 3.2L") return 500;
                    if (lastFlywheelPorscheModelString == "Unknown") return 250;
                    return 0;

                case "Engine Coolant Temperature":
                    graphBLastValueString = lastEctDegreesString;
                    return unitsFahrenheitIsChecked ? LastEctFahrenheitDouble : lastEctCelsiusDouble;

                case "Cyl. Head Temperature":
                    graphBLastValueString = lastEctDegreesString;
                    return unitsFahrenheitIsChecked ? LastEctFahrenheitDouble : lastEctCelsiusDouble;

                case "DME Supply Voltage":
                    graphBLastValueString = lastDmeSupplyVoltageDouble.ToString("0.00");
                    return lastDmeSupplyVoltageDouble;

                case "NBO2":
                    graphBLastValueString = lastNbo2ValueDouble.ToString("0.00");
                    return lastNbo2ValueDouble;

                case "NBO2 Digital":
                    graphBLastValueString = lastNbo2DigitalStatusString;
                    return (lastNbo2DigitalStatusString == "Rich") ? 500 : (lastNbo2DigitalStatusString == "Lean" ? 250 : 0);

                case "WBO2 AFR":
                    graphBLastValueString = lastWbo2AfrString;
                    return lastWb02AfrDouble;

                case "WBO2 Lamda":
                    graphBLastValueString = lastWb02LamdaDouble.ToString("0.0");
                    return lastWb02LamdaDouble;

                case "Injection Pulse Width":
                    graphBLastValueString = lastInjPulseValueString;
                    return lastInjPulseValueDouble;

                case "Ignition Dwell":
                    graphBLastValueString = lastIgnitionPulseWidthMsDouble.ToString("0.0");
                    return lastIgnitionPulseWidthMsDouble;

                case "Idle Control Valve":
                    graphBLastValueString = lastIcvPercentValueString;
                    double icv = 0;
                    // As in graph A, unparsable text is caught and plotted as 0, and a null string
                    // gives 0.
                    try { icv = Convert.ToDouble(lastIcvPercentValueString); } catch { icv = 0; }
                    return icv;

                case "Throttle Switch (Volts)":
                    graphBLastValueString = lastThrottleSwitchVoltsString;
                    return lastThrottleSwitchVoltsDouble;

                case "Throttle Switch (Status)":
                    graphBLastValueString = lastThrottleSwitchStatusString;
                    // Same throttle levels as graph A: 750, 500, 250, then 0 for any other text.
                    if (lastThrottleSwitchStatusString == "Full Load") return 750;
                    if (lastThrottleSwitchStatusString == "Off Idle") return 500;
                    if (lastThrottleSwitchStatusString == "Idle") return 250;
                    return 0;

                case "Fuel Pump":
                    graphBLastValueString = lastFuelPumpStatusString;
                    return (lastFuelPumpStatusString == "ON") ? 750 : (lastFuelPumpStatusString == "OFF" ? 500 : 0);

                case "DME Program":
                    graphBLastValueString = lastdmeProgramSettingString;
                    return (lastdmeProgramSettingString == "28 Pin") ? 750 : (lastdmeProgramSettingString == "24 Pin" ? 500 : 0);

                case "AC Compressor":
                    graphBLastValueString = lastAcStatusString;
                    return (lastAcStatusString == "ON") ? 750 : (lastAcStatusString == "OFF" ? 500 : 0);

                case "Coding Plug":
                    graphBLastValueString = lastCodingPlugStatusString;
                    return (lastCodingPlugStatusString == "Installed") ? 750 : (lastCodingPlugStatusString == "Removed" ? 500 : 0);

                case "Flywheel Mark Increment":
                    graphBLastValueString = lastFlywheelMarkIncrementString;
                    return lastFlywheelMarkIncrementDouble;

                case "Flywheel RPM Increment":
                    graphBLastValueString = lastFlywheelRpmIncrementString;
                    return lastFlywheelRpmIncrementDouble;

                default:
                    // An unlisted name returns 0 and leaves graphBLastValueString unchanged.
                    return 0;
            }
        }
    }
}
