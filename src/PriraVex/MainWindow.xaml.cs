/*
 * Holds the main window's state: firmware version requirements, backing values for the displayed
 * sensor readings, checkbox flags for each grid row, graph trace settings, unit choices, logging
 * and calibration counters, and the interface objects and timers. The class is a WPF Window that
 * also implements INotifyPropertyChanged, so its fields serve as storage behind a change-notifying
 * interface. Fields are grouped by region to match the window's layout areas, and most start at
 * their language defaults: zero, false or null.
 */
using PriraVex_Application.Models;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace PriraVex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Minimum firmware string for release builds, in a "v" prefix plus three dot-separated
        /// numbers form; it is kept apart from the beta minimum below.
        /// </summary>
        private const string FirmwareRequiredVersion = "v3.3.238";
        /// <summary>
        /// Beta builds have their own minimum in the same format, so the two constants are
        /// independent requirements rather than one shared scale.
        /// </summary>
        private const string BetaFirmwareRequiredVersion = "v0.4.52";

        /// <summary>
        /// Starts at zero when the window is constructed.
        /// </summary>
        private int currentMajorFirmware = 0;

        /// <summary>
        /// False at construction, so the release requirement is the one that matches this initial
        /// state.
        /// </summary>
        private bool isBetaFirmware = false;

        #region XAML Disable Firmware buttons

        /// <summary>
        /// The three flags in this region are plain bools that default to false, so these controls
        /// start in the disabled state.
        /// </summary>
        private bool _afsLoadMafFirmwareIsEnabled;

        private bool _afsLoadAfmFirmwareIsEnabled;

        private bool _mafCalibrationButtons;

        #endregion XAML Disable Firmware buttons

        #region XAML GridView Row 1 column 2

        /// <summary>
        /// An int, unlike the double readings around it, so any value stored here is truncated to a
        /// whole number.
        /// </summary>
        private int _mafindexGrampsPersecondInt;

        private double _mafOrginalVoltageDouble;

        private double _mafCurrentVoltageDouble;

        #endregion XAML GridView Row 1 column 2

        #region XAML GridView Row 3 column 1

        private string _auxLine2DescriptionString;

        #endregion XAML GridView Row 3 column 1

        #region XAML GridView Row 4 column 1

        /// <summary>
        /// Each "last" value in this region defaults to 0.0 until a reading is stored.
        /// </summary>
        private double _lastAuxFlexFuelEthanolpercentageDouble;
        private double _lastAuxFlexFuelTemperatureDouble;
        private double _lastAuxLine2ValueDouble;
        private double _lastAuxValueDouble;

        #endregion XAML GridView Row 4 column 1

        #region XAML Graph Page

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool _graphingTabItemBool;

        /// <summary>
        /// -1 is the WPF selector value for "nothing selected", so trace A starts with no signal
        /// chosen; a scaler of 1.0 leaves values unchanged when multiplied.
        /// </summary>
        private int _GraphAComboBoxSelectedIndex = -1;
        private double _graphAScaler = 1.0;
        /// <summary>
        /// Each of the four traces A to D gets a different default brush (white, red, orange,
        /// green) so they stay distinguishable on one graph.
        /// </summary>
        private Brush _graphAColor = Brushes.White;

        /// <summary>
        /// Trace B has the same defaults as trace A: no selection and a scaler of 1.0.
        /// </summary>
        private int _GraphBComboBoxSelectedIndex = -1;
        private double _graphBScaler = 1.0;
        private Brush _graphBColor = Brushes.Red;

        /// <summary>
        /// Trace C has the same defaults: no selection and a scaler of 1.0.
        /// </summary>
        private int _GraphCComboBoxSelectedIndex = -1;
        private double _graphCScaler = 1.0;
        private Brush _graphCColor = Brushes.Orange;

        /// <summary>
        /// Trace D has the same defaults: no selection and a scaler of 1.0.
        /// </summary>
        private int _GraphDComboBoxSelectedIndex = -1;
        private double _graphDScaler = 1.0;
        private Brush _graphDColor = Brushes.Green;

        /// <summary>
        /// Not initialized, so it takes the enum's zero value, Visibility.Visible, and the knock
        /// parameters start out shown.
        /// </summary>
        private Visibility _klrKnockParametersVisability;

        #endregion XAML Graph Page

        #region XAML DataGrid Airflow

        /// <summary>
        /// Holds the same pressure in three units (Pa, psi, bar), for both absolute and relative
        /// readings, so switching units can use a stored value without reconverting.
        /// </summary>
        private double _lastMapAbsolutePressurePaDouble;
        private double _lastMapAbsolutePressurePsiDouble;
        private double _lastMapAbsolutePressureBarDouble;
        private double _lastMapRelitivePressurePaDouble;
        private double _lastMapRelitivePressurePsiDouble;
        private double _lastMapRelitivePressureBarDouble;

        /// <summary>
        /// These checkbox flags are public fields, so other code can read and write them directly.
        /// Each one defaults to unchecked.
        /// </summary>
        public bool _airFlowSensorStatusCheckBoxChecked;

        private double _lastAfmAfAuxVoltsDouble;

        public bool _AuxInputCheckBoxChecked;

        private double _lastAfmAfSimulatedVoltsDouble;

        public bool _afmAfEmulatedVoltsCheckboxChecked;

        public bool _afmIatMapVoltsCheckBoxChecked;

        private double _lastMafAfmIatEmulatedVoltsDouble;

        public bool _mafAfmIatEmulatedVoltsCheckBoxChecked;

        public bool _mafAfDensityGsCheckBoxChecked;

        public bool _mafAfVoltsCheckBoxChecked;

        public bool _mafIatDegreesCheckBoxChecked;

        public bool _mafIatVoltsCheckBoxChecked;

        public bool _afmAfEmulatedCfmCheckBoxChecked;

        public bool _afmIatEmulatedCelciusCheckBoxChecked;

        private double _lastThrottleSwitchVoltsDouble;

        public bool _throttleSwitchVoltsCheckboxChecked;

        private double _lastAltimeterVoltsDouble;

        public bool _AfmAfVoltsCheckBoxChecked;

        public bool _afmAfEmulVolumeCheckBoxChecked;

        private double _lastAirFlowVolumeDouble;

        private double _lastAirFlowDensityDouble;

        #endregion XAML DataGrid Airflow

        #region XAML Datagrid Ignition

        /// <summary>
        /// Counters such as the knock event count are stored as doubles like the other readings.
        /// </summary>
        private double _lastKlrIgnitionAdvanceDouble;
        private double _lastKlrIgnitionRetardDouble;
        private double _lastKlrKnockDetectedDouble;
        private double _lastKlrKnockEventCountDouble;

        public bool _AirFlowVolumeCheckBoxChecked;
        public bool _AirFlowDensityCheckBoxChecked;
        public bool _AirflowVoltsCheckBoxChecked;
        public bool _IatAdcVoltsCheckBoxChecked;
        public bool _IatTempatureCheckBoxChecked;
        public bool _KlrIgnitionAdvanceCheckboxChecked;
        public bool _KlrIgnitionKnockEventCountCheckboxChecked;
        public bool _KlrIgnitionRetardCheckboxChecked;
        public bool _KlrIgnitionKnockCheckboxChecked;
        public bool _AltimeterStatusCheckBoxChecked;
        public bool _AltimeterVoltsCheckBoxChecked;
        public bool _IgnitionAdvanceCheckboxChecked;

        #endregion XAML Datagrid Ignition

        #region XAML Data Logging

        /// <summary>
        /// Both logging buttons start disabled (false) until something sets them.
        /// </summary>
        private bool _dataLoggingRecordButtonEnabled;
        private bool _dataLoggingStopButtonEnabled;

        #endregion XAML Data Logging

        #region XAML DataGrid Sensors

        private double _lastAuxVoltageDouble;
        private double _lastDmeIgnitionAdvanceDouble;
        private double _lastIcvPercentValueDouble;
        private double _last5vSupplyValueDouble;
        private double _lastIgnitionPulseWidthMsDouble;
        private double _lastWb02AfrDouble;
        private double _lastWb02LamdaDouble;
        private double _lastBarometricPressureKpaDouble;
        private double _lastBarometricPressurePaDouble;
        private double _lastBarometricPressureDouble;
        private double _lastBarometricPressureBarDouble;
        /// <summary>
        /// Same unit family as the field above it, but without the Double suffix; both are doubles
        /// with value 0.0.
        /// </summary>
        private double _lastBarometricPressureBar;
        private double _lastFlywheelRpmErrorCountDouble;
        private double _lastFlywheelMarkErrorCountDouble;
        private double _lastFlywheelMarkIncrementDouble;
        private double _lastFlywheelRpmIncrementDouble;
        private double _lastFqsSettingDouble;
        private double _lastMapRelitivePressureDouble;
        private double _lastMapAbsolutePressureDouble;
        private double _lastMapPressureVoltsDouble;
        private double _lastFlywheelToothCountDouble;
        private double _lastMafIatAuxVoltsDouble;
        private double _lastAfsAirflowVoltsDouble;
        private double _lastAfmAirTempSimulatedVoltsDouble;
        private double _lastIatDegreeCelsiusDouble;
        private double _lastIatDegreesFahrenheitDouble;
        private double _lastMafIatDegreeCelsiusDouble;
        private double _lastMafIatDegreesFahrenheitDouble;
        /// <summary>
        /// Unit radio-button states all start false. The enum fields further down hold the
        /// effective defaults: PSI, feet, CFM, g/s and Celsius.
        /// </summary>
        private bool _unitsAltitudeFeetIsChecked;
        private bool _unitsAltitudeMetersIsChecked;
        private bool _unitsCelsiusIsChecked;
        private bool _unitsGsIsChecked;
        private bool _unitsLbMinIsChecked;
        private bool _unitsMapBarIsChecked;
        private bool _unitsMapPaIsChecked;
        private bool _unitsFuelPressurePsiIsChecked;
        private bool _unitsFuelPressureBarIsChecked;
        private bool _unitsFuelPressurePaIsChecked;
        private bool _unitsBapPsiIsChecked;
        private bool _unitsBapBarIsChecked;
        private bool _unitsBapPaIsChecked;
        private double _lastAirTempVoltsDouble;
        private double _lastEctCelsiusDouble;
        private double _lastEctFahrenheitDouble;
        private double _lastDmeSupplyVoltageDouble;
        private double _lastFlywheelMarkRpmValueDouble;
        private double _lastRpmValueDouble;
        private double _lastMafAirflowGsValueDouble;
        private double _lastAfmVoltageSimulatedValueDouble;
        private double _lastAfmAirflowVoltsDouble;
        private double _lastNbo2ValueDouble;
        private double _lastInjPulseValueDouble;
        private double _lastNbo2GuageAngle;

        /// <summary>
        /// Flags for the sensors grid rows, all unchecked at construction.
        /// </summary>
        public bool _DmeResetCountCheckBoxChecked;
        public bool _MasterCheckboxChecked;
        public bool _AuxInputCheckboxChecked;
        public bool _AuxInputLine2CheckboxChecked;
        public bool _RpmCheckboxChecked;
        public bool _afmAirTempVoltsCheckboxChecked;
        public bool _DMESupplyVoltageCheckboxChecked;
        public bool _AfmIntakeTempVoltsCheckboxChecked;
        public bool _MafIntakeTempDegreesCheckboxChecked;
        public bool _MafIatAuxVoltsCheckboxChecked;
        public bool _IntakeTempDegreesCheckboxChecked;
        public bool _IntakeTempVoltsCheckboxChecked;
        public bool _CoolantTempVoltsCheckboxChecked;
        public bool _coolantTempUnitsCheckboxChecked;
        public bool _ThrottleSwitchStateCheckboxChecked;
        public bool _icvPercentCheckboxChecked;
        public bool _MarkErrorCountCheckboxChecked;
        public bool _ReferenceErrorCountCheckboxChecked;
        public bool _FlywheelToothCountCheckboxChecked;
        public bool _FlywheelPorscheModelCheckBoxChecked;
        public bool _nbo2VoltsCheckBoxCecked;
        public bool _nbo2DigitalCheckBoxCecked;
        public bool _fqsSettingCheckboxChecked;
        public bool _bapUnitsCheckBoxChecked;
        public bool _mapRelitiveCheckBoxChecked;
        public bool _mapAbsoluteCheckBoxChecked;
        public bool _wbo2AfrCheckBoxChecked;
        public bool _wbo2LambdaCheckBoxChecked;
        public bool _IgnitionDwellCheckBoxChecked;
        public bool _InjectionPulseWidthCheckBoxChecked;
        public bool _FuelPumpStatusCheckBoxChecked;
        public bool _Chip24or28PinCheckBoxChecked;
        public bool _CodeingPlugCheckBoxChecked;
        public bool _AcStatusCheckBoxChecked;

        #endregion XAML DataGrid Sensors

        #region XAML Data Logging

        /// <summary>
        /// Null until created; any code that starts or stops it must run after it has been
        /// assigned.
        /// </summary>
        private DispatcherTimer loggingRateDispatcherTimer;
        /// <summary>
        /// False at start, so logging begins in the stopped state.
        /// </summary>
        private bool dataLoggingRecording = false;
        private ICommand dataLoggingStart;
        private ICommand dataLoggingStop;
        private ICommand dataLoggingOpenFolder;

        /// <summary>
        /// Three statuses track the airflow sensor mode: the previous one, the one requested, and
        /// the one currently reported.
        /// </summary>
        public AirFlowSensorStatus AfsPreviousStatus;

        public AirFlowSensorStatus AfsRequestedStatus;

        public AirFlowSensorStatus _AfsCurrentStatus;

        #endregion XAML Data Logging

        #region Mas Flow Calibration

        private bool mafCalibrationPidsEnabled = false;
        private bool mafPidPoolingTaskRunning = false;

        /// <summary>
        /// Both table sizes are 150, but this one is a uint and the one below is an int, so each
        /// matches the arithmetic of the code that uses it.
        /// </summary>
        private const uint mafTuningTableSize = 150;
        /// <summary>
        /// Upper limit for the attempt counter below. Starting from zero, up to 300 attempts fit
        /// before the limit is reached.
        /// </summary>
        private const uint mafMaxGetCalibrationAttempts = 300;

        private uint mafGetCalibrationAttempts = 0;

        private const int mafCalibrationTableSize = 150;

        /// <summary>
        /// The get and set pending flags are separate, so a read request and a write request can
        /// each be outstanding independently.
        /// </summary>
        private bool mafGetCalibrationRequestsPending = false;

        private bool mafSetCalibrationRequestsPending = false;

        #endregion Mas Flow Calibration

        #region data mine

        /// <summary>
        /// Scanning state starts with nothing requested, a count of zero and index zero.
        /// </summary>
        private bool allElementsRequested = false;
        private int scannedElementCount = 0;
        private uint nextIndex = 0;

        #endregion data mine

        #region Graphing

        /// <summary>
        /// A compile-time int, so arithmetic that mixes it with the double graph values is promoted
        /// to double.
        /// </summary>
        private const int graphMaxVerticalAxis = 1000;

        /// <summary>
        /// Each trace A to D has a value, a slope and an intercept, all doubles that default to
        /// 0.0.
        /// </summary>
        private double graphAValue;
        private double graphBValue;
        private double graphCValue;
        private double graphDValue;
        private double graphASlope;
        private double graphBSlope;
        private double graphCSlope;
        private double graphDSlope;
        private double graphAIntercept;
        private double graphBIntercept;
        private double graphCIntercept;
        private double graphDIntercept;

        #endregion Graphing

        #region FTDI driver install

        /// <summary>
        /// Matching against this text is character-exact, including the colon and the run of spaces
        /// before the provider name.
        /// </summary>
        private const string ftdiDriverPackageTitle = "Driver package provider :   FTDI";

        #endregion FTDI driver install

        #region FW Update

        private bool firmwareUpdateMode = false;                // put UI in firmware update mode
        private bool disablePidRequests = false;                // disable PID requests while firmware update in progress
        private bool firmwareUpdateCompleted = false;

        /// <summary>
        /// Declared const, so its value is fixed at compile time and cannot be toggled while the
        /// program runs.
        /// </summary>
        private const bool noCancelButton = false;

        #endregion FW Update

        #region Main window startup and init

        private bool ftdiDriversInstalled = false;
        private bool obdInterfaceIsOpen = false;
        /// <summary>
        /// A reference left null until assigned.
        /// </summary>
        private HardwareStringStatus hardwareStringStatus;

        private DispatcherTimer usbObdInterfaceTimer;
        /// <summary>
        /// Buffer size and delay default to zero.
        /// </summary>
        private int buffersizeInt;
        private uint pidDelay;
        private DispatcherTimer firmwareUpdateProgressTimer;

        // Firmware update required status strings
        private const string fwUpdateRequiredString = "Firmware Update is Required";

        /// <summary>
        /// Status texts shown for the firmware update states: in progress, the action prompt, and
        /// failure.
        /// </summary>
        private const string fwUpdateInProgressString = "Firmware Update In Progress...";
        private const string fwUpdateNowString = "Update Now";
        private const string fwUpdateFailedString = "Update Failed!";

        /// <summary>
        /// These counters start at zero, and as uint values they cannot go negative.
        /// </summary>
        private uint versionStringUpdateCount = 0;

        private uint hardwareStringUpdateCount = 0;

        private uint IsMafEnabledUpdateCount = 0;

        #endregion Main window startup and init

        /// <summary>
        /// Both polling tasks are null until started, so a null check tells whether a task has ever
        /// been created.
        /// </summary>
        private Task PidPollingTask;

        private Task ElmPidPollingTask;

        /// <summary>
        /// Static, so every MainWindow instance in the process shares the same ELM interface
        /// object.
        /// </summary>
        private static ElmObdInterfaceModel elmObdInterface;

        /// <summary>
        /// Also static and shared across instances, like the ELM interface above.
        /// </summary>
        private static Models.ObdInterface.ObdInterfaceModel obdInterface;

        /// <summary>
        /// Readonly, so it can be set only here or in a constructor.
        /// </summary>
        private readonly Dispatcher MainDispatcher; // ReSharper disable once NotAccessedField.Local

        private DispatcherTimer sensorReadRateTimer;

        /// <summary>
        /// Rank values are uint and default to zero.
        /// </summary>
        private uint _RankAuxVolts;

        private uint _RankAuxVpwm;

        private PressureUnits mapPressureUnits = PressureUnits.PSI;

        private PressureUnits bapPressureUnits = PressureUnits.PSI;

        private PressureUnits fuelPressureUnits = PressureUnits.PSI;

        private AltitudeUnits altimeterUnits = AltitudeUnits.feet;

        private VolumeUnits airflowVolumeUnits = VolumeUnits.CFM;

        private DensityUnits airflowDensityUnits = DensityUnits.gs;

        /// <summary>
        /// A single unit setting is shared by both the intake air and coolant temperature readings,
        /// starting in Celsius.
        /// </summary>
        private TemperatureUnits iatEctTempatureUnits = TemperatureUnits.C;

        #region DataLogging

        /// <summary>
        /// Both ICV values are compile-time double constants.
        /// </summary>
        private const double icvCenterMs = 3.55;
        private const double icvAdjustableRange = 6.7;
        /// <summary>
        /// The swap and no-signal flags for the mark and reference inputs all start false.
        /// </summary>
        private bool markSwapped = false;
        private bool referenceSwapped = false;
        private bool noMarkSignal = false;
        private bool noReferenceSignal = false;

        #endregion DataLogging

        /// <summary>
        /// Null until an object is assigned; using a null reference in a C# lock statement throws
        /// ArgumentNullException.
        /// </summary>
        private object _itemsLock;
        /// <summary>
        /// Null until a Stopwatch is created; a new Stopwatch does not run until it is started.
        /// </summary>
        private Stopwatch watch;
        private int ftdiPackagesFound;

        /// <summary>
        /// Both initialization flags start false.
        /// </summary>
        private bool initPidsEnabed = false;
        private bool initializationComplete = false;
        private int firmwareBuildNumber = 0;
        /// <summary>
        /// Percentages are stored as uint, so they cannot hold fractions or negative values.
        /// </summary>
        private uint bufferPercentFull = 0;
        private uint pidDelayPercent = 0;

        private int iatIncrement = 0;
        /// <summary>
        /// A float, unlike the double running average below, so values combined with it are
        /// computed at float precision unless they are cast.
        /// </summary>
        private float mafIncrement = 0;
        /// <summary>
        /// Defaults to 0.0, so the first averaged value starts from zero.
        /// </summary>
        private double mafRunningAverage;
    }
}
