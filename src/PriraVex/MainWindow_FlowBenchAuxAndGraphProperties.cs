using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;


namespace PriraVex
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {

        /// <summary>
        /// Replacing the collection raises PropertyChanged so bindings move to the new instance,
        /// while item adds and removes are reported by the ObservableCollection itself. WPF rejects
        /// item changes to a bound collection made from a non-UI thread unless collection
        /// synchronization is enabled for it.
        /// </summary>
        public ObservableCollection<string> GraphingObserveableCollection {
            get
            {
                return _GraphingObserveableCollection;
            }

            set
            {
                SetField(ref _GraphingObserveableCollection, value);
            }
        }

        /// <summary>
        /// WPF bindings subscribe here. A property that writes its backing field directly instead
        /// of going through SetField changes without telling the bindings.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local before the null test. A subscriber removed on
            // another thread between the test and the call then cannot leave a null delegate to
            // invoke.
            var handler = PropertyChanged;
            // Raised on whatever thread ran the setter; nothing here marshals it to the UI thread.
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged only when it differs from the current field
        /// under EqualityComparer&lt;T&gt;.Default, returning true when it changed. The setters
        /// here ignore that result. CallerMemberName fills propertyName only when this is called
        /// from inside a property setter, so a call from any other member must pass the name
        /// explicitly or the wrong property is announced.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Edge cases of the default comparer: null to null counts as equal, but null and "" do
            // not. double.NaN equals NaN, so a second NaN is silent. A reference type such as
            // Brush is equal when the same instance is assigned again. Strings compare by content,
            // so repeating an identical reading sends nothing.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            // The field is written before the event is raised, so handlers that read the property
            // in response already see the new value.
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        public bool afsLoadMafFirmwareIsEnabled {
            get
            {
                return _afsLoadMafFirmwareIsEnabled;
            }
            set
            {
                SetField(ref _afsLoadMafFirmwareIsEnabled, value);
            }
        } // GUI element to make it act like AFM
        public bool afsLoadAfmFirmwareIsEnabled
        {
            get
            {
                return _afsLoadAfmFirmwareIsEnabled;
            }
            set
            {
                SetField(ref _afsLoadAfmFirmwareIsEnabled, value);
            }
        } // GUI element to make it act like MAF

        /// <summary>
        /// Bindings find these properties by name at run time, so renaming one breaks its XAML
        /// binding without any compile error.
        /// </summary>
        public string elmLastAirflowCfmString
        {
            get
            {
                return _elmLastAirflowCfmString;
            }
            set
            {
                SetField(ref _elmLastAirflowCfmString, value);
            }
        } // GUI element to display the last cfm value received from the focus panel

        /// <summary>
        /// Each airflow unit has its own text property. Updating one leaves the other unit texts
        /// unchanged.
        /// </summary>
        public string elmLastAirflowM3mString
        {
            get
            {
                return _elmLastAirflowM3mString;
            }
            set
            {
                SetField(ref _elmLastAirflowM3mString, value);
            }
        } // GUI element to display the last m3/m value received from the focus panel
 
        public string elmLastAirflowM3sString
        {
            get
            {
                return _elmLastAirflowM3sString;
            }
            set
            {
                SetField(ref _elmLastAirflowM3sString, value);
            }
        } // GUI element to display the last m3/s value received from the focus panel

        
        public string elmIatIncelciusString
        {
            get
            {
                return _elmIatIncelciusString;
            }
            set
            {
                SetField(ref _elmIatIncelciusString, value);
            }
        } // GUI element to display the last Celcius value received from the focus panel

      
        public string elmMafGramsSecondString
        {
            get
            {
                return _elmMafGramsSecondString;
            }
            set
            {
                SetField(ref _elmMafGramsSecondString, value);
            }
        } // GUI element to display the last Grams per second value recieved from the focus panel


        public string elmConnectButtonText // Sets Connect button text
        {
            get
            {
                return _elmConnectButtonText;
            }
            set
            {
                SetField(ref _elmConnectButtonText, value);
            }
        } // GUI element to set the connect button text to "connect" or "disconnect"

        public string elmInterfaceStatus // Sets the interface status text for the GUI
        {
            get
            {
                 return _elmInterfaceStatus;
            }
            set
            {
                SetField(ref _elmInterfaceStatus, value);
            }
        } // GUI element to indicate Focus Panel com status and some infromation

        /// <summary>
        /// Only a change from false to true or back raises PropertyChanged, so setting true twice
        /// in a row is silent.
        /// </summary>
        public bool mafCalibrationButtonsEnabled // Enables calibration buttons once data has been received from a Focus Panel.
        {
            get { return _mafCalibrationButtons; }
            set { SetField(ref _mafCalibrationButtons, value); }
        } // GUI element to enable/disable the buttons while connecting/disconnecting and while polling.

        public Brush mafGetCalibrationStatusForground {
            get { return _mafGetCalibrationStatusForground; }
            set { SetField(ref _mafGetCalibrationStatusForground, value); }
        }

        public string mafGetCalibrationStatus { 
            get { return _mafGetCalibrationStatus; }
            set { SetField(ref _mafGetCalibrationStatus, value); }
        }

        /// <summary>
        /// The setter stores any int and nothing here clamps it, so the 0 to 100 range holds only
        /// if every caller keeps it.
        /// </summary>
        public int mafindexGrampsPersecondInt
        {
            // This value is 0 to 100, Grams per second
            get { return _mafindexGrampsPersecondInt; }
            set { SetField(ref _mafindexGrampsPersecondInt, value); }
        } 

        public double mafOrginalVoltageDouble
        { 
            get { return _mafOrginalVoltageDouble; }
            set { SetField(ref _mafOrginalVoltageDouble, value); }
        }

        public double mafCurrentVoltageDouble
        {
            get { return _mafCurrentVoltageDouble; }
            set { SetField(ref _mafCurrentVoltageDouble, value); }
        }

        /// <summary>
        /// A bound ComboBox reports -1 when nothing is selected, so code reading this index should
        /// expect -1 as well as valid positions.
        /// </summary>
        public int AuxComboBoxSelectedIndex // Auxillary input combo box selection
        {
            get { return _AuxComboBoxSelectedIndex; }
            set { SetField(ref _AuxComboBoxSelectedIndex, value); }
        } // GUI element to describe the auxiliary input values drop down command to the microcontroller

        public string auxDescriptionString // Audxillary input description
        {
            get { return _auxDescriptionString; }
            set { SetField(ref _auxDescriptionString, value); }
        } // GUI element to descrive the ausiliary input being measured by the device on the first line

        public string auxLine2DescriptionString
        {
            get { return _auxLine2DescriptionString; }
            set { SetField(ref _auxLine2DescriptionString, value); }
        } // GUI element to describe the auxiliary input being measured by the device on the second line

        public string lastAuxValueString // Last auxillary input value
        {
            get { return _lastAuxValueString; }
            set 
            { 
                SetField(ref _lastAuxValueString, value); 
            }
        } // GUI element to display the value of the input being meausred by the auxiliary input description on the first line

        public string lastAuxLine2ValueString
        {
            get { return _lastAuxLine2ValueString; }
            set { SetField(ref _lastAuxLine2ValueString, value); }
        } // GUI element to display the cluaculated value for the description on thesecond line


        public double lastAuxFlexFuelEthanolpercentageDouble
        {
            get { return _lastAuxFlexFuelEthanolpercentageDouble; }
            set { SetField(ref _lastAuxFlexFuelEthanolpercentageDouble, value); }
        } // double Value of the ethnol percentage being read from the Flex Fuel Sensor

        public double lastAuxFlexFuelTemperatureDouble
        {
            get { return _lastAuxFlexFuelTemperatureDouble; }
            set { SetField(ref _lastAuxFlexFuelTemperatureDouble, value); }
        } // Double value of the fuel temperature being reported from the flex fuel sensor

        public string AuxUnitsString // Auxillary input units 
        {
            get { return _AuxUnitsString; }
            set { SetField(ref _AuxUnitsString, value); }
        } // GUI element to describe the units of the description being measured on the first line

        public string AuxLine2UnitsString
        {
            get { return _AuxLine2UnitsString; }
            set { SetField(ref _AuxLine2UnitsString, value); }
        } // GUI element to describe the units of the description being mmeasured on the second line

        public double lastAuxLine2ValueDouble
        {
            get { return _lastAuxLine2ValueDouble; }
            set { SetField(ref _lastAuxLine2ValueDouble, value); }
        } // double - calculated line 2 value being measured by the sensor

        /// <summary>
        /// Stored apart from lastAuxValueString, so updating one leaves the other as it was. The
        /// "0.00" rule in the string setter does not apply to this value.
        /// </summary>
        public double lastAuxValueDouble
        {
            get { return _lastAuxValueDouble; }
            set { SetField(ref _lastAuxValueDouble, value); }
        } // last line 1 double value being measured by the sensor

        public bool graphingTabItemBool
        {
            get { return _graphingTabItemBool; }
            set { SetField(ref _graphingTabItemBool, value); }
        } // GUI element to show if the current selected item is the graphing tab

        /// <summary>
        /// Graphs A to D each carry the same set of selection, value text, description, units,
        /// scaler, tick label and colour properties. A change to one group's shape has to be
        /// repeated in the other three to keep the four graphs alike.
        /// </summary>
        public int GraphAComboBoxSelectedIndex
        {
            get { return _GraphAComboBoxSelectedIndex; }
            // Like the auxiliary selector, this can be -1 when the bound ComboBox has no
            // selection.
            set { SetField(ref _GraphAComboBoxSelectedIndex, value); }
        } // int gets or sets the index for the combo box selection
        public string graphALastValueString
        {
            get { return _graphALastValueString; }
            set { SetField(ref _graphALastValueString, value); }
        } // GUI element to show the current value of the measurement
        public string graphADescriptionTop
        {
            get { return _graphADescriptionTop; }
            set { SetField(ref _graphADescriptionTop, value); }
        } // GUI element to show the measureement description on the top line
        public string graphADescriptionBottom
        {
            get { return _graphADescriptionBottom; }
            set { SetField(ref _graphADescriptionBottom, value); }
        } // GUI eleemnt to show the measurement description on the bottom line
        public string graphAUnits
        {
            get { return _graphAUnits; }
            set { SetField(ref _graphAUnits, value); }
        } // GUI element to show the measurement units
        public double graphAScaler
        {
            get { return _graphAScaler; }
            set { SetField(ref _graphAScaler, value); }
        } // double multiplacation value done on the value to graph

        /// <summary>
        /// The five tick labels are plain text. Nothing here keeps them consistent with
        /// graphAScaler or with each other, so whoever sets the scaler also sets all five labels.
        /// </summary>
        public string graphATick5
        {
            get { return _graphATick5; }
            set { SetField(ref _graphATick5, value); }
        } // 100% label
        public string graphATick4
        {
            get { return _graphATick4; }
            set { SetField(ref _graphATick4, value); }
        } // 80% label
        public string graphATick3
        {
            get { return _graphATick3; }
            set { SetField(ref _graphATick3, value); }
        } // 60% Label
        public string graphATick2
        {
            get { return _graphATick2; }
            set { SetField(ref _graphATick2, value); }
        } // 40% Label
        public string graphATick1
        {
            get { return _graphATick1; }
            set { SetField(ref _graphATick1, value); }
        } // 20% Label

        public System.Windows.Media.Brush graphAColor
        {
            get { return _graphAColor; }
            set { SetField(ref _graphAColor, value); }
        } // 100% GYR color

        /// <summary>
        /// Graph B group, same layout and rules as graph A.
        /// </summary>
        public int GraphBComboBoxSelectedIndex
        {
            get { return _GraphBComboBoxSelectedIndex; }
            set { SetField(ref _GraphBComboBoxSelectedIndex, value); }
        } // int gets or sets the index for the combo box selection
        public string graphBLastValueString
        {
            get { return _graphBLastValueString; }
            set { SetField(ref _graphBLastValueString, value); }
        } // GUI element to show the current value of the measurement
        public string graphBDescriptionTop
        {
            get { return _graphBDescriptionTop; }
            set { SetField(ref _graphBDescriptionTop, value); }
        } // GUI element to show the measureement description on the top line
        public string graphBDescriptionBottom
        {
            get { return _graphBDescriptionBottom; }
            set { SetField(ref _graphBDescriptionBottom, value); }
        } // GUI eleemnt to show the measurement description on the bottom line
        public string graphBUnits
        {
            get { return _graphBUnits; }
            set { SetField(ref _graphBUnits, value); }
        } // GUI element to show the measurement units
        public double graphBScaler
        {
            get { return _graphBScaler; }
            set { SetField(ref _graphBScaler, value); }
        } // double multiplacation value done on the value to graph

        public string graphBTick5
        {
            get { return _graphBTick5; }
            set { SetField(ref _graphBTick5, value); }
        } // 100% label
        public string graphBTick4
        {
            get { return _graphBTick4; }
            set { SetField(ref _graphBTick4, value); }
        } // 80% label
        public string graphBTick3
        {
            get { return _graphBTick3; }
            set { SetField(ref _graphBTick3, value); }
        } // 60% Label
        public string graphBTick2
        {
            get { return _graphBTick2; }
            set { SetField(ref _graphBTick2, value); }
        } // 40% Label
        public string graphBTick1
        {
            get { return _graphBTick1; }
            set { SetField(ref _graphBTick1, value); }
        } // 20% Label

        public System.Windows.Media.Brush graphBColor
        {
            get { return _graphBColor; }
            set { SetField(ref _graphBColor, value); }
        } // 100% GYR color

        /// <summary>
        /// Graph C group, same layout and rules as graph A.
        /// </summary>
        public int GraphCComboBoxSelectedIndex
        {
            get { return _GraphCComboBoxSelectedIndex; }
            set { SetField(ref _GraphCComboBoxSelectedIndex, value); }
        } // int gets or sets the index for the combo box selection
        public string graphCLastValueString
        {
            get { return _graphCLastValueString; }
            set { SetField(ref _graphCLastValueString, value); }
        } // GUI element to show the current value of the measurement
        public string graphCDescriptionTop
        {
            get { return _graphCDescriptionTop; }
            set { SetField(ref _graphCDescriptionTop, value); }
        } // GUI element to show the measureement description on the top line
        public string graphCDescriptionBottom
        {
            get { return _graphCDescriptionBottom; }
            set { SetField(ref _graphCDescriptionBottom, value); }
        } // GUI eleemnt to show the measurement description on the bottom line
        public string graphCUnits
        {
            get { return _graphCUnits; }
            set { SetField(ref _graphCUnits, value); }
        } // GUI element to show the measurement units
        public double graphCScaler
        {
            get { return _graphCScaler; }
            set { SetField(ref _graphCScaler, value); }
        } // double multiplacation value done on the value to graph

        public string graphCTick5
        {
            get { return _graphCTick5; }
            set { SetField(ref _graphCTick5, value); }
        } // 100% label
        public string graphCTick4
        {
            get { return _graphCTick4; }
            set { SetField(ref _graphCTick4, value); }
        } // 80% label
        public string graphCTick3
        {
            get { return _graphCTick3; }
            set { SetField(ref _graphCTick3, value); }
        } // 60% Label
        public string graphCTick2
        {
            get { return _graphCTick2; }
            set { SetField(ref _graphCTick2, value); }
        } // 40% Label
        public string graphCTick1
        {
            get { return _graphCTick1; }
            set { SetField(ref _graphCTick1, value); }
        } // 20% Label

        public System.Windows.Media.Brush graphCColor
        {
            get { return _graphCColor; }
            set { SetField(ref _graphCColor, value); }
        } // 100% GYR color

        /// <summary>
        /// Graph D group, same layout and rules as graph A.
        /// </summary>
        public int GraphDComboBoxSelectedIndex
        {
            get { return _GraphDComboBoxSelectedIndex; }
            set { SetField(ref _GraphDComboBoxSelectedIndex, value); }
        } // int gets or sets the index for the combo box selection
        public string graphDLastValueString
        {
            get { return _graphDLastValueString; }
            set { SetField(ref _graphDLastValueString, value); }
        } // GUI element to show the current value of the measurement
        public string graphDDescriptionTop
        {
            get { return _graphDDescriptionTop; }
            set { SetField(ref _graphDDescriptionTop, value); }
        } // GUI element to show the measureement description on the top line
        public string graphDDescriptionBottom
        {
            get { return _graphDDescriptionBottom; }
            set { SetField(ref _graphDDescriptionBottom, value); }
        } // GUI eleemnt to show the measurement description on the bottom line
        public string graphDUnits
        {
            get { return _graphDUnits; }
            set { SetField(ref _graphDUnits, value); }
        } // GUI element to show the measurement units
        public double graphDScaler
        {
            get { return _graphDScaler; }
            set { SetField(ref _graphDScaler, value); }
        } // double multiplacation value done on the value to graph

        public string graphDTick5
        {
            get { return _graphDTick5; }
            set { SetField(ref _graphDTick5, value); }
        } // 100% label
        public string graphDTick4
        {
            get { return _graphDTick4; }
            set { SetField(ref _graphDTick4, value); }
        } // 80% label
        public string graphDTick3
        {
            get { return _graphDTick3; }
            set { SetField(ref _graphDTick3, value); }
        } // 60% Label
        public string graphDTick2
        {
            get { return _graphDTick2; }
            set { SetField(ref _graphDTick2, value); }
        } // 40% Label
        public string graphDTick1
        {
            get { return _graphDTick1; }
            set { SetField(ref _graphDTick1, value); }
        } // 20% Label

        public System.Windows.Media.Brush graphDColor
        {
            get { return _graphDColor; }
            set { SetField(ref _graphDColor, value); }
        } // 100% GYR color

        /// <summary>
        /// Collapsed removes the knock parameter block from layout, while Hidden keeps its space
        /// empty. Whichever value is set passes straight to the binding.
        /// </summary>
        public Visibility klrKnockParametersVisability // GUI element to hide or display knock controller parameters 
        {
            get { return _klrKnockParametersVisability; }
            set { SetField(ref _klrKnockParametersVisability, value); }
        }

        /// <summary>
        /// The same Collapsed versus Hidden choice applies to the second auxiliary line.
        /// </summary>
        public Visibility AuxLine2Visability // GUI element to hide or display auxiliary input line 2
        {
            get { return _AuxLine2Visability; }
            set { SetField(ref _AuxLine2Visability, value); }
        }

        public string unitsMapPressureString // GUI element to show the units being used for the Map pressure sensor
        {
            get { return _unitsMapPressureString; }
            set { SetField(ref _unitsMapPressureString, value); }
        }

        public string unitsBapPressureString // GUI element to show the units being used for the Bap pressure sensor
        {
            get { return _unitsBapPressureString; }
            set { SetField(ref _unitsBapPressureString, value); }
        }

        public string unitsAltimeterString // GUI element to show the units being used for the Altimeter pressure sensor
        {
            get { return _unitsAltimeterString; }
            set { SetField(ref _unitsAltimeterString, value); }
        }

        /// <summary>
        /// The backing field is spelled _testBindng. SetField announces the property name, not the
        /// field name, so the binding path must use testBinding.
        /// </summary>
        public string testBinding // Test Binding GUI element for troubleshooting.
        {
            get { return _testBindng; }
            set { SetField(ref _testBindng, value); }
        }

        public string lastMapAbsolutePressureString // GUI element to hold the current value of the Map pressure sensor
        {
            get { return _lastMapAbsolutePressureString; }
            set { SetField(ref _lastMapAbsolutePressureString, value); }
        }

        /// <summary>
        /// The string, pascal, PSI and bar values are four independent properties. Setting one does
        /// not update the others, and nothing here derives one from another.
        /// </summary>
        public double lastMapAbsolutePressurePaDouble // Last measured Map pressure sensor in pascal
        {
            get { return _lastMapAbsolutePressurePaDouble; }
            set { SetField(ref _lastMapAbsolutePressurePaDouble, value); }
        }

        public double lastMapAbsolutePressurePsiDouble // Last measured Map pressure sensor in PSI
        {
            get { return _lastMapAbsolutePressurePsiDouble; }
            set { SetField(ref _lastMapAbsolutePressurePsiDouble, value); }
        }

        public double lastMapAbsolutePressureBarDouble // Last measured Map pressure sensor in Bar
        {
            get { return _lastMapAbsolutePressureBarDouble; }
            set { SetField(ref _lastMapAbsolutePressureBarDouble, value); }
        }

        public string lastMapRelitivePressureString // GUI element to hold the current value of the Bap pressure sensor
        {
            get { return _lastMapRelitivePressureString; }
            set { SetField(ref _lastMapRelitivePressureString, value); }
        }

        /// <summary>
        /// Same arrangement as the absolute pressure group: the text and the three unit values are
        /// set separately and are not kept in step here.
        /// </summary>
        public double lastMapRelitivePressurePaDouble // Last measured Bap pressure sensor in pascal
        {
            get { return _lastMapRelitivePressurePaDouble; }
            set { SetField(ref _lastMapRelitivePressurePaDouble, value); }
        }

        public double lastMapRelitivePressurePsiDouble // Last measured Bap pressure sensor in PSI
        {
            get { return _lastMapRelitivePressurePsiDouble; }
            set { SetField(ref _lastMapRelitivePressurePsiDouble, value); }
        }

        public double lastMapRelitivePressureBarDouble // Last measured Bap pressure sensor in Bar
        {
            get { return _lastMapRelitivePressureBarDouble; }
            set { SetField(ref _lastMapRelitivePressureBarDouble, value); }
        }

        public Brush mapSensorAbsoluteBackground // Brush to set the background in the map sensor pressure GUI
        {
            get { return _mapSensorAbsoluteBackground; }
            set { SetField(ref _mapSensorAbsoluteBackground, value); }
        }

        public Brush mapSensorRelitiveBackground // Brush to set the background in the bap pressure GUI
        {
            get { return _mapSensorRelitiveBackground; }
            set { SetField(ref _mapSensorRelitiveBackground, value); }
        }

        public Brush IatTemperatureBackground
        {
            get { return _IatTemperatureBackground; }
            set { SetField(ref _IatTemperatureBackground, value); }
        } // GUI element for inlet air temperature sensor reading

        public Brush IatAdcVoltsBackground
        {
            get { return _IatAdcVoltsBackground; }
            set { SetField(ref _IatAdcVoltsBackground, value); }
        } // GUI element for the voltage received from the inlet air temperature sensor

        public Brush klrIgnitionAdvanceBackground
        {
            get { return _klrIgnitionAdvanceBackground; }
            set { SetField(ref _klrIgnitionAdvanceBackground, value); }
        } // Brush to set the GUI knock advance element

        public Brush klrIgnitionRetardBackground
        {
            get { return _klrIgnitionRetardBackground; }
            set { SetField(ref _klrIgnitionRetardBackground, value); }
        } // Brush to set the GUI element for knock retard

        public Brush klrIgnitionKnockBackground
        {
            get { return _klrIgnitionKnockBackground; }
            set { SetField(ref _klrIgnitionKnockBackground, value); }
        } // Brush to set the GUI element for Knock

        public Brush klrIgnitionKnockEventCountBackground
        {
            get { return _klrIgnitionKnockEventCountBackground; }
            set { SetField(ref _klrIgnitionKnockEventCountBackground, value); }
        } // Brush to set the GUI defect count 

        /// <summary>
        /// Assigning the same Brush object again raises nothing. To mark a fresh update by
        /// reassigning one brush, a different brush has to be set in between.
        /// </summary>
        public Brush AirflowVoltsBackground
        {
            get { return _AirflowVoltsBackground; }
            set { SetField(ref _AirflowVoltsBackground, value); }
        } // Brush to set the GUI elements background to show that it is being updated

        public Brush airFlowSensorStatusBackground
        {
            get { return _airFlowSensorStatusBackground; }
            set { SetField(ref _airFlowSensorStatusBackground, value); }
        } // Brush to set the GUI elements background to show that it is being updated

        public string lastAirFlowSensorStatusString
        {
            get { return _lastAirFlowSensorStatusString; }
            set { SetField(ref _lastAirFlowSensorStatusString, value); }
        } // String that holds the status values of the air flow sensor on the device

        public bool airFlowSensorStatusCheckBoxChecked
        {
            get { return _airFlowSensorStatusCheckBoxChecked; }
            set { SetField(ref _airFlowSensorStatusCheckBoxChecked, value); }
        } // Bool for GUI element to turn on or off air flow sensor status verbose feedback

        public Brush afmAfAuxVoltsBackground
        {
            get { return _afmAfAuxVoltsBackground; }
            set { SetField(ref _afmAfAuxVoltsBackground, value); }
        } // GUI element to show it's being updated

        public string lastAfmAfAuxVoltsString
        {
            get { return _lastAfmAfAuxVoltsString; }
            set { SetField(ref _lastAfmAfAuxVoltsString, value); }
        } // last value from afm/af sensor in grams per second

        public double lastAfmAfAuxVoltsDouble
        {
            get { return _lastAfmAfAuxVoltsDouble; }
            set { SetField(ref _lastAfmAfAuxVoltsDouble, value); }
        } // double value of the last value from afm/af sensor in grams per second

        public bool AuxInputCheckBoxChecked
        {
            get { return _AuxInputCheckBoxChecked; }
            set { SetField(ref _AuxInputCheckBoxChecked, value); }
        } // Bool for GUI element to turn on or off airflow sensor status verbose feedback  Black text = checked Gray text = unchecked

        public Brush afmAfSimulatedVoltsBackground
        {
            get { return _afmAfSimulatedVoltsBackground; }
            set { SetField(ref _afmAfSimulatedVoltsBackground, value); }
        } // GUI element to show it's being updated

        public string lastAfmAfSimulatedVoltsString
        {
            get { return _lastAfmAfSimulatedVoltsString; }
            set { SetField(ref _lastAfmAfSimulatedVoltsString, value); }
        } // last value from afm/af sensor in grams per second

        public double lastAfmAfSimulatedVoltsDouble
        {
            get { return _lastAfmAfSimulatedVoltsDouble; }
            set { SetField(ref _lastAfmAfSimulatedVoltsDouble, value); }
        } // double value of the last value from afm/af sensor in grams per second

        public bool afmAfEmulatedVoltsCheckboxChecked
        {
            get { return _afmAfEmulatedVoltsCheckboxChecked; }
            set { SetField(ref _afmAfEmulatedVoltsCheckboxChecked, value); }
        } // Bool for GUI element to turn on or off airflow sensor status verbose feedback  Black text = checked Gray text = unchecked

        public Brush afmIatMapVoltsBackground // Brush for background (not used))
        {
            get { return _afmIatMapVoltsBackground; }
            set { SetField(ref _afmIatMapVoltsBackground, value); }
        }

        public string lastIatVoltsString // String for last GUI read of the IAT voltage (not used)
        {
            get { return _lastIatVoltsString; }
            set { SetField(ref _lastIatVoltsString, value); }
        }

        public bool afmIatMapVoltsCheckBoxChecked // bool for GUI element to set if it's in verbose or not (not used) White = checked, Grey = unchecked
        {
            get { return _afmIatMapVoltsCheckBoxChecked; }
            set { SetField(ref _afmIatMapVoltsCheckBoxChecked, value); }
        }

        public Brush mafAfmIatEmulatedVoltsBackground // brush for background of the GUI element of IAT voltage
        {
            get { return _mafAfmIatEmulatedVoltsBackground; }
            set { SetField(ref _mafAfmIatEmulatedVoltsBackground, value); }
        }

        public string lastMafAfmIatEmulatedVoltsString // string of last IAT voltage being sent to ECU
        {
            get { return _lastMafAfmIatEmulatedVoltsString; }
            set { SetField(ref _lastMafAfmIatEmulatedVoltsString, value); }
        }

        public double lastMafAfmIatEmulatedVoltsDouble  // double value of the IAT voltage being sent to the ECU
        {
            get { return _lastMafAfmIatEmulatedVoltsDouble; }
            set { SetField(ref _lastMafAfmIatEmulatedVoltsDouble, value); }
        }

        public bool mafAfmIatEmulatedVoltsCheckBoxChecked // bool for GUI element to set if it's in verbose or not (not used) White = checked, Grey = unchecked
        {
            get { return _mafAfmIatEmulatedVoltsCheckBoxChecked; }
            set { SetField(ref _mafAfmIatEmulatedVoltsCheckBoxChecked, value); }
        }

        public Brush mafAfDensityGsBackground // Gui element for last airflow density calculated for a MAF/AF sensor
        {
            get { return _mafAfDensityGsBackground; }
            set { SetField(ref _mafAfDensityGsBackground, value); }
        }

        public string lastMafAfDensityGsString // last airflow sensor value string
        {
            get { return _lastMafAfDensityGsString; }
            set { SetField(ref _lastMafAfDensityGsString, value); }
        }

        public bool mafAfDensityGsCheckBoxChecked // bool for GUI element to set if it's in verbose or not (not used) White = checked, Grey = unchecked
        {
            get { return _mafAfDensityGsCheckBoxChecked; }
            set { SetField(ref _mafAfDensityGsCheckBoxChecked, value); }
        }

        public Brush MafAfVoltsBackground // Gui element for last airflow density calculated for a MAF/AF sensor
        {
            get { return _MafAfVoltsBackground; }
            set { SetField(ref _MafAfVoltsBackground, value); }
        }

        public string lastMafAfVoltsString // last airflow sensor value string
        {
            get { return _lastMafAfVoltsString; }
            set { SetField(ref _lastMafAfVoltsString, value); }
        }

        public bool mafAfVoltsCheckBoxChecked // bool for GUI element to set if it's in verbose or not (not used) White = checked, Grey = unchecked
        {
            get { return _mafAfVoltsCheckBoxChecked; }
            set { SetField(ref _mafAfVoltsCheckBoxChecked, value); }
        }

        public Brush mafIatDegreesBackground
        {
            get { return _mafIatDegreesBackground; }
            set { SetField(ref _mafIatDegreesBackground, value); }
        }

        public string lastMafIatDegreesString
        {
            get { return _lastMafIatDegreesString; }
            set { SetField(ref _lastMafIatDegreesString, value); }
        }

        public bool mafIatDegreesCheckBoxChecked // bool for GUI element to set if it's in verbose or not (not used) White = checked, Grey = unchecked
        {
            get { return _mafIatDegreesCheckBoxChecked; }
            set { SetField(ref _mafIatDegreesCheckBoxChecked, value); }
        }

        public Brush mafIatVoltsBackground // Gui element for last airflow density calculated for a MAF/AF sensor
        {
            get { return _mafIatVoltsBackground; }
            set { SetField(ref _mafIatVoltsBackground, value); }
        }

        public string lastMafIatVoltsString // last airflow sensor value string
        {
            get { return _lastMafIatVoltsString; }
            set { SetField(ref _lastMafIatVoltsString, value); }
        }

        public bool mafIatVoltsCheckBoxChecked // bool for GUI element to set if it's in verbose or not (not used) White = checked, Grey = unchecked
        {
            get { return _mafIatVoltsCheckBoxChecked; }
            set { SetField(ref _mafIatVoltsCheckBoxChecked, value); }
        }

        public Brush afmAfEmulatedCfmBackground // brush for background of the GUI element of IAT voltage
        {
            get { return _afmAfEmulatedCfmBackground; }
            set { SetField(ref _afmAfEmulatedCfmBackground, value); }
        }

        public string lastAfmAfEmulatedCfmString // string of last IAT voltage being sent to ECU
        {
            get { return _lastAfmAfEmulatedCfmString; }
            set { SetField(ref _lastAfmAfEmulatedCfmString, value); }
        }

        public bool afmAfEmulatedCfmCheckBoxChecked // bool for GUI element to set if it's in verbose or not (not used) White = checked, Grey = unchecked
        {
            get { return _afmAfEmulatedCfmCheckBoxChecked; }
            set { SetField(ref _afmAfEmulatedCfmCheckBoxChecked, value); }
        }

        public Brush afmIatEmulatedCelciusBackground // brush for background of the GUI element of IAT voltage
        {
            get { return _afmIatEmulatedCelciusBackground; }
            set { SetField(ref _afmIatEmulatedCelciusBackground, value); }
        }

    }
}
