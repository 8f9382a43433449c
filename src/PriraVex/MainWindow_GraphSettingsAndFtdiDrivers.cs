/*
 * Keeps the graph channel list, the four graph slots' saved choices and their line styles in step
 * with the application settings, and checks once whether FTDI drivers are present. The shared
 * GraphingObserveableCollection is filled by GraphingLoadComboBoxes, may gain or lose the KLR
 * entries later, and is re-sorted after each change so that "Disabled" sits at index 0. Slot
 * choices are stored in settings as names and turned into combo box indexes by
 * GraphingGetIndexFromString, which maps unknown names to 0 and so to "Disabled". Color and
 * thickness handlers write the setting, save it, and push the new value to series 0 to 3 of
 * Controller.DataSeriesCollection for slots A to D.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ComboBox = System.Windows.Controls.ComboBox;
using PriraVex_Application.Properties;

namespace PriraVex
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Rebuilds the list in default string order, then moves "Disabled" to the front. Example:
        /// ["Engine RPM", "Disabled", "AC Compressor"] sorts to ["AC Compressor", "Disabled",
        /// "Engine RPM"], and the Move gives ["Disabled", "AC Compressor", "Engine RPM"]. Other
        /// methods here treat index 0 as "Disabled", so that rule has to hold after every sort.
        /// </summary>
        private void GraphingSortObserveableCollection()
        {
            // Assigns a new collection rather than reordering the existing one in place; the old
            // instance is replaced entirely.
            GraphingObserveableCollection = new ObservableCollection<string>(GraphingObserveableCollection.OrderBy(i => i));

            // If "Disabled" is missing, IndexOf returns -1 and the list stays in plain sorted
            // order.
            int index = GraphingObserveableCollection.IndexOf("Disabled");
            if (index > -1)
            {
                GraphingObserveableCollection.Move(index, 0);
            }
        }

        /// <summary>
        /// Adds the four KLR channels to the selectable list if they are not already there, then
        /// re-sorts.
        /// </summary>
        private void GraphingAddKlrSelections()
        {
            List<string> klrPrameters = new List<string>();
            klrPrameters.Add("KLR Ignition Advance");
            klrPrameters.Add("KLR Ignition Retard");
            klrPrameters.Add("KLR Active Knock");
            klrPrameters.Add("KLR Knock Events");

            // Dispatcher.Invoke runs the block synchronously on the window's UI thread, where WPF
            // requires changes to a bound ObservableCollection to happen.
            this.Dispatcher.Invoke(new Action(() =>
            {
                foreach (string parameter in klrPrameters)
                {
                    // The Contains check keeps each KLR name unique if this method runs more than
                    // once.
                    if (!GraphingObserveableCollection.Contains(parameter))
                    {
                        GraphingObserveableCollection.Add(parameter);
                    }
                }
                GraphingSortObserveableCollection();
            }));
        }

        /// <summary>
        /// Removes the same four KLR names that GraphingAddKlrSelections adds, then re-sorts, so
        /// "Disabled" stays at index 0.
        /// </summary>
        private void GraphingRemoveKlrSelections()
        {
            List<string> klrPrameters = new List<string>();
            klrPrameters.Add("KLR Ignition Advance");
            klrPrameters.Add("KLR Ignition Retard");
            klrPrameters.Add("KLR Active Knock");
            klrPrameters.Add("KLR Knock Events");

            this.Dispatcher.Invoke(new Action(() =>
            {
                foreach (string parameter in klrPrameters)
                {
                    // Names that are not present are skipped, so calling this when the KLR entries
                    // were never added leaves the list unchanged.
                    if (GraphingObserveableCollection.Contains(parameter))
                    {
                        GraphingObserveableCollection.Remove(parameter);
                    }
                }
                GraphingSortObserveableCollection();
            }));
        }

        /// <summary>
        /// Fills the list with the fixed channel names plus one temperature channel chosen by the
        /// saved vehicle model, resets any slot whose saved index lookup reaches the list count,
        /// and sorts last so "Disabled" ends up at index 0.
        /// </summary>
        private void GraphingLoadComboBoxes()
        {
            GraphingObserveableCollection.Add("Disabled");
            GraphingObserveableCollection.Add("Fuel Quality Switch");
            GraphingObserveableCollection.Add("Airflow (Volts)");
            GraphingObserveableCollection.Add("Airflow (Volume)");
            GraphingObserveableCollection.Add("Airflow (Density)");
            GraphingObserveableCollection.Add("IAT (Volts)");
            GraphingObserveableCollection.Add("IAT Temperature");
            GraphingObserveableCollection.Add("Manifold Air Pressure");
            GraphingObserveableCollection.Add("MAP Absolute Pressure");
            GraphingObserveableCollection.Add("Barometric Air Pressure");
            GraphingObserveableCollection.Add("Engine RPM");
            GraphingObserveableCollection.Add("Ignition Advance");
            GraphingObserveableCollection.Add("Flywheel Mark Error Count");
            GraphingObserveableCollection.Add("Flywheel RPM Error Count");
            GraphingObserveableCollection.Add("Flywheel Tooth Count");
            GraphingObserveableCollection.Add("Flywheel Vehicle");
            GraphingObserveableCollection.Add("Flywheel Mark Increment");
            GraphingObserveableCollection.Add("Flywheel RPM Increment");
            GraphingObserveableCollection.Add("DME Supply Voltage");
            GraphingObserveableCollection.Add("NBO2");
            GraphingObserveableCollection.Add("NBO2 Digital");
            GraphingObserveableCollection.Add("WBO2 AFR");
            GraphingObserveableCollection.Add("WBO2 Lamda");
            GraphingObserveableCollection.Add("Injection Pulse Width");
            GraphingObserveableCollection.Add("Ignition Dwell");
            GraphingObserveableCollection.Add("Idle Control Valve");
            GraphingObserveableCollection.Add("Throttle Switch (Volts)");
            GraphingObserveableCollection.Add("Throttle Switch (Status)");
            GraphingObserveableCollection.Add("Fuel Pump");
            GraphingObserveableCollection.Add("DME Program");
            GraphingObserveableCollection.Add("AC Compressor");
            GraphingObserveableCollection.Add("Altimeter (Volts)");
            GraphingObserveableCollection.Add("Altimeter (Status)");
            GraphingObserveableCollection.Add("Coding Plug");

            // Only the exact strings "944" and "911" add a temperature entry; any other saved
            // model adds neither.
            if (Settings.Default.LastVehicalModel == "944")
            {
                GraphingObserveableCollection.Add("Engine Coolant Temperature");
            }
            else if (Settings.Default.LastVehicalModel == "911")
            {
                GraphingObserveableCollection.Add("Cyl. Head Temperature");
            }

            // Slot A goes through SetGraphASelection while B to D write the setting directly; each
            // branch saves immediately after its reset.
            if (GraphingGetIndexFromString(Settings.Default.GraphASelection) >= GraphingObserveableCollection.Count)
            {
                SetGraphASelection("Disabled");
                Settings.Default.Save();
            }
            if (GraphingGetIndexFromString(Settings.Default.GraphBSelection) >= GraphingObserveableCollection.Count)
            {
                Settings.Default.GraphBSelection = "Disabled";
                Settings.Default.Save();
            }
            if (GraphingGetIndexFromString(Settings.Default.GraphCSelection) >= GraphingObserveableCollection.Count)
            {
                Settings.Default.GraphCSelection = "Disabled";
                Settings.Default.Save();
            }
            if (GraphingGetIndexFromString(Settings.Default.GraphDSelection) >= GraphingObserveableCollection.Count)
            {
                Settings.Default.GraphDSelection = "Disabled";
                Settings.Default.Save();
            }

            // Sorting happens after the index checks above, so those lookups run against the
            // unsorted order.
            GraphingSortObserveableCollection();
        }

        /// <summary>
        /// Turns the four saved slot names into combo box indexes. A name not in the list maps to
        /// 0, which is "Disabled" once the list has been sorted.
        /// </summary>
        private void GraphSetDefaultGraphSelections()
        {
            GraphAComboBoxSelectedIndex = GraphingGetIndexFromString(Settings.Default.GraphASelection);
            GraphBComboBoxSelectedIndex = GraphingGetIndexFromString(Settings.Default.GraphBSelection);
            GraphCComboBoxSelectedIndex = GraphingGetIndexFromString(Settings.Default.GraphCSelection);
            GraphDComboBoxSelectedIndex = GraphingGetIndexFromString(Settings.Default.GraphDSelection);
        }

        /// <summary>
        /// Resets any slot whose saved name is no longer in the list to "Disabled" and points its
        /// combo box at index 0. Unlike GraphingLoadComboBoxes, it does not save the settings.
        /// </summary>
        private void GraphValidateDefaultSelections()
        {
            // Skips validation while the list is short; once GraphingLoadComboBoxes has run, the
            // list holds at least the 34 fixed entries, so the check passes.
            if (GraphingObserveableCollection.Count < 10)
            {
                return;
            }

            if (GraphingObserveableCollection.IndexOf(Settings.Default.GraphASelection) == -1)
            {
                SetGraphASelection("Disabled");
                // Index 0 stands for "Disabled" because GraphingSortObserveableCollection moves it
                // to the front.
                GraphAComboBoxSelectedIndex = 0;
            }
            if (GraphingObserveableCollection.IndexOf(Settings.Default.GraphBSelection) == -1)
            {
                Settings.Default.GraphBSelection = "Disabled";
                GraphBComboBoxSelectedIndex = 0;
            }
            if (GraphingObserveableCollection.IndexOf(Settings.Default.GraphCSelection) == -1)
            {
                Settings.Default.GraphCSelection = "Disabled";
                GraphCComboBoxSelectedIndex = 0;
            }
            if (GraphingObserveableCollection.IndexOf(Settings.Default.GraphDSelection) == -1)
            {
                Settings.Default.GraphDSelection = "Disabled";
                GraphDComboBoxSelectedIndex = 0;
            }
        }

        /// <summary>
        /// Looks up a channel name and returns its position, or 0 when the name is absent. Callers
        /// therefore never receive -1.
        /// </summary>
        private int GraphingGetIndexFromString(string name)
        {
            int index = GraphingObserveableCollection.IndexOf(name);
            if (index < 0)
            {
                index = 0;
            }
            return index;
        }

        private void SetGraphASelection(string selection)
        {
            Settings.Default.GraphASelection = selection;
        }

        /// <summary>
        /// Opens the graph settings panel and disables the graphing elements behind it while it is
        /// shown.
        /// </summary>
        private void GraphConfigEvent(object sender, RoutedEventArgs e)
        {
            GraphingElements.IsEnabled = false;
            GraphingConfigBorder.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Closes the panel and re-enables the graphing elements that GraphConfigEvent disabled.
        /// </summary>
        private void GraphingConfigCloseEvent(object sender, RoutedEventArgs e)
        {
            GraphingElements.IsEnabled = true;
            GraphingConfigBorder.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Handles all four slot combo boxes, telling them apart by the sender's Name. It reads the
        /// slot's selected-index property, so that property must already hold the new selection
        /// when this runs.
        /// </summary>
        private void GraphingComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (((ComboBox)sender).Name)
            {
                case "GraphAComboBox":
                    // Stores the chosen name, then looks it up again by IndexOf to pick the same
                    // string for the label and scale update.
                    SetGraphASelection(GraphingObserveableCollection[GraphAComboBoxSelectedIndex]);
                    GraphAUpdateTextAndScale(GraphingObserveableCollection[GraphingObserveableCollection.IndexOf(Settings.Default.GraphASelection)]);
                    break;
                case "GraphBComboBox":
                    Settings.Default.GraphBSelection = GraphingObserveableCollection[GraphBComboBoxSelectedIndex];
                    GraphBUpdateTextAndScale(GraphingObserveableCollection[GraphingObserveableCollection.IndexOf(Settings.Default.GraphBSelection)]);
                    break;
                case "GraphCComboBox":
                    Settings.Default.GraphCSelection = GraphingObserveableCollection[GraphCComboBoxSelectedIndex];
                    GraphCUpdateTextAndScale(GraphingObserveableCollection[GraphingObserveableCollection.IndexOf(Settings.Default.GraphCSelection)]);
                    break;
                case "GraphDComboBox":
                    Settings.Default.GraphDSelection = GraphingObserveableCollection[GraphDComboBoxSelectedIndex];
                    GraphDUpdateTextAndScale(GraphingObserveableCollection[GraphingObserveableCollection.IndexOf(Settings.Default.GraphDSelection)]);
                    break;
            }

            // Saves once after whichever slot changed, then disables every PID not being logged
            // before enabling the ones the graphs need. Re-enabling last keeps the newly chosen
            // channel active.
            Settings.Default.Save();
            DisableAllPidsNotLogging();
            EnableGraphingPids();
        }

        /// <summary>
        /// Reapplies text and scale for all four slots from their current indexes. An exception
        /// from any update stops the later updates and is discarded by the empty catch.
        /// </summary>
        private void GraphRefreshSelections()
        {
            try
            {
                GraphAUpdateTextAndScale(GraphingObserveableCollection[GraphAComboBoxSelectedIndex]);
                GraphBUpdateTextAndScale(GraphingObserveableCollection[GraphBComboBoxSelectedIndex]);
                GraphCUpdateTextAndScale(GraphingObserveableCollection[GraphCComboBoxSelectedIndex]);
                GraphDUpdateTextAndScale(GraphingObserveableCollection[GraphDComboBoxSelectedIndex]);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks the slot A radio button whose name equals the given string. Strings outside the
        /// seven listed names leave every button as it is.
        /// </summary>
        private void GraphingSetGraphAColor(string color)
        {
            switch (color)
            {
                case "graphARed":
                    // Setting IsChecked on a RadioButton raises its Checked event, so any handler
                    // attached to it runs as well.
                    graphARed.IsChecked = true;
                    break;
                case "graphAGreen":
                    graphAGreen.IsChecked = true;
                    break;
                case "graphABlue":
                    graphABlue.IsChecked = true;
                    break;
                case "graphAYellow":
                    graphAYellow.IsChecked = true;
                    break;
                case "graphAOrange":
                    graphAOrange.IsChecked = true;
                    break;
                case "graphAPurple":
                    graphAPurple.IsChecked = true;
                    break;
                case "graphAWhite":
                    graphAWhite.IsChecked = true;
                    break;
            }
        }

        /// <summary>
        /// Same mapping as GraphingSetGraphAColor, applied to the slot B radio buttons.
        /// </summary>
        private void GraphingSetGraphBColor(string color)
        {
            switch (color)
            {
                case "graphBRed":
                    graphBRed.IsChecked = true;
                    break;
                case "graphBGreen":
                    graphBGreen.IsChecked = true;
                    break;
                case "graphBBlue":
                    graphBBlue.IsChecked = true;
                    break;
                case "graphBYellow":
                    graphBYellow.IsChecked = true;
                    break;
                case "graphBOrange":
                    graphBOrange.IsChecked = true;
                    break;
                case "graphBPurple":
                    graphBPurple.IsChecked = true;
                    break;
                case "graphBWhite":
                    graphBWhite.IsChecked = true;
                    break;
            }
        }

        /// <summary>
        /// Same mapping as GraphingSetGraphAColor, applied to the slot C radio buttons.
        /// </summary>
        private void GraphingSetGraphCColor(string color)
        {
            switch (color)
            {
                case "graphCRed":
                    graphCRed.IsChecked = true;
                    break;
                case "graphCGreen":
                    graphCGreen.IsChecked = true;
                    break;
                case "graphCBlue":
                    graphCBlue.IsChecked = true;
                    break;
                case "graphCYellow":
                    graphCYellow.IsChecked = true;
                    break;
                case "graphCOrange":
                    graphCOrange.IsChecked = true;
                    break;
                case "graphCPurple":
                    graphCPurple.IsChecked = true;
                    break;
                case "graphCWhite":
                    graphCWhite.IsChecked = true;
                    break;
            }
        }

        /// <summary>
        /// Same mapping as GraphingSetGraphAColor, applied to the slot D radio buttons.
        /// </summary>
        private void GraphingSetGraphDColor(string color)
        {
            switch (color)
            {
                case "graphDRed":
                    graphDRed.IsChecked = true;
                    break;
                case "graphDGreen":
                    graphDGreen.IsChecked = true;
                    break;
                case "graphDBlue":
                    graphDBlue.IsChecked = true;
                    break;
                case "graphDYellow":
                    graphDYellow.IsChecked = true;
                    break;
                case "graphDOrange":
                    graphDOrange.IsChecked = true;
                    break;
                case "graphDPurple":
                    graphDPurple.IsChecked = true;
                    break;
                case "graphDWhite":
                    graphDWhite.IsChecked = true;
                    break;
            }
        }

        /// <summary>
        /// Turns the saved slot A radio button name into a WPF color. Any name not listed below
        /// falls through to black.
        /// </summary>
        private Color GetGraphAColor()
        {
            switch (Settings.Default.GraphAColorSelection)
            {
                case "graphARed":
                    return Colors.Red;
                case "graphAGreen":
                    return Colors.Green;
                case "graphABlue":
                    return Colors.Blue;
                case "graphAYellow":
                    return Colors.Yellow;
                case "graphAOrange":
                    return Colors.Orange;
                case "graphAPurple":
                    return Colors.Purple;
                case "graphAWhite":
                    return Colors.White;
                default:
                    return Colors.Black;
            }
        }

        /// <summary>
        /// Slot B version of GetGraphAColor, keyed on the slot B button names.
        /// </summary>
        private Color GetGraphBColor()
        {
            switch (Settings.Default.GraphBColorSelection)
            {
                case "graphBRed":
                    return Colors.Red;
                case "graphBGreen":
                    return Colors.Green;
                case "graphBBlue":
                    return Colors.Blue;
                case "graphBYellow":
                    return Colors.Yellow;
                case "graphBOrange":
                    return Colors.Orange;
                case "graphBPurple":
                    return Colors.Purple;
                case "graphBWhite":
                    return Colors.White;
                default:
                    return Colors.Black;
            }
        }

        /// <summary>
        /// Slot C version of GetGraphAColor, keyed on the slot C button names.
        /// </summary>
        private Color GetGraphCColor()
        {
            switch (Settings.Default.GraphCColorSelection)
            {
                case "graphCRed":
                    return Colors.Red;
                case "graphCGreen":
                    return Colors.Green;
                case "graphCBlue":
                    return Colors.Blue;
                case "graphCYellow":
                    return Colors.Yellow;
                case "graphCOrange":
                    return Colors.Orange;
                case "graphCPurple":
                    return Colors.Purple;
                case "graphCWhite":
                    return Colors.White;
                default:
                    return Colors.Black;
            }
        }

        /// <summary>
        /// Slot D version of GetGraphAColor, keyed on the slot D button names.
        /// </summary>
        private Color GetGraphDColor()
        {
            switch (Settings.Default.GraphDColorSelection)
            {
                case "graphDRed":
                    return Colors.Red;
                case "graphDGreen":
                    return Colors.Green;
                case "graphDBlue":
                    return Colors.Blue;
                case "graphDYellow":
                    return Colors.Yellow;
                case "graphDOrange":
                    return Colors.Orange;
                case "graphDPurple":
                    return Colors.Purple;
                case "graphDWhite":
                    return Colors.White;
                default:
                    return Colors.Black;
            }
        }

        /// <summary>
        /// Returns the slope of the line through two points. Example: (0, 0.5) and (5, 4.5) give 4
        /// / 5 = 0.8. Equal x values divide by zero, which for doubles yields infinity or NaN
        /// rather than an exception.
        /// </summary>
        private double PointToSlopeConverter(double x1, double y1, double x2, double y2)
        {
            return (y2 - y1) / (x2 - x1);
        }

        /// <summary>
        /// Returns the intercept b in y = m·x + b from one point and a slope. Continuing the
        /// example: 4.5 − 0.8·5 = 0.5. With PointToSlopeConverter this gives a full linear mapping
        /// from two calibration points.
        /// </summary>
        private double YInterceptConverter(double y, double m, double x)
        {
            double product = m * x;
            return y - product;
        }

        /// <summary>
        /// Handles any slot A color radio button being checked: it stores the button's name as the
        /// slot A color, saves, rebuilds the slot A brush and recolors series 0.
        /// </summary>
        private void GraphAColorCheckedEvent(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            // When the checked button is already the saved choice and no brush exists yet, the
            // brush is built first. The steps that follow then run regardless.
            if (radioButton.Name == Settings.Default.GraphAColorSelection && graphAColor == null)
            {
                graphAColor = new SolidColorBrush(GetGraphAColor());
                Settings.Default.Save();
            }

            Settings.Default.GraphAColorSelection = radioButton.Name;
            Settings.Default.Save();
            graphAColor = new SolidColorBrush(GetGraphAColor());
            // Series index 0 belongs to slot A; B, C and D use 1, 2 and 3, so DataSeriesCollection
            // needs at least four entries.
            Controller.DataSeriesCollection[0].Stroke = GetGraphAColor();
        }

        /// <summary>
        /// Slot B version of GraphAColorCheckedEvent, updating graphBColor and series 1.
        /// </summary>
        private void GraphBColorCheckedEvent(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            if (radioButton.Name == Settings.Default.GraphBColorSelection && graphBColor == null)
            {
                graphBColor = new SolidColorBrush(GetGraphBColor());
                Settings.Default.Save();
            }

            Settings.Default.GraphBColorSelection = radioButton.Name;
            Settings.Default.Save();
            graphBColor = new SolidColorBrush(GetGraphBColor());
            Controller.DataSeriesCollection[1].Stroke = GetGraphBColor();
        }

        /// <summary>
        /// Slot C version of GraphAColorCheckedEvent, updating graphCColor and series 2. The brush
        /// is rebuilt before the save here, which does not change the outcome.
        /// </summary>
        private void GraphCColorCheckedEvent(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            if (radioButton.Name == Settings.Default.GraphCColorSelection && graphCColor == null)
            {
                graphCColor = new SolidColorBrush(GetGraphCColor());
                Settings.Default.Save();
            }

            Settings.Default.GraphCColorSelection = radioButton.Name;
            graphCColor = new SolidColorBrush(GetGraphCColor());
            Settings.Default.Save();
            Controller.DataSeriesCollection[2].Stroke = GetGraphCColor();
        }

        /// <summary>
        /// Slot D version of GraphAColorCheckedEvent, updating graphDColor and series 3.
        /// </summary>
        private void GraphDColorCheckedEvent(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            if (radioButton.Name == Settings.Default.GraphDColorSelection && graphDColor == null)
            {
                graphDColor = new SolidColorBrush(GetGraphDColor());
                Settings.Default.Save();
            }

            Settings.Default.GraphDColorSelection = radioButton.Name;
            graphDColor = new SolidColorBrush(GetGraphDColor());
            Settings.Default.Save();
            Controller.DataSeriesCollection[3].Stroke = GetGraphDColor();
        }

        /// <summary>
        /// Saves the slot A line thickness when the mouse button is released on the slider, so the
        /// value is stored once per drag rather than on every move.
        /// </summary>
        private void graphAThicknessSlider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Settings.Default.GraphAThickness = graphAThicknessSlider.Value;
            Settings.Default.Save();
            // The setting is a double while StrokeThickness takes a float, hence the cast.
            Controller.DataSeriesCollection[0].StrokeThickness = (float)Settings.Default.GraphAThickness;
        }

        /// <summary>
        /// Touch release does the same as the mouse handler above, so touch input also stores the
        /// value.
        /// </summary>
        private void graphAThicknessSlider_TouchUp(object sender, TouchEventArgs e)
        {
            Settings.Default.GraphAThickness = graphAThicknessSlider.Value;
            Settings.Default.Save();
            Controller.DataSeriesCollection[0].StrokeThickness = (float)Settings.Default.GraphAThickness;
        }

        /// <summary>
        /// Slot B thickness, applied to series 1 on mouse release.
        /// </summary>
        private void graphBThicknessSlider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Settings.Default.GraphBThickness = graphBThicknessSlider.Value;
            Settings.Default.Save();
            Controller.DataSeriesCollection[1].StrokeThickness = (float)Settings.Default.GraphBThickness;
        }

        /// <summary>
        /// Slot B thickness, applied to series 1 on touch release.
        /// </summary>
        private void graphBThicknessSlider_TouchUp(object sender, TouchEventArgs e)
        {
            Settings.Default.GraphBThickness = graphBThicknessSlider.Value;
            Settings.Default.Save();
            Controller.DataSeriesCollection[1].StrokeThickness = (float)Settings.Default.GraphBThickness;
        }

        /// <summary>
        /// Slot C thickness, applied to series 2 on mouse release.
        /// </summary>
        private void graphCThicknessSlider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Settings.Default.GraphCThickness = graphCThicknessSlider.Value;
            Settings.Default.Save();
            Controller.DataSeriesCollection[2].StrokeThickness = (float)Settings.Default.GraphCThickness;
        }

        /// <summary>
        /// Slot C thickness, applied to series 2 on touch release.
        /// </summary>
        private void graphCThicknessSlider_TouchUp(object sender, TouchEventArgs e)
        {
            Settings.Default.GraphCThickness = graphCThicknessSlider.Value;
            Settings.Default.Save();
            Controller.DataSeriesCollection[2].StrokeThickness = (float)Settings.Default.GraphCThickness;
        }

        /// <summary>
        /// Slot D thickness, applied to series 3 on mouse release.
        /// </summary>
        private void graphDThicknessSlider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Settings.Default.GraphDThickness = graphDThicknessSlider.Value;
            Settings.Default.Save();
            Controller.DataSeriesCollection[3].StrokeThickness = (float)Settings.Default.GraphDThickness;
        }

        /// <summary>
        /// Slot D thickness, applied to series 3 on touch release.
        /// </summary>
        private void graphDThicknessSlider_TouchUp(object sender, TouchEventArgs e)
        {
            Settings.Default.GraphDThickness = graphDThicknessSlider.Value;
            Settings.Default.Save();
            Controller.DataSeriesCollection[3].StrokeThickness = (float)Settings.Default.GraphDThickness;
        }

        /// <summary>
        /// Converts Celsius to Fahrenheit: 100 gives 100·1.8 + 32 = 212, and 0 gives 32.
        /// </summary>
        private double CtoF(double celsius)
        {
            return celsius * 1.8 + 32d;
        }

        /// <summary>
        /// Checks for FTDI drivers only once across runs. The flag is set and saved whether the
        /// drivers were found or the installer was launched, so later starts skip the check; if the
        /// check or the installer throws, the flag is not set and the next start tries again.
        /// </summary>
        private void ManageFtdiDrivers()
        {
            if (!Settings.Default.FtidInstallAttempted)
            {
                if (!FtdiDriversInstalled())
                {
                    LaunchFtdiInstaller();
                }

                Settings.Default.FtidInstallAttempted = true;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Reads the driver repository text and counts how often the FTDI package title appears in
        /// it. Two or more matches count as installed; zero or one returns false. The match count
        /// is written to the debug log either way.
        /// </summary>
        private bool FtdiDriversInstalled()
        {
            string driverRepository;
            GetDriverRepository(out driverRepository);

            List<int> indexes = Helpers.StringExtensions.AllIndexesOf(driverRepository, ftdiDriverPackageTitle);
            log.Debug("FTDI Indexes Found: " + indexes.Count.ToString());

            if (indexes.Count >= 2)
            {
                return true;
            }
            return false;
        }
    }
}
