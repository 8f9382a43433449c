/*
 * Holds the per-window state of MainWindow: the values behind the readouts, the brushes that
 * colour them, unit and selection flags, gauge start angles and scale labels, rank counters and
 * values, wait handles for signalling between threads, and queues and lists of recent samples.
 * Most readout strings start as notAvailableString or "N/A", and most backgrounds start as black
 * brushes. A few values are read from saved settings when the object is created. Field
 * initializers run before the constructor body, so every value here is already set when
 * DataLoggingRestoreCheckboxStatus, InitializeComponent and the later setup calls run.
 */
using System.Collections.Generic;
using System.Threading;

using System.Windows;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Markup;

namespace PriraVex
{
    public partial class MainWindow : Window, INotifyPropertyChanged, IComponentConnector
    {
        #region Property declarations

        /// <summary>
        /// The period is in milliseconds, so 200 gives five periods per second. This is a plain
        /// field, not a property, so a WPF binding cannot observe changes to it.
        /// </summary>
        private int interfaceMonitorIntervelMs = 200;     // Inilize minitor period to 200ms

        /// <summary>
        /// This is the collection string array that is used to bind to the use interface graph selection 
        /// combo boxes. They hold the decription of the various sensors.
        /// </summary>
        private ObservableCollection<string> _GraphingObserveableCollection = new ObservableCollection<string>();
        /// <summary>
        /// These ELM strings start as "0.0" rather than the not-available text that most readouts
        /// use. Each airflow unit variant has its own string, so all of them can hold text at the
        /// same time.
        /// </summary>
        private string _elmLastAirflowCfmString = "0.0";
        private string _elmLastAirflowM3mString = "0.0";
        private string _elmLastAirflowM3sString = "0.0";
        private string _elmIatIncelciusString = "0.0";
        private string _elmMafGramsSecondString = "0.0";
        /// <summary>
        /// This property tracks the ELM connect/disconnect button cotent string. 'Connect' and 'Disconnect' are the values used.
        /// </summary>
        private string _elmConnectButtonText = "Connect";
        /// <summary>
        /// The status starts as "Not Connected", which agrees with the button text "Connect" above,
        /// so the two start in step.
        /// </summary>
        private string _elmInterfaceStatus = "Not Connected";
        /// <summary>
        /// This property stores the last MAF get calibration command status message as specified by ISO 15765-4 Table 339 Get Calibration 
        /// from CAN Id 0x7E0 in the 7th data byte position. Used to communicate to the user the result of the most recent calibration attemp or that one is not
        /// currently in progress.
        /// </summary>
        private Brush _mafGetCalibrationStatusForground = Brushes.White;
        /// <summary>
        /// The status text starts at notAvailableString. Its foreground brush above is the shared
        /// Brushes.White, which WPF freezes, so recolouring means assigning a different brush; the
        /// existing brush cannot be changed in place.
        /// </summary>
        private string _mafGetCalibrationStatus = PriraVex.MainWindow.notAvailableString;
        /// <summary>
        /// This is read from the saved AuxSetting when the window object is created, before the
        /// constructor body runs. It therefore holds whatever value the settings store had at that
        /// moment.
        /// </summary>
        private int _AuxComboBoxSelectedIndex = PriraVex_Application.Properties.Settings.Default.AuxSetting;
        /// <summary>
        /// The aux description starts as "Aux MAF" instead of the not-available text. The aux value
        /// and unit strings below start as notAvailableString.
        /// </summary>
        private string _auxDescriptionString = "Aux MAF";
        private string _lastAuxValueString = PriraVex.MainWindow.notAvailableString;
        private string _lastAuxLine2ValueString = PriraVex.MainWindow.notAvailableString;
        private string _AuxUnitsString = PriraVex.MainWindow.notAvailableString;
        private string _AuxLine2UnitsString = PriraVex.MainWindow.notAvailableString;
        /// <summary>
        /// Graphs A to D each keep the same set of fields: a last value, a description split into
        /// top and bottom, units, and five tick labels. Any change to one graph's set needs the
        /// same change in the other three to keep them matching.
        /// </summary>
        private string _graphALastValueString = PriraVex.MainWindow.notAvailableString;
        private string _graphADescriptionTop = PriraVex.MainWindow.notAvailableString;
        private string _graphADescriptionBottom = PriraVex.MainWindow.notAvailableString;
        private string _graphAUnits = PriraVex.MainWindow.notAvailableString;
        /// <summary>
        /// Tick labels start as empty strings, not as not-available text, so they carry no text
        /// until they are given values. Tick5 is declared first and Tick1 last.
        /// </summary>
        private string _graphATick5 = "";
        private string _graphATick4 = "";
        private string _graphATick3 = "";
        private string _graphATick2 = "";
        private string _graphATick1 = "";
        private string _graphBLastValueString = PriraVex.MainWindow.notAvailableString;
        private string _graphBDescriptionTop = PriraVex.MainWindow.notAvailableString;
        private string _graphBDescriptionBottom = PriraVex.MainWindow.notAvailableString;
        private string _graphBUnits = PriraVex.MainWindow.notAvailableString;
        private string _graphBTick5 = "";
        private string _graphBTick4 = "";
        private string _graphBTick3 = "";
        private string _graphBTick2 = "";
        private string _graphBTick1 = "";
        private string _graphCLastValueString = PriraVex.MainWindow.notAvailableString;
        private string _graphCDescriptionTop = PriraVex.MainWindow.notAvailableString;
        private string _graphCDescriptionBottom = PriraVex.MainWindow.notAvailableString;
        private string _graphCUnits = PriraVex.MainWindow.notAvailableString;
        private string _graphCTick5 = "";
        private string _graphCTick4 = "";
        private string _graphCTick3 = "";
        private string _graphCTick2 = "";
        private string _graphCTick1 = "";
        private string _graphDLastValueString = PriraVex.MainWindow.notAvailableString;
        private string _graphDDescriptionTop = PriraVex.MainWindow.notAvailableString;
        private string _graphDDescriptionBottom = PriraVex.MainWindow.notAvailableString;
        private string _graphDUnits = PriraVex.MainWindow.notAvailableString;
        private string _graphDTick5 = "";
        private string _graphDTick4 = "";
        private string _graphDTick3 = "";
        private string _graphDTick2 = "";
        private string _graphDTick1 = "";
        /// <summary>
        /// Collapsed removes the second aux line from layout entirely, while Hidden would keep its
        /// space. The line takes no room until it is set to Visible.
        /// </summary>
        private Visibility _AuxLine2Visability = Visibility.Collapsed;
        /// <summary>
        /// From here on, several strings use the literal "N/A" instead of notAvailableString.
        /// Changing that constant does not change these fields.
        /// </summary>
        private string _unitsMapPressureString = "N/A";
        private string _unitsBapPressureString = "N/A";
        private string _unitsAltimeterString = "N/A";
        private string _testBindng = "N/A";
        private string _lastMapAbsolutePressureString = "N/A";
        private string _lastMapRelitivePressureString = "N/A";
        /// <summary>
        /// Each readout background gets its own new SolidColorBrush rather than the shared
        /// Brushes.Black. These brushes are not frozen, so changing one field's Color leaves every
        /// other field's brush unchanged.
        /// </summary>
        private Brush _mapSensorAbsoluteBackground = new SolidColorBrush(Colors.Black);
        private Brush _mapSensorRelitiveBackground = new SolidColorBrush(Colors.Black);
        private Brush _IatTemperatureBackground = new SolidColorBrush(Colors.Black);
        private Brush _IatAdcVoltsBackground = new SolidColorBrush(Colors.Black);
        private Brush _klrIgnitionAdvanceBackground = new SolidColorBrush(Colors.Black);
        private Brush _klrIgnitionRetardBackground = new SolidColorBrush(Colors.Black);
        private Brush _klrIgnitionKnockBackground = new SolidColorBrush(Colors.Black);
        private Brush _klrIgnitionKnockEventCountBackground = new SolidColorBrush(Colors.Black);
        private Brush _AirflowVoltsBackground = new SolidColorBrush(Colors.Black);
        private Brush _airFlowSensorStatusBackground = new SolidColorBrush(Colors.Black);
        private string _lastAirFlowSensorStatusString = "N/A";
        private Brush _afmAfAuxVoltsBackground = new SolidColorBrush(Colors.Black);
        private string _lastAfmAfAuxVoltsString = "N/A";
        private Brush _afmAfSimulatedVoltsBackground = new SolidColorBrush(Colors.Black);
        private string _lastAfmAfSimulatedVoltsString = "N/A";
        private Brush _afmIatMapVoltsBackground = new SolidColorBrush(Colors.Black);
        private string _lastIatVoltsString = "N/A";
        private Brush _mafAfmIatEmulatedVoltsBackground = new SolidColorBrush(Colors.Black);
        private string _lastMafAfmIatEmulatedVoltsString = "N/A";
        private Brush _mafAfDensityGsBackground = new SolidColorBrush(Colors.Black);
        private string _lastMafAfDensityGsString = "N/A";
        private Brush _MafAfVoltsBackground = new SolidColorBrush(Colors.Black);
        private string _lastMafAfVoltsString = "N/A";
        private Brush _mafIatDegreesBackground = new SolidColorBrush(Colors.Black);
        private string _lastMafIatDegreesString = "N/A";
        private Brush _mafIatVoltsBackground = new SolidColorBrush(Colors.Black);
        private string _lastMafIatVoltsString = "N/A";
        private Brush _afmAfEmulatedCfmBackground = new SolidColorBrush(Colors.Black);
        private string _lastAfmAfEmulatedCfmString = "N/A";
        private Brush _afmIatEmulatedCelciusBackground = new SolidColorBrush(Colors.Black);
        private string _lastAfmIatEmulatedCelciusString = "N/A";
        private Brush _AltimeterVoltsBackground = new SolidColorBrush(Colors.Black);
        private Brush _AltimeterStatusBackground = new SolidColorBrush(Colors.Black);
        private Brush _DmeResetCountBackground = new SolidColorBrush(Colors.Black);
        private Brush _AuxInputBackground = new SolidColorBrush(Colors.Black);
        private Brush _AuxInputLine2Background = new SolidColorBrush(Colors.Black);
        private Brush _throttleSwitchVoltsBackground = new SolidColorBrush(Colors.Black);
        private Brush _throttleSwitchStateBackground = new SolidColorBrush(Colors.Black);
        private string _lastThrottleSwitchStatusString = PriraVex.MainWindow.notAvailableString;
        private string _lastThrottleSwitchVoltsString = PriraVex.MainWindow.notAvailableString;
        private string _lastAltimeterVoltsString = PriraVex.MainWindow.notAvailableString;
        private string _lastAltimeterStatusString = PriraVex.MainWindow.notAvailableString;
        private Brush _afmAfVoltsBackground = new SolidColorBrush(Colors.Black);
        private string _lastAfmAfVoltsString = "N/A";
        private Brush _afmAfEmulVolumeBackground = new SolidColorBrush(Colors.Black);
        private string _lastAfmAfEmulVolumeString = "N/A";
        private int _DatagridDiscriptionWidth = 420;
        /// <summary>
        /// Both selected indexes are read from saved settings when the object is created. This
        /// happens before the constructor body sets Wbo2Setting to 1 and saves it. Example: with 0
        /// stored, _wbo2SelectedIndex holds 0, but the constructor later sets
        /// wb02ComboBox.SelectedIndex to 1. MapSetting is not overwritten, so
        /// _mapComboBoxSelectedIndex and mapComboBox start from the same stored value.
        /// </summary>
        private int _mapComboBoxSelectedIndex = PriraVex_Application.Properties.Settings.Default.MapSetting;
        private int _wbo2SelectedIndex = PriraVex_Application.Properties.Settings.Default.Wbo2Setting;
        private string _airflowDensityUnitsString = "N/A";
        private string _airflowVolumeUnitsString = "N/A";
        private string _airflowVolumeLabelString = "Airflow";
        private string _lastAirFlowVolumeString = PriraVex.MainWindow.notAvailableString;
        private string _lastAirFlowDensityString = PriraVex.MainWindow.notAvailableString;
        private Brush _airFlowVolumeBackground = new SolidColorBrush(Colors.Black);
        private Brush _airFlowDensityBackground = new SolidColorBrush(Colors.Black);
        private Brush _mafIatAuxVoltsBackground = new SolidColorBrush(Colors.Black);
        private Brush _ignitionAdvanceBackground = new SolidColorBrush(Colors.Black);
        /// <summary>
        /// _colorr uses the shared frozen Brushes.Green, so it cannot be recoloured in place,
        /// unlike the SolidColorBrush instances around it.
        /// </summary>
        private Brush _colorr = Brushes.Green;
        private string _lastDmeIgnitionAdvanceString = PriraVex.MainWindow.notAvailableString;
        private string _lastKlrIgnitionAdvanceString = PriraVex.MainWindow.notAvailableString;
        private string _lastKlrIgnitionRetardString = PriraVex.MainWindow.notAvailableString;
        private string _lastKlrKnockDetectedString = PriraVex.MainWindow.notAvailableString;
        private string _lastKlrKnockEventCountString = PriraVex.MainWindow.notAvailableString;
        private Brush _mafBackground = new SolidColorBrush(Colors.Black);
        private Brush _engineRpmBackground = new SolidColorBrush(Colors.Black);
        private Brush _airFlowMeterSimulatedBackground = new SolidColorBrush(Colors.Black);
        private Brush _airTemperatureSimulatedDegreesBackground = new SolidColorBrush(Colors.Black);
        private Brush _airFlowMeterBackground = new SolidColorBrush(Colors.Black);
        private Brush _dmeSupplyVoltageBackground = new SolidColorBrush(Colors.Black);
        private Brush __airTemperatureBackground = new SolidColorBrush(Colors.Black);
        private Brush _afmAirTempVoltsBackground = new SolidColorBrush(Colors.Black);
        private Brush __airTemperatureDegreesBackground = new SolidColorBrush(Colors.Black);
        private Brush __CollantTempBackground = new SolidColorBrush(Colors.Black);
        private Brush __collantTempCelsiusBackground = new SolidColorBrush(Colors.Black);
        private Brush __throttleSwitchBackground = new SolidColorBrush(Colors.Black);
        private Brush __icvPercentBackground = new SolidColorBrush(Colors.Black);
        private Brush __markSensorErrorCountBackground = new SolidColorBrush(Colors.Black);
        private Brush __rpmSensorErrorCountBackground = new SolidColorBrush(Colors.Black);
        private Brush __flywheelToothCountBackground = new SolidColorBrush(Colors.Black);
        private Brush __porscheModelBackground = new SolidColorBrush(Colors.Black);
        private Brush __oxygenSensorBackground = new SolidColorBrush(Colors.Black);
        private Brush __nbo2DigitalBackground = new SolidColorBrush(Colors.Black);
        private Brush __fqsSettingBackground = new SolidColorBrush(Colors.Black);
        private Brush __bapSensorBackground = new SolidColorBrush(Colors.Black);
        private Brush __mapSensorBackground = new SolidColorBrush(Colors.Black);
        private Brush __wb02AfrBackground = new SolidColorBrush(Colors.Black);
        private Brush __wb02LambdaBackground = new SolidColorBrush(Colors.Black);
        private Brush __ignitionDwellBackground = new SolidColorBrush(Colors.Black);
        private Brush __injectionPulseWidthBackground = new SolidColorBrush(Colors.Black);
        private Brush __fuelPumpStatusBackground = new SolidColorBrush(Colors.Black);
        private Brush __chip24or28Background = new SolidColorBrush(Colors.Black);
        private Brush __acStatusBackground = new SolidColorBrush(Colors.Black);
        private Brush __codingPlugBackground = new SolidColorBrush(Colors.Black);
        private string _mapRelitiveDescription = "MAP (Relative)";
        /// <summary>
        /// The constructor assigns engineTemperatureString only when the saved LastVehicalModel is
        /// "944" or "911". For any other saved model, the constructor sets no temperature
        /// description.
        /// </summary>
        private string _engineTemperatureString = PriraVex.MainWindow.notAvailableString;
        /// <summary>
        /// The idle control text foreground is the shared frozen white brush, so a colour change
        /// means assigning another brush.
        /// </summary>
        private Brush _iacTextForgroundColor = Brushes.White;
        private string _lastAuxVoltageString = PriraVex.MainWindow.notAvailableString;
        private string _lastIcvPercentValueString = PriraVex.MainWindow.notAvailableString;
        private string _lastIgnitionPulseWidthMsString = PriraVex.MainWindow.notAvailableString;
        private string _lastWbo2AfrString = PriraVex.MainWindow.notAvailableString;
        private string _lastWb02LamdaString = PriraVex.MainWindow.notAvailableString;
        private string _lastBapString = PriraVex.MainWindow.notAvailableString;
        /// <summary>
        /// Barometric pressure in kPa starts as "0" while the readings around it start as
        /// not-available text. _lastNbo2ValueString and _lastInjPulseValueString further down also
        /// start as "0".
        /// </summary>
        private string _lastBarometricPressureKpaString = "0";
        private string _lastFlywheeRpmErrorCountString = PriraVex.MainWindow.notAvailableString;
        /// <summary>
        /// Each flywheel error count has its own foreground and background. Both start as frozen
        /// shared Brushes values, so highlighting a count means assigning a different brush.
        /// </summary>
        private Brush _flywheelRpmErrorCountForeground = Brushes.White;
        private Brush _flywheelRpmErrorCountBackground = Brushes.Black;
        private string _lastFlywheelMarkErrorCountString = PriraVex.MainWindow.notAvailableString;
        private string _lastFlywheelMarkIncrementString = PriraVex.MainWindow.notAvailableString;
        private string _lastFlywheelRpmIncrementString = PriraVex.MainWindow.notAvailableString;
        private Brush _flywheelMarkErrorCountForeground = Brushes.White;
        private Brush _flywheelMarkErrorCountBackground = Brushes.Black;
        private string _lastCodingPlugStatusString = PriraVex.MainWindow.notAvailableString;
        private string _lastAcStatusString = PriraVex.MainWindow.notAvailableString;
        private string _lastAltimeterCheckboxString = PriraVex.MainWindow.notAvailableString;
        private string _lastDmeResetCountString = PriraVex.MainWindow.notAvailableString;
        private string _lastdmeProgramSettingString = PriraVex.MainWindow.notAvailableString;
        private string _lastFuelPumpStatusString = PriraVex.MainWindow.notAvailableString;
        private string _lastFqsSettingString = PriraVex.MainWindow.notAvailableString;
        private string _lastEctVolts = PriraVex.MainWindow.notAvailableString;
        private string _lastFlywheelPorscheModelString = PriraVex.MainWindow.notAvailableString;
        private string _lastFlywheelToothCountString = PriraVex.MainWindow.notAvailableString;
        private string _lastMafAirflowGsString = PriraVex.MainWindow.notAvailableString;
        private string _lastMafIatAuxVoltsString = PriraVex.MainWindow.notAvailableString;
        private string _lastAfsVolts = PriraVex.MainWindow.notAvailableString;
        private string _lastSimulatedAfsVolts = PriraVex.MainWindow.notAvailableString;
        private string _lastInjectionPulseWidthMs = PriraVex.MainWindow.notAvailableString;
        /// <summary>
        /// The digital NBO2 foreground also starts as the frozen shared white brush.
        /// </summary>
        private Brush _nbo2DigitalForeground = Brushes.White;
        private string _lastNbo2DigitalStatus = PriraVex.MainWindow.notAvailableString;
        /// <summary>
        /// Temperature units default to Fahrenheit until LoadUnitDefaults reads the saved unit.
        /// </summary>
        private string _temperatureUnitsString = "°F";
        private string _temperatureUnitsDegreesString = "C";
        private string _pressureUnits = "PSI";
        private string _lasAfmAirTempSimulatedVoltsString = PriraVex.MainWindow.notAvailableString;
        private string _lastIatDegreesString = PriraVex.MainWindow.notAvailableString;
        /// <summary>
        /// The unit checkboxes all start unchecked, so no unit handler runs while the window is
        /// built; LoadUnitDefaults later checks the saved units.
        /// </summary>
        private bool _unitsFahrenheitIsChecked = false;
        private bool _unitsCfmIsChecked = false;
        private bool _unitsCm3mIsChecked = false;
        private bool _unitsMapPsiIsChecked = false;
        private string _lastNbo2VoltsString = PriraVex.MainWindow.notAvailableString;
        private string _lastAfmAirTempVoltsString = PriraVex.MainWindow.notAvailableString;
        private string _lastEctDegreesString = PriraVex.MainWindow.notAvailableString;
        private string _lastDmeSupplyVoltageString = PriraVex.MainWindow.notAvailableString;
        private string _firmwareVersion = PriraVex.MainWindow.notAvailableString;
        private string _hardwareCompatibilityRevision = PriraVex.MainWindow.notAvailableString;
        private string _vehicalModel = PriraVex.MainWindow.notAvailableString;
        private string _lastFlywheelMarkRpmValueString = PriraVex.MainWindow.notAvailableString;
        private string _lastRpmValueString = PriraVex.MainWindow.notAvailableString;
        private string _lastNbo2ValueString = "0";
		private string _lastInjPulseValueString = "0";
        private string _lastAfmVoltageSimulatedValueString = PriraVex.MainWindow.notAvailableString;
        private string _lastAirflowVoltsString = PriraVex.MainWindow.notAvailableString;
        /// <summary>
        /// Both status rectangles start red, before any connection is made. They use the shared
        /// frozen Brushes.Red, so changing the status colour means assigning another brush.
        /// </summary>
        private Brush _obdStatusRectangleBrush = Brushes.Red;
        private Brush _usbStatusRectangleBrush = Brushes.Red;


