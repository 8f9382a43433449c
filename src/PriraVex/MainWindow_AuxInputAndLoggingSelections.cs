/*
 * Reacts to the auxiliary-input combo box in four steps: it saves the choice to application
 * settings, strips every aux-related entry from the shared graphing list, rebuilds the labels,
 * units, line-2 visibility and graphing entries for the new choice, and then re-validates and
 * sorts that list. Both removal helpers follow the same pattern: before an entry is removed, any
 * of the four graph combo indices that points at it is reset to 0. A long run of bool properties
 * backs the reading and logging checkboxes through SetField. GetHeaderName turns a checkbox name
 * into column header text, reading the current aux selection and unit fields at the moment it is
 * called.
 */
using System.ComponentModel;
using System.Windows;

namespace PriraVex
{
    /// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region Variabless Controlling Checkboxs for Reading VCM and Logging
        /// <summary>
        /// Runs on every aux selection change in the order reset, remove, configure. Because of
        /// that order, the switch below always starts from a graphing list with no aux entries in
        /// it and adds only the entries the new choice needs.
        /// </summary>
        private void AuxComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The choice is saved first, so it is stored even on the Disabled path, which returns
            // from the switch before anything after it runs.
            PriraVex_Application.Properties.Settings.Default.AuxSetting = AuxComboBoxSelectedIndex;
            PriraVex_Application.Properties.Settings.Default.Save();

            //Resets checkbox variabled and lastAuxStringValues;
            AuxResetToDefualts();

            AuxDisablePids();
            // Also clears the "Ethanol %" entry along with fuel pressure and fuel temperature, so
            // no graphing entry from the previous selection survives into the new one.
            AuxRemoveGraphingSelections();

            // Only indices 1 and 2 add graphing entries. Index 0 and any unknown index end with no
            // aux entry in the graphing list.
            switch (AuxComboBox.SelectedIndex)
            {
                case 0: //Disabled
                    lastAuxValueString = "Disabled";
                    AuxUnitsString = notAvailableString;
                    auxDescriptionString = "Auxiliary Input";
                    AuxLine2Visability = System.Windows.Visibility.Collapsed;
                    // Returning here skips GraphValidateDefaultSelections and
                    // GraphingSortObserveableCollection at the end, so for Disabled the list is
                    // left as the removals above left it.
                    return;
                case 1: //Fuel Pressure
                    // Fuel pressure is a single-line input, so only one entry is added and
                    // AuxLine2Visability stays Collapsed as AuxResetToDefualts set it.
                    if (!GraphingObserveableCollection.Contains("Fuel Pressure")) { GraphingObserveableCollection.Add("Fuel Pressure"); }
                    // Loads the stored RankAuxVolts setting; the default branch sets it to 0
                    // instead.
                    RankAuxVolts = PriraVex_Application.Properties.Settings.Default.RankAuxVolts;
                    auxDescriptionString = "AUX: Fuel Pressure";
                    lastAuxValueString = invalidString;

                    // The flags are tested in the order PSI, BAR, Pa, so PSI wins if more than one
                    // is true. If none is true, AuxUnitsString keeps whatever it held from the
                    // previous selection, because nothing above resets it.
                    if (unitsFuelPressurePsiIsChecked) { AuxUnitsString = "PSI"; }
                    else if (unitsFuelPressureBarIsChecked) { AuxUnitsString = "BAR"; }
                    else if (unitsFuelPressurePaIsChecked) { AuxUnitsString = "Pa"; }
                    break;
                case 2: //Ethanol
                    RankAuxVpwm = PriraVex_Application.Properties.Settings.Default.RankAuxVpwm;
                    // This single check decides both entries together. AuxRemoveGraphingSelections
                    // has just removed both, so this block normally adds both.
                    if (!GraphingObserveableCollection.Contains("Ethanol %"))
                    {
                        GraphingObserveableCollection.Add("Ethanol %");
                        // Fuel Temperature is added right after "Ethanol %"; the sort at the end
                        // puts the list in its final order.
                        GraphingObserveableCollection.Add("Fuel Temperature");
                    }

                    auxDescriptionString = "AUX: Ethnol";
                    auxLine2DescriptionString = "AUX: Fuel Temperature";
                    // Both readouts start as notAvailableString, while fuel pressure starts as
                    // invalidString.
                    lastAuxValueString = notAvailableString;
                    lastAuxLine2ValueString = notAvailableString;
                    AuxUnitsString = "%";
                    // Only the Fahrenheit flag selects °F; any other state, including no flag set,
                    // gives °C.
                    if (unitsFahrenheitIsChecked) { AuxLine2UnitsString = "°F"; }
                    else { AuxLine2UnitsString = "°C"; }
                    AuxLine2Visability = System.Windows.Visibility.Visible;
                    // Adds the temperature entry on its own when "Ethanol %" was already present
                    // and the block above was skipped.
                    if (!GraphingObserveableCollection.Contains("Fuel Temperature")) { GraphingObserveableCollection.Add("Fuel Temperature"); }
                    break;
                // Like Disabled, this branch leaves placeholder text. Unlike Disabled, it breaks
                // instead of returning, so the validation and sort below still run.
                default:
                    //Not Supported one under developmentt
                    RankAuxVolts = 0;
                    lastAuxValueString = "Unknown";
                    AuxUnitsString = notAvailableString;
                    auxDescriptionString = "Auxiliary Input";
                    break;
            }

