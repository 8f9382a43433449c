/*
 * Holds the window's bindable state and loads the display units chosen in the application
 * settings. Most members are public properties that pair a backing field with a setter that goes
 * through SetField. They cover sensor readings (often as a display string and a double), status
 * brushes, unit radio flags, gauge needle angles and gauge scale labels. LoadUnitDefaults reads
 * one setting per measured quantity, parses it case-insensitively into that quantity's unit enum,
 * and falls back to a default unit if parsing throws. It then sets the matching flag to true and,
 * for most quantities, a unit label string. The temperature loader also refreshes the gauge scale
 * labels, which depend on the unit it has just stored.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Media;

namespace PriraVex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
        : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Many readings below come as a string property and a double property with separate
        /// backing fields. These setters write only their own field, so code that refreshes a
        /// reading has to set both for the text and the numeric value to agree.
        /// </summary>
        public string lastMafIatAuxVoltsString
        {
            get
            {
                return _lastMafIatAuxVoltsString;
            }
            set
            {
                // The third argument is the property's own name as a string literal. The compiler
                // does not tie it to the property as nameof would, so renaming a property means
                // editing this string by hand.
                SetField(ref _lastMafIatAuxVoltsString, value, "lastMafIatAuxVoltsString");
            }
        }
        public double lastMafIatAuxVoltsDouble
        {
            get => _lastMafIatAuxVoltsDouble;
            set => SetField(ref _lastMafIatAuxVoltsDouble, value, "lastMafIatAuxVoltsDouble");
        }
        /// <summary>
        /// The backing field is _lastAfsVolts, whose name does not follow the property's. The
        /// string passed to SetField is the property name, not the field name.
        /// </summary>
        public string lastAfsAirflowVoltsString
        {
            get
            {
                return _lastAfsVolts;
            }
            set
            {
                SetField(ref _lastAfsVolts, value, "lastAfsAirflowVoltsString");
            }
        }
        public double lastAfsAirflowVoltsDouble
        {
            get => _lastAfsAirflowVoltsDouble;
            set => SetField(ref _lastAfsAirflowVoltsDouble, value, "lastAfsAirflowVoltsDouble");
        }
        /// <summary>
        /// Only a string form of the simulated AFS voltage exists here; no double property writes
        /// _lastSimulatedAfsVolts.
        /// </summary>
        public string lastSimulatedAfsVolts
        {
            get
            {
                return _lastSimulatedAfsVolts;
            }
            set
            {
                SetField(ref _lastSimulatedAfsVolts, value, "lastSimulatedAfsVolts");
            }
        }
        /// <summary>
        /// This is a separate field from lastInjPulseValueString further down. Setting one leaves
        /// the other unchanged.
        /// </summary>
        public string lastInjectionPulseWidthMs
        {
            get
            {
                return _lastInjectionPulseWidthMs;
            }
            set
            {
                SetField(ref _lastInjectionPulseWidthMs, value, "lastInjectionPulseWidthMs");
            }
        }        
        /// <summary>
        /// Holds a Brush reference for the NBO2 digital readout. Assigning a new brush replaces the
        /// reference; it does not change the colour of the old one.
        /// </summary>
        public Brush nbo2DigitalForeground
        {
            get { return _nbo2DigitalForeground; }
            set { SetField(ref _nbo2DigitalForeground, value, "nbo2DigitalForeground"); }
        }
        /// <summary>
        /// Backed by _lastNbo2DigitalStatus. The property name passed to SetField carries the extra
        /// "String" suffix that the field lacks.
        /// </summary>
        public string lastNbo2DigitalStatusString
        {
            get { return _lastNbo2DigitalStatus; }
            set { SetField(ref _lastNbo2DigitalStatus, value, "lastNbo2DigitalStatusString"); }
        }
        /// <summary>
        /// LoadDefaultTempatureUnits writes a bare "F" or "C" here. The symbol form with a degree
        /// sign goes into temperatureUnitsDegreesString instead.
        /// </summary>
        public string temperatureUnitsString
        {
            get { return _temperatureUnitsString; }
            set { SetField(ref _temperatureUnitsString, value, "temperatureUnitsString"); }
        }
        /// <summary>
        /// UpdateTempatureGuageScaleUnits sets this to "°C" or "°F". It uses "°F" for any unit
        /// other than C or F as well.
        /// </summary>
        public string temperatureUnitsDegreesString
        {
            get { return _temperatureUnitsDegreesString; }
            set { SetField(ref _temperatureUnitsDegreesString, value, "temperatureUnitsDegreesString"); }
        }
        /// <summary>
        /// The loaders below do not write this property. They write unitsMapPressureString and
        /// unitsBapPressureString for the MAP and BAP labels.
        /// </summary>
        public string pressureUnits
        {
            get { return _pressureUnits; }
            set { SetField(ref _pressureUnits, value, "pressureUnits"); }
        }
        public double lastAfmAirTempSimulatedVoltsDouble
        {
            get { return _lastAfmAirTempSimulatedVoltsDouble; }
            set { SetField(ref _lastAfmAirTempSimulatedVoltsDouble, value, "lastAfmAirTempSimulatedVoltsDouble"); }
        }
        /// <summary>
        /// Backed by _lasAfmAirTempSimulatedVoltsString, which pairs with
        /// lastAfmAirTempSimulatedVoltsDouble above.
        /// </summary>
        public string lastAfmAirTempSimulatedVoltsString
        {
            get { return _lasAfmAirTempSimulatedVoltsString; }
            set { SetField(ref _lasAfmAirTempSimulatedVoltsString, value, "lastAfmAirTempSimulatedVoltsString"); }
        }
        public string lastIatDegreesString
        {
            get { return _lastIatDegreesString; }
            set { SetField(ref _lastIatDegreesString, value, "lastIatDegreesString"); }
        }
        /// <summary>
        /// Celsius and Fahrenheit are kept in two independent doubles. Nothing in these setters
        /// converts one into the other, so whoever sets one decides whether to set the other.
        /// </summary>
        public double lastIatDegreesCelsiusDouble
        {
            get { return _lastIatDegreeCelsiusDouble; }
            set { SetField(ref _lastIatDegreeCelsiusDouble, value, "lastIatDegreesCelsiusDouble"); }
        }
        public double lastIatDegreesFahrenheitDouble
        {
            get { return _lastIatDegreesFahrenheitDouble; }
            set { SetField(ref _lastIatDegreesFahrenheitDouble, value, "lastIatDegreesFahrenheitDouble"); }
        }
        /// <summary>
        /// The name string matches the property's singular "Degree" spelling, so it differs from
        /// the Fahrenheit sibling's "Degrees".
        /// </summary>
        public double lastMafIatDegreeCelsiusDouble
        {
            get { return _lastMafIatDegreeCelsiusDouble; }
            set { SetField(ref _lastMafIatDegreeCelsiusDouble, value, "lastMafIatDegreeCelsiusDouble"); }
        }
        public double lastMafIatDegreesFahrenheitDouble
        {
            get { return _lastMafIatDegreesFahrenheitDouble; }
            set { SetField(ref _lastMafIatDegreesFahrenheitDouble, value, "lastMafIatDegreesFahrenheitDouble"); }
        }
        /// <summary>
        /// The unit flags from here to unitsBapPaIsChecked are set to true by the Load methods for
        /// the unit read from settings. None of those methods sets a flag to false, so a flag that
        /// is already true stays true.
        /// </summary>
        public bool unitsAltitudeFeetIsChecked
        {
            get { return _unitsAltitudeFeetIsChecked; }
            set { SetField(ref _unitsAltitudeFeetIsChecked, value, "unitsAltitudeFeetIsChecked"); }
        }
        public bool unitsAltitudeMetersIsChecked
        {
            get { return _unitsAltitudeMetersIsChecked; }
            set { SetField(ref _unitsAltitudeMetersIsChecked, value, "unitsAltitudeMetersIsChecked"); }
        }
        /// <summary>
        /// The temperature flags are set by LoadDefaultTempatureUnits: Fahrenheit for F, and
        /// Fahrenheit again when parsing fails.
        /// </summary>
        public bool unitsFahrenheitIsChecked
        {
            get { return _unitsFahrenheitIsChecked; }
            set { SetField(ref _unitsFahrenheitIsChecked, value, "unitsFahrenheitIsChecked"); }
        }
        public bool unitsCelsiusIsChecked
        {
            get { return _unitsCelsiusIsChecked; }
            set { SetField(ref _unitsCelsiusIsChecked, value, "unitsCelsiusIsChecked"); }
        }
        /// <summary>
        /// Volume flow flags are set by LoadAirflowVolumeUnits. unitsCm3mIsChecked corresponds to
        /// VolumeUnits.m3min.
        /// </summary>
        public bool unitsCfmIsChecked
        {
            get { return _unitsCfmIsChecked; }
            set { SetField(ref _unitsCfmIsChecked, value, "unitsCfmIsChecked"); }
        }
        public bool unitsCm3mIsChecked
        {
            get { return _unitsCm3mIsChecked; }
            set { SetField(ref _unitsCm3mIsChecked, value, "unitsCm3mIsChecked"); }
        }
        /// <summary>
        /// Mass flow flags are set by LoadAirflowDensityUnits: g/s for DensityUnits.gs, for any
        /// unmatched value and when parsing fails.
        /// </summary>
        public bool unitsGsIsChecked
        {
            get { return _unitsGsIsChecked; }
            set { SetField(ref _unitsGsIsChecked, value, "unitsGsIsChecked"); }
        }
        public bool unitsLbMinIsChecked
        {
            get { return _unitsLbMinIsChecked; }
            set { SetField(ref _unitsLbMinIsChecked, value, "unitsLbMinIsChecked"); }
        }
        /// <summary>
        /// MAP, fuel pressure and BAP each have a PSI, BAR and Pa flag. Each triple is driven by
        /// its own PressureUnits field and loader.
        /// </summary>
        public bool unitsMapPsiIsChecked
        {
            get { return _unitsMapPsiIsChecked; }
            set { SetField(ref _unitsMapPsiIsChecked, value, "unitsMapPsiIsChecked"); }
        }
        public bool unitsMapBarIsChecked
        {
            get { return _unitsMapBarIsChecked; }
            set { SetField(ref _unitsMapBarIsChecked, value, "unitsMapBarIsChecked"); }
        }
        public bool unitsMapPaIsChecked
        {
            get { return _unitsMapPaIsChecked; }
            set { SetField(ref _unitsMapPaIsChecked, value, "unitsMapPaIsChecked"); }
        }
        public bool unitsFuelPressurePsiIsChecked
        {
            get { return _unitsFuelPressurePsiIsChecked; }
            set { SetField(ref _unitsFuelPressurePsiIsChecked, value, "unitsFuelPressurePsiIsChecked"); }
        }
        public bool unitsFuelPressureBarIsChecked
        {
            get { return _unitsFuelPressureBarIsChecked; }
            set { SetField(ref _unitsFuelPressureBarIsChecked, value, "unitsFuelPressureBarIsChecked"); }
        }
        public bool unitsFuelPressurePaIsChecked
        {
            get { return _unitsFuelPressurePaIsChecked; }
            set { SetField(ref _unitsFuelPressurePaIsChecked, value, "unitsFuelPressurePaIsChecked"); }
        }
        public bool unitsBapPsiIsChecked
        {
            get { return _unitsBapPsiIsChecked; }
            set { SetField(ref _unitsBapPsiIsChecked, value, "unitsBapPsiIsChecked"); }
        }
        public bool unitsBapBarIsChecked
        {
            get { return _unitsBapBarIsChecked; }
            set { SetField(ref _unitsBapBarIsChecked, value, "unitsBapBarIsChecked"); }
        }
        public bool unitsBapPaIsChecked
        {
            get { return _unitsBapPaIsChecked; }
            set { SetField(ref _unitsBapPaIsChecked, value, "unitsBapPaIsChecked"); }
        }
        public string lastNbo2VoltsString
        {
            get { return _lastNbo2VoltsString; }
            set { SetField(ref _lastNbo2VoltsString, value, "lastNbo2VoltsString"); }
        }
        /// <summary>
        /// The backing field is _lastAfmAirTempVoltsString, while the double partner below uses
        /// _lastAirTempVoltsString-style naming without "Afm".
        /// </summary>
        public string lastAirTempVoltsString
        {
            get { return _lastAfmAirTempVoltsString; }
            set { SetField(ref _lastAfmAirTempVoltsString, value, "lastAirTempVoltsString"); }
        }
        public double lastAirTempVoltsDouble
        {
            get { return _lastAirTempVoltsDouble; }
            set { SetField(ref _lastAirTempVoltsDouble, value, "lastAirTempVoltsDouble"); }
        }
        public string lastEctDegreesString
        {
            get { return _lastEctDegreesString; }
            set { SetField(ref _lastEctDegreesString, value, "lastEctDegreesString"); }
        }
        public double lastEctCelsiusDouble
        {
            get { return _lastEctCelsiusDouble; }
            set { SetField(ref _lastEctCelsiusDouble, value, "lastEctCelsiusDouble"); }
        }
        /// <summary>
        /// This property starts with a capital L, and the literal matches it, so a binding must use
        /// "LastEctFahrenheitDouble" with that capital.
        /// </summary>
        public double LastEctFahrenheitDouble
        {
            get { return _lastEctFahrenheitDouble; }
            set { SetField(ref _lastEctFahrenheitDouble, value, "LastEctFahrenheitDouble"); }
        }
        public string lastDmeSupplyVoltageString
        {
            get { return _lastDmeSupplyVoltageString; }
            set { SetField(ref _lastDmeSupplyVoltageString, value, "lastDmeSupplyVoltageString"); }
        }
        /// <summary>
        /// The DME supply voltage as a double, paired with the string form above. The setter stores
        /// it as given, with no range check.
        /// </summary>
        public double lastDmeSupplyVoltageDouble
        {
            get { return _lastDmeSupplyVoltageDouble; }
            set { SetField(ref _lastDmeSupplyVoltageDouble, value, "lastDmeSupplyVoltageDouble"); }
        }
        /// <summary>
        /// Firmware version, hardware compatibility revision and vehicle model are plain strings
        /// stored unchanged. This file does not parse or check them.
        /// </summary>
        public string firmwareVersion
        {
            get { return _firmwareVersion; }
            set { SetField(ref _firmwareVersion, value, "firmwareVersion"); }
        }
        public string hardwareCompatibilityRevision
        {
            get { return _hardwareCompatibilityRevision; }
            set { SetField(ref _hardwareCompatibilityRevision, value, "hardwareCompatibilityRevision"); }
        }
        /// <summary>
        /// The property name keeps the spelling "vehical", and bindings have to use it that way.
        /// </summary>
        public string vehicalModel
        {
            get { return _vehicalModel; }
            set { SetField(ref _vehicalModel, value, "vehicalModel"); }
        }
        public string lastFlywheelMarkRpmValueString
        {
            get { return _lastFlywheelMarkRpmValueString; }
            set { SetField(ref _lastFlywheelMarkRpmValueString, value, "lastFlywheelMarkRpmValueString"); }
        }
        public string lastRpmValueString
        {
            get { return _lastRpmValueString; }
            set { SetField(ref _lastRpmValueString, value, "lastRpmValueString"); }
        }
        public string lastNbo2ValueString
        {
            get { return _lastNbo2ValueString; }
            set { SetField(ref _lastNbo2ValueString, value, "lastNbo2ValueString"); }
        }
        public string lastInjPulseValueString
        {
            get { return _lastInjPulseValueString; }
            set { SetField(ref _lastInjPulseValueString, value, "lastInjPulseValueString"); }
        }
        /// <summary>
        /// Flywheel-mark RPM and RPM are kept as separate string and double pairs. Setting one pair
        /// does not touch the other.
        /// </summary>
        public double lastFlywheelMarkRpmValueDouble
        {
            get { return _lastFlywheelMarkRpmValueDouble; }
            set { SetField(ref _lastFlywheelMarkRpmValueDouble, value, "lastFlywheelMarkRpmValueDouble"); }
        }
        public double lastRpmValueDouble
        {
            get { return _lastRpmValueDouble; }
            set { SetField(ref _lastRpmValueDouble, value, "lastRpmValueDouble"); }
        }
        /// <summary>
        /// The MAF airflow in g/s is stored as given. Nothing here converts it into the lb/min unit
        /// that LoadAirflowDensityUnits can select.
        /// </summary>
        public double lastMafAirflowGsValueDouble
        {
            get { return _lastMafAirflowGsValueDouble; }
            set { SetField(ref _lastMafAirflowGsValueDouble, value, "lastMafAirflowGsValueDouble"); }
        }
        /// <summary>
        /// The backing fields use "Voltage" where the property names use "Volts". The SetField
        /// string follows the property name.
        /// </summary>
        public string lastAfmVoltsSimulatedValueString
        {
            get { return _lastAfmVoltageSimulatedValueString; }
            set { SetField(ref _lastAfmVoltageSimulatedValueString, value, "lastAfmVoltsSimulatedValueString"); }
        }
        public double lastAfmVoltsSimulatedValueDouble
        {
            get => _lastAfmVoltageSimulatedValueDouble;
            set => SetField(ref _lastAfmVoltageSimulatedValueDouble, value, "lastAfmVoltsSimulatedValueDouble");
        }
        public string lastAirflowVoltsString
        {
            get { return _lastAirflowVoltsString; }
            set { SetField(ref _lastAirflowVoltsString, value, "lastAirflowVoltsString"); }
        }
        /// <summary>
        /// Backed by _lastAfmAirflowVoltsDouble. Its string counterpart lastAirflowVoltsString uses
        /// a different naming pattern without "Afm".
        /// </summary>
        public double lastAfmAirflowVoltsDouble
        {
            get => _lastAfmAirflowVoltsDouble;
            set => SetField(ref _lastAfmAirflowVoltsDouble, value, "lastAfmAirflowVoltsDouble");
        }
        public double lastNbo2ValueDouble
        {
            get { return _lastNbo2ValueDouble; }
            set { SetField(ref _lastNbo2ValueDouble, value, "lastNbo2ValueDouble"); }
        }
        public double lastInjPulseValueDouble
        {
            get { return _lastInjPulseValueDouble; }
            set { SetField(ref _lastInjPulseValueDouble, value, "lastInjPulseValueDouble"); }
        }
        /// <summary>
        /// The OBD and USB status brushes follow the same pattern. Assigning a brush replaces the
        /// stored reference and goes through SetField like the other properties.
        /// </summary>
        public Brush obdStatusRectangleBrush
        {
            get { return _obdStatusRectangleBrush; }
            set { SetField(ref _obdStatusRectangleBrush, value, "obdStatusRectangleBrush"); }
        }
        public Brush usbStatusRectangleBrush
        {
            get { return _usbStatusRectangleBrush; }
            set { SetField(ref _usbStatusRectangleBrush, value, "usbStatusRectangleBrush"); }
        }
        /// <summary>
        /// Gauge needle angles are doubles stored exactly as given. Nothing here clamps them to the
        /// gauge's sweep, so the code that sets them must keep them in range.
        /// </summary>
        public double lastCoolantGuageAngle
        {
            get => _lastCoolantGuageAngle;
            set => SetField(ref _lastCoolantGuageAngle, value, "lastCoolantGuageAngle");
        }
        /// <summary>
        /// UpdateTempatureGuageScaleUnits fills the coolant scale label strings. For example, with
        /// C selected these are "40", "80", "100" and "120", and with F they are "100", "180",
        /// "220" and "250".
        /// </summary>
        public string CoolantGuageLowValue
        {
            get { return _CoolantGuageLowValue; }
            set { SetField(ref _CoolantGuageLowValue, value, "CoolantGuageLowValue"); }
        }
        public string CoolantGuageLowMidValue
        {
            get { return _CoolantGuageLowMidValue; }
            set { SetField(ref _CoolantGuageLowMidValue, value, "CoolantGuageLowMidValue"); }
        }
        public string CoolantGuageMidLowValue
        {
            get { return _CoolantGuageMidLowValue; }
            set { SetField(ref _CoolantGuageMidLowValue, value, "CoolantGuageMidLowValue"); }
        }
        public string CoolantGuageHighValue
        {
            get { return _CoolantGuageHighValue; }
            set { SetField(ref _CoolantGuageHighValue, value, "CoolantGuageHighValue"); }
        }
        /// <summary>
        /// The cylinder head scale has three labels. With C they are "40", "170" and "300", and
        /// with F they are "100", "350" and "600".
        /// </summary>
        public string CylHeadTempGuageLowValue
        {
            get { return _CylHeadTempGuageLowValue; }
            set { SetField(ref _CylHeadTempGuageLowValue, value, "CylHeadTempGuageLowValue"); }
        }
        public string CylHeadTempGuageMidLowValue
        {
            get { return _CylHeadTempGuageMidLowValue; }
            set { SetField(ref _CylHeadTempGuageMidLowValue, value, "CylHeadTempGuageMidLowValue"); }
        }
        public string CylHeadTempGuageHighValue
        {
            get { return _CylHeadTempGuageHighValue; }
            set { SetField(ref _CylHeadTempGuageHighValue, value, "CylHeadTempGuageHighValue"); }
        }
        /// <summary>
        /// The intake air temperature needle angle, stored unclamped like the other angles.
        /// </summary>
        public double lastIntakeAirTempGuageAngle
        {
            get => _lastIntakeAirTempGuageAngle;
            set => SetField(ref _lastIntakeAirTempGuageAngle, value, "lastIntakeAirTempGuageAngle");
        }        
        /// <summary>
        /// The intake air scale labels start at "-40" in both units. The middle and high labels
        /// change: "12" and "64" for C, "55" and "150" for F.
        /// </summary>
        public string IntakeAirTempGuageLowValue
        {
            get { return _IntakeAirTempGuageLowValue; }
            set { SetField(ref _IntakeAirTempGuageLowValue, value, "IntakeAirTempGuageLowValue"); }
        }
        public string IntakeAirTempGuageMidLowValue
        {
            get { return _IntakeAirTempGuageMidLowValue; }
            set { SetField(ref _IntakeAirTempGuageMidLowValue, value, "IntakeAirTempGuageMidLowValue"); }
        }
        public string IntakeAirTempGuageHighValue
        {
            get { return _IntakeAirTempGuageHighValue; }
            set { SetField(ref _IntakeAirTempGuageHighValue, value, "IntakeAirTempGuageHighValue"); }
        }
        /// <summary>
        /// The voltage, RPM and NBO2 needle angles are plain doubles. Their values are computed
        /// elsewhere and only stored here.
        /// </summary>
        public double lastVoltGuageAngle
        {
            get => _lastVoltGuageAngle;
            set => SetField(ref _lastVoltGuageAngle, value, "lastVoltGuageAngle");
        }
        public double lastRpmGuageAngle
        {
            get => _lastRpmGuageAngle;
            set => SetField(ref _lastRpmGuageAngle, value, "lastRpmGuageAngle");
        }
        public double lastNbo2GuageAngle
        {
            get => _lastNbo2GuageAngle;
            set => SetField(ref _lastNbo2GuageAngle, value, "lastNbo2GuageAngle");
        }
        /// <summary>
        /// These two are private by default and do not go through SetField, so changing them raises
        /// no change notification. Whichever branch runs, the setter ends by storing the given
        /// value, zero included.
        /// </summary>
        uint RankAuxVolts {
            get => _RankAuxVolts;
            set {
                if(value > 0)
                    _RankAuxVolts = value;
                _RankAuxVolts = value;
            }
        }
        /// <summary>
        /// This follows the same rule as RankAuxVolts: no notification is raised, and any uint,
        /// zero included, is stored in _RankAuxVpwm.
        /// </summary>
        uint RankAuxVpwm {
            get => _RankAuxVpwm;
            set {
                if(value == 0)
                    _RankAuxVpwm = value;
                _RankAuxVpwm = value;
            }
        }
        

        #region Settings
        /// <summary>
        /// Each loader reads a different setting and writes a different set of fields. None of them
        /// reads what another writes, so their order here does not change the result.
        /// </summary>
        void LoadUnitDefaults()
        {
            LoadFuelPressureUnits();
            LoadDefaultAltitudeUnits();
            LoadDefaultTempatureUnits();
            LoadMapUnits();
            LoadBapUnits();
            LoadAirflowVolumeUnits();
            LoadAirflowDensityUnits();
        }
        void LoadFuelPressureUnits()
        {
            try
            {
                // The third argument to Enum.Parse makes the match case-insensitive, so a setting
                // of "bar" gives PressureUnits.BAR. A null, empty or unknown name throws, and the
                // catch below takes every exception.
                fuelPressureUnits = (PressureUnits)Enum.Parse(typeof(PressureUnits), PriraVex_Application.Properties.Settings.Default.UnitsFuelPressure, true);
            }
            catch
            {
                // PSI is the fallback unit whenever the setting cannot be parsed.
                fuelPressureUnits = PressureUnits.PSI;
            }
            // Enum.Parse also accepts a numeric string, so a number that names no member parses
            // without throwing. That value then lands in the default branch and the PSI flag is
            // set.
            switch (fuelPressureUnits)
            {
                case PressureUnits.PSI:
                    unitsFuelPressurePsiIsChecked = true;                   
                    break;
                case PressureUnits.BAR:
                    unitsFuelPressureBarIsChecked = true;                    
                    break;
                case PressureUnits.Pa:
                    unitsFuelPressurePaIsChecked = true;                    
                    break;
                default:
                    unitsFuelPressurePsiIsChecked = true;                    
                    break;
            }
        }

        void LoadMapUnits()
        {
            try
            {
                // The same case-insensitive parse and fallback as for fuel pressure, applied to
                // the MAP setting.
                mapPressureUnits = (PressureUnits)Enum.Parse(typeof(PressureUnits), PriraVex_Application.Properties.Settings.Default.UnitsMapPressure, true);                
            }
            catch
            {
                mapPressureUnits = PressureUnits.PSI;
            }
            // Unlike the fuel pressure loader, this one also sets unitsMapPressureString. The
            // label text follows the chosen unit, for example "Pa" for PressureUnits.Pa.
            switch (mapPressureUnits)
            {
                case PressureUnits.PSI:
                    unitsMapPsiIsChecked = true;
                    unitsMapPressureString = "PSI";
                    break;
                case PressureUnits.BAR:
                    unitsMapBarIsChecked = true;
                    unitsMapPressureString = "BAR";
                    break;
                case PressureUnits.Pa:
                    unitsMapPaIsChecked = true;
                    unitsMapPressureString = "Pa";
                    break;
                default:
                    unitsMapPsiIsChecked = true;
                    unitsMapPressureString = "PSI";
                    break;
            }
        }
        void LoadBapUnits()
        {
            try
            {                
                // The BAP setting goes through the same parse and PSI fallback, and its own flags
                // and unitsBapPressureString are set in the same way as for MAP.
                bapPressureUnits = (PressureUnits)Enum.Parse(typeof(PressureUnits), PriraVex_Application.Properties.Settings.Default.UnitsBapPressure, true);
            }
            catch
            {
                bapPressureUnits = PressureUnits.PSI;
            }
            switch (bapPressureUnits)
            {
                case PressureUnits.PSI:
                    unitsBapPsiIsChecked = true;
                    unitsBapPressureString = "PSI";
                    break;
                case PressureUnits.BAR:
                    unitsBapBarIsChecked = true;
                    unitsBapPressureString = "BAR";
                    break;
                case PressureUnits.Pa:
                    unitsBapPaIsChecked = true;
                    unitsBapPressureString = "Pa";
                    break;
                default:
                    unitsBapPsiIsChecked = true;
                    unitsBapPressureString = "PSI";
                    break;
            }
        }
        void LoadAirflowDensityUnits()
        {
            try
            {
                // The airflow density setting is parsed case-insensitively, so "LBMIN" gives
                // DensityUnits.lbMin. If the parse throws, gs is used.
                airflowDensityUnits = (DensityUnits)Enum.Parse(typeof(DensityUnits), PriraVex_Application.Properties.Settings.Default.UnitsAirFlowDensity, true);
            }
            catch
            {
                airflowDensityUnits = DensityUnits.gs;
            }
            switch (airflowDensityUnits)
            {
                case DensityUnits.gs:
                    unitsGsIsChecked = true;                    
                    airflowDensityUnitsString = "g/s";
                    break;
                case DensityUnits.lbMin:
                    unitsLbMinIsChecked = true;                    
                    airflowDensityUnitsString = "lb/min";
                    break;
                // In the default branch only the g/s flag is set. airflowDensityUnitsString keeps
                // whatever value it had before.
                default:
                    unitsGsIsChecked = true;                    
                    break;
            }

        }
        void LoadAirflowVolumeUnits()
        {
            try
            {
                // If parsing fails, CFM is used. The cases below also set
                // airflowVolumeUnitsString, with "m3/min" for m3min and "CFM" otherwise.
                airflowVolumeUnits = (VolumeUnits)Enum.Parse(typeof(VolumeUnits), PriraVex_Application.Properties.Settings.Default.UnitsAirFlowVolume, true);
            }
            catch
            {
                airflowVolumeUnits = VolumeUnits.CFM;
            }
            switch (airflowVolumeUnits)
            {
                case VolumeUnits.m3min:
                    unitsCm3mIsChecked = true;                    
                    airflowVolumeUnitsString = "m3/min";
                    break;
                case VolumeUnits.CFM:                    
                    unitsCfmIsChecked = true;
                    airflowVolumeUnitsString = "CFM";
                    break;
                default:
                    unitsCfmIsChecked = true;
                    airflowVolumeUnitsString = "CFM";
                    break;
            }

        }
        void LoadDefaultTempatureUnits()
        {
            try
            {
                // The temperature setting is parsed case-insensitively into iatEctTempatureUnits,
                // which UpdateTempatureGuageScaleUnits reads afterwards.
                iatEctTempatureUnits = (TemperatureUnits)Enum.Parse(typeof(TemperatureUnits), PriraVex_Application.Properties.Settings.Default.UnitsTemperature, true);
            }
            catch
            {
                // Fahrenheit is the fallback unit, so unreadable settings give F labels and F
                // gauge scales.
                iatEctTempatureUnits = TemperatureUnits.F;
            }
            // There is no default branch. A numeric setting that names neither F nor C sets no
            // flag and leaves temperatureUnitsString unchanged, but the gauge update below still
            // runs.
            switch (iatEctTempatureUnits)
            {
                case TemperatureUnits.F:
                    unitsFahrenheitIsChecked = true;
                    temperatureUnitsString = "F";                    
                    break;
                case TemperatureUnits.C:                    
                    unitsCelsiusIsChecked = true;
                    temperatureUnitsString = "C";
                    break;
            }

            // This call must follow the parse, because it reads iatEctTempatureUnits.
            UpdateTempatureGuageScaleUnits();
        }

        /// <summary>
        /// This method rewrites every temperature gauge scale label and the degree symbol string
        /// for the current unit. The labels are fixed strings and are not converted from one unit
        /// to the other.
        /// </summary>
        void UpdateTempatureGuageScaleUnits()
        {
            // The parsed unit is used, so a setting such as "c" matches "C" as in the parse.
            switch (iatEctTempatureUnits.ToString())
            {
                // Celsius scale: coolant 40 to 120, cylinder head 40 to 300, intake air -40 to 64.
                case "C":
                    CoolantGuageLowValue = "40";
                    CoolantGuageLowMidValue = "80";
                    CoolantGuageMidLowValue = "100";
                    CoolantGuageHighValue = "120";
                    CylHeadTempGuageLowValue = "40";
                    CylHeadTempGuageMidLowValue = "170";
                    CylHeadTempGuageHighValue = "300";
                    IntakeAirTempGuageLowValue = "-40";
                    IntakeAirTempGuageMidLowValue = "12";
                    IntakeAirTempGuageHighValue = "64";
                    temperatureUnitsDegreesString = "°C";
                    break;
                // Fahrenheit scale: coolant 100 to 250, cylinder head 100 to 600, intake air -40
                // to 150.
                case "F":
                    CoolantGuageLowValue = "100";
                    CoolantGuageLowMidValue = "180";
                    CoolantGuageMidLowValue = "220";
                    CoolantGuageHighValue = "250";
                    CylHeadTempGuageLowValue = "100";
                    CylHeadTempGuageMidLowValue = "350";
                    CylHeadTempGuageHighValue = "600";
                    IntakeAirTempGuageLowValue = "-40";
                    IntakeAirTempGuageMidLowValue = "55";
                    IntakeAirTempGuageHighValue = "150";
                    temperatureUnitsDegreesString = "°F";
                    break;
                // This branch is reached only when iatEctTempatureUnits names neither C nor F,
                // such as a numeric value whose ToString is digits. It sets only the coolant
                // labels, using the Celsius numbers, together with "°F". The cylinder head and
                // intake air labels keep their previous values.
                default:
                    CoolantGuageLowValue = "40";
                    CoolantGuageLowMidValue = "80";
                    CoolantGuageMidLowValue = "100";
                    CoolantGuageHighValue = "120";
                    temperatureUnitsDegreesString = "°F";
                    break;
            }
        }

        /// <summary>
        /// The altimeter unit is parsed case-insensitively from its setting, with feet used if the
        /// parse throws. This loader sets unitsAltimeterString as well as the matching flag.
        /// </summary>
        private void LoadDefaultAltitudeUnits()
        {            
            try
            {                
                altimeterUnits = (AltitudeUnits)Enum.Parse(typeof(AltitudeUnits), PriraVex_Application.Properties.Settings.Default.UnitsAltimeter, true);                
            }
            catch
            {
                altimeterUnits = AltitudeUnits.feet;
            }
            // There is no default branch. An undefined numeric value sets no flag and leaves
            // unitsAltimeterString unchanged.
            switch (altimeterUnits)
            {
                case AltitudeUnits.feet:
                    unitsAltitudeFeetIsChecked = true;
                    unitsAltimeterString = "feet";
                    break;
                case AltitudeUnits.meters:
                    unitsAltitudeMetersIsChecked = true;
                    unitsAltimeterString = "meters";
                    break;
            }
        }
        #endregion
    }
}