        /// <summary>
        /// These are the stored gauge angles at start-up. The coolant gauge and the voltage gauge
        /// share the same start angle, -51.7.
        /// </summary>
        private double _lastCoolantGuageAngle = -51.7;
        /// <summary>
        /// Coolant gauge labels are held as strings, not numbers, and rise 40, 80, 100, 120. The
        /// first step is 40, and each later step is 20.
        /// </summary>
        private string _CoolantGuageLowValue ="40";
        private string _CoolantGuageLowMidValue = "80";
        private string _CoolantGuageMidLowValue = "100";
        private string _CoolantGuageHighValue = "120";

        //911 Engine Temperature
        private string _CylHeadTempGuageLowValue = "40";
        private string _CylHeadTempGuageMidLowValue = "350";
        private string _CylHeadTempGuageHighValue = "600";

        private double _lastIntakeAirTempGuageAngle = -60;
        /// <summary>
        /// Intake air labels are evenly spaced: -40 + 52 = 12, and 12 + 52 = 64.
        /// </summary>
        private string _IntakeAirTempGuageLowValue = "-40";
        private string _IntakeAirTempGuageMidLowValue = "12";
        private string _IntakeAirTempGuageHighValue = "64";

        private double _lastVoltGuageAngle = -51.7;
        private double _lastRpmGuageAngle = -144.707;

