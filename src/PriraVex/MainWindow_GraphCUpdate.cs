/*
 * Turns a graph selection string into everything the graphC display is built from for one sensor:
 * two description strings, a units string, five tick labels, a scaler, and a slope and intercept
 * from PointToSlopeConverter and YInterceptConverter. All of it happens in one method. An outer
 * switch matches the exact selection text. For sensors whose units can change, an inner switch
 * reads the matching unit field, or for ECT and cylinder head temperature an if reads the saved
 * UnitsTemperature setting. Results are written to graphC fields of MainWindow rather than
 * returned, so any reader sees the values from the last selection that matched. In each branch the
 * slope must be assigned before the intercept, and two locals turn the axis top and bottom into
 * five evenly spaced labels.
 */
using System;
using System.ComponentModel;
using System.Windows;


namespace PriraVex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        //Update Graph Values Text and Scale Values
        private void GraphCUpdateTextAndScale(string graphSetting)
        {
            // Top value of the axis for the chosen case. The bottom value is written inline as the
            // literal inside Math.Abs and in the tick sums.
            double graphCRange;
            // Distance between neighbouring tick labels: (top + |bottom|) / 4 splits the full span
            // into four equal parts across five ticks. With a bottom of zero this is just top / 4.
            double graphCStep;
            // Matching is on the exact, case-sensitive text of each label, so a selection that
            // differs only in spacing or capitals matches nothing. There is no default branch and
            // nothing is cleared first. An unknown or null graphSetting returns without touching
            // any graphC field. Each case must also assign every field it relies on, or that field
            // keeps the value from the previous call.
            switch (graphSetting)
            {
                // The plain numeric cases all follow one pattern. The slope converter receives the
                // top value paired with 1000 and the bottom value paired with 0. The intercept is
                // then taken at the (1000, top) point with that slope. For most of these cases the
                // scaler equals 1000 / top, for example 1000 / 70 = 14.2857...
                case "KLR Ignition Advance":
                    graphCDescriptionTop = "KLR";
                    graphCDescriptionBottom = "Advance";
                    graphCUnits = "Degrees";
                    // 14.285714285714286 is the double nearest 1000 / 70, typed in as a literal.
                    // Nothing here derives it from graphCRange or from the top passed to the
                    // converter. If this case's top value changes, the scaler has to be recomputed
                    // by hand along with the range, the converter arguments and the Tick5 literal.
                    graphCScaler = 14.285714285714286;
                    graphCSlope = PointToSlopeConverter(70, 1000, 0, 0);
                    // YInterceptConverter is passed graphCSlope as assigned on the line above, so
                    // these two calls must stay in this order. If they were swapped, the intercept
                    // would be built from the slope left by the previous selection, not from this
                    // case's slope.
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 70);
                    // graphCRange is a local that only the step calculation below reads. It is
                    // never stored, so code outside this call never sees the range.
                    graphCRange = 70;
                    // Step for a 0 to 70 axis is 70 / 4 = 17.5, which gives ticks 0, 17.5, 35,
                    // 52.5 and 70.
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    // The top and bottom ticks are written as literals rather than computed. They
                    // must be kept equal to the range top and the bottom used in the step, or the
                    // labels will not match the axis.
                    graphCTick5 = (70).ToString();
                    // double.ToString uses the current culture, so fractional ticks such as 52.5
                    // show the local decimal separator.
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    // The ticks run bottom to top, Tick1 to Tick5. Each middle tick adds a whole
                    // number of steps to the bottom value, so here Tick3 is 0 + 17.5 * 2 = 35 and
                    // Tick2 is 0 + 17.5 * 1 = 17.5.
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    // Tick1 and Tick5 are formatted from integer literals and the middle three
                    // from doubles. Whole-number doubles such as 35 still print without a decimal
                    // part, so all five labels look alike.
                    graphCTick1 = (0).ToString();
                    break;
                case "KLR Ignition Retard":
                    // This case has the same shape as KLR Ignition Advance with a top of 15
                    // instead of 70. Only the top, the scaler, the converter and intercept
                    // arguments and the Tick5 literal differ, and they have to change together.
                    graphCDescriptionTop = "KLR";
                    graphCDescriptionBottom = "Retard";
                    graphCUnits = "Degrees";
                    // 1000 / 15 = 66.666...; step 15 / 4 = 3.75 gives ticks 0, 3.75, 7.5, 11.25
                    // and 15.
                    graphCScaler = 66.66666666666667;
                    graphCSlope = PointToSlopeConverter(15, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 15);
                    graphCRange = 15;
                    // graphCRange is a double, so dividing by 4 is floating-point division: 15 / 4
                    // gives 3.75. If the range were an int, the step would be cut down to 3 and
                    // the ticks would read 0, 3, 6, 9 with a top label of 15.
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (15).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "KLR Active Knock":
                    graphCDescriptionTop = "KLR";
                    // The on/off and status cases use a fixed 0 to 1000 range with scaler 1 and
                    // put text on the middle ticks only. Tick2 and Tick3 carry the state names
                    // here, so the state values are expected to fall near 250 and 500 on that
                    // axis.
                    graphCDescriptionBottom = "Active";
                    graphCUnits = "Knocking";
                    graphCScaler = 1;
                    // Every status case passes 1000 as both the top value and the position it is
                    // paired with, and 0 for both bottom arguments. The slope and intercept inputs
                    // are therefore the same for all the status and mode channels below.
                    graphCSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 1000);
                    graphCRange = 1000;
                    // A step of 1000 / 4 = 250 is worked out here, but no tick in this case reads
                    // it, because every label is fixed text. The same holds for each of the other
                    // text-labelled status cases.
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    // An empty string leaves that tick position unlabelled.
                    graphCTick5 = ("");
                    graphCTick4 = ("");
                    graphCTick3 = ("Yes");
                    graphCTick2 = ("No");
                    graphCTick1 = ("");
                    break;
                case "KLR Knock Events":
                    graphCDescriptionTop = "KLR";
                    graphCDescriptionBottom = "Knock";
                    graphCUnits = "Events";
                    graphCScaler = 1;
                    // This count channel uses scaler 1 even though its range is 60, unlike the
                    // 1000 / top pattern. Step 60 / 4 = 15 gives 0, 15, 30, 45 and 60.
                    graphCSlope = PointToSlopeConverter(60, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 60);
                    graphCRange = 60;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    // The step of 60 / 4 = 15 is whole, so the computed ticks print as whole
                    // counts: Tick4 is 0 + 15 * 3 = 45, Tick3 is 30 and Tick2 is 15.
                    graphCTick5 = (60).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Ethanol %":
                    graphCDescriptionTop = "Ethanol";
                    // Ethanol has only a top description. The bottom one is set to an empty string
                    // here rather than skipped, so the previous sensor's bottom text is not
                    // carried over.
                    graphCDescriptionBottom = "";
                    graphCUnits = "%";
                    // 10 is 1000 / 100 and matches the 0 to 100 percent axis. The same scaler and
                    // axis appear again for Idle Control Valve and for fuel pressure in PSI.
                    graphCScaler = 10;
                    graphCSlope = PointToSlopeConverter(100, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 100);
                    graphCRange = 100;
                    // Step 100 / 4 = 25 gives ticks 0, 25, 50, 75 and 100.
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (100).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Fuel Temperature":
                    // The descriptions are set before the unit switch, so they still apply when
                    // the unit value matches none of the inner cases. In that situation the units,
                    // scaler, slope, intercept and ticks keep their previous values.
                    graphCDescriptionTop = "Fuel";
                    graphCDescriptionBottom = "Temp.";
                    // Fuel temperature follows the same unit setting as IAT and ECT.
                    switch (iatEctTempatureUnits)
                    {
                        case TemperatureUnits.C:
                            // These repeat the values already assigned above the inner switch, so
                            // they change nothing on this path. Only the assignments above the
                            // switch matter when neither unit case matches.
                            graphCDescriptionTop = "Fuel";
                            graphCDescriptionBottom = "Temp.";
                            graphCUnits = "°C";
                            // The scaler is 1000 / 125, which is based on the top value only, not
                            // on the 165-degree span.
                            graphCScaler = 8;
                            // This axis has a non-zero bottom, so -40 is passed as the value
                            // paired with 0.
                            graphCSlope = PointToSlopeConverter(125, 1000, -40, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 125);
                            graphCRange = 125;
                            // (125 + 40) / 4 = 41.25 gives ticks -40, 1.25, 42.5, 83.75 and 125.
                            graphCStep = (graphCRange + Math.Abs(-40)) / 4;
                            graphCTick5 = (125).ToString();
                            graphCTick4 = (-40 + graphCStep * 3).ToString();
                            graphCTick3 = (-40 + graphCStep * 2).ToString();
                            graphCTick2 = (-40 + graphCStep * 1).ToString();
                            graphCTick1 = (-40).ToString();
                            break;


                        case TemperatureUnits.F:
                            graphCDescriptionTop = "Fuel";
                            graphCDescriptionBottom = "Temp.";
                            graphCUnits = "°F";
                            // 3.8461538461538463 is the double nearest 1000 / 260, the Fahrenheit
                            // top. The bottom stays at −40 because −40 °C and −40 °F are the same
                            // temperature, so only the top changes between the two scales.
                            graphCScaler = 3.8461538461538463;
                            graphCSlope = PointToSlopeConverter(260, 1000, -40, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 260);
                            // The Fahrenheit top for fuel temperature is 260, against 220 for IAT
                            // and ECT. The Celsius tops are 125 here and 120 there, so these
                            // channels have different axes even when they share one unit setting.
                            graphCRange = 260;
                            // (260 + 40) / 4 = 75 gives ticks -40, 35, 110, 185 and 260.
                            graphCStep = (graphCRange + Math.Abs(-40)) / 4;
                            graphCTick5 = (260).ToString();
                            graphCTick4 = (-40 + graphCStep * 3).ToString();
                            graphCTick3 = (-40 + graphCStep * 2).ToString();
                            graphCTick2 = (-40 + graphCStep * 1).ToString();
                            graphCTick1 = (-40).ToString();
                            break;

                    }
                    // Once either inner case has run, control leaves the outer switch here. No
                    // statement after the inner switch reassigns anything, so the values set
                    // inside it are the final ones.
                    break;
                case "Fuel Pressure":
                    graphCDescriptionTop = "Fuel";
                    graphCDescriptionBottom = "Pressure";
                    // Pressure uses a separate unit setting for fuel, MAP and BAP. Changing one of
                    // those settings only affects its own sensor.
                    switch (fuelPressureUnits)
                    {
                        // If fuelPressureUnits matches none of the three cases below, only the two
                        // descriptions are updated. Units, scaler, slope, intercept and ticks then
                        // stay as the previous selection left them.
                        case PressureUnits.BAR:
                            graphCUnits = "Bar";
                            // 142.85714285714286 is the double nearest 1000 / 7, the bar top. The
                            // ticks come from a step of 1.75, and 1.75 * 3 = 5.25 is exact in
                            // binary, so Tick4 prints as 5.25.
                            graphCScaler = 142.85714285714286;
                            graphCSlope = PointToSlopeConverter(7, 1000, 0, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 7);
                            graphCRange = 7;
                            // Step 7 / 4 = 1.75 gives ticks 0, 1.75, 3.5, 5.25 and 7.
                            graphCStep = (graphCRange + Math.Abs(0)) / 4;
                            graphCTick5 = (7).ToString();
                            graphCTick4 = (0 + graphCStep * 3).ToString();
                            graphCTick3 = (0 + graphCStep * 2).ToString();
                            graphCTick2 = (0 + graphCStep * 1).ToString();
                            graphCTick1 = (0).ToString();
                            break;
                        case PressureUnits.Pa:
                            graphCUnits = "Pa";
                            // 1000 / 700000 = 0.00142857...; the scaler shrinks as the numeric
                            // range of the unit grows.
                            graphCScaler = 0.0014285714285714286;
                            graphCSlope = PointToSlopeConverter(700000, 1000, 0, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 700000);
                            graphCRange = 700000;
                            // Step 700000 / 4 = 175000. These ticks are printed in full, without
                            // the "k" shortening used for BAP in pascals.
                            graphCStep = (graphCRange + Math.Abs(0)) / 4;
                            // Tick5 and Tick1 are integers, and the middle ticks are doubles
                            // 525000, 350000 and 175000. They all print as plain digits, while BAP
                            // in pascals divides by 1000 and adds a k.
                            graphCTick5 = (700000).ToString();
                            graphCTick4 = (0 + graphCStep * 3).ToString();
                            graphCTick3 = (0 + graphCStep * 2).ToString();
                            graphCTick2 = (0 + graphCStep * 1).ToString();
                            graphCTick1 = (0).ToString();
                            break;
                        case PressureUnits.PSI:
                            graphCUnits = "PSI";
                            // 10 is 1000 / 100 for the 0 to 100 PSI axis, giving ticks 0, 25, 50,
                            // 75 and 100. These are the same numbers as Ethanol % and Idle Control
                            // Valve.
                            graphCScaler = 10;
                            graphCSlope = PointToSlopeConverter(100, 1000, 0, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 100);
                            graphCRange = 100;
                            graphCStep = (graphCRange + Math.Abs(0)) / 4;
                            graphCTick5 = (100).ToString();
                            graphCTick4 = (0 + graphCStep * 3).ToString();
                            graphCTick3 = (0 + graphCStep * 2).ToString();
                            graphCTick2 = (0 + graphCStep * 1).ToString();
                            graphCTick1 = (0).ToString();
                            break;
                    }
                    break;
                case "Altimeter (Status)":
                    graphCDescriptionTop = "Altimeter";
                    graphCDescriptionBottom = "Status";
                    // The description pair is assigned twice with the same values. The second
                    // assignment has no further effect.
                    graphCDescriptionTop = "Altimeter";
                    graphCDescriptionBottom = "Status";
                    graphCUnits = "Status";
                    graphCScaler = 1;
                    // This uses the same 0 to 1000 status scale as KLR Active Knock, but with
                    // three labelled positions. The labels fill Tick2 to Tick4, the 250, 500 and
                    // 750 positions of that scale, and Tick1 and Tick5 stay empty.
                    graphCSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 1000);
                    graphCRange = 1000;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = ("");
                    // Tick4, Tick3 and Tick2 carry the three status labels, bottom to top: "CP",
                    // "<", ">".
                    graphCTick4 = (">");
                    graphCTick3 = ("<");
                    graphCTick2 = ("CP");
                    graphCTick1 = ("");
                    break;
                case "Altimeter (Volts)":
                    graphCDescriptionTop = "Altimeter";
                    graphCDescriptionBottom = "Volts";
                    graphCUnits = "Volts";
                    // Volt channels here use scaler 1, while the airflow volt channel uses 1000 /
                    // 5 = 200. Each case's scaler has to be kept together with how that channel's
                    // values are fed in.
                    graphCScaler = 1;
                    // The 0 to 5 volt axis here is the same as for IAT (Volts), Throttle Switch
                    // (Volts) and Airflow (Volts). Among those four cases only the scaler and the
                    // descriptions differ.
                    graphCSlope = PointToSlopeConverter(5, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 5);
                    graphCRange = 5;
                    // Step 5 / 4 = 1.25 gives ticks 0, 1.25, 2.5, 3.75 and 5.
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (5).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "IAT (Volts)":
                    graphCDescriptionTop = "IAT";
                    // IAT (Volts) has no bottom description, unlike Altimeter (Volts). It is
                    // cleared to an empty string so the previous selection's bottom text does not
                    // stay in place.
                    graphCDescriptionBottom = "";
                    graphCUnits = "Volts";
                    graphCScaler = 1;
                    graphCSlope = PointToSlopeConverter(5, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 5);
                    graphCRange = 5;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (5).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                // The disabled case sets only the text, scaler, slope and intercept fields. The
                // two locals are never read on this path, so leaving them unassigned still
                // compiles.
                case "Disabled":
                    graphCDescriptionTop = "";
                    graphCDescriptionBottom = "";
                    // The units field shows the word Disabled while both descriptions and all five
                    // ticks are cleared. Units is the only text left non-empty for this case.
                    graphCUnits = "Disabled";
                    // A zero scaler, slope and intercept flatten anything plotted on this channel
                    // to zero.
                    graphCScaler = 0;
                    graphCTick5 = ("");
                    graphCTick4 = ("");
                    graphCTick3 = ("");
                    graphCTick2 = ("");
                    graphCTick1 = ("");
                    // Slope and intercept are set straight to 0 here rather than through the two
                    // converters, so this is the only case that makes no converter call.
                    graphCSlope = 0;
                    graphCIntercept = 0;
                    break;
                case "Fuel Quality Switch":
                    graphCDescriptionTop = "";
                    // FQS goes in the bottom description with an empty top. The same layout is
                    // used for ICV, NBO2, BAP, Engine RPM, ECT and both WBO2 cases.
                    graphCDescriptionBottom = "FQS";
                    graphCUnits = "Setting";
                    // 1000 / 8 is 125, and this scaler sits just below that value. Step 8 / 4 = 2
                    // gives ticks 0, 2, 4, 6 and 8.
                    graphCScaler = 124.84394506866417;
                    graphCSlope = PointToSlopeConverter(8, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 8);
                    graphCRange = 8;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (8).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Airflow (Volts)":
                    // AFM is the top description here, while the volume and density airflow cases
                    // use the word Airflow. The label text alone tells this volt reading apart
                    // from the other two.
                    graphCDescriptionTop = "AFM";
                    graphCDescriptionBottom = "Airflow";
                    graphCUnits = "Volts";
                    graphCScaler = 200;
                    graphCSlope = PointToSlopeConverter(5, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 5);
                    graphCRange = 5;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (5).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Airflow (Volume)":
                    // There are no descriptions before this inner switch, so an unmatched volume
                    // unit leaves the previous sensor's descriptions in place.
                    switch (airflowVolumeUnits)
                    {
                        case VolumeUnits.m3min:
                            graphCDescriptionTop = "Airflow";
                            graphCDescriptionBottom = "Volume";
                            graphCUnits = "m3/min";
                            // 100 is 1000 / 10, the m3/min top. Every field, descriptions
                            // included, is assigned inside this branch and the CFM branch alike.
                            graphCScaler = 100;
                            graphCSlope = PointToSlopeConverter(10, 1000, 0, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 10);
                            graphCRange = 10;
                            // Step 10 / 4 = 2.5 gives 0, 2.5, 5, 7.5 and 10. For CFM, step 125
                            // gives 0, 125, 250, 375 and 500.
                            graphCStep = (graphCRange + Math.Abs(0)) / 4;
                            graphCTick5 = (10).ToString();
                            graphCTick4 = (0 + graphCStep * 3).ToString();
                            graphCTick3 = (0 + graphCStep * 2).ToString();
                            graphCTick2 = (0 + graphCStep * 1).ToString();
                            graphCTick1 = (0).ToString();
                            break;
                        case VolumeUnits.CFM:
                            graphCDescriptionTop = "Airflow";
                            graphCDescriptionBottom = "Volume";
                            graphCUnits = "CFM";
                            // 2 is 1000 / 500, the CFM top. The axis grows from 10 to 500 between
                            // the two units while the converter positions stay 1000 and 0, so only
                            // the numbers paired with them change.
                            graphCScaler = 2;
                            graphCSlope = PointToSlopeConverter(500, 1000, 0, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 500);
                            graphCRange = 500;
                            graphCStep = (graphCRange + Math.Abs(0)) / 4;
                            graphCTick5 = (500).ToString();
                            graphCTick4 = (0 + graphCStep * 3).ToString();
                            graphCTick3 = (0 + graphCStep * 2).ToString();
                            graphCTick2 = (0 + graphCStep * 1).ToString();
                            graphCTick1 = (0).ToString();
                            break;
                    }
                    break;
                case "Airflow (Density)":
                    graphCDescriptionTop = "Airflow";
                    graphCDescriptionBottom = "Density";
                    // As with fuel pressure, the descriptions are set before this switch. An
                    // airflowDensityUnits value matching neither case updates only the Airflow and
                    // Density text.
                    switch (airflowDensityUnits)
                    {
                        case DensityUnits.gs:
                            graphCUnits = "g/s";
                            // 3.3333333333333335 is the double nearest 1000 / 300, the
                            // grams-per-second top.
                            graphCScaler = 3.3333333333333335;
                            graphCSlope = PointToSlopeConverter(300, 1000, 0, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 300);
                            graphCRange = 300;
                            // Step 300 / 4 = 75 gives 0, 75, 150, 225 and 300. For lb/min, step 10
                            // gives 0, 10, 20, 30 and 40.
                            graphCStep = (graphCRange + Math.Abs(0)) / 4;
                            graphCTick5 = (300).ToString();
                            graphCTick4 = (0 + graphCStep * 3).ToString();
                            graphCTick3 = (0 + graphCStep * 2).ToString();
                            graphCTick2 = (0 + graphCStep * 1).ToString();
                            graphCTick1 = (0).ToString();
                            break;
                        case DensityUnits.lbMin:
                            graphCUnits = "lb/min";
                            // 25 is 1000 / 40, the pounds-per-minute top. The step of 10 makes
                            // every tick a whole number.
                            graphCScaler = 25;
                            graphCSlope = PointToSlopeConverter(40, 1000, 0, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 40);
                            graphCRange = 40;
                            graphCStep = (graphCRange + Math.Abs(0)) / 4;
                            graphCTick5 = (40).ToString();
                            graphCTick4 = (0 + graphCStep * 3).ToString();
                            graphCTick3 = (0 + graphCStep * 2).ToString();
                            graphCTick2 = (0 + graphCStep * 1).ToString();
                            graphCTick1 = (0).ToString();
                            break;
                    }
                    break;
                case "IAT Temperature":
                    graphCDescriptionTop = "IAT";
                    graphCDescriptionBottom = "Temp.";
                    // IAT Temperature reads the same iatEctTempatureUnits field as Fuel
                    // Temperature, so changing that one field switches both channels between
                    // Celsius and Fahrenheit.
                    switch (iatEctTempatureUnits)
                    {
                        case TemperatureUnits.C:
                            graphCDescriptionTop = "IAT";
                            graphCDescriptionBottom = "Temp.";
                            graphCUnits = "°C";
                            // 1000 / 120; (120 + 40) / 4 = 40 gives ticks -40, 0, 40, 80 and 120.
                            graphCScaler = 8.333333333333334;
                            graphCSlope = PointToSlopeConverter(120, 1000, -40, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 120);
                            graphCRange = 120;
                            graphCStep = (graphCRange + Math.Abs(-40)) / 4;
                            graphCTick5 = (120).ToString();
                            graphCTick4 = (-40 + graphCStep * 3).ToString();
                            graphCTick3 = (-40 + graphCStep * 2).ToString();
                            graphCTick2 = (-40 + graphCStep * 1).ToString();
                            graphCTick1 = (-40).ToString();
                            break;
                        // The Fahrenheit top here is 220, not the 260 used for fuel temperature.
                        // With the −40 bottom, the step is 65 and Tick3 is −40 + 65 * 2 = 90.
                        case TemperatureUnits.F:
                            graphCDescriptionTop = "IAT";
                            graphCDescriptionBottom = "Temp.";
                            graphCUnits = "°F";
                            // 1000 / 220; (220 + 40) / 4 = 65 gives ticks -40, 25, 90, 155 and
                            // 220.
                            graphCScaler = 4.545454545454546;
                            graphCSlope = PointToSlopeConverter(220, 1000, -40, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 220);
                            graphCRange = 220;
                            graphCStep = (graphCRange + Math.Abs(-40)) / 4;
                            graphCTick5 = (220).ToString();
                            graphCTick4 = (-40 + graphCStep * 3).ToString();
                            graphCTick3 = (-40 + graphCStep * 2).ToString();
                            graphCTick2 = (-40 + graphCStep * 1).ToString();
                            graphCTick1 = (-40).ToString();
                            break;
                    }
                    break;
                case "Manifold Air Pressure":
                    graphCDescriptionTop = "MAP";
                    graphCDescriptionBottom = "Relitive";
                    // Relative MAP and MAP Absolute Pressure both switch on mapPressureUnits.
                    // Changing that field changes the units of both cases together, while fuel
                    // pressure and BAP keep their own settings.
                    switch (mapPressureUnits)
                    {
                        case PressureUnits.BAR:
                            graphCUnits = "Bar";
                            graphCScaler = 500;
                            // Relative MAP goes below zero, so the axis bottom is -1 bar and the
                            // scaler is 1000 / 2, based on the top value only.
                            graphCSlope = PointToSlopeConverter(2, 1000, -1, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 2);
                            graphCRange = 2;
                            // (2 + 1) / 4 = 0.75 gives ticks -1, -0.25, 0.5, 1.25 and 2.
                            graphCStep = (graphCRange + Math.Abs(-1)) / 4;
                            graphCTick5 = (2).ToString();
                            graphCTick4 = (-1 + graphCStep * 3).ToString();
                            graphCTick3 = (-1 + graphCStep * 2).ToString();
                            graphCTick2 = (-1 + graphCStep * 1).ToString();
                            graphCTick1 = (-1).ToString();
                            break;
                        case PressureUnits.Pa:
                            graphCUnits = "Pa";
                            // 0.005 is 1000 / 200000. As in the bar case, it is based on the top
                            // alone, not on the 300000 pascal span from −100000 to 200000.
                            graphCScaler = 0.005;
                            graphCSlope = PointToSlopeConverter(200000, 1000, -100000, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 200000);
                            graphCRange = 200000;
                            // (200000 + 100000) / 4 = 75000 gives ticks -100000, -25000, 50000,
                            // 125000 and 200000.
                            graphCStep = (graphCRange + Math.Abs(-100000)) / 4;
                            graphCTick5 = (200000).ToString();
                            graphCTick4 = (-100000 + graphCStep * 3).ToString();
                            graphCTick3 = (-100000 + graphCStep * 2).ToString();
                            graphCTick2 = (-100000 + graphCStep * 1).ToString();
                            graphCTick1 = (-100000).ToString();
                            break;
                        case PressureUnits.PSI:
                            graphCUnits = "PSI";
                            // 33.333333333333336 is the double nearest 1000 / 30, the PSI top. The
                            // −15 PSI bottom is handled only in the converter arguments and in the
                            // tick sums below.
                            graphCScaler = 33.333333333333336;
                            graphCSlope = PointToSlopeConverter(30, 1000, -15, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 30);
                            graphCRange = 30;
                            // (30 + 15) / 4 = 11.25 gives ticks -15, -3.75, 7.5, 18.75 and 30.
                            graphCStep = (graphCRange + Math.Abs(-15)) / 4;
                            graphCTick5 = (30).ToString();
                            graphCTick4 = (-15 + graphCStep * 3).ToString();
                            graphCTick3 = (-15 + graphCStep * 2).ToString();
                            graphCTick2 = (-15 + graphCStep * 1).ToString();
                            graphCTick1 = (-15).ToString();
                            break;
                    }
                    break;
                case "MAP Absolute Pressure":
                    graphCDescriptionTop = "MAP";
                    graphCDescriptionBottom = "Absolute";
                    switch (mapPressureUnits)
                    {
                        case PressureUnits.BAR:
                            graphCUnits = "Bar";
                            // 333.3333333333333 is the double nearest 1000 / 3, the same scaler
                            // BAP uses for its 0 to 3 bar axis.
                            graphCScaler = 333.3333333333333;
                            graphCSlope = PointToSlopeConverter(3, 1000, 0, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 3);
                            graphCRange = 3;
                            // Absolute MAP starts at zero. Step 3 / 4 = 0.75 gives 0, 0.75, 1.5,
                            // 2.25 and 3.
                            graphCStep = (graphCRange + Math.Abs(0)) / 4;
                            graphCTick5 = (3).ToString();
                            graphCTick4 = (0 + graphCStep * 3).ToString();
                            graphCTick3 = (0 + graphCStep * 2).ToString();
                            graphCTick2 = (0 + graphCStep * 1).ToString();
                            graphCTick1 = (0).ToString();
                            break;
                        case PressureUnits.Pa:
                            graphCUnits = "Pa";
                            // 0.00909090909090909 is the double nearest 1000 / 110000. This
                            // absolute axis stops at 110000 pascals, and its ticks are printed in
                            // full digits.
                            graphCScaler = 0.00909090909090909;
                            graphCSlope = PointToSlopeConverter(110000, 1000, 0, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 110000);
                            graphCRange = 110000;
                            // Step 110000 / 4 = 27500 gives 0, 27500, 55000, 82500 and 110000.
                            graphCStep = (graphCRange + Math.Abs(0)) / 4;
                            graphCTick5 = (110000).ToString();
                            graphCTick4 = (0 + graphCStep * 3).ToString();
                            graphCTick3 = (0 + graphCStep * 2).ToString();
                            graphCTick2 = (0 + graphCStep * 1).ToString();
                            graphCTick1 = (0).ToString();
                            break;
                        case PressureUnits.PSI:
                            graphCUnits = "PSI";
                            // 22.22222222222222, the double nearest 1000 / 45, is also the scaler
                            // BAP uses for PSI, because both cases have a 0 to 45 axis.
                            graphCScaler = 22.22222222222222;
                            graphCSlope = PointToSlopeConverter(45, 1000, 0, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 45);
                            graphCRange = 45;
                            // Step 45 / 4 = 11.25 gives 0, 11.25, 22.5, 33.75 and 45.
                            graphCStep = (graphCRange + Math.Abs(0)) / 4;
                            graphCTick5 = (45).ToString();
                            graphCTick4 = (0 + graphCStep * 3).ToString();
                            graphCTick3 = (0 + graphCStep * 2).ToString();
                            graphCTick2 = (0 + graphCStep * 1).ToString();
                            graphCTick1 = (0).ToString();
                            break;
                    }
                    break;
                case "Barometric Air Pressure":
                    graphCDescriptionTop = "";
                    graphCDescriptionBottom = "BAP";
                    // bapPressureUnits is read only by this case. A value matching none of the
                    // three units leaves the empty top and BAP bottom descriptions set and every
                    // other field unchanged.
                    switch (bapPressureUnits)
                    {
                        case PressureUnits.BAR:
                            graphCDescriptionTop = "";
                            graphCDescriptionBottom = "BAP";
                            graphCUnits = "Bar";
                            // 1000 / 3 for the 0 to 3 bar range.
                            graphCScaler = 333.3333333333333;
                            graphCSlope = PointToSlopeConverter(3, 1000, 0, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 3);
                            graphCRange = 3;
                            graphCStep = (graphCRange + Math.Abs(0)) / 4;
                            graphCTick5 = (3).ToString();
                            graphCTick4 = (0 + graphCStep * 3).ToString();
                            graphCTick3 = (0 + graphCStep * 2).ToString();
                            graphCTick2 = (0 + graphCStep * 1).ToString();
                            graphCTick1 = (0).ToString();
                            break;
                        case PressureUnits.Pa:
                            graphCDescriptionTop = "";
                            graphCDescriptionBottom = "BAP";
                            graphCUnits = "Pa";
                            // 0.008333333333333333 is the double nearest 1000 / 120000, the pascal
                            // top for this axis.
                            graphCScaler = 0.008333333333333333;
                            graphCSlope = PointToSlopeConverter(120000, 1000, 0, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 120000);
                            graphCRange = 120000;
                            graphCStep = (graphCRange + Math.Abs(0)) / 4;
                            // The pascal ticks are shown in thousands with a "k" suffix so they
                            // fit. The literal 120 is the top, 120000 * 0.001.
                            graphCTick5 = (120).ToString() + "k";
                            // Step 120000 / 4 = 30000, so the labels read 0k, 30k, 60k, 90k and
                            // 120k.
                            graphCTick4 = ((0 + graphCStep * 3) * 0.001).ToString() + "k";
                            // graphCStep stays in pascals and only the printed label is multiplied
                            // by 0.001. The step, the scaler and the converter arguments all still
                            // describe the 0 to 120000 axis.
                            graphCTick3 = ((0 + graphCStep * 2) * 0.001).ToString() + "k";
                            graphCTick2 = ((0 + graphCStep * 1) * 0.001).ToString() + "k";
                            // The bottom label gets the same k suffix as the others, so all five
                            // ticks share one format even though 0 needs no scaling.
                            graphCTick1 = (0).ToString() + "k";
                            break;
                        case PressureUnits.PSI:
                            graphCDescriptionTop = "";
                            graphCDescriptionBottom = "BAP";
                            graphCUnits = "PSI";
                            graphCScaler = 22.22222222222222;
                            graphCSlope = PointToSlopeConverter(45, 1000, 0, 0);
                            graphCIntercept = YInterceptConverter(1000, graphCSlope, 45);
                            graphCRange = 45;
                            graphCStep = (graphCRange + Math.Abs(0)) / 4;
                            graphCTick5 = (45).ToString();
                            graphCTick4 = (0 + graphCStep * 3).ToString();
                            graphCTick3 = (0 + graphCStep * 2).ToString();
                            graphCTick2 = (0 + graphCStep * 1).ToString();
                            graphCTick1 = (0).ToString();
                            break;
                    }
                    break;
                case "Ignition Advance":
                    graphCDescriptionTop = "Ignition";
                    graphCDescriptionBottom = "Advance";
                    graphCUnits = "Degrees";
                    // These are the same numbers as KLR Ignition Advance: scaler 1000 / 70, top 70
                    // and step 17.5. The two cases differ only in the top description text.
                    graphCScaler = 14.285714285714286;
                    graphCSlope = PointToSlopeConverter(70, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 70);
                    graphCRange = 70;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (70).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Flywheel Mark RPM":
                    graphCDescriptionTop = "Fly. Mark";
                    graphCDescriptionBottom = "RPM";
                    // The RPM axis runs 0 to 8000, but the labels are divided by 1000 to match the
                    // "x1000" units text.
                    graphCUnits = "x1000";
                    // 1000 / 8000 = 0.125.
                    graphCScaler = .125;
                    // Slope and intercept use the full 8000, not the divided label values, so
                    // dividing by 1000 changes only the tick text, not the scale.
                    graphCSlope = PointToSlopeConverter(8000, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 8000);
                    graphCRange = 8000;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (8).ToString();
                    // Step 8000 / 4 = 2000, so the labels read 0, 2, 4, 6 and 8. The top literal 8
                    // must match 8000 / 1000.
                    graphCTick4 = ((0 + graphCStep * 3) / 1000).ToString();
                    graphCTick3 = ((0 + graphCStep * 2) / 1000).ToString();
                    graphCTick2 = ((0 + graphCStep * 1) / 1000).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Idle Control Valve":
                    graphCDescriptionTop = "";
                    graphCDescriptionBottom = "ICV";
                    graphCUnits = "% Open";
                    // 10 is 1000 / 100 for the 0 to 100 percent-open axis. The ticks are 0, 25,
                    // 50, 75 and 100, from a step of 25.
                    graphCScaler = 10;
                    graphCSlope = PointToSlopeConverter(100, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 100);
                    graphCRange = 100;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (100).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Engine RPM":
                    graphCDescriptionTop = "";
                    graphCDescriptionBottom = "RPM";
                    graphCUnits = "x1000";
                    // This is the same 0 to 8000 axis as Flywheel Mark RPM, with scaler 1000 /
                    // 8000. The labels 0, 2, 4, 6 and 8 come from a step of 2000 divided by 1000
                    // and the Tick5 literal 8.
                    graphCScaler = .125;
                    graphCSlope = PointToSlopeConverter(8000, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 8000);
                    graphCRange = 8000;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (8).ToString();
                    graphCTick4 = ((0 + graphCStep * 3) / 1000).ToString();
                    graphCTick3 = ((0 + graphCStep * 2) / 1000).ToString();
                    graphCTick2 = ((0 + graphCStep * 1) / 1000).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "NBO2":
                    graphCDescriptionTop = "";
                    graphCDescriptionBottom = "NBO2";
                    graphCUnits = "Volts";
                    // 500 is 1000 / 2 for the 0 to 2 volt axis. WBO2 Lamda uses the same scaler
                    // and tick values.
                    graphCScaler = 500;
                    // Step 2 / 4 = 0.5 gives ticks 0, 0.5, 1, 1.5 and 2.
                    graphCSlope = PointToSlopeConverter(2, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 2);
                    graphCRange = 2;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (2).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Injection Pulse Width":
                    graphCDescriptionTop = "Inj.";
                    graphCDescriptionBottom = "Pulse";
                    graphCUnits = "ms";
                    // 83.33333333333333 is the double nearest 1000 / 12, the millisecond top for
                    // this axis.
                    graphCScaler = 83.33333333333333;
                    graphCSlope = PointToSlopeConverter(12, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 12);
                    graphCRange = 12;
                    // 1000 / 12 = 83.33...; step 3 gives 0, 3, 6, 9 and 12.
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (12).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "DME Supply Voltage":
                    graphCDescriptionTop = "DME";
                    graphCDescriptionBottom = "Voltage";
                    graphCUnits = "Volts";
                    // 55.55555555555556 is the double nearest 1000 / 18, the volt top here. It is
                    // not the scaler of 1 used by the 0 to 5 volt channels.
                    graphCScaler = 55.55555555555556;
                    graphCSlope = PointToSlopeConverter(18, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 18);
                    graphCRange = 18;
                    // 1000 / 18 = 55.55...; step 4.5 gives 0, 4.5, 9, 13.5 and 18.
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (18).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Engine Coolant Temperature":
                    graphCDescriptionTop = "";
                    graphCDescriptionBottom = "ECT";
                    // ECT and cylinder head temperature read the saved settings string instead of
                    // the temperature enum. Only the exact text "F" selects Fahrenheit; any other
                    // value, including empty, falls to Celsius.
                    if (PriraVex_Application.Properties.Settings.Default.UnitsTemperature == "F")
                    {
                        // These repeat the descriptions set before the if. Because an if/else
                        // always runs one branch, every field is assigned here whatever the
                        // setting reads, unlike the enum switches, which can match nothing.
                        graphCDescriptionTop = "";
                        graphCDescriptionBottom = "ECT";
                        graphCUnits = "°F";
                        // 4.545454545454546 is the double nearest 1000 / 220, the same Fahrenheit
                        // scaler and axis that IAT Temperature uses.
                        graphCScaler = 4.545454545454546;
                        graphCSlope = PointToSlopeConverter(220, 1000, -40, 0);
                        graphCIntercept = YInterceptConverter(1000, graphCSlope, 220);
                        graphCRange = 220;
                        // (220 + 40) / 4 = 65 gives ticks -40, 25, 90, 155 and 220.
                        graphCStep = (graphCRange + Math.Abs(-40)) / 4;
                        graphCTick5 = (220).ToString();
                        graphCTick4 = (-40 + graphCStep * 3).ToString();
                        graphCTick3 = (-40 + graphCStep * 2).ToString();
                        graphCTick2 = (-40 + graphCStep * 1).ToString();
                        graphCTick1 = (-40).ToString();
                    }
                    else
                    {
                        graphCDescriptionTop = "";
                        graphCDescriptionBottom = "ECT";
                        graphCUnits = "°C";
                        // 8.333333333333334 is the double nearest 1000 / 120, the same Celsius
                        // scaler and −40 to 120 axis as the IAT Celsius case.
                        graphCScaler = 8.333333333333334;
                        graphCSlope = PointToSlopeConverter(120, 1000, -40, 0);
                        graphCIntercept = YInterceptConverter(1000, graphCSlope, 120);
                        graphCRange = 120;
                        // (120 + 40) / 4 = 40 gives ticks -40, 0, 40, 80 and 120.
                        graphCStep = (graphCRange + Math.Abs(-40)) / 4;
                        graphCTick5 = (120).ToString();
                        graphCTick4 = (-40 + graphCStep * 3).ToString();
                        graphCTick3 = (-40 + graphCStep * 2).ToString();
                        graphCTick2 = (-40 + graphCStep * 1).ToString();
                        graphCTick1 = (-40).ToString();
                    }
                    break;
                case "Cyl. Head Temperature":
                    graphCDescriptionTop = "Cly. Head";
                    graphCDescriptionBottom = "Temp.";
                    // This uses the same test on the saved setting as ECT, with the same numbers
                    // in both branches. The two cases share no code, so a scale change made to one
                    // is not picked up by the other.
                    if (PriraVex_Application.Properties.Settings.Default.UnitsTemperature == "F")
                    {
                        graphCDescriptionTop = "Cly. Head";
                        graphCDescriptionBottom = "Temp.";
                        graphCUnits = "°F";
                        graphCScaler = 4.545454545454546;
                        graphCSlope = PointToSlopeConverter(220, 1000, -40, 0);
                        graphCIntercept = YInterceptConverter(1000, graphCSlope, 220);
                        graphCRange = 220;
                        graphCStep = (graphCRange + Math.Abs(-40)) / 4;
                        graphCTick5 = (220).ToString();
                        graphCTick4 = (-40 + graphCStep * 3).ToString();
                        graphCTick3 = (-40 + graphCStep * 2).ToString();
                        graphCTick2 = (-40 + graphCStep * 1).ToString();
                        graphCTick1 = (-40).ToString();
                    }
                    else
                    {
                        graphCDescriptionTop = "Cly. Head";
                        graphCDescriptionBottom = "Temp.";
                        graphCUnits = "°C";
                        graphCScaler = 8.333333333333334;
                        graphCSlope = PointToSlopeConverter(120, 1000, -40, 0);
                        graphCIntercept = YInterceptConverter(1000, graphCSlope, 120);
                        graphCRange = 120;
                        graphCStep = (graphCRange + Math.Abs(-40)) / 4;
                        graphCTick5 = (120).ToString();
                        graphCTick4 = (-40 + graphCStep * 3).ToString();
                        graphCTick3 = (-40 + graphCStep * 2).ToString();
                        graphCTick2 = (-40 + graphCStep * 1).ToString();
                        graphCTick1 = (-40).ToString();
                    }
                    break;
                case "Throttle Switch (Status)":
                    graphCDescriptionTop = "Throttle";
                    graphCDescriptionBottom = "Switch";
                    graphCDescriptionTop = "Throttle";
                    graphCDescriptionBottom = "Switch";
                    graphCUnits = "Status";
                    graphCScaler = 1;
                    // This is the same 0 to 1000 status scale as the other status channels. Three
                    // labels fill Tick2 to Tick4, the 250, 500 and 750 positions, and Tick1 and
                    // Tick5 stay empty.
                    graphCSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 1000);
                    graphCRange = 1000;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = ("");
                    // Status labels bottom to top are "I", "OI", "FT", on Tick2 to Tick4.
                    graphCTick4 = ("FT");
                    graphCTick3 = ("OI");
                    graphCTick2 = ("I");
                    graphCTick1 = ("");
                    break;
                case "Throttle Switch (Volts)":
                    graphCDescriptionTop = "Throttle";
                    graphCDescriptionBottom = "Switch";
                    graphCUnits = "Volts";
                    graphCScaler = 1;
                    // This uses the same 0 to 5 volt axis, scaler of 1 and ticks of 0, 1.25, 2.5,
                    // 3.75 and 5 as Altimeter (Volts) and IAT (Volts).
                    graphCSlope = PointToSlopeConverter(5, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 5);
                    graphCRange = 5;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (5).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Flywheel Mark Error Count":
                    graphCDescriptionTop = "Fly.";
                    graphCDescriptionBottom = "Mark";
                    graphCDescriptionTop = "Fly.";
                    graphCDescriptionBottom = "Mark";
                    graphCUnits = "Errors";
                    // This scaler is close to, but not exactly, 1000 / 500. Step 125 gives ticks
                    // 0, 125, 250, 375 and 500.
                    graphCScaler = 1.999960000799984;
                    graphCSlope = PointToSlopeConverter(500, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 500);
                    graphCRange = 500;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (500).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Flywheel RPM Error Count":
                    graphCDescriptionTop = "Fly.";
                    graphCDescriptionBottom = "RPM";
                    graphCDescriptionTop = "Fly.";
                    graphCDescriptionBottom = "RPM";
                    graphCUnits = "Errors";
                    // This has the same scaler, 0 to 500 axis and ticks as Flywheel Mark Error
                    // Count. The two cases differ only in their bottom description.
                    graphCScaler = 1.999960000799984;
                    graphCSlope = PointToSlopeConverter(500, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 500);
                    graphCRange = 500;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (500).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Flywheel Tooth Count":
                    graphCDescriptionTop = "Fly.";
                    graphCDescriptionBottom = "Tooth";
                    graphCDescriptionTop = "Fly.";
                    graphCDescriptionBottom = "Tooth";
                    graphCUnits = "Count";
                    // Close to 1000 / 260. Step 65 gives ticks 0, 65, 130, 195 and 260.
                    graphCScaler = 3.8460059228491215;
                    // The 0 to 260 axis has whole-number ticks because 260 / 4 = 65 is whole:
                    // Tick4 is 195, Tick3 130 and Tick2 65.
                    graphCSlope = PointToSlopeConverter(260, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 260);
                    graphCRange = 260;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (260).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Flywheel Vehicle":
                    graphCDescriptionTop = "Flywheel";
                    graphCDescriptionBottom = "Vehicle";
                    graphCDescriptionTop = "Flywheel";
                    graphCDescriptionBottom = "Vehicle";
                    graphCUnits = "Model";
                    // This uses the status scale of 1 and the 0 to 1000 axis, with three model
                    // labels on Tick2 to Tick4 in the same positions as the Altimeter and Throttle
                    // Switch status labels.
                    graphCScaler = 1;
                    graphCSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 1000);
                    graphCRange = 1000;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = ("");
                    // Model labels bottom to top are "U/K", "NA", "Turbo".
                    graphCTick4 = ("Turbo");
                    graphCTick3 = ("NA");
                    graphCTick2 = ("U/K");
                    graphCTick1 = ("");
                    break;
                case "Flywheel Mark Increment":
                    graphCDescriptionTop = "Fly. Mark";
                    graphCDescriptionBottom = "Increment";
                    graphCDescriptionTop = "Fly. Mark";
                    graphCDescriptionBottom = "Increment";
                    graphCUnits = "Count";
                    // Close to 1000 / 50. Step 12.5 gives ticks 0, 12.5, 25, 37.5 and 50.
                    graphCScaler = 19.996000799840033;
                    // The step is 50 / 4 = 12.5, so Tick4 is 0 + 12.5 * 3 = 37.5. The halves are
                    // exact in binary, so they print without rounding digits.
                    graphCSlope = PointToSlopeConverter(50, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 50);
                    graphCRange = 50;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (50).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Flywheel RPM Increment":
                    graphCDescriptionTop = "Fly. RPM";
                    graphCDescriptionBottom = "Increment";
                    graphCDescriptionTop = "Fly. RPM";
                    graphCDescriptionBottom = "Increment";
                    graphCUnits = "Count";
                    // Close to 1000 / 2000. Step 500 gives ticks 0, 500, 1000, 1500 and 2000.
                    graphCScaler = 0.49999750001249993;
                    // With a 2000 top the step is 500, and Tick4 prints as 1500. These count
                    // labels are shown in full, unlike the RPM channels, which divide by 1000.
                    graphCSlope = PointToSlopeConverter(2000, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 2000);
                    graphCRange = 2000;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (2000).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "NBO2 Digital":
                    graphCDescriptionTop = "NBO2";
                    graphCDescriptionBottom = "Digital";
                    graphCDescriptionTop = "NBO2";
                    graphCDescriptionBottom = "Digital";
                    graphCUnits = "Status";
                    graphCScaler = 1;
                    // Same status inputs as the other two-state channels. Lean and Rich sit on
                    // Tick2 and Tick3, at 250 and 500 on the 0 to 1000 scale.
                    graphCSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 1000);
                    graphCRange = 1000;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = ("");
                    graphCTick4 = ("");
                    // Only Tick2 and Tick3 are labelled, so the two states sit at the lower two
                    // labelled positions.
                    graphCTick3 = ("Rich");
                    graphCTick2 = ("Lean");
                    graphCTick1 = ("");
                    break;
                case "WBO2 AFR":
                    graphCDescriptionTop = "";
                    graphCDescriptionBottom = "WBO2";
                    graphCUnits = "AFR";
                    // 1000 / 20 = 50; step 5 gives ticks 0, 5, 10, 15 and 20.
                    graphCScaler = 50;
                    graphCSlope = PointToSlopeConverter(20, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 20);
                    graphCRange = 20;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (20).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "WBO2 Lamda":
                    // Both WBO2 cases keep the same empty top and WBO2 bottom. They differ only in
                    // units, range and scaler: AFR runs 0 to 20 with scaler 50, and Lamda runs 0
                    // to 2 with scaler 500.
                    graphCDescriptionTop = "";
                    graphCDescriptionBottom = "WBO2";
                    graphCUnits = "Lamda";
                    // 1000 / 2 = 500; step 0.5 gives ticks 0, 0.5, 1, 1.5 and 2.
                    graphCScaler = 500;
                    graphCSlope = PointToSlopeConverter(2, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 2);
                    graphCRange = 2;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (2).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Ignition Dwell":
                    graphCDescriptionTop = "Ign.";
                    graphCDescriptionBottom = "Dwell";
                    graphCUnits = "ms";
                    // 1000 / 6; step 1.5 gives ticks 0, 1.5, 3, 4.5 and 6.
                    graphCScaler = 166.66666666666666;
                    graphCSlope = PointToSlopeConverter(6, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 6);
                    graphCRange = 6;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = (6).ToString();
                    graphCTick4 = (0 + graphCStep * 3).ToString();
                    graphCTick3 = (0 + graphCStep * 2).ToString();
                    graphCTick2 = (0 + graphCStep * 1).ToString();
                    graphCTick1 = (0).ToString();
                    break;
                case "Fuel Pump":
                    graphCDescriptionTop = "Fuel";
                    graphCDescriptionBottom = "Pump";
                    graphCDescriptionTop = "Fuel";
                    graphCDescriptionBottom = "Pump";
                    graphCUnits = "Status";
                    // This uses the same status scale as the other two-state channels, with On and
                    // Off fixed on Tick4 and Tick3, at 750 and 500 on the 0 to 1000 scale.
                    graphCScaler = 1;
                    graphCSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 1000);
                    graphCRange = 1000;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = ("");
                    // The two-state channels below label Tick3 and Tick4 instead of Tick2 and
                    // Tick3, so their states sit one position higher than the Lean/Rich and Yes/No
                    // channels.
                    graphCTick4 = ("On");
                    graphCTick3 = ("Off");
                    graphCTick2 = ("");
                    graphCTick1 = ("");
                    break;
                case "DME Program":
                    graphCDescriptionTop = "DME";
                    graphCDescriptionBottom = "Program";
                    graphCDescriptionTop = "DME";
                    graphCDescriptionBottom = "Program";
                    graphCUnits = "Mode";
                    // The mode labels 28 and 24 are fixed strings on Tick4 and Tick3, in the same
                    // upper positions as Fuel Pump. The 250 step computed below does not reach
                    // them.
                    graphCScaler = 1;
                    graphCSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 1000);
                    graphCRange = 1000;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = ("");
                    // The program labels are plain text, not computed values.
                    graphCTick4 = ("28");
                    graphCTick3 = ("24");
                    graphCTick2 = ("");
                    graphCTick1 = ("");
                    break;
                case "AC Compressor":
                    graphCDescriptionTop = "AC";
                    graphCDescriptionBottom = "Comp.";
                    graphCDescriptionTop = "AC";
                    graphCDescriptionBottom = "Comp.";
                    graphCUnits = "Status";
                    graphCScaler = 1;
                    graphCSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 1000);
                    graphCRange = 1000;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = ("");
                    // ON and OFF are written in capitals here, while Fuel Pump uses On and Off.
                    // Each case carries its own label text with nothing shared between them.
                    graphCTick4 = ("ON");
                    graphCTick3 = ("OFF");
                    graphCTick2 = ("");
                    graphCTick1 = ("");
                    break;
                case "Coding Plug":
                    graphCDescriptionTop = "Codeing";
                    graphCDescriptionBottom = "Plug";
                    graphCDescriptionTop = "Codeing";
                    graphCDescriptionBottom = "Plug";
                    graphCUnits = "Status";
                    graphCScaler = 1;
                    graphCSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphCIntercept = YInterceptConverter(1000, graphCSlope, 1000);
                    graphCRange = 1000;
                    graphCStep = (graphCRange + Math.Abs(0)) / 4;
                    graphCTick5 = ("");
                    // Inst. on Tick4 and Rem. on Tick3 take the same upper pair of positions as
                    // Fuel Pump and AC Compressor. Tick1, Tick2 and Tick5 are left empty.
                    graphCTick4 = ("Inst.");
                    graphCTick3 = ("Rem.");
                    graphCTick2 = ("");
                    graphCTick1 = ("");
                    break;
            }
        }
    }
}