            // Runs after the entries are added, so graph selections are checked against the final
            // list. The sort then reorders the list, which can change the position of any entry.
            GraphValidateDefaultSelections();
            GraphingSortObserveableCollection();


        }

        /// <summary>
        /// Hides the second aux line, zeroes both aux rank inputs and drops the "Fuel Pressure",
        /// "Fuel Temperature" and "Ethanol" entries from the graphing list. The match is on the
        /// exact string "Ethanol", so the "Ethanol %" entry added by the ethanol selection is taken
        /// out by AuxRemoveGraphingSelections instead.
        /// </summary>
        private void AuxResetToDefualts()
        {
            AuxLine2Visability = System.Windows.Visibility.Collapsed;

            RankAuxInputVolts = 0;
            RankAuxInputPwm = 0;

            //FUEL PRESSURE
            if (GraphingObserveableCollection.Contains("Fuel Pressure"))
            {
                // Each graph index is compared with the entry's position before Remove runs,
                // because after removal IndexOf returns -1 and no combo would match. For example,
                // if "Fuel Pressure" sits at index 4 and Graph B is on 4, Graph B moves to 0 and
                // then the entry is removed.
                if (GraphAComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Pressure")) { GraphAComboBoxSelectedIndex = 0; }
                if (GraphBComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Pressure")) { GraphBComboBoxSelectedIndex = 0; }
                if (GraphCComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Pressure")) { GraphCComboBoxSelectedIndex = 0; }
                if (GraphDComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Pressure")) { GraphDComboBoxSelectedIndex = 0; }
                // Remove takes out only the first matching string.
                GraphingObserveableCollection.Remove("Fuel Pressure");
            }

            //FUEL TEMPERATURE
            if (GraphingObserveableCollection.Contains("Fuel Temperature"))
            {
                // Uses the same compare-then-remove order as the fuel pressure block, this time
                // for the temperature entry.
                if (GraphAComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Temperature")) { GraphAComboBoxSelectedIndex = 0; }
                if (GraphBComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Temperature")) { GraphBComboBoxSelectedIndex = 0; }
                if (GraphCComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Temperature")) { GraphCComboBoxSelectedIndex = 0; }
                if (GraphDComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Temperature")) { GraphDComboBoxSelectedIndex = 0; }
                GraphingObserveableCollection.Remove("Fuel Temperature");
            }

            //ETHANOL
            if (GraphingObserveableCollection.Contains("Ethanol"))
            {
                // Matches only the exact text "Ethanol", under the same compare-then-remove order.
                if (GraphAComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Ethanol")) { GraphAComboBoxSelectedIndex = 0; }
                if (GraphBComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Ethanol")) { GraphBComboBoxSelectedIndex = 0; }
                if (GraphCComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Ethanol")) { GraphCComboBoxSelectedIndex = 0; }
                if (GraphDComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Ethanol")) { GraphDComboBoxSelectedIndex = 0; }
                GraphingObserveableCollection.Remove("Ethanol");
            }

        }

        /// <summary>
        /// Removes the three entries the aux switch can add ("Fuel Pressure", "Ethanol %" and "Fuel
        /// Temperature"), first moving any graph combo that points at one of them back to index 0.
        /// Because it runs right after AuxResetToDefualts, the fuel pressure and temperature blocks
        /// usually find nothing left, and the "Ethanol %" block does the real work.
        /// </summary>
        private void AuxRemoveGraphingSelections()
        {
            //Gets rid of the grapings values and checkbox
            if (GraphingObserveableCollection.Contains("Fuel Pressure"))
            {
                if (GraphAComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Pressure")) { GraphAComboBoxSelectedIndex = 0; }
                if (GraphBComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Pressure")) { GraphBComboBoxSelectedIndex = 0; }
                if (GraphCComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Pressure")) { GraphCComboBoxSelectedIndex = 0; }
                if (GraphDComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Pressure")) { GraphDComboBoxSelectedIndex = 0; }
                GraphingObserveableCollection.Remove("Fuel Pressure");
            }

            // Each block calls IndexOf afresh, so it reads positions from the list as it stands
            // after the previous block's removal.
            if (GraphingObserveableCollection.Contains("Ethanol %"))
            {
                if (GraphAComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Ethanol %")) { GraphAComboBoxSelectedIndex = 0; }
                if (GraphBComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Ethanol %")) { GraphBComboBoxSelectedIndex = 0; }
                if (GraphCComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Ethanol %")) { GraphCComboBoxSelectedIndex = 0; }
                if (GraphDComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Ethanol %")) { GraphDComboBoxSelectedIndex = 0; }
                GraphingObserveableCollection.Remove("Ethanol %");
            }

            if (GraphingObserveableCollection.Contains("Fuel Temperature"))
            {
                if (GraphAComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Temperature")) { GraphAComboBoxSelectedIndex = 0; }
                if (GraphBComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Temperature")) { GraphBComboBoxSelectedIndex = 0; }
                if (GraphCComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Temperature")) { GraphCComboBoxSelectedIndex = 0; }
                if (GraphDComboBoxSelectedIndex == GraphingObserveableCollection.IndexOf("Fuel Temperature")) { GraphDComboBoxSelectedIndex = 0; }
                GraphingObserveableCollection.Remove("Fuel Temperature");
            }
        }


        /// <summary>
        /// Each property below returns its backing field and writes through SetField, passing the
        /// field by reference, the new value and the property's own name as a string. That string
        /// repeats the property's spelling exactly, so renaming a property means changing the
        /// string with it.
        /// </summary>
        public bool DmeResetCountCheckBoxChecked
        {
            get { return _DmeResetCountCheckBoxChecked; }
            set { SetField(ref _DmeResetCountCheckBoxChecked, value, "DmeResetCountCheckBoxChecked"); }
        }

        public bool AirFlowVolumeCheckBoxChecked
        {
            get { return _AirFlowVolumeCheckBoxChecked; }
            set { SetField(ref _AirFlowVolumeCheckBoxChecked, value, "AirFlowVolumeCheckBoxChecked"); }
        }

        public bool AirFlowDensityCheckBoxChecked
        {
            get { return _AirFlowDensityCheckBoxChecked; }
            set { SetField(ref _AirFlowDensityCheckBoxChecked, value, "AirFlowDensityCheckBoxChecked"); }
        }

        public bool AirflowVoltsCheckBoxChecked
        {
            get { return _AirflowVoltsCheckBoxChecked; }
            set { SetField(ref _AirflowVoltsCheckBoxChecked, value, "AirflowVoltsCheckBoxChecked"); }
        }

        public bool IatAdcVoltsCheckBoxChecked
        {
            get { return _IatAdcVoltsCheckBoxChecked; }
            set { SetField(ref _IatAdcVoltsCheckBoxChecked, value, "IatAdcVoltsCheckBoxChecked"); }
        }

        public bool IatTempatureCheckBoxChecked
        {
            get { return _IatTempatureCheckBoxChecked; }
            set { SetField(ref _IatTempatureCheckBoxChecked, value, "IatTempatureCheckBoxChecked"); }
        }

        /// <summary>
        /// The four KLR flags (advance, knock event count, retard and knocking) each share their
        /// name, minus "Checked", with a case in GetHeaderName.
        /// </summary>
        public bool KlrIgnitionAdvanceCheckboxChecked
        {
            get { return _KlrIgnitionAdvanceCheckboxChecked; }
            set { SetField(ref _KlrIgnitionAdvanceCheckboxChecked, value, "KlrIgnitionAdvanceCheckboxChecked"); }
        }

        public bool KlrIgnitionKnockEventCountCheckboxChecked
        {
            get { return _KlrIgnitionKnockEventCountCheckboxChecked; }
            set { SetField(ref _KlrIgnitionKnockEventCountCheckboxChecked, value, "KlrIgnitionKnockEventCountCheckboxChecked"); }


        }

        public bool KlrIgnitionRetardCheckboxChecked
        {
            get { return _KlrIgnitionRetardCheckboxChecked; }
            set { SetField(ref _KlrIgnitionRetardCheckboxChecked, value, "KlrIgnitionRetardCheckboxChecked"); }
        }

        public bool KlrIgnitionKnockCheckboxChecked
        {
            get { return _KlrIgnitionKnockCheckboxChecked; }
            set { SetField(ref _KlrIgnitionKnockCheckboxChecked, value, "KlrIgnitionKnockCheckboxChecked"); }
        }

        public bool AltimeterStatusCheckBoxChecked
        {
            get { return _AltimeterStatusCheckBoxChecked; }
            set { SetField(ref _AltimeterStatusCheckBoxChecked, value, "AltimeterStatusCheckBoxChecked"); }
        }

        public bool AltimeterVoltsCheckBoxChecked
        {
            get { return _AltimeterVoltsCheckBoxChecked; }
            set { SetField(ref _AltimeterVoltsCheckBoxChecked, value, "AltimeterVoltsCheckBoxChecked"); }
        }

        public bool IgnitionAdvanceCheckboxChecked
        {
            get { return _IgnitionAdvanceCheckboxChecked; }
            set { SetField(ref _IgnitionAdvanceCheckboxChecked, value, "IgnitionAdvanceCheckboxChecked"); }
        }
        #endregion

        #region Data Logging
        /// <summary>
        /// The logging group uses the same SetField pattern. These flags hold only whether the log
        /// selection and the record, stop and folder buttons are enabled, and are kept apart from
        /// the reading checkboxes.
        /// </summary>
        public bool logSelectionIsEnabled
        {
            get { return _logSelectionIsEnabled; }
            set { SetField(ref _logSelectionIsEnabled, value, "logSelectionIsEnabled"); }
        }

        public bool dataLoggingRecordButtonEnabled
        {
            get { return _dataLoggingRecordButtonEnabled; }
            set { SetField(ref _dataLoggingRecordButtonEnabled, value, "dataLoggingRecordButtonEnabled"); }
        }

        public bool dataLoggingStopButtonEnabled
        {
            get { return _dataLoggingStopButtonEnabled; }
            set { SetField(ref _dataLoggingStopButtonEnabled, value, "dataLoggingStopButtonEnabled"); }
        }

        public bool dataLoggingFolderButtonEnabled
        {
            get { return _dataLoggingFolderButtonEnabled; }
            set { SetField(ref _dataLoggingFolderButtonEnabled, value, "dataLoggingFolderButtonEnabled"); }
        }
        #endregion

        public bool MasterCheckboxChecked
        {
            get { return _MasterCheckboxChecked; }
            set { SetField(ref _MasterCheckboxChecked, value, "MasterCheckboxChecked"); }
        }

        /// <summary>
        /// AuxInputCheckbox and AuxInputLine2Checkbox have header cases in GetHeaderName whose text
        /// depends on the aux selection, and the line-2 header is non-empty only for ethanol.
        /// </summary>
        public bool AuxInputCheckboxChecked
        {
            get { return _AuxInputCheckboxChecked; }
            set { SetField(ref _AuxInputCheckboxChecked, value, "AuxInputCheckboxChecked"); }
        }

        public bool AuxInputLine2CheckboxChecked
        {
            get { return _AuxInputLine2CheckboxChecked; }
            set { SetField(ref _AuxInputLine2CheckboxChecked, value, "AuxInputLine2CheckboxChecked"); }
        }

        public bool RpmCheckboxChecked
        {
            get { return _RpmCheckboxChecked; }
            set { SetField(ref _RpmCheckboxChecked, value, "RpmCheckboxChecked"); }
        }

        public bool afmAirTempVoltsCheckboxChecked
        {
            get { return _afmAirTempVoltsCheckboxChecked; }
            set { SetField(ref _afmAirTempVoltsCheckboxChecked, value, "afmAirTempVoltsCheckboxChecked"); }
        }

        public bool DMESupplyVoltageCheckboxChecked
        {
            get { return _DMESupplyVoltageCheckboxChecked; }
            set { SetField(ref _DMESupplyVoltageCheckboxChecked, value, "DMESupplyVoltageCheckboxChecked"); }
        }

        public bool AfmIntakeTempVoltsCheckboxChecked
        {
            get { return _AfmIntakeTempVoltsCheckboxChecked; }
            set { SetField(ref _AfmIntakeTempVoltsCheckboxChecked, value, "AfmIntakeTempVoltsCheckboxChecked"); }
        }

        public bool MafIntakeTempDegreesCheckboxChecked
        {
            get { return _MafIntakeTempDegreesCheckboxChecked; }
            set { SetField(ref _MafIntakeTempDegreesCheckboxChecked, value, "MafIntakeTempDegreesCheckboxChecked"); }
        }

        public bool MafIatAuxVoltsCheckboxChecked
        {
            get { return _MafIatAuxVoltsCheckboxChecked; }
            set { SetField(ref _MafIatAuxVoltsCheckboxChecked, value, "MafIatAuxVoltsCheckboxChecked"); }
        }

        public bool IntakeTempDegreesCheckboxChecked
        {
            get { return _IntakeTempDegreesCheckboxChecked; }
            set { SetField(ref _IntakeTempDegreesCheckboxChecked, value, "IntakeTempDegreesCheckboxChecked"); }
        }

        public bool IntakeTempVoltsCheckboxChecked
        {
            get { return _IntakeTempVoltsCheckboxChecked; }
            set { SetField(ref _IntakeTempVoltsCheckboxChecked, value, "IntakeTempVoltsCheckboxChecked"); }
        }

        public bool CoolantTempVoltsCheckboxChecked
        {
            get { return _CoolantTempVoltsCheckboxChecked; }
            set { SetField(ref _CoolantTempVoltsCheckboxChecked, value, "CoolantTempVoltsCheckboxChecked"); }
        }

        /// <summary>
        /// This flag's name matches the "coolantTempUnitsCheckbox" header case, which appends the
        /// current temperature letter.
        /// </summary>
        public bool coolantTempUnitsCheckboxChecked
        {
            get { return _coolantTempUnitsCheckboxChecked; }
            set { SetField(ref _coolantTempUnitsCheckboxChecked, value, "coolantTempUnitsCheckboxChecked"); }
        }

        public bool ThrottleSwitchStateCheckboxChecked
        {
            get { return _ThrottleSwitchStateCheckboxChecked; }
            set { SetField(ref _ThrottleSwitchStateCheckboxChecked, value, "ThrottleSwitchStateCheckboxChecked"); }
        }

        public bool icvPercentCheckboxChecked
        {
            get { return _icvPercentCheckboxChecked; }
            set { SetField(ref _icvPercentCheckboxChecked, value, "icvPercentCheckboxChecked"); }
        }

        public bool MarkErrorCountCheckboxChecked
        {
            get { return _MarkErrorCountCheckboxChecked; }
            set { SetField(ref _MarkErrorCountCheckboxChecked, value, "MarkErrorCountCheckboxChecked"); }
        }

        public bool ReferenceErrorCountCheckboxChecked
        {
            get { return _ReferenceErrorCountCheckboxChecked; }
            set { SetField(ref _ReferenceErrorCountCheckboxChecked, value, "ReferenceErrorCountCheckboxChecked"); }
        }

        public bool FlywheelToothCountCheckboxChecked
        {
            get { return _FlywheelToothCountCheckboxChecked; }
            set { SetField(ref _FlywheelToothCountCheckboxChecked, value, "FlywheelToothCountCheckboxChecked"); }
        }

        public bool FlywheelPorscheModelCheckBoxChecked
        {
            get { return _FlywheelPorscheModelCheckBoxChecked; }
            set { SetField(ref _FlywheelPorscheModelCheckBoxChecked, value, "FlywheelPorscheModelCheckBoxChecked"); }
        }

        /// <summary>
        /// Both NBO2 properties pass SetField a name string spelled exactly like the property
        /// itself.
        /// </summary>
        public bool nbo2VoltsCheckBoxCecked
        {
            get { return _nbo2VoltsCheckBoxCecked; }
            set { SetField(ref _nbo2VoltsCheckBoxCecked, value, "nbo2VoltsCheckBoxCecked"); }
        }

        public bool nbo2DigitalCheckBoxCecked
        {
            get { return _nbo2DigitalCheckBoxCecked; }
            set { SetField(ref _nbo2DigitalCheckBoxCecked, value, "nbo2DigitalCheckBoxCecked"); }
        }

        public bool fqsSettingCheckboxChecked
        {
            get { return _fqsSettingCheckboxChecked; }
            set { SetField(ref _fqsSettingCheckboxChecked, value, "fqsSettingCheckboxChecked"); }
        }

        public bool bapUnitsCheckBoxChecked
        {
            get { return _bapUnitsCheckBoxChecked; }
            set { SetField(ref _bapUnitsCheckBoxChecked, value, "bapUnitsCheckBoxChecked"); }
        }

        public bool mapRelitiveCheckBoxChecked
        {
            get { return _mapRelitiveCheckBoxChecked; }
            set { SetField(ref _mapRelitiveCheckBoxChecked, value, "mapRelitiveCheckBoxChecked"); }
        }

        public bool mapAbsoluteCheckBoxChecked
        {
            get { return _mapAbsoluteCheckBoxChecked; }
            set { SetField(ref _mapAbsoluteCheckBoxChecked, value, "mapAbsoluteCheckBoxChecked"); }
        }

        public bool wbo2AfrCheckBoxChecked
        {
            get { return _wbo2AfrCheckBoxChecked; }
            set { SetField(ref _wbo2AfrCheckBoxChecked, value, "wbo2AfrCheckBoxChecked"); }
        }

        public bool wbo2LambdaCheckBoxChecked
        {
            get { return _wbo2LambdaCheckBoxChecked; }
            set { SetField(ref _wbo2LambdaCheckBoxChecked, value, "wbo2LambdaCheckBoxChecked"); }
        }

        public bool IgnitionDwellCheckBoxChecked
        {
            get { return _IgnitionDwellCheckBoxChecked; }
            set { SetField(ref _IgnitionDwellCheckBoxChecked, value, "IgnitionDwellCheckBoxChecked"); }
        }

        public bool InjectionPulseWidthCheckBoxChecked
        {
            get { return _InjectionPulseWidthCheckBoxChecked; }
            set { SetField(ref _InjectionPulseWidthCheckBoxChecked, value, "InjectionPulseWidthCheckBoxChecked"); }
        }

        public bool FuelPumpStatusCheckBoxChecked
        {
            get { return _FuelPumpStatusCheckBoxChecked; }
            set { SetField(ref _FuelPumpStatusCheckBoxChecked, value, "FuelPumpStatusCheckBoxChecked"); }
        }

        public bool Chip24or28PinCheckBoxChecked
        {
            get { return _Chip24or28PinCheckBoxChecked; }
            set { SetField(ref _Chip24or28PinCheckBoxChecked, value, "Chip24or28PinCheckBoxChecked"); }
        }

        public bool CodeingPlugCheckBoxChecked
        {
            get { return _CodeingPlugCheckBoxChecked; }
            set { SetField(ref _CodeingPlugCheckBoxChecked, value, "CodeingPlugCheckBoxChecked"); }
        }

        public bool AcStatusCheckBoxChecked
        {
            get { return _AcStatusCheckBoxChecked; }
            set { SetField(ref _AcStatusCheckBoxChecked, value, "AcStatusCheckBoxChecked"); }
        }

        #region Get header name
        /// <summary>
        /// Looks up the header through a case-sensitive string switch, so "Checkbox" and "CheckBox"
        /// spellings must match the caller's names exactly. Unknown names return string.Empty, and
        /// so do the aux headers when aux is Disabled or set to an unsupported index. Headers with
        /// units are built from the unit fields at the moment of the call.
        /// </summary>
        private string GetHeaderName(string checkBoxName)// Lets this sub routine proved the column headers based on the checkbox selected
        {
            switch (checkBoxName)
            {
                case "IgnitionAdvanceCheckbox": return "Ignition Advance";
                case "KlrIgnitionAdvanceCheckbox": return "KLR Ign. Advance";
                case "KlrIgnitionRetardCheckbox": return "KLR Ign. Retard";
                case "KlrIgnitionKnockCheckbox": return "KLR Knocking";
                case "KlrIgnitionKnockEventCountCheckbox": return "KLR Knock Cnt.";

                // Takes its unit text from AuxUnitsString, which the selection handler sets. For
                // example, fuel pressure in PSI gives "Fuel Pressure (PSI)", and ethanol gives
                // "Ethanol (%)" because its branch sets the units to "%".
                case "AuxInputCheckbox":
                    switch (AuxComboBoxSelectedIndex)
                    {
                        case 0: return string.Empty;
                        case 1:return "Fuel Pressure ("+ AuxUnitsString + ")";
                        case 2: return "Ethanol (" + AuxUnitsString + ")";
                        default: return string.Empty;
                    }
                // Only the ethanol selection has a second line, so every other index gives an
                // empty header. The temperature letter follows unitsFahrenheitIsChecked, the same
                // flag the handler uses for the line-2 units.
                case "AuxInputLine2Checkbox":
                    switch (AuxComboBoxSelectedIndex)
                    {
                        case 0: return string.Empty;
                        case 1: return string.Empty;
                        case 2: 
                            if(unitsFahrenheitIsChecked) { return "Fuel Temperature (F)"; }
                            else { return "Fuel Temperature (C)"; }
                        default: return string.Empty;
                    }


                case "AltimeterStatusCheckbox": return "Altimeter (Status)";
                case "AltimeterVoltsCheckbox": return "Altimeter (Volts)";
                case "DmeResetCountCheckbox": return "DME Reset";
                case "AirFlowSensorStatusCheckbox": return "AFS Status";
                // This label ends in "Checked". The separate "fqsSettingCheckbox" case further
                // down returns " FQS", so the two names give different headers.
                case "fqsSettingCheckboxChecked": return "FQS Setting";
                case "AirflowVoltsCheckbox": return "AFM (V)";
                // The unit text starts empty and is filled only for m3min or CFM, so any other
                // enum value produces "Airflow ()". Volume and density headers both begin with
                // "Airflow (", so only the unit text tells the two columns apart.
                case "AirFlowVolumeCheckbox":
                    var headerUnitAirFlowVolume = string.Empty;
                    switch (airflowVolumeUnits)
                    {
                        case VolumeUnits.m3min:
                            headerUnitAirFlowVolume = "m3/min";
                            break;
                        case VolumeUnits.CFM:
                            headerUnitAirFlowVolume = "CFM";
                            break;
                    }
                    return "Airflow (" + headerUnitAirFlowVolume + ")";
                // The density unit text is filled only for g/s or lb/min; any other value also
                // yields "Airflow ()".
                case "AirFlowDensityCheckbox":
                    var headerUnitAirFlowDensity = string.Empty;
                    switch (airflowDensityUnits)
                    {
                        case DensityUnits.gs:
                            headerUnitAirFlowDensity = "g/s";
                            break;
                        case DensityUnits.lbMin:
                            headerUnitAirFlowDensity = "lb/min";
                            break;
                    }
                    return "Airflow (" + headerUnitAirFlowDensity + ")";
                case "IatAdcVoltsCheckbox": return "IAT  (V)";
                // Reads iatEctTempatureUnits, the same field as the coolant header below, so both
                // columns always show the same letter.
                case "IatTempatureCheckbox":
                    var headerUnitAirTempature = string.Empty;
                    switch (iatEctTempatureUnits)
                    {
                        case TemperatureUnits.C:
                            headerUnitAirTempature = "C";
                            break;
                        case TemperatureUnits.F:
                            headerUnitAirTempature = "F";
                            break;
                    }
                    return "IAT (" + headerUnitAirTempature + ")";
                // The relative and absolute headers read the same mapPressureUnits field, so they
                // always carry the same unit. With PressureUnits.BAR they give "MAP Relitive
                // (BAR)" and "MAP Absolute (BAR)".
                case "MapSensorRelitiveCheckBox":
                    var mapPressureUnitsRelitive = string.Empty;
                    switch (mapPressureUnits)
                    {
                        case PressureUnits.BAR:
                            mapPressureUnitsRelitive = "BAR";
                            break;
                        case PressureUnits.Pa:
                            mapPressureUnitsRelitive = "Pa";
                            break;
                        case PressureUnits.PSI:
                            mapPressureUnitsRelitive = "PSI";
                            break;
                    }
                    return "MAP Relitive (" + mapPressureUnitsRelitive + ")";
                case "MapSensorAbsoluteCheckBox":
                    var mapPressureUnitsAbsolute = string.Empty;
                    switch (mapPressureUnits)
                    {
                        case PressureUnits.BAR:
                            mapPressureUnitsAbsolute = "BAR";
                            break;
                        case PressureUnits.Pa:
                            mapPressureUnitsAbsolute = "Pa";
                            break;
                        case PressureUnits.PSI:
                            mapPressureUnitsAbsolute = "PSI";
                            break;
                    }
                    return "MAP Absolute (" + mapPressureUnitsAbsolute + ")";
                case "ThrottleSwitchStateCheckbox": return "Throttle Switch (Status)";
                case "ThrottleSwitchVoltsCheckbox": return "Throttle Switch (Volts)";
                // Returns the same text as "AltimeterStatusCheckbox" above.
                case "AltimeterCheckbox": return "Altimeter (Status)";


                case "AfmIatMapVoltsCheckbox": return "AFM IAT At MAP (V)";
                case "MafAfmIatEmulatedVoltsCheckbox": return "AFM IAT Emulated (V)";
                case "MafAfDensityGsCheckbox": return "MAF AF (g/s)";
                case "MafAfVoltsCheckbox": return "MAF AF (V)";
                case "MafIatTempCheckbox": return "MAF IAT (C)";
                case "MafIatVoltsCheckbox": return "MAF IAT (V)";
                case "AfmAfEmulatedCfmCheckbox": return "AFM AF Emul. (CFM)";
                case "AfmIatEmulatedCelciusCheckbox": return "AFM IAT Emul. (C)";

                // Several headers from here on begin with a space, such as " RPM", " ECT" and "
                // ICV (%)", and that space is part of the returned text.
                case "RpmCheckbox": return " RPM";
                case "AirFlowCheckbox": return "AFM Airflow (V)";
                case "DMESupplyVoltageCheckbox": return "DME Voltage (V)";
                case "AfmAirTempVoltsCheckbox": return "IAT (V)";
                case "IntakeTempDegreesCheckbox": return "IAT Temp. ";
                // The volts case returns " ECT" with no unit, while the units case below appends
                // the temperature letter.
                case "CoolantTempVoltsCheckbox": return " ECT";
                case "coolantTempUnitsCheckbox":
                    var headerECTUnits = string.Empty;
                    switch (iatEctTempatureUnits)
                    {
                        case TemperatureUnits.C:
                            headerECTUnits = "C";
                            break;
                        case TemperatureUnits.F:
                            headerECTUnits = "F";
                            break;
                    }
                    return " ECT (" + headerECTUnits + ")";

                case "throttleSwitchCheckbox": return "Throttle Switch";
                case "icvPercentCheckbox": return " ICV (%)";
                case "MarkErrorCountCheckbox": return "Fly. Mark (Errors)";
                case "ReferenceErrorCountCheckbox": return "Fly. RPM (Errors)";
                case "FlywheelToothCountCheckbox": return "Fly. Tooth (Count)";
                case "FlywheelPorscheModelCheckBox": return "Flywheel Vehicle";
                case "nbo2VoltsCheckBox": return " NBO2 (V)";
                case "nbo2DigitalCheckBox": return "NBO2 Digital";
                case "fqsSettingCheckbox": return " FQS";
                // These two headers have fixed units: BAP is always labelled PA and
                // "mapUnitsCheckBox" always PSI, whatever mapPressureUnits holds, unlike the two
                // MAP sensor cases above.
                case "bapUnitsCheckBox": return " BAP (PA)";
                case "mapUnitsCheckBox": return "MAP Relitive (PSI)";
                case "wbo2AfrCheckBox": return " WBO2 (AFR)";
                case "wbo2LambdaCheckBox": return " WBO2 (Lamda)";
                case "IgnitionDwellCheckBox": return "Ign. Dwell (ms)";
                case "InjectionPulseWidthCheckBox": return "Inj. Pulse (ms)";
                case "FuelPumpStatusCheckBox": return "Fuel Pump";
                case "Chip24or28PinCheckBox": return "DME Program";
                case "AcStatusCheckBox": return "AC Comp.";
                case "CodeingPlugStatusCheckbox": return "Codeing Plug";
                // A name that differs from a listed case only in letter case also lands here and
                // yields an empty header.
                default: return string.Empty;
            }


        }
        #endregion
    }
}