        /// <summary>
        /// elmDisablePidRequests starts true. enablePidRequests, further down, also starts true.
        /// The constructor sets a different flag, disablePidRequests, and touches neither of these.
        /// </summary>
        private bool elmDisablePidRequests = true;
        private double volts5vSupplyThreashold = 2.5;
        private bool displayNa = true;

        /// <summary>
        /// These four brushes are created once per window and are not frozen. If one of them is
        /// shared by several elements, changing its Color changes all of those elements together.
        /// </summary>
        private SolidColorBrush redSolidColorBrush = new SolidColorBrush(Colors.Red);
        private SolidColorBrush greenSolidColorBrush = new SolidColorBrush(Colors.LimeGreen);
        private SolidColorBrush yellowSolidColorBrush = new SolidColorBrush(Colors.Yellow);
        private SolidColorBrush whiteSolidColorBrush = new SolidColorBrush(Colors.White);

        /// <summary>
        /// Each AutoResetEvent is created non-signalled, so a WaitOne blocks until Set is called.
        /// Each Set releases one waiting thread, and the event then resets itself. A Set with no
        /// waiter stays pending until the next WaitOne, and a second Set before that wait is not
        /// counted.
        /// </summary>
        AutoResetEvent waitForObdInterface = new AutoResetEvent(false);
        AutoResetEvent verifyFirmware = new AutoResetEvent(false);

