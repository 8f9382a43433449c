using System.Windows;
using System.Windows.Threading;
using System.ComponentModel;
using PriraVex.Models.ObdInterface;
using System.Reflection;
using System.Windows.Markup;

namespace PriraVex
{
    public partial class MainWindow : Window, INotifyPropertyChanged, IComponentConnector
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MainWindow()
        {
            // Written first, so every later startup entry in the log follows this session marker.
            log.Info("Application Startup");   // this entry signals a application session start.

            // Runs before InitializeComponent and the command setup, so restored selections are in
            // place when the controls first bind.
            DataLoggingRestoreCheckboxStatus();     // Call very early to restore log selections.

            //Setup default data logging button states and command bindings.
            dataLoggingStartCommand = new RelayCommand<object>(dataLoggingStartCommandExecute, dataLoggingStartCommandCanExecute);
            // The CanExecute delegates let each button enable or disable itself when the logging
            // state changes.
            dataLoggingStopCommand = new RelayCommand<object>(dataLoggingStopCommandExecute, dataLoggingStopCommandCanExecute);
            dataLoggingOpenFolderCommand = new RelayCommand<object>(dataLoggingOpenFolderCommandExecute, dataLoggingOpenFolderCommandCanExecute);

            // set the dispatcher to use the current Root MainDispatcher.
            MainDispatcher = Dispatcher.CurrentDispatcher;

            //Set the XAML binding data source to THIS object. That's "...all the properties inside this object"
            this.DataContext = this; //avoids strange exception in binding when combobox is about to initialize and we raise the property changed event

            // WBO2 is forced to 1 and saved on every startup, so the saved WBO2 selection is never
            // restored from a previous session.
            PriraVex_Application.Properties.Settings.Default.Wbo2Setting = 1; // disable AFR (Normally enbled) 
            PriraVex_Application.Properties.Settings.Default.Save();

            //Catch all non handled exceptions
            this.Dispatcher.UnhandledException += OnDispatcherUnhandledException;

            // This stays true until initialization completes, so the polling task started below
            // sends no PID requests while the window is still being built.
            disablePidRequests = true;   //Prevent PID requests until initialization completes.

            // Set various displayed sensor vlaues to not available
            SetSensorReadoutToNa();

            //Create object defining the Obd Interface instance.
            obdInterface = new ObdInterfaceModel();

            // The Aux and graph setup below touches named XAML controls, so it must run after this
            // call.
            InitializeComponent();     //XAML Comment: Render the visual interface compoments. Note that the event handeler MainWindow_Loaded 
                                       //still occurrs  *after* rendering the visual components.

            // Initalize aux equmption seetings.
            AuxInitalizeInput();

            // The order matters: combo boxes are filled first, then saved choices are checked
            // against the filled lists, and only then applied.
            GraphingLoadComboBoxes();               //Populates ComboBoxes from list enumberations.
            GraphValidateDefaultSelections();       //Check within current limits
            GraphSetDefaultGraphSelections();       //Set and/or upadte display formatting for selected configuration.


            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            version = version.Remove(version.Length - 2);
            PriraVexVersionLabel.Content = version;
            log.Info("PriraVex Verion: " + version);

            // ItemsSource is assigned before SelectedIndex, so the saved index refers to items
            // that already exist.
            wb02ComboBox.ItemsSource = LoadWb02ComboBoxData();
            wb02ComboBox.SelectedIndex = PriraVex_Application.Properties.Settings.Default.Wbo2Setting;

            mapComboBox.ItemsSource = LoadMapComboBoxData();
            mapComboBox.SelectedIndex = PriraVex_Application.Properties.Settings.Default.MapSetting;

            // Done before polling starts, so the FTDI driver is already loaded when the interface
            // monitor looks for the device.
            ManageFtdiDrivers();                // Try and connect to the FTDI device to ensure a consistent driver revison is loaded

            InitalizeGraphing(); 

            ResetGuiToStartupDefaults();

            LoadUnitDefaults();                 // Defulr unit settings to last settings.

            // The polling task is started before the rate timer, which depends on it.
            PidPollingTaskStart();              // Start PID polling task

            StartupUsbObdInterfaceMonitor();

            // Start the PID rate timer, must bde after run engine polling task
            PidRateTimerInitaize();

            // Handle initalization of display string for MAP pressure units
            SetMapPressureUnits();

            GraphRefreshSelections();


            // The slider and the working delay are both set from the same saved value, so the
            // control and the value in use agree at startup.
            pidDelaySlider.Value = PriraVex_Application.Properties.Settings.Default.pidRequestDelay;   // Inilize to the starup value typically 90ms.
            pidDelay = PriraVex_Application.Properties.Settings.Default.pidRequestDelay;               // Load the stored delay value, used when RUNNING

            FlywheelLoggingCheckBox.IsChecked = PriraVex_Application.Properties.Settings.Default.flywheelLoggingEnabled;   // Show the saved flywheel logging choice.
            UpdateAuxUnits();                      // Update based upon if Smoothed Airflow is choosen    

            // On application startup set the engine model temperature sensor description.
            if(PriraVex_Application.Properties.Settings.Default.LastVehicalModel == "944")
            {
                engineTemperatureString = "Engine Coolant Temp.";
            }
            else if(PriraVex_Application.Properties.Settings.Default.LastVehicalModel == "911")
            {
                engineTemperatureString = "Cyl. Head Temperature";
            }
        }

        #endregion
    }
}
