/*
 * Turns the name of the reading chosen for graph B into the values that graph is drawn with: two
 * description labels, a units label, a scaler, a slope and intercept pair, and five tick strings.
 * Each numeric case hard-codes a top and a bottom axis value. It passes them with the fixed 0 to
 * 1000 plot height to PointToSlopeConverter, hands that slope to YInterceptConverter, and splits
 * the span into quarters for the tick labels. Readings that can be shown in several units take
 * their numbers from a unit field on the window, or, for coolant and head temperature, from the
 * saved temperature setting. Every result goes into MainWindow instance fields and nothing is
 * returned, so the fields only reflect a reading or unit choice after this method has run for it.
 */
using System;

namespace PriraVex
{
    public partial class MainWindow
    {
        /// <summary>
        /// Sets every graph B field for the chosen reading: labels, units, scaler, slope, intercept
        /// and the five tick labels from top (Tick5) to bottom (Tick1). If graphSetting matches no
        /// case, nothing is assigned and the fields keep the previous reading's values. The same
        /// holds when a nested unit switch gets a unit it has no case for. Labels and units are
        /// then stale, so any new setting string or unit value needs its own case here.
        /// </summary>
        private void GraphBUpdateTextAndScale(string graphSetting)
        {
            // Span of the axis: top value plus the size of the bottom value. This only equals top
            // minus bottom while the bottom is zero or negative, which is true of every case here.
            double graphBRange;
            // Quarter of the span. The three inner ticks are bottom + 1, 2 and 3 quarters, so the
            // five labels are evenly spaced.
            double graphBRangeDiv4;

            // Case labels are matched exactly, including case and spaces, against the strings the
            // selector passes in.
            switch (graphSetting)
            {
                // Every numeric case runs in the same order: labels, units, scaler, slope from the
                // axis ends, intercept from that slope, span, quarter, and then the ticks from
                // Tick5 down to Tick1. The top value appears in the scaler, in both converter
                // calls, in the span and in Tick5, so all five places must change together.
                case "KLR Ignition Advance":
                    graphBDescriptionTop = "KLR";
                    graphBDescriptionBottom = "Advance";
                    graphBUnits = "Degrees";
                    // The scaler is 1000 divided by the axis top: 1000 / 70 ≈ 14.2857. Every case
                    // follows this pattern, so changing a top value means changing the scaler with
                    // it.
                    graphBScaler = 14.285714285714285714285714285714;
                    // Slope and intercept come from the point pair (top, 1000) and (bottom, 0),
                    // with the graph plotted on a 0 to 1000 scale.
                    graphBSlope = PointToSlopeConverter(70, 1000, 0, 0);
                    // The intercept uses the same top point, so it has to be computed after
                    // graphBSlope on the line above.
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 70);
                    // With a zero bottom the span is just the top value. Ticks are 0, 17.5, 35,
                    // 52.5, 70.
                    graphBRange = 70.0 + Math.Abs(0);
                    // 70 / 4 = 17.5, which is the step between neighbouring tick labels on this
                    // axis.
                    graphBRangeDiv4 = graphBRange / 4;
                    // Tick strings use ToString with the current culture, so fractional ticks such
                    // as 17.5 show that culture's decimal separator.
                    graphBTick5 = 70.ToString();
                    // 0 + 17.5 × 3 = 52.5. The leading 0 is the axis bottom. It is written out so
                    // the formula has the same shape as in the cases whose bottom is negative.
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    // The bottom tick is formatted from the int literal and not computed, so it
                    // reads exactly 0 and does not depend on the quarter arithmetic.
                    graphBTick1 = 0.ToString();
                    // C# does not let a non-empty case run on into the next label, so every case
                    // ends with a break.
                    break;
                // A narrower degrees axis than the advance case. The top is 15, each quarter is
                // 3.75 and the scaler is about 66.67.
                case "KLR Ignition Retard":
                    graphBDescriptionTop = "KLR";
                    graphBDescriptionBottom = "Retard";
                    graphBUnits = "Degrees";
                    // 1000 / 15 ≈ 66.667. Ticks are 0, 3.75, 7.5, 11.25, 15.
                    graphBScaler = 66.66666666666666666666666666668;
                    // The arguments are the axis top, the plot height of 1000, the axis bottom and
                    // 0. Every converter call in this method uses this order.
                    graphBSlope = PointToSlopeConverter(15, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 15);
                    graphBRange = 15.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 15.ToString();
                    // 3.75 × 3 = 11.25, and the other inner ticks read 7.5 and 3.75.
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // In this case and the other status cases, Tick5 and Tick1 are blank. Only the
                // inner positions at 250, 500 and 750 of the 0 to 1000 scale can show text.
                case "KLR Active Knock":
                    graphBDescriptionTop = "KLR";
                    graphBDescriptionBottom = "Active";
                    graphBUnits = "Knocking";
                    // On/off style readings use a unit scaler and a 0 to 1000 axis, and label only
                    // the ticks where the states fall.
                    graphBScaler = 1;
                    // Top and range are both 1000, so slope and intercept map the value across the
                    // whole height with no change of scale.
                    graphBSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    // The axis top equals the plot height here, so the intercept call gets 1000
                    // both as its first argument and as its last.
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 1000);
                    graphBRange = 1000.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    // Empty strings leave the top and bottom ticks blank. Only the middle
                    // positions carry the state names.
                    graphBTick5 = "";
                    graphBTick4 = "";
                    // Yes sits at the midpoint, 500 of 1000, and No sits a quarter up at 250. The
                    // position at 750 stays empty.
                    graphBTick3 = "Yes";
                    graphBTick2 = "No";
                    graphBTick1 = "";
                    break;
                // A count axis from 0 to 60 events with a zero bottom, so every tick is a whole
                // multiple of 15.
                case "KLR Knock Events":
                    graphBDescriptionTop = "KLR";
                    graphBDescriptionBottom = "Knock";
                    graphBUnits = "Events";
                    graphBScaler = 1;
                    // 1000 / 60 would be ≈ 16.67, but this case uses a scaler of 1, unlike the
                    // other numeric cases. Ticks are 0, 15, 30, 45, 60.
                    graphBSlope = PointToSlopeConverter(60, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 60);
                    graphBRange = 60.0 + Math.Abs(0);
                    // 60 / 4 = 15, which gives the inner ticks 45, 30 and 15.
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 60.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // A percentage on a 0 to 100 axis. The Idle Control Valve case and the PSI branch
                // of Fuel Pressure use the same top, scaler and ticks.
                case "Ethanol %":
                    graphBDescriptionTop = "Ethanol";
                    // The bottom description is set to an empty string instead of being skipped.
                    // This clears the text left by the previous reading.
                    graphBDescriptionBottom = "";
                    graphBUnits = "%";
                    // 1000 / 100 = 10. Ticks are 0, 25, 50, 75, 100.
                    graphBScaler = 10;
                    graphBSlope = PointToSlopeConverter(100, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 100);
                    // 100 / 4 = 25, so Tick4, Tick3 and Tick2 read 75, 50 and 25.
                    graphBRange = 100.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 100.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // The Celsius axis runs from -40 to 125 and the Fahrenheit axis from -40 to 260.
                // Both branches share the bottom value but differ in top, span and scaler.
                case "Fuel Temperature":
                    // These labels are set before the unit switch so they apply even if no unit
                    // case matches.
                    graphBDescriptionTop = "Fuel";
                    graphBDescriptionBottom = "Temp.";
                    // Fuel temperature follows the shared IAT/ECT temperature unit field, not a
                    // fuel-specific one.
                    switch (iatEctTempatureUnits)
                    {
                        // The labels are written again with the same strings that were set before
                        // the switch, so they read the same whichever branch runs.
                        case TemperatureUnits.C:
                            graphBDescriptionTop = "Fuel";
                            graphBDescriptionBottom = "Temp.";
                            graphBUnits = "°C";
                            // 1000 / 125 = 8. The scaler uses the top value only, not the
                            // 165-degree span.
                            graphBScaler = 8;
                            // The third argument is -40, the first bottom below zero in this
                            // method. The converter therefore gets 125 and -40 as the two axis
                            // ends.
                            graphBSlope = PointToSlopeConverter(125, 1000, -40, 0);
                            // The intercept call still passes only the top, 125. The bottom
                            // reaches the intercept only through the slope it is given.
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 125);
                            // Span is 125 + 40 = 165, and each quarter is 41.25. Ticks are -40,
                            // 1.25, 42.5, 83.75, 125.
                            graphBRange = 125.0 + Math.Abs(-40.0);
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 125.ToString();
                            // -40 + 41.25 × 3 = 83.75.
                            graphBTick4 = (-40 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (-40 + graphBRangeDiv4 * 2).ToString();
                            // -40 + 41.25 = 1.25, so the lowest inner tick sits just above zero
                            // and not on it.
                            graphBTick2 = (-40 + graphBRangeDiv4 * 1).ToString();
                            // Written as -40.0 so the bottom label comes from a double like the
                            // inner ticks.
                            graphBTick1 = (-40.0).ToString();
                            break;
                        // Fahrenheit branch. The top rises to 260 while the bottom stays at -40.
                        case TemperatureUnits.F:
                            graphBDescriptionTop = "Fuel";
                            graphBDescriptionBottom = "Temp.";
                            graphBUnits = "°F";
                            // 1000 / 260 ≈ 3.846.
                            graphBScaler = 3.84615384615384615384615384615385;
                            graphBSlope = PointToSlopeConverter(260, 1000, -40, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 260);
                            // Span is 260 + 40 = 300, and each quarter is 75. Ticks are -40, 35,
                            // 110, 185, 260.
                            graphBRange = 260.0 + Math.Abs(-40.0);
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 260.ToString();
                            // -40 + 75 × 3 = 185. Tick3 and Tick2 follow as 110 and 35.
                            graphBTick4 = (-40 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (-40 + graphBRangeDiv4 * 2).ToString();
                            graphBTick2 = (-40 + graphBRangeDiv4 * 1).ToString();
                            // (-40.0).ToString() produces the same text as the int -40 would, so
                            // the bottom label reads -40.
                            graphBTick1 = (-40.0).ToString();
                            break;
                    }
                    // The break inside each unit branch only leaves the inner switch. This outer
                    // break is still needed to leave the Fuel Temperature case.
                    break;
                // The description labels are set once, before the unit switch, and the unit
                // branches do not touch them. graphBUnits is written only inside a branch.
                case "Fuel Pressure":
                    graphBDescriptionTop = "Fuel";
                    graphBDescriptionBottom = "Pressure";
                    // Fuel pressure has its own unit field, separate from the MAP and BAP fields.
                    switch (fuelPressureUnits)
                    {
                        // A 0 to 7 bar axis with a zero bottom.
                        case PressureUnits.BAR:
                            graphBUnits = "Bar";
                            // 1000 / 7 ≈ 142.857. Ticks are 0, 1.75, 3.5, 5.25, 7.
                            graphBScaler = 142.857142857142857142857142857;
                            graphBSlope = PointToSlopeConverter(7, 1000, 0, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 7);
                            graphBRange = 7.0 + Math.Abs(0);
                            // 7 / 4 = 1.75.
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 7.ToString();
                            graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                            graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = 0.ToString();
                            break;
                        // The pascal axis tops out at 700000, which is 7 bar × 100000 Pa per bar.
                        // It covers the same pressure as the bar branch.
                        case PressureUnits.Pa:
                            graphBUnits = "Pa";
                            // 1000 / 700000 ≈ 0.00142857. Tick labels are printed in full pascals
                            // here, not shortened with "k".
                            graphBScaler = 0.00142857142857142857142857142856857;
                            graphBSlope = PointToSlopeConverter(700000, 1000, 0, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 700000);
                            // 700000 / 4 = 175000, so the inner ticks read 525000, 350000 and
                            // 175000.
                            graphBRange = 700000.0 + Math.Abs(0);
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 700000.ToString();
                            graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                            graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = 0.ToString();
                            break;
                        // A 0 to 100 PSI axis. Its scaler, converter arguments, span and ticks
                        // equal those of the Ethanol % case.
                        case PressureUnits.PSI:
                            graphBUnits = "PSI";
                            // 1000 / 100 = 10. Ticks are 0, 25, 50, 75, 100.
                            graphBScaler = 10;
                            graphBSlope = PointToSlopeConverter(100, 1000, 0, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 100);
                            graphBRange = 100.0 + Math.Abs(0);
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 100.ToString();
                            graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                            graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = 0.ToString();
                            break;
                    }
                    // Leaves the Fuel Pressure case. If the pressure unit matched no branch, the
                    // two labels are the only fields changed by the time this break runs.
                    break;
                // A status reading with three named positions. The tick strings are shown exactly
                // as written.
                case "Altimeter (Status)":
                    graphBDescriptionTop = "Altimeter";
                    graphBDescriptionBottom = "Status";
                    // These two lines repeat the labels set just above and change nothing.
                    graphBDescriptionTop = "Altimeter";
                    graphBDescriptionBottom = "Status";
                    graphBUnits = "Status";
                    graphBScaler = 1;
                    // A top of 1000 and a bottom of 0 give the call (1000, 1000, 0, 0). Every
                    // status case makes this same call.
                    graphBSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 1000);
                    graphBRange = 1000.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = "";
                    // The state names sit at the tick positions a quarter, a half and three
                    // quarters up the 0 to 1000 axis.
                    graphBTick4 = ">";
                    graphBTick3 = "<";
                    // CP sits at 250, < at 500 and > at 750, counted from the bottom of the 0 to
                    // 1000 axis. Tick5 and Tick1 stay blank.
                    graphBTick2 = "CP";
                    graphBTick1 = "";
                    break;
                // A 0 to 5 volt axis. IAT (Volts), Airflow (Volts) and Throttle Switch (Volts) use
                // the same top, converter calls and ticks.
                case "Altimeter (Volts)":
                    graphBDescriptionTop = "Altimeter";
                    graphBDescriptionBottom = "Volts";
                    graphBUnits = "Volts";
                    graphBScaler = 1;
                    // A 0 to 5 volt axis with a scaler of 1. Ticks are 0, 1.25, 2.5, 3.75, 5.
                    graphBSlope = PointToSlopeConverter(5, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 5);
                    graphBRange = 5.0 + Math.Abs(0);
                    // 5 / 4 = 1.25, so the ticks step through 0, 1.25, 2.5, 3.75 and 5.
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 5.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // The same 0 to 5 volt axis as Altimeter (Volts), with IAT as the top label and an
                // empty bottom label.
                case "IAT (Volts)":
                    graphBDescriptionTop = "IAT";
                    graphBDescriptionBottom = "";
                    graphBUnits = "Volts";
                    graphBScaler = 1;
                    graphBSlope = PointToSlopeConverter(5, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 5);
                    graphBRange = 5.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 5.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // A disabled graph has a zero scaler, slope and intercept, so anything computed
                // from them comes out as 0. graphBRange is left unassigned here because nothing in
                // this case reads it.
                case "Disabled":
                    graphBDescriptionTop = "";
                    graphBDescriptionBottom = "";
                    // The units field is the only text left non-empty here, so the graph is
                    // labelled Disabled while both descriptions and all five ticks are blank.
                    graphBUnits = "Disabled";
                    graphBScaler = 0;
                    graphBTick5 = "";
                    graphBTick4 = "";
                    graphBTick3 = "";
                    graphBTick2 = "";
                    graphBTick1 = "";
                    // Slope and intercept are assigned 0 directly. Neither converter is called in
                    // this case.
                    graphBSlope = 0;
                    graphBIntercept = 0;
                    break;
                // Only the bottom label carries text here, and the axis runs from 0 to 8 settings.
                case "Fuel Quality Switch":
                    graphBDescriptionTop = "";
                    graphBDescriptionBottom = "FQS";
                    graphBUnits = "Setting";
                    // 1000 / 124.84 ≈ 8.01, which is close to but not exactly the 0 to 8 axis
                    // below.
                    graphBScaler = 124.843945068664169787765293383;
                    graphBSlope = PointToSlopeConverter(8, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 8);
                    graphBRange = 8.0 + Math.Abs(0);
                    // 8 / 4 = 2, so the ticks read 0, 2, 4, 6 and 8, all whole settings.
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 8.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // Labelled AFM over Airflow with units Volts. The converter calls and ticks come
                // from the same 0 to 5 axis as Altimeter (Volts).
                case "Airflow (Volts)":
                    graphBDescriptionTop = "AFM";
                    graphBDescriptionBottom = "Airflow";
                    graphBUnits = "Volts";
                    // 1000 / 5 = 200. The other voltage cases use a scaler of 1 instead.
                    graphBScaler = 200;
                    graphBSlope = PointToSlopeConverter(5, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 5);
                    graphBRange = 5.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 5.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // As in the pressure and density cases, the branch is chosen by a unit field read
                // at call time, here airflowVolumeUnits.
                case "Airflow (Volume)":
                    // The description labels are set only inside the unit cases. With an unmatched
                    // unit, the labels, units and ticks are all left from before.
                    switch (airflowVolumeUnits)
                    {
                        // An m3/min axis from 0 to 10 with a zero bottom.
                        case VolumeUnits.m3min:
                            graphBDescriptionTop = "Airflow";
                            graphBDescriptionBottom = "Volume";
                            graphBUnits = "m3/min";
                            // 1000 / 10 = 100. Ticks are 0, 2.5, 5, 7.5, 10.
                            graphBScaler = 100;
                            graphBSlope = PointToSlopeConverter(10, 1000, 0, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 10);
                            graphBRange = 10.0 + Math.Abs(0);
                            // 10 / 4 = 2.5.
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 10.ToString();
                            graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                            graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = 0.ToString();
                            break;
                        // A CFM axis from 0 to 500. The labels repeat those of the m3min branch.
                        case VolumeUnits.CFM:
                            graphBDescriptionTop = "Airflow";
                            graphBDescriptionBottom = "Volume";
                            graphBUnits = "CFM";
                            // 1000 / 500 = 2. Ticks are 0, 125, 250, 375, 500.
                            graphBScaler = 2;
                            graphBSlope = PointToSlopeConverter(500, 1000, 0, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 500);
                            graphBRange = 500.0 + Math.Abs(0);
                            // 500 / 4 = 125, so the inner ticks are 375, 250 and 125.
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 500.ToString();
                            graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                            graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = 0.ToString();
                            break;
                    }
                    break;
                // This case sets its labels before the switch, unlike Airflow (Volume). An
                // unmatched density unit therefore still updates the description text here.
                case "Airflow (Density)":
                    graphBDescriptionTop = "Airflow";
                    graphBDescriptionBottom = "Density";
                    switch (airflowDensityUnits)
                    {
                        // A grams per second axis from 0 to 300.
                        case DensityUnits.gs:
                            graphBUnits = "g/s";
                            // 1000 / 300 ≈ 3.333. Ticks are 0, 75, 150, 225, 300.
                            graphBScaler = 3.33333333333333333333333333333143;
                            graphBSlope = PointToSlopeConverter(300, 1000, 0, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 300);
                            graphBRange = 300.0 + Math.Abs(0);
                            // 300 / 4 = 75.
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 300.ToString();
                            graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                            graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = 0.ToString();
                            break;
                        // A pounds per minute axis from 0 to 40.
                        case DensityUnits.lbMin:
                            graphBUnits = "lb/min";
                            // 1000 / 40 = 25. Ticks are 0, 10, 20, 30, 40.
                            graphBScaler = 25;
                            graphBSlope = PointToSlopeConverter(40, 1000, 0, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 40);
                            graphBRange = 40.0 + Math.Abs(0);
                            // 40 / 4 = 10, so every tick is a whole number.
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 40.ToString();
                            graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                            graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = 0.ToString();
                            break;
                    }
                    break;
                // Reads the same iatEctTempatureUnits field as Fuel Temperature but uses lower
                // tops: 120 °C or 220 °F, against 125 °C or 260 °F there.
                case "IAT Temperature":
                    graphBDescriptionTop = "IAT";
                    graphBDescriptionBottom = "Temp.";
                    // Uses the same temperature unit field as fuel temperature.
                    switch (iatEctTempatureUnits)
                    {
                        case TemperatureUnits.C:
                            graphBDescriptionTop = "IAT";
                            graphBDescriptionBottom = "Temp.";
                            graphBUnits = "°C";
                            // 1000 / 120 ≈ 8.333.
                            graphBScaler = 8.33333333333333333333333333333333;
                            // The converter gets 120 as the top and -40 as the bottom.
                            graphBSlope = PointToSlopeConverter(120, 1000, -40, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 120);
                            // Span is 120 + 40 = 160, and each quarter is 40. Ticks are -40, 0,
                            // 40, 80, 120.
                            graphBRange = 120.0 + Math.Abs(-40.0);
                            // Dividing by 4.0 gives the same result as dividing by 4, because
                            // graphBRange is already a double: 160 / 4.0 = 40.
                            graphBRangeDiv4 = graphBRange / 4.0;
                            graphBTick5 = 120.ToString();
                            // -40 + 40 × 3 = 80. With a quarter of exactly 40, every Celsius tick
                            // is a whole number.
                            graphBTick4 = (-40 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (-40 + graphBRangeDiv4 * 2).ToString();
                            // -40 + 40 = 0, so the Celsius axis has a tick exactly at zero.
                            graphBTick2 = (-40 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = (-40.0).ToString();
                            break;
                        case TemperatureUnits.F:
                            graphBDescriptionTop = "IAT";
                            graphBDescriptionBottom = "Temp.";
                            graphBUnits = "°F";
                            // 1000 / 220 ≈ 4.545.
                            graphBScaler = 4.54545454545454545454545454545455;
                            graphBSlope = PointToSlopeConverter(220, 1000, -40, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 220);
                            // Span is 220 + 40 = 260, and each quarter is 65. Ticks are -40, 25,
                            // 90, 155, 220.
                            graphBRange = 220.0 + Math.Abs(-40.0);
                            // 260 / 4.0 = 65.
                            graphBRangeDiv4 = graphBRange / 4.0;
                            graphBTick5 = 220.ToString();
                            // -40 + 65 × 3 = 155.
                            graphBTick4 = (-40 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (-40 + graphBRangeDiv4 * 2).ToString();
                            graphBTick2 = (-40 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = (-40.0).ToString();
                            break;
                    }
                    break;
                // Every unit branch of relative MAP has a negative bottom, so each span is larger
                // than its top value.
                case "Manifold Air Pressure":
                    graphBDescriptionTop = "MAP";
                    graphBDescriptionBottom = "Relitive";
                    // Relative and absolute MAP share the mapPressureUnits field.
                    switch (mapPressureUnits)
                    {
                        // A bar axis from -1 to 2.
                        case PressureUnits.BAR:
                            graphBUnits = "Bar";
                            // 1000 / 2 = 500. The span runs from -1 to 2 bar.
                            graphBScaler = 500;
                            // -1 is passed as the bottom, so the converter gets 2 and -1 as the
                            // axis ends.
                            graphBSlope = PointToSlopeConverter(2, 1000, -1, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 2);
                            // Span is 2 + 1 = 3, and each quarter is 0.75. Ticks are -1, -0.25,
                            // 0.5, 1.25, 2.
                            graphBRange = 2.0 + Math.Abs(-1);
                            // Math.Abs(-1) is the int 1. Added to 2.0, the sum is the double 3.
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 2.ToString();
                            // -1 + 0.75 × 3 = 1.25.
                            graphBTick4 = (-1 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (-1 + graphBRangeDiv4 * 2).ToString();
                            // -1 + 0.75 = -0.25, the only negative inner tick in the bar branch.
                            graphBTick2 = (-1 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = (-1.0).ToString();
                            break;
                        // A pascal axis from -100000 to 200000, which is the -1 to 2 bar axis
                        // multiplied by 100000.
                        case PressureUnits.Pa:
                            graphBUnits = "Pa";
                            // 1000 / 200000 = 0.005.
                            graphBScaler = 0.005;
                            graphBSlope = PointToSlopeConverter(200000, 1000, -100000, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 200000);
                            // Span is 300000, and each quarter is 75000. Ticks are -100000,
                            // -25000, 50000, 125000, 200000.
                            graphBRange = 200000.0 + Math.Abs(-100000);
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 200000.ToString();
                            // -100000 + 75000 × 3 = 125000. The int -100000 is promoted to double
                            // before the addition.
                            graphBTick4 = (-100000 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (-100000 + graphBRangeDiv4 * 2).ToString();
                            // -100000 + 75000 = -25000.
                            graphBTick2 = (-100000 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = (-100000.0).ToString();
                            break;
                        // A PSI axis from -15 to 30.
                        case PressureUnits.PSI:
                            graphBUnits = "PSI";
                            // 1000 / 30 ≈ 33.33.
                            graphBScaler = 33.3333333333333333333333333333333;
                            graphBSlope = PointToSlopeConverter(30, 1000, -15, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 30);
                            // Span is 30 + 15 = 45, and each quarter is 11.25. Ticks are -15,
                            // -3.75, 7.5, 18.75, 30.
                            graphBRange = 30.0 + Math.Abs(-15);
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 30.ToString();
                            // -15 + 11.25 × 3 = 18.75.
                            graphBTick4 = (-15 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (-15 + graphBRangeDiv4 * 2).ToString();
                            // -15 + 11.25 = -3.75.
                            graphBTick2 = (-15 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = (-15.0).ToString();
                            break;
                    }
                    break;
                // Reads the same mapPressureUnits field as relative MAP, but every branch here
                // starts at zero.
                case "MAP Absolute Pressure":
                    graphBDescriptionTop = "MAP";
                    graphBDescriptionBottom = "Absolute";
                    switch (mapPressureUnits)
                    {
                        // A 0 to 3 bar axis.
                        case PressureUnits.BAR:
                            graphBUnits = "Bar";
                            // 1000 / 3 ≈ 333.33. Ticks are 0, 0.75, 1.5, 2.25, 3.
                            graphBScaler = 333.333333333333333333333333333;
                            graphBSlope = PointToSlopeConverter(3, 1000, 0, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 3);
                            graphBRange = 3.0 + Math.Abs(0);
                            // 3 / 4 = 0.75.
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 3.ToString();
                            graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                            graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = 0.ToString();
                            break;
                        // A 0 to 110000 Pa axis. As in relative MAP, the labels are printed in
                        // full pascals.
                        case PressureUnits.Pa:
                            graphBUnits = "Pa";
                            // 1000 / 110000 ≈ 0.00909. Ticks are 0, 27500, 55000, 82500, 110000.
                            graphBScaler = 0.009090909090909090909090909090909;
                            graphBSlope = PointToSlopeConverter(110000, 1000, 0, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 110000);
                            graphBRange = 110000.0 + Math.Abs(0);
                            // 110000 / 4 = 27500.
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 110000.ToString();
                            graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                            graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = 0.ToString();
                            break;
                        // A 0 to 45 PSI axis.
                        case PressureUnits.PSI:
                            graphBUnits = "PSI";
                            // 1000 / 45 ≈ 22.22. Ticks are 0, 11.25, 22.5, 33.75, 45.
                            graphBScaler = 22.222222222222222222222222;
                            graphBSlope = PointToSlopeConverter(45, 1000, 0, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 45);
                            graphBRange = 45.0 + Math.Abs(0);
                            // 45 / 4 = 11.25, so Tick4 reads 33.75.
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 45.ToString();
                            graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                            graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = 0.ToString();
                            break;
                    }
                    break;
                // The labels are set before the switch and then again inside each branch with the
                // same strings.
                case "Barometric Air Pressure":
                    graphBDescriptionTop = "";
                    graphBDescriptionBottom = "BAP";
                    // Barometric pressure has its own unit field.
                    switch (bapPressureUnits)
                    {
                        // The bar values match MAP Absolute Pressure: 0 to 3 bar with a scaler of
                        // about 333.33.
                        case PressureUnits.BAR:
                            graphBDescriptionTop = "";
                            graphBDescriptionBottom = "BAP";
                            graphBUnits = "Bar";
                            graphBScaler = 333.333333333333333333333333333;
                            graphBSlope = PointToSlopeConverter(3, 1000, 0, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 3);
                            graphBRange = 3.0 + Math.Abs(0);
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 3.ToString();
                            graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                            graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = 0.ToString();
                            break;
                        // A pascal axis from 0 to 120000. This is the only branch in the method
                        // that prints its ticks in thousands.
                        case PressureUnits.Pa:
                            graphBDescriptionTop = "";
                            graphBDescriptionBottom = "BAP";
                            graphBUnits = "Pa";
                            // 1000 / 120000 ≈ 0.00833.
                            graphBScaler = 0.00833333333333333333333333333333333;
                            graphBSlope = PointToSlopeConverter(120000, 1000, 0, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 120000);
                            graphBRange = 120000.0 + Math.Abs(0);
                            // 120000 / 4 = 30000.
                            graphBRangeDiv4 = graphBRange / 4;
                            // Labels in this case are shortened to thousands with a "k" suffix.
                            // The top tick is written as 120 to match 120000 Pa.
                            graphBTick5 = 120.ToString() + "k";
                            // A quarter is 30000 Pa, so the inner ticks read 90k, 60k and 30k
                            // after the 0.001 factor.
                            graphBTick4 = ((0 + graphBRangeDiv4 * 3) * 0.001).ToString() + "k";
                            graphBTick3 = ((0 + graphBRangeDiv4 * 2) * 0.001).ToString() + "k";
                            graphBTick2 = ((0 + graphBRangeDiv4 * 1) * 0.001).ToString() + "k";
                            // The bottom tick is written as a double so that "0k" matches the
                            // format of the other labels.
                            graphBTick1 = (0.0).ToString() + "k";
                            break;
                        // The PSI values match MAP Absolute Pressure: 0 to 45 with a scaler of
                        // about 22.22.
                        case PressureUnits.PSI:
                            graphBDescriptionTop = "";
                            graphBDescriptionBottom = "BAP";
                            graphBUnits = "PSI";
                            graphBScaler = 22.222222222222222222222222;
                            graphBSlope = PointToSlopeConverter(45, 1000, 0, 0);
                            graphBIntercept = YInterceptConverter(1000, graphBSlope, 45);
                            graphBRange = 45.0 + Math.Abs(0);
                            graphBRangeDiv4 = graphBRange / 4;
                            graphBTick5 = 45.ToString();
                            graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                            graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                            graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                            graphBTick1 = 0.ToString();
                            break;
                    }
                    break;
                // The same 0 to 70 degree axis, scaler and ticks as KLR Ignition Advance. Only the
                // top label differs.
                case "Ignition Advance":
                    graphBDescriptionTop = "Ignition";
                    graphBDescriptionBottom = "Advance";
                    graphBUnits = "Degrees";
                    graphBScaler = 14.285714285714285714285714285714;
                    graphBSlope = PointToSlopeConverter(70, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 70);
                    graphBRange = 70.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 70.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // An engine speed axis from 0 to 8000 RPM, shown in thousands.
                case "Flywheel Mark RPM":
                    graphBDescriptionTop = "Fly. Mark";
                    graphBDescriptionBottom = "RPM";
                    graphBUnits = "x1000";
                    // 1000 / 8000 = 0.125.
                    graphBScaler = 0.125;
                    // The converters still receive the full 8000, so only the tick text is scaled
                    // down. The slope and intercept use the full values.
                    graphBSlope = PointToSlopeConverter(8000, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 8000);
                    graphBRange = 8000.0 + Math.Abs(0);
                    // 8000 / 4 = 2000.
                    graphBRangeDiv4 = graphBRange / 4;
                    // The units read "x1000", so ticks are divided by 1000. A quarter is 2000,
                    // giving 8, 6, 4, 2, 0. The top is written as 8 to match.
                    graphBTick5 = 8.ToString();
                    graphBTick4 = ((0 + graphBRangeDiv4 * 3) / 1000).ToString();
                    graphBTick3 = ((0 + graphBRangeDiv4 * 2) / 1000).ToString();
                    // The division is done on doubles, so a span that did not split into whole
                    // thousands would show a fraction here, such as 1.5.
                    graphBTick2 = ((0 + graphBRangeDiv4 * 1) / 1000).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // The same 0 to 100 axis, scaler of 10 and ticks as Ethanol %, labelled ICV with
                // units % Open.
                case "Idle Control Valve":
                    graphBDescriptionTop = "";
                    graphBDescriptionBottom = "ICV";
                    graphBUnits = "% Open";
                    graphBScaler = 10;
                    graphBSlope = PointToSlopeConverter(100, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 100);
                    graphBRange = 100.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 100.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // The numbers are identical to Flywheel Mark RPM. Only the top label differs, and
                // here it is empty.
                case "Engine RPM":
                    graphBDescriptionTop = "";
                    graphBDescriptionBottom = "RPM";
                    graphBUnits = "x1000";
                    graphBScaler = 0.125;
                    graphBSlope = PointToSlopeConverter(8000, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 8000);
                    graphBRange = 8000.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 8.ToString();
                    // 2000 × 3 / 1000 = 6.
                    graphBTick4 = ((0 + graphBRangeDiv4 * 3) / 1000).ToString();
                    graphBTick3 = ((0 + graphBRangeDiv4 * 2) / 1000).ToString();
                    graphBTick2 = ((0 + graphBRangeDiv4 * 1) / 1000).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // Narrowband voltage on a 0 to 2 volt axis, with a scaler of 500 where the 5 volt
                // cases use 1.
                case "NBO2":
                    graphBDescriptionTop = "";
                    graphBDescriptionBottom = "NBO2";
                    graphBUnits = "Volts";
                    // 1000 / 2 = 500. Ticks are 0, 0.5, 1, 1.5, 2.
                    graphBScaler = 500;
                    graphBSlope = PointToSlopeConverter(2, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 2);
                    graphBRange = 2.0 + Math.Abs(0);
                    // 2 / 4 = 0.5.
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 2.ToString();
                    // 0.5 × 3 = 1.5.
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // Injector pulse width from 0 to 12 ms.
                case "Injection Pulse Width":
                    graphBDescriptionTop = "Inj.";
                    graphBDescriptionBottom = "Pulse";
                    graphBUnits = "ms";
                    // 1000 / 12 ≈ 83.33. Ticks are 0, 3, 6, 9, 12.
                    graphBScaler = 83.333333333333333333333333333333;
                    graphBSlope = PointToSlopeConverter(12, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 12);
                    graphBRange = 12.0 + Math.Abs(0);
                    // 12 / 4 = 3, so every tick is a whole number of milliseconds.
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 12.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // Supply voltage from 0 to 18 volts.
                case "DME Supply Voltage":
                    graphBDescriptionTop = "DME";
                    graphBDescriptionBottom = "Voltage";
                    graphBUnits = "Volts";
                    // 1000 / 18 ≈ 55.56. Ticks are 0, 4.5, 9, 13.5, 18.
                    graphBScaler = 55.555555555555555555555555555556;
                    graphBSlope = PointToSlopeConverter(18, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 18);
                    graphBRange = 18.0 + Math.Abs(0);
                    // 18 / 4 = 4.5.
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 18.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // Both branches below give an empty top label and ECT as the bottom label.
                case "Engine Coolant Temperature":
                    graphBDescriptionTop = "";
                    graphBDescriptionBottom = "ECT";
                    // Unlike fuel and IAT temperature, this reads the saved setting string
                    // directly. Any value other than exactly "F", including empty or lowercase,
                    // takes the Celsius branch.
                    if (PriraVex_Application.Properties.Settings.Default.UnitsTemperature == "F")
                    {
                        // The labels are written again inside the branch with the same strings as
                        // above.
                        graphBDescriptionTop = "";
                        graphBDescriptionBottom = "ECT";
                        graphBUnits = "°F";
                        // 1000 / 220 ≈ 4.545. Span is 260, and ticks are -40, 25, 90, 155, 220.
                        graphBScaler = 4.54545454545454545454545454545455;
                        // The same -40 to 220 Fahrenheit axis as IAT Temperature.
                        graphBSlope = PointToSlopeConverter(220, 1000, -40, 0);
                        graphBIntercept = YInterceptConverter(1000, graphBSlope, 220);
                        graphBRange = 220.0 + Math.Abs(-40.0);
                        // 260 / 4.0 = 65.
                        graphBRangeDiv4 = graphBRange / 4.0;
                        graphBTick5 = 220.ToString();
                        graphBTick4 = (-40 + graphBRangeDiv4 * 3).ToString();
                        graphBTick3 = (-40 + graphBRangeDiv4 * 2).ToString();
                        graphBTick2 = (-40 + graphBRangeDiv4 * 1).ToString();
                        graphBTick1 = (-40.0).ToString();
                    }
                    else
                    {
                        // The Celsius branch. It also runs when the saved setting holds anything
                        // other than F.
                        graphBDescriptionTop = "";
                        graphBDescriptionBottom = "ECT";
                        graphBUnits = "°C";
                        // 1000 / 120 ≈ 8.333. Span is 160, and ticks are -40, 0, 40, 80, 120.
                        graphBScaler = 8.33333333333333333333333333333333;
                        // The same -40 to 120 Celsius axis as IAT Temperature.
                        graphBSlope = PointToSlopeConverter(120, 1000, -40, 0);
                        graphBIntercept = YInterceptConverter(1000, graphBSlope, 120);
                        graphBRange = 120.0 + Math.Abs(-40.0);
                        // 160 / 4.0 = 40.
                        graphBRangeDiv4 = graphBRange / 4.0;
                        graphBTick5 = 120.ToString();
                        graphBTick4 = (-40 + graphBRangeDiv4 * 3).ToString();
                        graphBTick3 = (-40 + graphBRangeDiv4 * 2).ToString();
                        graphBTick2 = (-40 + graphBRangeDiv4 * 1).ToString();
                        graphBTick1 = (-40.0).ToString();
                    }
                    // A single break after the if/else is enough, because neither branch sits
                    // inside an inner switch.
                    break;
                // The top label text is Cly. Head, exactly as written, with Temp. below it.
                case "Cyl. Head Temperature":
                    graphBDescriptionTop = "Cly. Head";
                    graphBDescriptionBottom = "Temp.";
                    // Same unit check and axis values as the coolant temperature case above.
                    if (PriraVex_Application.Properties.Settings.Default.UnitsTemperature == "F")
                    {
                        graphBDescriptionTop = "Cly. Head";
                        graphBDescriptionBottom = "Temp.";
                        graphBUnits = "°F";
                        graphBScaler = 4.54545454545454545454545454545455;
                        graphBSlope = PointToSlopeConverter(220, 1000, -40, 0);
                        graphBIntercept = YInterceptConverter(1000, graphBSlope, 220);
                        graphBRange = 220.0 + Math.Abs(-40.0);
                        graphBRangeDiv4 = graphBRange / 4.0;
                        graphBTick5 = 220.ToString();
                        graphBTick4 = (-40 + graphBRangeDiv4 * 3).ToString();
                        graphBTick3 = (-40 + graphBRangeDiv4 * 2).ToString();
                        graphBTick2 = (-40 + graphBRangeDiv4 * 1).ToString();
                        graphBTick1 = (-40.0).ToString();
                    }
                    else
                    {
                        graphBDescriptionTop = "Cly. Head";
                        graphBDescriptionBottom = "Temp.";
                        graphBUnits = "°C";
                        graphBScaler = 8.33333333333333333333333333333333;
                        graphBSlope = PointToSlopeConverter(120, 1000, -40, 0);
                        graphBIntercept = YInterceptConverter(1000, graphBSlope, 120);
                        graphBRange = 120.0 + Math.Abs(-40.0);
                        graphBRangeDiv4 = graphBRange / 4.0;
                        graphBTick5 = 120.ToString();
                        graphBTick4 = (-40 + graphBRangeDiv4 * 3).ToString();
                        graphBTick3 = (-40 + graphBRangeDiv4 * 2).ToString();
                        graphBTick2 = (-40 + graphBRangeDiv4 * 1).ToString();
                        graphBTick1 = (-40.0).ToString();
                    }
                    break;
                // Throttle switch status uses three named states on the 0 to 1000 axis, with the
                // outer ticks blank.
                case "Throttle Switch (Status)":
                    graphBDescriptionTop = "Throttle";
                    graphBDescriptionBottom = "Switch";
                    graphBDescriptionTop = "Throttle";
                    graphBDescriptionBottom = "Switch";
                    graphBUnits = "Status";
                    graphBScaler = 1;
                    // The same converter arguments as every other status case.
                    graphBSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 1000);
                    graphBRange = 1000.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = "";
                    // The three state labels sit at 750, 500 and 250 on the 0 to 1000 axis.
                    graphBTick4 = "FT";
                    graphBTick3 = "OI";
                    graphBTick2 = "I";
                    graphBTick1 = "";
                    break;
                // Throttle switch voltage on the shared 0 to 5 volt axis with a scaler of 1.
                case "Throttle Switch (Volts)":
                    graphBDescriptionTop = "Throttle";
                    graphBDescriptionBottom = "Switch";
                    graphBUnits = "Volts";
                    graphBScaler = 1;
                    graphBSlope = PointToSlopeConverter(5, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 5);
                    graphBRange = 5.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 5.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // An error count from 0 to 500, labelled Fly. over Mark.
                case "Flywheel Mark Error Count":
                    graphBDescriptionTop = "Fly.";
                    graphBDescriptionBottom = "Mark";
                    graphBDescriptionTop = "Fly.";
                    graphBDescriptionBottom = "Mark";
                    graphBUnits = "Errors";
                    // About 1000 / 500, slightly below 2. The axis below still runs 0 to 500.
                    graphBScaler = 1.999960000799984000799840008;
                    graphBSlope = PointToSlopeConverter(500, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 500);
                    graphBRange = 500.0 + Math.Abs(0);
                    // 500 / 4 = 125, so the inner ticks are 375, 250 and 125.
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 500.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // The same axis, scaler and ticks as Flywheel Mark Error Count. Only the bottom
                // label differs, reading RPM.
                case "Flywheel RPM Error Count":
                    graphBDescriptionTop = "Fly.";
                    graphBDescriptionBottom = "RPM";
                    graphBDescriptionTop = "Fly.";
                    graphBDescriptionBottom = "RPM";
                    graphBUnits = "Errors";
                    graphBScaler = 1.999960000799984000799840008;
                    graphBSlope = PointToSlopeConverter(500, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 500);
                    graphBRange = 500.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 500.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // A tooth count from 0 to 260.
                case "Flywheel Tooth Count":
                    graphBDescriptionTop = "Fly.";
                    graphBDescriptionBottom = "Tooth";
                    graphBDescriptionTop = "Fly.";
                    graphBDescriptionBottom = "Tooth";
                    graphBUnits = "Count";
                    // About 1000 / 260. Ticks are 0, 65, 130, 195, 260.
                    graphBScaler = 3.8460059228491215;
                    graphBSlope = PointToSlopeConverter(260, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 260);
                    graphBRange = 260.0 + Math.Abs(0);
                    // 260 / 4 = 65, so the inner ticks read 195, 130 and 65.
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 260.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // Vehicle type shown as a status, with three named positions on the 0 to 1000
                // axis.
                case "Flywheel Vehicle":
                    graphBDescriptionTop = "Flywheel";
                    graphBDescriptionBottom = "Vehicle";
                    graphBDescriptionTop = "Flywheel";
                    graphBDescriptionBottom = "Vehicle";
                    graphBUnits = "Model";
                    graphBScaler = 1;
                    graphBSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 1000);
                    graphBRange = 1000.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = "";
                    // Turbo sits at 750, NA at 500 and U/K at 250. The strings are shown exactly
                    // as written.
                    graphBTick4 = "Turbo";
                    graphBTick3 = "NA";
                    graphBTick2 = "U/K";
                    graphBTick1 = "";
                    break;
                // An increment count from 0 to 50.
                case "Flywheel Mark Increment":
                    graphBDescriptionTop = "Fly. Mark";
                    graphBDescriptionBottom = "Increment";
                    graphBDescriptionTop = "Fly. Mark";
                    graphBDescriptionBottom = "Increment";
                    graphBUnits = "Count";
                    // About 1000 / 50. Ticks are 0, 12.5, 25, 37.5, 50.
                    graphBScaler = 19.996000799840033;
                    graphBSlope = PointToSlopeConverter(50, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 50);
                    graphBRange = 50.0 + Math.Abs(0);
                    // 50 / 4 = 12.5, so Tick4 reads 37.5 and Tick2 reads 12.5.
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 50.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // An increment count from 0 to 2000, labelled Fly. RPM over Increment.
                case "Flywheel RPM Increment":
                    graphBDescriptionTop = "Fly. RPM";
                    graphBDescriptionBottom = "Increment";
                    graphBDescriptionTop = "Fly. RPM";
                    graphBDescriptionBottom = "Increment";
                    graphBUnits = "Count";
                    // About 1000 / 2000. Ticks are 0, 500, 1000, 1500, 2000.
                    graphBScaler = 0.49999750001249993;
                    graphBSlope = PointToSlopeConverter(2000, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 2000);
                    graphBRange = 2000.0 + Math.Abs(0);
                    // 2000 / 4 = 500, which gives the inner ticks 1500, 1000 and 500.
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 2000.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // A digital narrowband reading shown as two states, Rich at 500 and Lean at 250.
                case "NBO2 Digital":
                    graphBDescriptionTop = "NBO2";
                    graphBDescriptionBottom = "Digital";
                    graphBDescriptionTop = "NBO2";
                    graphBDescriptionBottom = "Digital";
                    graphBUnits = "Status";
                    graphBScaler = 1;
                    graphBSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 1000);
                    graphBRange = 1000.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = "";
                    graphBTick4 = "";
                    graphBTick3 = "Rich";
                    graphBTick2 = "Lean";
                    graphBTick1 = "";
                    break;
                // A wideband air-fuel ratio axis from 0 to 20.
                case "WBO2 AFR":
                    graphBDescriptionTop = "";
                    graphBDescriptionBottom = "WBO2";
                    graphBUnits = "AFR";
                    // 1000 / 20 = 50. Ticks are 0, 5, 10, 15, 20.
                    graphBScaler = 50;
                    graphBSlope = PointToSlopeConverter(20, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 20);
                    graphBRange = 20.0 + Math.Abs(0);
                    // 20 / 4 = 5.
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 20.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // A wideband axis from 0 to 2. The numbers match the NBO2 case, with the units
                // text Lamda.
                case "WBO2 Lamda":
                    graphBDescriptionTop = "";
                    graphBDescriptionBottom = "WBO2";
                    graphBUnits = "Lamda";
                    // 1000 / 2 = 500. Ticks are 0, 0.5, 1, 1.5, 2.
                    graphBScaler = 500;
                    graphBSlope = PointToSlopeConverter(2, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 2);
                    graphBRange = 2.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 2.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // Dwell time from 0 to 6 ms.
                case "Ignition Dwell":
                    graphBDescriptionTop = "Ign.";
                    graphBDescriptionBottom = "Dwell";
                    graphBUnits = "ms";
                    // 1000 / 6 ≈ 166.67. Ticks are 0, 1.5, 3, 4.5, 6.
                    graphBScaler = 166.666666666666666666666666666667;
                    graphBSlope = PointToSlopeConverter(6, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 6);
                    graphBRange = 6.0 + Math.Abs(0);
                    // 6 / 4 = 1.5, so Tick4 reads 4.5 and Tick2 reads 1.5.
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = 6.ToString();
                    graphBTick4 = (0 + graphBRangeDiv4 * 3).ToString();
                    graphBTick3 = (0 + graphBRangeDiv4 * 2).ToString();
                    graphBTick2 = (0 + graphBRangeDiv4 * 1).ToString();
                    graphBTick1 = 0.ToString();
                    break;
                // Pump status uses only the upper inner positions, and the two lowest ticks are
                // blank.
                case "Fuel Pump":
                    graphBDescriptionTop = "Fuel";
                    graphBDescriptionBottom = "Pump";
                    graphBDescriptionTop = "Fuel";
                    graphBDescriptionBottom = "Pump";
                    graphBUnits = "Status";
                    graphBScaler = 1;
                    graphBSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 1000);
                    graphBRange = 1000.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = "";
                    // Only the upper two state positions, 750 and 500, are labelled for this
                    // reading.
                    graphBTick4 = "On";
                    graphBTick3 = "Off";
                    graphBTick2 = "";
                    graphBTick1 = "";
                    break;
                // DME program shown as two named modes, at 750 and 500.
                case "DME Program":
                    graphBDescriptionTop = "DME";
                    graphBDescriptionBottom = "Program";
                    graphBDescriptionTop = "DME";
                    graphBDescriptionBottom = "Program";
                    graphBUnits = "Mode";
                    graphBScaler = 1;
                    graphBSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 1000);
                    graphBRange = 1000.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = "";
                    // The mode names are shown as tick text. They are not values on the axis.
                    graphBTick4 = "28";
                    graphBTick3 = "24";
                    graphBTick2 = "";
                    graphBTick1 = "";
                    break;
                // Compressor status uses the same positions as Fuel Pump, with the tick text in
                // capitals: ON and OFF.
                case "AC Compressor":
                    graphBDescriptionTop = "AC";
                    graphBDescriptionBottom = "Comp.";
                    graphBDescriptionTop = "AC";
                    graphBDescriptionBottom = "Comp.";
                    graphBUnits = "Status";
                    graphBScaler = 1;
                    graphBSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 1000);
                    graphBRange = 1000.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = "";
                    graphBTick4 = "ON";
                    graphBTick3 = "OFF";
                    graphBTick2 = "";
                    graphBTick1 = "";
                    break;
                // Coding plug status, labelled Codeing over Plug exactly as written, with two
                // named positions.
                case "Coding Plug":
                    graphBDescriptionTop = "Codeing";
                    graphBDescriptionBottom = "Plug";
                    graphBDescriptionTop = "Codeing";
                    graphBDescriptionBottom = "Plug";
                    graphBUnits = "Status";
                    graphBScaler = 1;
                    graphBSlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphBIntercept = YInterceptConverter(1000, graphBSlope, 1000);
                    graphBRange = 1000.0 + Math.Abs(0);
                    graphBRangeDiv4 = graphBRange / 4;
                    graphBTick5 = "";
                    // Inst. sits at 750 and Rem. at 500. Tick2 and Tick1 are blank.
                    graphBTick4 = "Inst.";
                    graphBTick3 = "Rem.";
                    graphBTick2 = "";
                    graphBTick1 = "";
                    // This is the last case. The switch has no default label, so any other name
                    // runs past the switch and the method returns.
                    break;
            }
        }
    }
}