        /// <summary>
        /// These two also start non-signalled, so the first WaitOne on either blocks until another
        /// thread calls Set.
        /// </summary>
        private AutoResetEvent readyForResult = new AutoResetEvent(false);
        private AutoResetEvent blockNextPidRequest = new AutoResetEvent(false);

        /// <summary>
        /// Every RankCount field starts at -1, and every Rank field below starts at 1. The
        /// RankCount fields are int and can hold -1; the Rank fields are uint and cannot hold a
        /// negative value.
        /// </summary>
        private int RankCountVersionString = -1;
        private int RankCountFirmwareCompatibilityRev = -1;
        private int RankCountIsMafEnabledStatus = -1;
        private int RankCountAuxInputVolts = -1;
        /// <summary>
        /// The names do not pair exactly: RankCountRankAuxVpwm stands beside RankAuxInputPwm, and
        /// RankCountIsMafEnabledStatus stands beside RankIsMafEnabled.
        /// </summary>
        private int RankCountRankAuxVpwm = -1;

        private int RankCountKlrIgnitionAdvance = -1;
        private int RankCountAltitudeSwitchVolts = -1;
        private int RankCountDmeResetCount = -1;
        private int RankCountThrottleSwitchVolts = -1;
        private int RankCountAirFlowVolume = -1;
        private int RankCountAirFlowDensity = -1;
        private int RankCountIgnitionAdvanceDegrees = -1;
        private int RankCountVehicalModel = -1;
        private int RankCount5vSupplyVolts = -1;
        private int RankCountDmeVoltageVolts= -1;
        private int RankCountAirTempVolts = -1;
        private int RankCountCoolantTempVolts = -1;
        private int RankCountCoolantTempCelsius = -1;
        private int RankCountAirFlowVolts = -1;
        private int RankCountNbo2Volts = -1;
        private int RankCountMapVolts = -1;
        private int RankCountFqsVolts = -1;
        private int RankCountWbo2Volts = -1;
        private int RankCountIdelFullLoadVolts = -1;
        private int RankCountBarometricPressureVolts = -1;
        private int RankCountEnginRotationRpm = -1;
        private int RankCountIgnitionPulseWidthMs = -1;
        private int RankCountIjectorPulseWidthMs = -1;
        private int RankCountNbo2Digital = -1;
        private int RankCountFuelPumpStatus = -1;
        private int RankCountChip24or28PinMode = -1;
        private int RankCountAcCompressorStatus = -1;
        private int RankCountCodeingPlugStatus = -1;

