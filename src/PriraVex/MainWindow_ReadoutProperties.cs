/*
 * Holds the main window's readout state as properties suited to WPF data binding: display strings,
 * numeric doubles, checkbox flags, selection indices, a width and Brush colours. Every getter
 * returns its backing field directly, and every setter makes one call to SetField, passing the
 * backing field by ref, the new value and the property's name as a literal string. The class
 * declares INotifyPropertyChanged, the interface WPF bindings listen to, so the name handed to
 * SetField ties a stored value to any bound control. No setter touches any field but its own, so
 * related values such as a string and its numeric twin change only when a caller sets each one.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace PriraVex
{
    /// Interaction logic for MainWindow.xaml
    public partial class MainWindow : Window, INotifyPropertyChanged
    {

        /// <summary>
        /// Each property below follows this pattern. Passing the field by ref lets SetField write
        /// the new value in place, and the getter then reads that same field. The name is a plain
        /// string rather than nameof, so renaming a property without editing its literal leaves the
        /// two out of step. Any notification would then carry a name that no binding path uses.
        /// </summary>
        public string lastAfmIatEmulatedCelciusString
        {
            get { return _lastAfmIatEmulatedCelciusString; }
            set { SetField(ref _lastAfmIatEmulatedCelciusString, value, "lastAfmIatEmulatedCelciusString"); }
        }


        /// <summary>
        /// A non-nullable bool, so it can never hold a third, indeterminate state. Until first set
        /// it reads whatever its backing field starts with, which for a bool field with no
        /// initializer is false.
        /// </summary>
        public bool afmIatEmulatedCelciusCheckBoxChecked
        {
            get { return _afmIatEmulatedCelciusCheckBoxChecked; }
            set { SetField(ref _afmIatEmulatedCelciusCheckBoxChecked, value, "afmIatEmulatedCelciusCheckBoxChecked"); }
        }


        /// <summary>
        /// Brush properties like this one carry a colour rather than a reading, and a caller
        /// recolours a readout by swapping in a whole Brush object. Because Brush is a reference
        /// type, null is accepted and stored as-is. A control whose Background is bound to null
        /// draws no background there.
        /// </summary>
        public Brush AltimeterVoltsBackground
        {
            get { return _AltimeterVoltsBackground; }
            set { SetField(ref _AltimeterVoltsBackground, value, "AltimeterVoltsBackground"); }
        }

        /// <summary>
        /// Has its own field, separate from AltimeterVoltsBackground, so the voltage and status
        /// readouts can be coloured independently. Setting one never changes the other.
        /// </summary>
        public Brush AltimeterStatusBackground
        {
            get { return _AltimeterStatusBackground; }
            set { SetField(ref _AltimeterStatusBackground, value, "AltimeterStatusBackground"); }
        }

        public Brush DmeResetCountBackground
        {
            get { return _DmeResetCountBackground; }
            set { SetField(ref _DmeResetCountBackground, value, "DmeResetCountBackground"); }
        }

        /// <summary>
        /// AuxInputBackground and AuxInputLine2Background are independent brushes. Recolouring one
        /// line of the aux readout leaves the other as it was.
        /// </summary>
        public Brush AuxInputBackground
        {
            get { return _AuxInputBackground; }
            set { SetField(ref _AuxInputBackground, value, "AuxInputBackground"); }
        }

        public Brush AuxInputLine2Background
        {
            get { return _AuxInputLine2Background; }
            set { SetField(ref _AuxInputLine2Background, value, "AuxInputLine2Background"); }
        }

        /// <summary>
        /// The throttle switch has three separate brushes: this one, throttleSwitchStateBackground
        /// and throttleSwitchBackground further down. A caller that wants them to match must set
        /// each one.
        /// </summary>
        public Brush throttleSwitchVoltsBackground
        {
            get { return _throttleSwitchVoltsBackground; }
            set { SetField(ref _throttleSwitchVoltsBackground, value, "throttleSwitchVoltsBackground"); }
        }

        public Brush throttleSwitchStateBackground
        {
            get { return _throttleSwitchStateBackground; }
            set { SetField(ref _throttleSwitchStateBackground, value, "throttleSwitchStateBackground"); }
        }



        /// <summary>
        /// Status text stored exactly as given. Nothing here checks or formats it, so an empty
        /// string or null passes straight through to the bound text.
        /// </summary>
        public string lastThrottleSwitchStatusString
        {
            get { return _lastThrottleSwitchStatusString; }
            set { SetField(ref _lastThrottleSwitchStatusString, value, "lastThrottleSwitchStatusString"); }
        }




        /// <summary>
        /// String and double forms are kept in separate fields, and each setter writes only its
        /// own. For example, setting lastThrottleSwitchVoltsDouble to 2.5 leaves this string at
        /// whatever text it held before. Code that wants the two to agree must set both.
        /// </summary>
        public string lastThrottleSwitchVoltsString
        {
            get { return _lastThrottleSwitchVoltsString; }
            set { SetField(ref _lastThrottleSwitchVoltsString, value, "lastThrottleSwitchVoltsString"); }
        }

        public double lastThrottleSwitchVoltsDouble
        {
            get { return _lastThrottleSwitchVoltsDouble; }
            set { SetField(ref _lastThrottleSwitchVoltsDouble, value, "lastThrottleSwitchVoltsDouble"); }
        }


        /// <summary>
        /// Binding paths are matched case-sensitively, so this name, with a lowercase "box", must
        /// be spelled exactly as declared. It differs from afmIatEmulatedCelciusCheckBoxChecked and
        /// AfmAfVoltsCheckBoxChecked, which use "CheckBox".
        /// </summary>
        public bool throttleSwitchVoltsCheckboxChecked
        {
            get { return _throttleSwitchVoltsCheckboxChecked; }
            set { SetField(ref _throttleSwitchVoltsCheckboxChecked, value, "throttleSwitchVoltsCheckboxChecked"); }
        }



        /// <summary>
        /// The altimeter readout is split across a volts string, a status string and a volts
        /// double. Each has its own field, and none is derived from another in this class.
        /// </summary>
        public string lastAltimeterVoltsString
        {
            get { return _lastAltimeterVoltsString; }
            set { SetField(ref _lastAltimeterVoltsString, value, "lastAltimeterVoltsString"); }
        }

        public string lastAltimeterStatusString
        {
            get { return _lastAltimeterStatusString; }
            set { SetField(ref _lastAltimeterStatusString, value, "lastAltimeterStatusString"); }
        }

        /// <summary>
        /// The numeric altimeter value. Setting it to, say, 1.8 does not rewrite
        /// lastAltimeterVoltsString; the caller updates that separately.
        /// </summary>
        public double lastAltimeterVoltsDouble
        {
            get { return _lastAltimeterVoltsDouble; }
            set { SetField(ref _lastAltimeterVoltsDouble, value, "lastAltimeterVoltsDouble"); }
        }





        /// <summary>
        /// The AfmAfVolts readout uses three members: this background brush, the
        /// lastAfmAfVoltsString text and the AfmAfVoltsCheckBoxChecked flag. Each is set
        /// independently.
        /// </summary>
        public Brush afmAfVoltsBackground
        {
            get { return _afmAfVoltsBackground; }
            set { SetField(ref _afmAfVoltsBackground, value, "afmAfVoltsBackground"); }
        }

        public string lastAfmAfVoltsString
        {
            get { return _lastAfmAfVoltsString; }
            set { SetField(ref _lastAfmAfVoltsString, value, "lastAfmAfVoltsString"); }
        }


        /// <summary>
        /// This name starts with an uppercase A, while the neighbouring afm properties start
        /// lowercase. A binding must use this exact casing to resolve it.
        /// </summary>
        public bool AfmAfVoltsCheckBoxChecked
        {
            get { return _AfmAfVoltsCheckBoxChecked; }
            set { SetField(ref _AfmAfVoltsCheckBoxChecked, value, "AfmAfVoltsCheckBoxChecked"); }
        }



        /// <summary>
        /// Same three-part layout as the AfmAfVolts group: a brush, a string and a checkbox flag,
        /// each in its own field.
        /// </summary>
        public Brush afmAfEmulVolumeBackground
        {
            get { return _afmAfEmulVolumeBackground; }
            set { SetField(ref _afmAfEmulVolumeBackground, value, "afmAfEmulVolumeBackground"); }
        }

        public string lastAfmAfEmulVolumeString
        {
            get { return _lastAfmAfEmulVolumeString; }
            set { SetField(ref _lastAfmAfEmulVolumeString, value, "lastAfmAfEmulVolumeString"); }
        }


        public bool afmAfEmulVolumeCheckBoxChecked
        {
            get { return _afmAfEmulVolumeCheckBoxChecked; }
            set { SetField(ref _afmAfEmulVolumeCheckBoxChecked, value, "afmAfEmulVolumeCheckBoxChecked"); }
        }





        /// <summary>
        /// Held as an int, so a width computed as a double must be converted before it is stored.
        /// An explicit cast truncates toward zero, so 120.9 is stored as 120.
        /// </summary>
        public int DatagridDiscriptionWidth
        {
            get { return _DatagridDiscriptionWidth; }
            set { SetField(ref _DatagridDiscriptionWidth, value, "DatagridDiscriptionWidth"); }
        }

        /// <summary>
        /// Selector.SelectedIndex uses -1 to mean no selection. An int field with no initializer
        /// starts at 0, so a ComboBox bound here before any set would show its first item rather
        /// than none.
        /// </summary>
        public int mapComboBoxSelectedIndex
        {
            get { return _mapComboBoxSelectedIndex; }
            set { SetField(ref _mapComboBoxSelectedIndex, value, "mapComboBoxSelectedIndex"); }
        }

        /// <summary>
        /// Spelled wbo2 with the letter o, while the AFR and lambda properties further down use
        /// wb02 with a zero. Each name must be used exactly as declared.
        /// </summary>
        public int wbo2SelectedIndex
        {
            get { return _wbo2SelectedIndex; }
            set { SetField(ref _wbo2SelectedIndex, value, "wbo2SelectedIndex"); }
        }

        /// <summary>
        /// The unit labels are plain strings stored beside the values. Changing a unit here does
        /// not convert lastAirFlowDensityDouble or lastAirFlowVolumeDouble; a caller must supply
        /// values already in the new unit.
        /// </summary>
        public string airflowDensityUnitsString
        {
            get { return _airflowDensityUnitsString; }
            set { SetField(ref _airflowDensityUnitsString, value, "airflowDensityUnitsString"); }
        }

        public string airflowVolumeUnitsString
        {
            get { return _airflowVolumeUnitsString; }
            set { SetField(ref _airflowVolumeUnitsString, value, "airflowVolumeUnitsString"); }
        }

        public string airflowVolumeLabelString
        {
            get { return _airflowVolumeLabelString; }
            set { SetField(ref _airflowVolumeLabelString, value, "airflowVolumeLabelString"); }
        }

        /// <summary>
        /// The air-flow volume and density readings each come as a string and a double in four
        /// separate fields. Setting lastAirFlowVolumeDouble to 12.5 changes neither
        /// lastAirFlowVolumeString nor the density members.
        /// </summary>
        public string lastAirFlowVolumeString
        {
            get { return _lastAirFlowVolumeString; }
            set { SetField(ref _lastAirFlowVolumeString, value, "lastAirFlowVolumeString"); }
        }

        public double lastAirFlowVolumeDouble
        {
            get { return _lastAirFlowVolumeDouble; }
            set { SetField(ref _lastAirFlowVolumeDouble, value, "lastAirFlowVolumeDouble"); }
        }

        public string lastAirFlowDensityString
        {
            get { return _lastAirFlowDensityString; }
            set { SetField(ref _lastAirFlowDensityString, value, "lastAirFlowDensityString"); }
        }

        public double lastAirFlowDensityDouble
        {
            get { return _lastAirFlowDensityDouble; }
            set { SetField(ref _lastAirFlowDensityDouble, value, "lastAirFlowDensityDouble"); }
        }

        /// <summary>
        /// Volume and density have their own background brushes, so each reading can be coloured on
        /// its own.
        /// </summary>
        public Brush airFlowVolumeBackground
        {
            get { return _airFlowVolumeBackground; }
            set { SetField(ref _airFlowVolumeBackground, value, "airFlowVolumeBackground"); }
        }

        public Brush airFlowDensityBackground
        {
            get { return _airFlowDensityBackground; }
            set { SetField(ref _airFlowDensityBackground, value, "airFlowDensityBackground"); }
        }

        public Brush mafIatAuxVoltsBackground
        {
            get { return _mafIatAuxVoltsBackground; }
            set { SetField(ref _mafIatAuxVoltsBackground, value, "mafIatAuxVoltsBackground"); }
        }


        public Brush ignitionAdvanceBackground
        {
            get { return _ignitionAdvanceBackground; }
            set { SetField(ref _ignitionAdvanceBackground, value, "ignitionAdvanceBackground"); }
        }

        /// <summary>
        /// Its backing field is _colorr in lower case, while the literal passed to SetField keeps
        /// the property's capital C. The property's own name is the one a binding path uses.
        /// </summary>
        public Brush Colorr
        {
            get { return _colorr; }
            set { SetField(ref _colorr, value, "Colorr"); }
        }


        /// <summary>
        /// The DME advance string here is paired with lastDmeIgnitionAdvanceDouble much further
        /// down. Writing one does not update the other.
        /// </summary>
        public string lastDmeIgnitionAdvanceString
        {
            get { return _lastDmeIgnitionAdvanceString; }
            set { SetField(ref _lastDmeIgnitionAdvanceString, value, "lastDmeIgnitionAdvanceString"); }
        }

        public string lastKlrIgnitionAdvanceString
        {
            get { return _lastKlrIgnitionAdvanceString; }
            set { SetField(ref _lastKlrIgnitionAdvanceString, value, "lastKlrIgnitionAdvanceString"); }
        }

        /// <summary>
        /// Advance and retard are stored as separate doubles, and neither is computed from the
        /// other here. Setting advance to 10 and retard to 3 simply stores 10 and 3.
        /// </summary>
        public double lastKlrIgnitionAdvanceDouble
        {
            get { return _lastKlrIgnitionAdvanceDouble; }
            set { SetField(ref _lastKlrIgnitionAdvanceDouble, value, "lastKlrIgnitionAdvanceDouble"); }
        }

        public string lastKlrIgnitionRetardString
        {
            get { return _lastKlrIgnitionRetardString; }
            set { SetField(ref _lastKlrIgnitionRetardString, value, "lastKlrIgnitionRetardString"); }
        }

        public double lastKlrIgnitionRetardDouble
        {
            get { return _lastKlrIgnitionRetardDouble; }
            set { SetField(ref _lastKlrIgnitionRetardDouble, value, "lastKlrIgnitionRetardDouble"); }
        }

        /// <summary>
        /// Knock detection is held both as text and as a double. Any meaning of particular numeric
        /// values is set by the code that writes them.
        /// </summary>
        public string lastKlrKnockDetectedString
        {
            get { return _lastKlrKnockDetectedString; }
            set { SetField(ref _lastKlrKnockDetectedString, value, "lastKlrKnockDetectedString"); }
        }

        public double lastKlrKnockDetectedDouble
        {
            get { return _lastKlrKnockDetectedDouble; }
            set { SetField(ref _lastKlrKnockDetectedDouble, value, "lastKlrKnockDetectedDouble"); }
        }

        public string lastKlrKnockEventCountString
        {
            get { return _lastKlrKnockEventCountString; }
            set { SetField(ref _lastKlrKnockEventCountString, value, "lastKlrKnockEventCountString"); }
        }

        /// <summary>
        /// A count held in a double. Whole numbers up to 2^53 are stored exactly, so an event count
        /// read back compares equal to the integer that was written.
        /// </summary>
        public double lastKlrKnockEventCountDouble
        {
            get { return _lastKlrKnockEventCountDouble; }
            set { SetField(ref _lastKlrKnockEventCountDouble, value, "lastKlrKnockEventCountDouble"); }
        }


        public Brush mafBackground
        {
            get { return _mafBackground; }
            set { SetField(ref _mafBackground, value, "mafBackground"); }
        }

        public Brush engineRpmBackground
        {
            get { return _engineRpmBackground; }
            set { SetField(ref _engineRpmBackground, value, "engineRpmBackground"); }
        }



        public Brush airFlowMeterSimulatedBackground
        {
            get { return _airFlowMeterSimulatedBackground; }
            set { SetField(ref _airFlowMeterSimulatedBackground, value, "airFlowMeterSimulatedBackground"); }
        }

        public Brush airTemperatureSimulatedDegreesBackground
        {
            get { return _airTemperatureSimulatedDegreesBackground; }
            set { SetField(ref _airTemperatureSimulatedDegreesBackground, value, "airTemperatureSimulatedDegreesBackground"); }
        }

        public Brush airFlowMeterBackground
        {
            get { return _airFlowMeterBackground; }
            set { SetField(ref _airFlowMeterBackground, value, "airFlowMeterBackground"); }
        }

        public Brush dmeSupplyVoltageBackground
        {
            get { return _dmeSupplyVoltageBackground; }
            set { SetField(ref _dmeSupplyVoltageBackground, value, "dmeSupplyVoltageBackground"); }
        }
        /// <summary>
        /// Several backing fields from here on use a double underscore prefix. In each property the
        /// getter and setter name the same field, so a read returns exactly what the setter stored.
        /// </summary>
        public Brush airTemperatureBackground
        {
            get { return __airTemperatureBackground; }
            set { SetField(ref __airTemperatureBackground, value, "airTemperatureBackground"); }
        }




        /// <summary>
        /// Uses a single underscore field, unlike its double-underscore neighbours. Renaming the
        /// field means changing both the getter and the setter.
        /// </summary>
        public Brush afmAirTempVoltsBackground
        {
            get { return _afmAirTempVoltsBackground; }
            set { SetField(ref _afmAirTempVoltsBackground, value, "afmAirTempVoltsBackground"); }
        }


        public Brush airTemperatureDegreesBackground
        {
            get { return __airTemperatureDegreesBackground; }
            set { SetField(ref __airTemperatureDegreesBackground, value, "airTemperatureDegreesBackground"); }
        }

        public Brush CollantTempBackground
        {
            get { return __CollantTempBackground; }
            set { SetField(ref __CollantTempBackground, value, "CollantTempBackground"); }
        }



        /// <summary>
        /// CollantTempBackground and collantTempCelsiusBackground differ in case and suffix and
        /// have separate fields. A binding must choose one exactly as spelled.
        /// </summary>
        public Brush collantTempCelsiusBackground
        {
            get { return __collantTempCelsiusBackground; }
            set { SetField(ref __collantTempCelsiusBackground, value, "collantTempCelsiusBackground"); }
        }

        public Brush throttleSwitchBackground
        {
            get { return __throttleSwitchBackground; }
            set { SetField(ref __throttleSwitchBackground, value, "throttleSwitchBackground"); }
        }

        public Brush icvPercentBackground
        {
            get { return __icvPercentBackground; }
            set { SetField(ref __icvPercentBackground, value, "icvPercentBackground"); }
        }


        /// <summary>
        /// The mark and rpm sensor error counts each have a background brush here. There are also
        /// separate flywheelMarkErrorCount and flywheelRpmErrorCount foreground and background
        /// brushes further down, and none of these share a field.
        /// </summary>
        public Brush markSensorErrorCountBackground
        {
            get { return __markSensorErrorCountBackground; }
            set { SetField(ref __markSensorErrorCountBackground, value, "markSensorErrorCountBackground"); }
        }

        public Brush rpmSensorErrorCountBackground
        {
            get { return __rpmSensorErrorCountBackground; }
            set { SetField(ref __rpmSensorErrorCountBackground, value, "rpmSensorErrorCountBackground"); }
        }

        public Brush flywheelToothCountBackground
        {
            get { return __flywheelToothCountBackground; }
            set { SetField(ref __flywheelToothCountBackground, value, "flywheelToothCountBackground"); }
        }

        public Brush porscheModelBackground
        {
            get { return __porscheModelBackground; }
            set { SetField(ref __porscheModelBackground, value, "porscheModelBackground"); }
        }

        /// <summary>
        /// This block-bodied setter behaves just like the one-line setters above: one SetField call
        /// and nothing else. The same holds for every property written this way down to
        /// codingPlugBackground.
        /// </summary>
        public Brush oxygenSensorBackground
        {
            get { return __oxygenSensorBackground; }
            set
            {
                SetField(ref __oxygenSensorBackground, value, "oxygenSensorBackground");
            }
        }


        public Brush nbo2DigitalBackground
        {
            get { return __nbo2DigitalBackground; }
            set
            {
                SetField(ref __nbo2DigitalBackground, value, "nbo2DigitalBackground");
            }
        }

        public Brush fqsSettingBackground
        {
            get { return __fqsSettingBackground; }
            set
            {
                SetField(ref __fqsSettingBackground, value, "fqsSettingBackground");
            }
        }


        /// <summary>
        /// Barometric and manifold pressure readouts each have their own brush, so recolouring one
        /// leaves the other unchanged.
        /// </summary>
        public Brush bapSensorBackground
        {
            get { return __bapSensorBackground; }
            set
            {
                SetField(ref __bapSensorBackground, value, "bapSensorBackground");
            }
        }

        public Brush mapSensorBackground
        {
            get { return __mapSensorBackground; }
            set
            {
                SetField(ref __mapSensorBackground, value, "mapSensorBackground");
            }
        }


        /// <summary>
        /// AFR and lambda have separate brushes and separate values. Nothing in this class converts
        /// between them, so a caller sets each to match.
        /// </summary>
        public Brush wb02AfrBackground
        {
            get { return __wb02AfrBackground; }
            set
            {
                SetField(ref __wb02AfrBackground, value, "wb02AfrBackground");
            }
        }

        public Brush wb02LambdaBackground
        {
            get { return __wb02LambdaBackground; }
            set
            {
                SetField(ref __wb02LambdaBackground, value, "wb02LambdaBackground");
            }
        }

        public Brush ignitionDwellBackground
        {
            get { return __ignitionDwellBackground; }
            set
            {
                SetField(ref __ignitionDwellBackground, value, "ignitionDwellBackground");
            }
        }



        public Brush injectionPulseWidthBackground
        {
            get { return __injectionPulseWidthBackground; }
            set
            {
                SetField(ref __injectionPulseWidthBackground, value, "injectionPulseWidthBackground");
            }
        }

        public Brush fuelPumpStatusBackground
        {
            get { return __fuelPumpStatusBackground; }
            set
            {
                SetField(ref __fuelPumpStatusBackground, value, "fuelPumpStatusBackground");
            }
        }


        /// <summary>
        /// A Brush created on a worker thread must be frozen before UI elements can use it. That
        /// applies to any brush assigned to these properties from outside the UI thread.
        /// </summary>
        public Brush chip24or28Background
        {
            get { return __chip24or28Background; }
            set
            {
                SetField(ref __chip24or28Background, value, "chip24or28Background");
            }
        }

        public Brush acStatusBackground
        {
            get { return __acStatusBackground; }
            set
            {
                SetField(ref __acStatusBackground, value, "acStatusBackground");
            }
        }


        public Brush codingPlugBackground
        {
            get { return __codingPlugBackground; }
            set
            {
                SetField(ref __codingPlugBackground, value, "codingPlugBackground");
            }
        }


        /// <summary>
        /// Descriptive text stored as given, independent of lastMapRelitivePressureDouble. Changing
        /// the number leaves this text as it was.
        /// </summary>
        public string mapRelitiveDescription
        {
            get { return _mapRelitiveDescription; }
            set { SetField(ref _mapRelitiveDescription, value, "mapRelitiveDescription"); }
        }


        public string engineTemperatureString
        {
            get { return _engineTemperatureString; }
            set { SetField(ref _engineTemperatureString, value, "engineTemperatureString"); }
        }




        /// <summary>
        /// Typed as Brush rather than Color, so it can be bound directly to a Foreground property,
        /// which expects a Brush. A Color value would need converting first.
        /// </summary>
        public Brush iacTextForgroundColor
        {
            get { return _iacTextForgroundColor; }
            set { SetField(ref _iacTextForgroundColor, value, "iacTextForgroundColor"); }
        }



        /// <summary>
        /// The aux voltage is kept as both text and a double, each updated only by its own setter.
        /// </summary>
        public string lastAuxVoltageString
        {
            get { return _lastAuxVoltageString; }
            set { SetField(ref _lastAuxVoltageString, value, "lastAuxVoltageString"); }
        }

        public double lastAuxVoltageDouble
        {
            get { return _lastAuxVoltageDouble; }
            set { SetField(ref _lastAuxVoltageDouble, value, "lastAuxVoltageDouble"); }
        }


        public string lastIcvPercentValueString
        {

            get { return _lastIcvPercentValueString; }
            set { SetField(ref _lastIcvPercentValueString, value, "lastIcvPercentValueString"); }
        }

        public double lastDmeIgnitionAdvanceDouble
        {
            get { return _lastDmeIgnitionAdvanceDouble; }
            set { SetField(ref _lastDmeIgnitionAdvanceDouble, value, "lastDmeIgnitionAdvanceDouble"); }
        }

        /// <summary>
        /// The ICV percent double sits apart from lastIcvPercentValueString. No range is enforced
        /// here, so values below 0 or above 100 are stored unchanged.
        /// </summary>
        public double lastIcvPercentValueDouble
        {
            get { return _lastIcvPercentValueDouble; }
            set { SetField(ref _lastIcvPercentValueDouble, value, "lastIcvPercentValueDouble"); }
        }

        /// <summary>
        /// No string partner is declared in this class. Anything that displays this value must
        /// format it itself.
        /// </summary>
        public double last5vSupplyValueDouble
        {
            get { return _last5vSupplyValueDouble; }
            set { SetField(ref _last5vSupplyValueDouble, value, "last5vSupplyValueDouble"); }
        }

        public string lastIgnitionPulseWidthMsString
        {

            get { return _lastIgnitionPulseWidthMsString; }
            set { SetField(ref _lastIgnitionPulseWidthMsString, value, "lastIgnitionPulseWidthMsString"); }
        }

        /// <summary>
        /// The pulse width double has no unit conversion here. A value written in milliseconds,
        /// such as 3.2, is stored as 3.2.
        /// </summary>
        public double lastIgnitionPulseWidthMsDouble
        {
            get { return _lastIgnitionPulseWidthMsDouble; }
            set { SetField(ref _lastIgnitionPulseWidthMsDouble, value, "lastIgnitionPulseWidthMsDouble"); }
        }

        public string lastWbo2AfrString
        {

            get { return _lastWbo2AfrString; }
            set { SetField(ref _lastWbo2AfrString, value, "lastWbo2AfrString"); }
        }

        /// <summary>
        /// Private, so WPF data binding, which resolves only public properties, cannot reach it.
        /// Code inside the window that sets it still goes through SetField with its name, just like
        /// the public properties.
        /// </summary>
        private double lastWb02AfrDouble
        {
            get { return _lastWb02AfrDouble; }
            set { SetField(ref _lastWb02AfrDouble, value, "lastWb02AfrDouble"); }
        }

        public string lastWb02LamdaString
        {

            get { return _lastWb02LamdaString; }
            set { SetField(ref _lastWb02LamdaString, value, "lastWb02LamdaString"); }
        }

        /// <summary>
        /// Also private, and kept apart from the public lastWb02LamdaString. Setting the double
        /// leaves that text unchanged.
        /// </summary>
        private double lastWb02LamdaDouble
        {
            get { return _lastWb02LamdaDouble; }
            set { SetField(ref _lastWb02LamdaDouble, value, "lastWb02LamdaDouble"); }
        }

        public string lastBapString
        {
            get { return _lastBapString; }
            set { SetField(ref _lastBapString, value, "lastBapString"); }
        }

        /// <summary>
        /// The barometric values are stored in one private string and five private doubles, each in
        /// its own field. Storing 101.3 in lastBarometricPressureKpaDouble does not set
        /// lastBarometricPressurePaDouble to 101300 or the bar values to 1.013. Each one must be
        /// written on its own.
        /// </summary>
        private string lastBarometricPressureKpaString
        {
            get { return _lastBarometricPressureKpaString; }
            set { SetField(ref _lastBarometricPressureKpaString, value, "lastBarometricPressureKpaString"); }
        }

        private double lastBarometricPressureKpaDouble
        {
            get { return _lastBarometricPressureKpaDouble; }
            set { SetField(ref _lastBarometricPressureKpaDouble, value, "lastBarometricPressureKpaDouble"); }
        }

        private double lastBarometricPressurePaDouble
        {
            get { return _lastBarometricPressurePaDouble; }
            set { SetField(ref _lastBarometricPressurePaDouble, value, "lastBarometricPressurePaDouble"); }
        }

        private double lastBarometricPressureDouble
        {
            get { return _lastBarometricPressureDouble; }
            set { SetField(ref _lastBarometricPressureDouble, value, "lastBarometricPressureDouble"); }
        }


        private double lastBarometricPressureBarDouble
        {
            get { return _lastBarometricPressureBarDouble; }
            set { SetField(ref _lastBarometricPressureBarDouble, value, "lastBarometricPressureBarDouble"); }
        }

        private double lastBarometricPressureBar
        {
            get { return _lastBarometricPressureBar; }
            set { SetField(ref _lastBarometricPressureBar, value, "lastBarometricPressureBar"); }
        }

        /// <summary>
        /// The backing field is _lastFlywheeRpmErrorCountString, but the literal passed to SetField
        /// is the property's own name. That property name is what binding paths use.
        /// </summary>
        public string lastFlywheelRpmErrorCountString
        {

            get { return _lastFlywheeRpmErrorCountString; }
            set { SetField(ref _lastFlywheeRpmErrorCountString, value, "lastFlywheelRpmErrorCountString"); }
        }

        public double lastFlywheelRpmErrorCountDouble
        {
            get { return _lastFlywheelRpmErrorCountDouble; }
            set { SetField(ref _lastFlywheelRpmErrorCountDouble, value, "lastFlywheelRpmErrorCountDouble"); }
        }


        /// <summary>
        /// Foreground and background for this readout are two independent brushes. A caller can
        /// change text colour and fill separately or together.
        /// </summary>
        public Brush flywheelRpmErrorCountForeground
        {
            get { return _flywheelRpmErrorCountForeground; }
            set { SetField(ref _flywheelRpmErrorCountForeground, value, "flywheelRpmErrorCountForeground"); }
        }

        public Brush flywheelRpmErrorCountBackground
        {
            get { return _flywheelRpmErrorCountBackground; }
            set { SetField(ref _flywheelRpmErrorCountBackground, value, "flywheelRpmErrorCountBackground"); }
        }

        public string lastFlywheelMarkErrorCountString
        {

            get { return _lastFlywheelMarkErrorCountString; }
            set { SetField(ref _lastFlywheelMarkErrorCountString, value, "lastFlywheelMarkErrorCountString"); }
        }

        public double lastFlywheelMarkErrorCountDouble
        {
            get { return _lastFlywheelMarkErrorCountDouble; }
            set { SetField(ref _lastFlywheelMarkErrorCountDouble, value, "lastFlywheelMarkErrorCountDouble"); }
        }

        /// <summary>
        /// Mark and rpm increments each come as a double and a string. As elsewhere, only the
        /// member that is set changes.
        /// </summary>
        public double lastFlywheelMarkIncrementDouble
        {
            get { return _lastFlywheelMarkIncrementDouble; }
            set { SetField(ref _lastFlywheelMarkIncrementDouble, value, "lastFlywheelMarkIncrementDouble"); }
        }

        public string lastFlywheelMarkIncrementString
        {

            get { return _lastFlywheelMarkIncrementString; }
            set { SetField(ref _lastFlywheelMarkIncrementString, value, "lastFlywheelMarkIncrementString"); }
        }


        public double lastFlywheelRpmIncrementDouble
        {
            get { return _lastFlywheelRpmIncrementDouble; }
            set { SetField(ref _lastFlywheelRpmIncrementDouble, value, "lastFlywheelRpmIncrementDouble"); }
        }

        public string lastFlywheelRpmIncrementString
        {

            get { return _lastFlywheelRpmIncrementString; }
            set { SetField(ref _lastFlywheelRpmIncrementString, value, "lastFlywheelRpmIncrementString"); }
        }

        public Brush flywheelMarkErrorCountForeground
        {
            get { return _flywheelMarkErrorCountForeground; }
            set { SetField(ref _flywheelMarkErrorCountForeground, value, "flywheelMarkErrorCountForeground"); }
        }

        public Brush flywheelMarkErrorCountBackground
        {
            get { return _flywheelMarkErrorCountBackground; }
            set { SetField(ref _flywheelMarkErrorCountBackground, value, "flywheelMarkErrorCountBackground"); }
        }

        /// <summary>
        /// These status strings have no numeric twin. They are stored exactly as supplied,
        /// including empty strings.
        /// </summary>
        public string lastCodingPlugStatusString
        {

            get { return _lastCodingPlugStatusString; }
            set { SetField(ref _lastCodingPlugStatusString, value, "lastCodingPlugStatusString"); }
        }


        public string lastAcStatusString
        {

            get { return _lastAcStatusString; }
            set { SetField(ref _lastAcStatusString, value, "lastAcStatusString"); }
        }


        public string lastAltimeterCheckboxString
        {

            get { return _lastAltimeterCheckboxString; }
            set { SetField(ref _lastAltimeterCheckboxString, value, "lastAltimeterCheckboxString"); }
        }


        public string lastDmeResetCountString
        {

            get { return _lastDmeResetCountString; }
            set { SetField(ref _lastDmeResetCountString, value, "lastDmeResetCountString"); }
        }


        public string lastdmeProgramSettingString
        {

            get { return _lastdmeProgramSettingString; }
            set { SetField(ref _lastdmeProgramSettingString, value, "lastdmeProgramSettingString"); }
        }



        public string lastFuelPumpStatusString
        {

            get { return _lastFuelPumpStatusString; }
            set { SetField(ref _lastFuelPumpStatusString, value, "lastFuelPumpStatusString"); }
        }

        public string lastFqsSettingString
        {

            get { return _lastFqsSettingString; }
            set { SetField(ref _lastFqsSettingString, value, "lastFqsSettingString"); }
        }

        /// <summary>
        /// The FQS value is held as a double alongside lastFqsSettingString. Writing 4 here leaves
        /// the string untouched.
        /// </summary>
        public double lastFqsSettingDouble
        {
            get { return _lastFqsSettingDouble; }
            set { SetField(ref _lastFqsSettingDouble, value, "lastFqsSettingDouble"); }
        }

        /// <summary>
        /// Despite the name, this holds a string, not a number. Callers must format the voltage
        /// before assigning it.
        /// </summary>
        public string lastEctVolts
        {
            get { return _lastEctVolts; }
            set { SetField(ref _lastEctVolts, value, "lastEctVolts"); }
        }

        /// <summary>
        /// Relative and absolute manifold pressure and the sensor volts are three independent
        /// doubles. Setting the absolute value does not recompute the relative one from
        /// lastBarometricPressureKpaDouble.
        /// </summary>
        public double lastMapRelitivePressureDouble
        {
            get { return _lastMapRelitivePressureDouble; }
            set { SetField(ref _lastMapRelitivePressureDouble, value, "lastMapRelitivePressureDouble"); }
        }

        public double lastMapAbsolutePressureDouble
        {
            get { return _lastMapAbsolutePressureDouble; }
            set { SetField(ref _lastMapAbsolutePressureDouble, value, "lastMapAbsolutePressureDouble"); }
        }

        public double lastMapPressureVoltsDouble
        {
            get { return _lastMapPressureVoltsDouble; }
            set { SetField(ref _lastMapPressureVoltsDouble, value, "lastMapPressureVoltsDouble"); }
        }


        /// <summary>
        /// The model text, the tooth count text and the tooth count double are independent fields.
        /// Setting the count double to 132 does not change the count string.
        /// </summary>
        public string lastFlywheelPorscheModelString
        {
            get { return _lastFlywheelPorscheModelString; }
            set { SetField(ref _lastFlywheelPorscheModelString, value, "lastFlywheelPorscheModelString"); }
        }

        public string lastFlywheelToothCountString
        {
            get { return _lastFlywheelToothCountString; }
            set { SetField(ref _lastFlywheelToothCountString, value, "lastFlywheelToothCountString"); }
        }

        public double lastFlywheelToothCountDouble
        {
            get { return _lastFlywheelToothCountDouble; }
            set { SetField(ref _lastFlywheelToothCountDouble, value, "lastFlywheelToothCountDouble"); }
        }

        /// <summary>
        /// The last readout property. Its string is stored as given, and no numeric counterpart is
        /// declared in this class.
        /// </summary>
        public string lastMafAirflowGsString
        {
            get { return _lastMafAirflowGsString; }
            set { SetField(ref _lastMafAirflowGsString, value, "lastMafAirflowGsString"); }
        }


    }





}