        /// <summary>
        /// The flywheel and related counters are initialised the same way as those above, each at
        /// -1.
        /// </summary>
        private int RankCountReferenceErrorCount = -1;
        private int RankCountMarkErrorCount = -1;
        private int RankCountFlywheelToothCount = -1;
        private int RankCountFlywheelMarkRefPresent = -1;
        private int RankCountIatDegrees = -1;
        private int RankCountFlywheelRpmIncrement = -1;
        private int RankCountFlywheelMarkIncrement = -1;
        private int RankCountIcvMs = -1;
        private int RankCountFlywheelMarkRpm = -1;

        /// <summary>
        /// The rank values are written in hexadecimal, but each one is 1. They are separate fields,
        /// so each rank can be changed without affecting the others.
        /// </summary>
        private uint RankVersionString = 0x1;
        private uint RankFirmwareCompatibilityRev = 0x1;
        private uint RankIsMafEnabled = 0x1;


        private uint RankAuxInputVolts = 0x1;
        private uint RankAuxInputPwm = 0x1;

        private uint RankAltitudeSwitchVolts = 0x1;

        private uint RankDmeResetCount = 0x1;

        private uint RankThrottleSwitchVolts = 0x1;
        private uint RankAirFlowVolume = 0x1;
        private uint RankAirFlowDensity = 0x1;
        private uint RankIgnitionAdvanceDegrees = 0x1;
        private uint RankVehicalModel = 0x1;

        private uint RankFlywheelMarkRpm = 0x1;

        private uint RankIcvMs = 0x1;

        private uint Rank5vSupplyVolts = 0x1;

        private uint RankDmeVoltageVolts = 0x1;

        private uint RankAirTempVolts = 0x1;

        private uint RankCoolantTempVolts = 0x1;
        private uint RankCoolantTempCelsius = 0x1;
        private uint RankAirFlowVolts = 0x1;

        private uint RankNbo2Volts = 0x1;

        private uint RankMapVolts = 0x1;

        private uint RankFqsVolts = 0x1;

        private uint RankWbo2Volts = 0x1;

        private uint RankIdelFullLoadVolts = 0x1;

        private uint RankBarometricPressureVolts = 0x1;

        private uint RankEnginRotationRpm = 0x1;

        private uint RankIgnitionPulseWidthMs = 0x1;

        private uint RankIjectorPulseWidthMs = 0x1;

		private uint RankNbo2Digital = 0x1;

        private uint RankFuelPumpStatus = 0x1;

        private uint RankChip24or28PinMode = 0x1;

        private uint RankAcCompressorStatus = 0x1;

        private uint RankCodeingPlugStatus = 0x1;

        private uint RankReferenceErrorCount = 0x1;

        private uint RankMarkErrorCount = 0x1;

        private uint RankFlywheelToothCount = 0x1;

        private uint RankFlywheelMarkRefPresent = 0x1;

        private uint RankIatDegrees = 0x1;

        private uint RankFlywheelRpmIncrement = 0x1;

        private uint RankFlywheelMarkIncrement = 0x1;

        /// <summary>
        /// Both the log selection and the data logging folder button start enabled. The constructor
        /// builds dataLoggingOpenFolderCommand with its own CanExecute check, separate from this
        /// flag.
        /// </summary>
        private bool _logSelectionIsEnabled = true;
        private bool _dataLoggingFolderButtonEnabled = true;
        /// <summary>
        /// Both colours use the #AARRGGBB form, with alpha FF for full opacity. The stop colour is
        /// opaque black.
        /// </summary>
        private string dataLoggingBackgroundRecording = "#FF230B0B";
        private string dataLoggingBackgroundStop = "#FF000000";


        /// <summary>
        /// This field is public, unlike the others here, so code outside MainWindow can read or
        /// change it. It starts at AFM.
        /// </summary>
        public AirFlowSensorStatus currentAirflowSensor = AirFlowSensorStatus.AFM;
        /// <summary>
        /// The pending calibration string starts empty. nextElementIndexToGet starts at -1, which
        /// is never a valid List index, so using it as an index before it is set to zero or more
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private string mafPedingSetCalibrationString = string.Empty;
        private int nextElementIndexToGet = -1;
        /// <summary>
        /// These are separate list instances, so changes to the tuning list leave the original
        /// calibration list unchanged. Both start empty.
        /// </summary>
        private List<double> mafOrginalCalibrationTableList = new List<double>();
        private List<double> mafCurrentTuningTableList = new List<double>();

        /// <summary>
        /// 40000 ms is 40 seconds.
        /// </summary>
        private int firmwareUpdateTimeMs = 40000;

        /// <summary>
        /// This starts true, while the constructor separately sets disablePidRequests to true
        /// before initialization.
        /// </summary>
        private bool enablePidRequests = true;

        /// <summary>
        /// Queue&lt;T&gt; has no fixed capacity. Any window length, such as bufferCount, is kept
        /// only by the code that enqueues and dequeues. Each queue here is its own instance and
        /// starts empty.
        /// </summary>
        private Queue<float> UpdateAuxInputVoltsQueue = new Queue<float>();

        private Queue<float> UpdateMafAfmAfSimulatedVoltsQueue = new Queue<float>();

        private Queue<float> UpdateMafAfmIatEmulatedVoltsQueue = new Queue<float>();

        private Queue<float> UpdateMafAfDensityAtAdcGsQueue = new Queue<float>();

        private Queue<float> UpdateMafAfVoltsQueue = new Queue<float>();

        private Queue<float> UpdateMafIatDegreesCQueue = new Queue<float>();

        private Queue<float> UpdateMafIatVoltsQueue = new Queue<float>();

        private Queue<float> UpdateAfmAfEmulatedCfmQueue = new Queue<float>();

        private Queue<float> AfmIatEmulatedCelciusQueue = new Queue<float>();

        private Queue<float> BapVoltsQueue = new Queue<float>();

        /// <summary>
        /// bufferCount, loopCount and ElmMafAvrageStackSize are three separate values of 20. They
        /// are not linked, so changing one leaves the others at 20.
        /// </summary>
        private int bufferCount = 20;

        private Queue<float> mafIatAuxVoltsAvrageQueue = new Queue<float>();

        private Queue<float> afsAirflowAvrageQueue = new Queue<float>();

        private Queue<float> UpdateAfsAirflowVolumeQueue = new Queue<float>();

        private Queue<float> mafAirflowGsAvrageQueue = new Queue<float>();

        private Queue<float> UpdateIatVoltsQueue = new Queue<float>();

        private Queue<float> afsAirTempDegreesQueue = new Queue<float>();

        private Queue<float> afsAirflowSimulatedAvrageQueue = new Queue<float>();

        /// <summary>
        /// Some sample stores are List&lt;T&gt; rather than Queue&lt;T&gt;. A List allows indexing
        /// and removal at any position, while a Queue only removes from the front.
        /// </summary>
        private List<float> afmAirTempSimulatedVoltageAvrageList = new List<float>();

        private Queue<float> nbo2AvrageQueue = new Queue<float>();

        /// <summary>
        /// These stores hold double while the earlier ones hold float. Mixing the two in arithmetic
        /// promotes float to double.
        /// </summary>
        private Queue<double> mpsAvrageQueue = new Queue<double>();

        private Queue<double> wbo2AvrageQueue = new Queue<double>();

        private Queue<double> dmeVoltsAvrageQueue = new Queue<double>();

        private Queue<double> AuxMafAvrageQueue = new Queue<double>();

        /// <summary>
        /// dataloggingList holds strings, not numeric samples.
        /// </summary>
        private List<string> dataloggingList = new List<string>();

        private Queue<double> AuxFlexFuelEthanolPercentageQueue = new Queue<double>();

        private Queue<double> AuxFlexFuelTemperatureQueue = new Queue<double>();

        private List<float> fqsSettingList = new List<float>();

        private Queue<double> ectVoltsQueue = new Queue<double>();

        private Queue<double> ectCelsiusQueue = new Queue<double>();

        private List<float> afmAirTempVoltsAvrageList = new List<float>();

        private List<float> mafIatDegreesAvrageList = new List<float>();

        private List<float> Volts5vSupplyList = new List<float>();

        private Queue<double> idelFullLoadQueue = new Queue<double>();

        private List<float> altitudeList = new List<float>();

        private Queue<float> IgnitionPulseWidthQueue = new Queue<float>();

        /// <summary>
        /// The previous knock text starts as "No" rather than the not-available text.
        /// </summary>
        private string KlrPreviousKnockDetectedString = "No";

        private Queue<float> icvAvrageQueue = new Queue<float>();

        private List<float> FlywheelMarkRpmList = new List<float>();

        private Queue<double> engineRpmQueue = new Queue<double>();

        private List<float> InjectorPulseWidthList = new List<float>();

        /// <summary>
        /// lastNbo2Read starts at -1.
        /// </summary>
        private int lastNbo2Read = -1;

        /// <summary>
        /// nbo2DigitalList holds ushort values, 0 to 65535, unlike the float and double stores
        /// around it.
        /// </summary>
        private List<ushort> nbo2DigitalList = new List<ushort>();

        /// <summary>
        /// These four status lists hold strings and start empty.
        /// </summary>
        private List<string> fuelPumpStatusList = new List<string>();

        private List<string> chip24or28PinModeList = new List<string>();

        private List<string> acCompressorStatusList = new List<string>();

        private List<string> codingPlugStatusList = new List<string>();

        private int loopCount = 20;

        private Queue<double> ElmMafAvrageingQueue = new Queue<double>();

        /// <summary>
        /// ElmMafAvrageStackSize is a uint, while bufferCount and loopCount are int. Comparing it
        /// with an int count needs a conversion.
        /// </summary>
        private uint ElmMafAvrageStackSize = 20;
        #endregion
    }
}
