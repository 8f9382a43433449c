/*
 * Turns the engine value name chosen for graph A into everything graph A needs to draw and label
 * it: a top and a bottom caption, a units string, a scaler, a slope, an intercept and five tick
 * label strings. These are all members shared with the rest of MainWindow, so the method returns
 * nothing and works only through these assignments. For temperature, pressure, airflow volume and
 * airflow density, a second switch picks the branch from a unit member or from the stored
 * temperature setting, read at call time, so a change of unit shows only after this method runs
 * again. Each numeric branch calls PointToSlopeConverter and then YInterceptConverter with that
 * slope, and builds the tick strings from the same bounds.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows;
#endregion

namespace PriraVex
{
    /// <summary>
    /// MainWindow class inherits Microsoft's Window and presents the UI to the user.
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Sets captions, unit text, scale values and the five tick labels of graph A from the
        /// selected engine value name. Case labels must match graphSetting exactly, including case
        /// and spacing. A name with no matching case falls through the switch without assigning
        /// anything, so graph A keeps the values from the previous selection. Tick 1 is the bottom
        /// label and tick 5 the top one. For numeric ranges the middle ticks are min + step × k,
        /// where step = (max + |min|) / 4.
        /// </summary>
        private void GraphAUpdateTextAndScale(string graphSetting)
        {
            // Every numeric case follows one pattern: scaler, then slope from
            // PointToSlopeConverter, then intercept from YInterceptConverter using that slope,
            // then ticks. The intercept call reads graphASlope, so the slope must be assigned
            // first. The top value passed to both converters and written to tick 5 is the same
            // number, so changing a range means editing all three together, plus the step and the
            // scaler.
            switch (graphSetting)
            {
                // The string switch compares ordinally. A null graphSetting matches no case and
                // throws no exception, so every graph A member keeps its previous value.
                case "Ignition Advance":
                    graphADescriptionTop = "Ignition";
                    graphADescriptionBottom = "Advance";
                    // Nothing in this method converts readings between units; the units text is
                    // only a label, so it has to agree with the range numbers written in the same
                    // case.
                    graphAUnits = "Degrees";
                    // The comment shows the derivation: 1000 / 70 = 14.2857…, the top of the range
                    // spread over 1000.
                    graphAScaler = 14.285714285714286; //(1000 / (70 + Math.Abs(0))))
                    // Every numeric case passes its arguments in this order: the top bound (70
                    // here), 1000, the bottom bound (0 here), then 0. Only the two bounds change
                    // from case to case.
                    graphASlope = PointToSlopeConverter(70, 1000, 0, 0);
                    // The first and third arguments, 1000 and the top bound 70, match the first
                    // two arguments of the PointToSlopeConverter call above. A new range has to be
                    // written in both calls.
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 70);
                    // The step is (70 + 0) / 4 = 17.5, so the labels read 0, 17.5, 35, 52.5, 70.
                    // The 4d divisor forces double division; integer division would give 17 and
                    // labels that no longer reach the top.
                    var stepIgnitionAdvanceGraphA = (70 + Math.Abs(0)) / 4d;
                    // Ticks 5 and 1 are int literals, so they print with no decimal part. Ticks 2
                    // to 4 come from double arithmetic: with a step of 17.5, tick 4 prints 52.5
                    // and tick 5 prints 70.
                    graphATick5 = (70).ToString();
                    // double.ToString follows the current culture, so 17.5 may show as "17,5" on
                    // systems that use a comma decimal separator.
                    graphATick4 = (0 + (stepIgnitionAdvanceGraphA * 3)).ToString();
                    // Tick 3 is the midpoint, 0 + 17.5 × 2 = 35. Because 17.5 is exact in binary
                    // floating point, these products carry no rounding tail into the label.
                    graphATick3 = (0 + (stepIgnitionAdvanceGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepIgnitionAdvanceGraphA * 1)).ToString();
                    // Tick 1 is the bottom bound written as a literal, not computed from the step.
                    // A new lower bound has to be typed here as well as in the step expression and
                    // the slope call.
                    graphATick1 = (0).ToString();
                    // C# does not allow control to fall from one non-empty case section into the
                    // next, so every case ends in break and assigns its own full set of values.
                    break;

                // Uses the same 0 to 70 degree range, scaler, converter arguments and ticks as
                // Ignition Advance. Only the top caption is different.
                case "KLR Ignition Advance":
                    graphADescriptionTop = "KLR";
                    graphADescriptionBottom = "Advance";
                    graphAUnits = "Degrees";
                    graphAScaler = 14.285714285714286; //(1000 / (70 + Math.Abs(0))))
                    graphASlope = PointToSlopeConverter(70, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 70);
                    // Each case needs its own step variable name because all sections of a switch
                    // share one declaration space in C#. Reusing a name declared in another case
                    // would not compile.
                    var stepKlrIgnitionAdvanceGraphA = (70 + Math.Abs(0)) / 4d;
                    graphATick5 = (70).ToString();
                    graphATick4 = (0 + (stepKlrIgnitionAdvanceGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepKlrIgnitionAdvanceGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepKlrIgnitionAdvanceGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // Retard has a top bound of 15 instead of the advance cases' 70, so the scaler,
                // both converter calls and every tick differ from those cases.
                case "KLR Ignition Retard":
                    graphADescriptionTop = "KLR";
                    graphADescriptionBottom = "Retard";
                    graphAUnits = "Degrees";
                    // 1000 / 15 = 66.67. The step is 15 / 4 = 3.75, giving labels 0, 3.75, 7.5,
                    // 11.25, 15.
                    graphAScaler = 66.66666666666667; //(1000 / (15 + Math.Abs(0))))
                    // The top bound 15 is the first argument here and the third argument of the
                    // intercept call on the next line. Both have to change together.
                    graphASlope = PointToSlopeConverter(15, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 15);
                    var stepKlrIgnitionRetardGraphA = (15 + Math.Abs(0)) / 4d;
                    graphATick5 = (15).ToString();
                    graphATick4 = (0 + (stepKlrIgnitionRetardGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepKlrIgnitionRetardGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepKlrIgnitionRetardGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // Status-style case: the top bound and the second converter argument are both
                // 1000. The labels below are text instead of numbers, so no step variable is
                // declared.
                case "KLR Active Knock":
                    graphADescriptionTop = "KLR";
                    graphADescriptionBottom = "Active";
                    graphAUnits = "Knocking";
                    // Status-style value: the range is 0 to 1000 so the scaler is 1. Text labels
                    // replace numbers, and the empty strings leave the outer positions unlabeled.
                    graphAScaler = 1; //(1000 / (1000 + Math.Abs(0))))
                    // For a 0 to 1000 range, the first two arguments are the same value. This is
                    // the setup shared by every text-labelled status case in this switch.
                    graphASlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 1000);
                    // Only ticks 2 and 3 carry text here; their order (No below Yes) sets which
                    // level reads as which state.
                    graphATick5 = ("");
                    graphATick4 = ("");
                    graphATick3 = ("Yes");
                    graphATick2 = ("No");
                    graphATick1 = ("");
                    break;

                // Knock events are counted from 0 to 60. The four quarter steps of 15 make every
                // tick label a whole number.
                case "KLR Knock Events":
                    graphADescriptionTop = "KLR";
                    graphADescriptionBottom = "Knock";
                    graphAUnits = "Events";
                    // graphAScaler is a literal set on its own here. Nothing in this method
                    // computes it from the 0 to 60 range that the converters and ticks use.
                    graphAScaler = 1;
                    // The top bound 60 is passed to both converters and matches the literal in
                    // tick 5 and in the step expression below.
                    graphASlope = PointToSlopeConverter(60, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 60);
                    // The range is 0 to 60 events, so the step is 15 and the labels read 0, 15,
                    // 30, 45, 60.
                    var stepKlrKnockEventsGraphA = (60 + Math.Abs(0)) / 4d;
                    graphATick5 = (60).ToString();
                    graphATick4 = (0 + (stepKlrKnockEventsGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepKlrKnockEventsGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepKlrKnockEventsGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // With a 0 to 100 percent range, the scaler is 1000 / 100 = 10 and every tick is a
                // whole number.
                case "Ethanol %":
                    graphADescriptionTop = "Ethanol";
                    // The bottom caption is set to an empty string, so caption text left by an
                    // earlier selection is cleared rather than kept under "Ethanol".
                    graphADescriptionBottom = "";
                    graphAUnits = "%";
                    // 1000 / 100 = 10. The step is 25, giving labels 0, 25, 50, 75, 100.
                    graphAScaler = 10; //(1000 / 100)
                    graphASlope = PointToSlopeConverter(100, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 100);
                    var stepEthanolGraphA = (100 + Math.Abs(0)) / 4d;
                    graphATick5 = (100).ToString();
                    graphATick4 = (0 + (stepEthanolGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepEthanolGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepEthanolGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // The captions are set before the unit switch, so they change even when the
                // temperature unit is neither C nor F. The C and F branches then assign the same
                // text again.
                case "Fuel Temperature":
                    graphADescriptionTop = "Fuel";
                    graphADescriptionBottom = "Temp.";
                    // Only C and F assign units, scale and ticks. Any other value of
                    // iatEctTempatureUnits leaves those fields as they were, with only the
                    // captions set above.
                    switch (iatEctTempatureUnits)
                    {
                        // Celsius branch for fuel temperature, covering −40 to 125.
                        case TemperatureUnits.C:
                            graphADescriptionTop = "Fuel";
                            graphADescriptionBottom = "Temp.";
                            graphAUnits = "°C";
                            // 8 equals 1000 / 125, the top bound alone. The −40 lower bound is not
                            // part of this literal.
                            graphAScaler = 8;
                            // The bottom bound −40 is the third argument, where the zero-based
                            // ranges pass 0. The intercept call on the next line still receives
                            // only the top bound 125.
                            graphASlope = PointToSlopeConverter(125, 1000, -40, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 125);
                            // The range spans 125 − (−40) = 165, so the step is 41.25 and the
                            // labels read −40, 1.25, 42.5, 83.75, 125. Math.Abs turns the negative
                            // bottom into the span's lower part.
                            var stepFuelTempCelsiusGraphA = (125 + Math.Abs(-40)) / 4d;
                            // With a negative bottom bound, tick 2 is −40 + 41.25 = 1.25. The zero
                            // point falls between ticks 1 and 2 and has no label of its own.
                            graphATick5 = (125).ToString();
                            graphATick4 = (-40 + (stepFuelTempCelsiusGraphA * 3)).ToString();
                            graphATick3 = (-40 + (stepFuelTempCelsiusGraphA * 2)).ToString();
                            graphATick2 = (-40 + (stepFuelTempCelsiusGraphA * 1)).ToString();
                            // A negative int prints with the current culture's negative sign, just
                            // as the double ticks follow the culture's decimal separator.
                            graphATick1 = (-40).ToString();
                            break;

                        // Fahrenheit branch, covering −40 to 260. −40 °C and −40 °F are the same
                        // temperature, so the bottom bound is the same in both branches and only
                        // the top changes.
                        case TemperatureUnits.F:
                            graphADescriptionTop = "Fuel";
                            graphADescriptionBottom = "Temp.";
                            graphAUnits = "°F";
                            // 3.8461538461538463 equals 1000 / 260, again the top bound alone.
                            graphAScaler = 3.8461538461538463;
                            // Same argument order as the Celsius branch: top 260, 1000, bottom
                            // −40, 0.
                            graphASlope = PointToSlopeConverter(260, 1000, -40, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 260);
                            // The span is 260 + 40 = 300, so the step is 75 and the labels read
                            // −40, 35, 110, 185, 260.
                            var stepFuelTempFahrenheitGraphA = (260 + Math.Abs(-40)) / 4d;
                            // Tick 5 is the literal 260 and must match the 260 used in both
                            // converter calls and in the step on the line above.
                            graphATick5 = (260).ToString();
                            graphATick4 = (-40 + (stepFuelTempFahrenheitGraphA * 3)).ToString();
                            graphATick3 = (-40 + (stepFuelTempFahrenheitGraphA * 2)).ToString();
                            graphATick2 = (-40 + (stepFuelTempFahrenheitGraphA * 1)).ToString();
                            graphATick1 = (-40).ToString();
                            break;
                    }
                    break;

                // Here the captions are set only once, before the unit switch. Each unit branch
                // writes only the units, scale, slope, intercept and ticks.
                case "Fuel Pressure":
                    graphADescriptionTop = "Fuel";
                    graphADescriptionBottom = "Pressure";
                    // Only BAR, Pa and PSI assign units, scale and ticks. Any other pressure unit
                    // keeps the previous graph's values under the Fuel Pressure captions.
                    switch (fuelPressureUnits)
                    {
                        // Bar branch, covering 0 to 7.
                        case PressureUnits.BAR:
                            graphAUnits = "Bar";
                            // 1000 / 7 = 142.857. The step is 1.75, giving labels 0, 1.75, 3.5,
                            // 5.25, 7.
                            graphAScaler = 142.85714285714286; //(1000 / (7 + Math.Abs(0）)）
                            // The Pa branch below uses 700000, which is the same 7 bar written in
                            // Pascals. The PSI branch uses its own top of 100.
                            graphASlope = PointToSlopeConverter(7, 1000, 0, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 7);

                            var stepFuelPressureBarGraphA = (7 + Math.Abs(0)) / 4d;
                            // 7.ToString() without parentheses is the same int call as the
                            // parenthesised form used elsewhere, and it prints "7".
                            graphATick5 = 7.ToString();
                            graphATick4 = (0 + (stepFuelPressureBarGraphA * 3)).ToString();
                            graphATick3 = (0 + (stepFuelPressureBarGraphA * 2)).ToString();
                            graphATick2 = (0 + (stepFuelPressureBarGraphA * 1)).ToString();
                            graphATick1 = (0).ToString();
                            break;
                        // Pascal branch, covering 0 to 700000 Pa with no rescaling of the labels.
                        case PressureUnits.Pa:
                            graphAUnits = "Pa";
                            // 1000 / 700000 = 0.00142857. The step is 175000 and the labels are
                            // printed in full Pascals, e.g. "525000".
                            graphAScaler = 0.0014285714285714286; //(1000 / (700000 + Math.Abs(0）)）
                            // The large top bound 700000 goes to both converters. Whatever these
                            // return is paired with the very small scaler set on the line above.
                            graphASlope = PointToSlopeConverter(700000, 1000, 0, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 700000);

                            var stepFuelPressurePaGraphA = (700000 + Math.Abs(0)) / 4d;
                            // int.ToString uses the general format, which has no group separators,
                            // so the top label prints as "700000".
                            graphATick5 = 700000.ToString();
                            // Tick 4 is 175000 × 3 = 525000. It is a whole-valued double, so it
                            // prints with no decimal part.
                            graphATick4 = (0 + (stepFuelPressurePaGraphA * 3)).ToString();
                            graphATick3 = (0 + (stepFuelPressurePaGraphA * 2)).ToString();
                            graphATick2 = (0 + (stepFuelPressurePaGraphA * 1)).ToString();
                            graphATick1 = (0).ToString();
                            break;
                        // PSI branch, covering 0 to 100.
                        case PressureUnits.PSI:
                            graphAUnits = "PSI";
                            // 1000 / 100 = 10. The step is 25 PSI.
                            graphAScaler = 10; //(1000 / (100 + Math.Abs(0）)）
                            // With a top of 100 PSI and a step of 25, the labels read 0, 25, 50,
                            // 75, 100, all whole numbers.
                            graphASlope = PointToSlopeConverter(100, 1000, 0, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 100);

                            var stepFuelPressurePsiGraphA = (100 + Math.Abs(0)) / 4d;
                            graphATick5 = (100).ToString();
                            graphATick4 = (0 + (stepFuelPressurePsiGraphA * 3)).ToString();
                            graphATick3 = (0 + (stepFuelPressurePsiGraphA * 2)).ToString();
                            graphATick2 = (0 + (stepFuelPressurePsiGraphA * 1)).ToString();
                            graphATick1 = (0).ToString();
                            break;
                    }
                    break;

                // The two caption assignments repeat; only the second pair takes effect.
                case "Altimeter (Status)":
                    // The captions are written twice in a row, and the units field holds the word
                    // Status, since the labels below name states instead of measured values.
                    graphADescriptionTop = "Altimeter";
                    graphADescriptionBottom = "Status";
                    graphADescriptionTop = "Altimeter";
                    graphADescriptionBottom = "Status";
                    graphAUnits = "Status";
                    graphAScaler = 1; //(1000 / (1000 + Math.Abs(0))))
                    // As in the other status cases, the first converter argument and the
                    // intercept's first and third arguments are all 1000.
                    graphASlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 1000);
                    // Text labels on ticks 2–4 name the states; the outer ticks stay blank.
                    graphATick5 = ("");
                    // From top to bottom, ticks 4, 3 and 2 read >, < and CP. Only their position
                    // links each label to a level on the graph.
                    graphATick4 = (">");
                    graphATick3 = ("<");
                    graphATick2 = ("CP");
                    graphATick1 = ("");

                    // No step variable is declared in this case because none of the ticks are
                    // computed.
                    break;

                // Voltage reading over a 0 to 5 V range, the same range used by the other volts
                // cases.
                case "Altimeter (Volts)":
                    graphADescriptionTop = "Altimeter";
                    graphADescriptionBottom = "Volts";
                    graphAUnits = "Volts";
                    // graphAScaler is the literal 1 here, set separately from the 0 to 5 range
                    // passed to the converters. Nothing in this method derives one from the other.
                    graphAScaler = 1;
                    // 0–5 V range. The step is 1.25, giving labels 0, 1.25, 2.5, 3.75, 5.
                    graphASlope = PointToSlopeConverter(5, 1000, 0, 0);
                    // The top bound 5 is passed again as the intercept call's third argument,
                    // matching the first argument of the slope call on the line above.
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 5);
                    // The step is 5 / 4 = 1.25, and 4d keeps the division in floating point.
                    var stepAltimeterGraphA = (5 + Math.Abs(0)) / 4d;
                    graphATick5 = (5).ToString();
                    graphATick4 = (0 + (stepAltimeterGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepAltimeterGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepAltimeterGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // Uses the same range, scaler and ticks as Altimeter (Volts). Only the captions
                // differ.
                case "IAT (Volts)":
                    graphADescriptionTop = "IAT";
                    // Empty bottom caption: any second caption line from the previous selection is
                    // cleared.
                    graphADescriptionBottom = "";
                    graphAUnits = "Volts";
                    graphAScaler = 1;
                    graphASlope = PointToSlopeConverter(5, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 5);
                    // The step is 5 / 4 = 1.25, so ticks 4, 3 and 2 read 3.75, 2.5 and 1.25.
                    var stepIatVoltsGraphA = (5 + Math.Abs(0)) / 4d;
                    graphATick5 = (5).ToString();
                    graphATick4 = (0 + (stepIatVoltsGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepIatVoltsGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepIatVoltsGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // The converters are not called here. Slope, intercept and scaler are set to 0
                // directly, and every tick label is blanked.
                case "Disabled":
                    // Empty captions and empty ticks clear all text left by the previous
                    // selection, so the graph shows no stale labels.
                    graphADescriptionTop = "";
                    graphADescriptionBottom = "";
                    // The units field carries the word Disabled, the only visible text this case
                    // leaves on graph A.
                    graphAUnits = "Disabled";
                    graphAScaler = 0;
                    graphATick5 = ("");
                    graphATick4 = ("");
                    graphATick3 = ("");
                    graphATick2 = ("");
                    graphATick1 = ("");
                    graphASlope = (0);
                    graphAIntercept = (0);
                    break;

                // FQS setting over a 0 to 8 range. The top caption is cleared and the bottom one
                // reads FQS.
                case "Fuel Quality Switch":
                    graphADescriptionTop = "";
                    graphADescriptionBottom = "FQS";
                    graphAUnits = "Setting";
                    // 124.84394506866417 is a fixed literal with no derivation beside it. The
                    // ticks below use the 0 to 8 range and do not read it.
                    graphAScaler = 124.84394506866417;
                    // The range is 0 to 8, so the step is 2 and the labels read 0, 2, 4, 6, 8.
                    graphASlope = PointToSlopeConverter(8, 1000, 0, 0);
                    // The top bound 8 matches tick 5 and the step expression, so all three must be
                    // changed together.
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 8);
                    var stepFqsGraphA = (8 + Math.Abs(0)) / 4d;
                    graphATick5 = (8).ToString();
                    graphATick4 = (0 + (stepFqsGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepFqsGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepFqsGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // Airflow meter voltage over 0 to 5 V. Unlike the other volts cases, the scaler
                // here is 200 = 1000 / 5 instead of 1.
                case "Airflow (Volts)":
                    // The captions read AFM over Airflow, which tells this case apart from the
                    // Airflow (Volume) and Airflow (Density) cases that follow.
                    graphADescriptionTop = "AFM";
                    graphADescriptionBottom = "Airflow";
                    graphAUnits = "Volts";
                    // 1000 / 5 = 200. The step is 1.25 V.
                    graphAScaler = 200.000; //(1000 / (5 + Math.Abs(0))))
                    // Same argument pattern as the other 0 to 5 V cases: top 5, 1000, bottom 0, 0.
                    graphASlope = PointToSlopeConverter(5, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 5);
                    var stepAirflowVoltsGraphA = (5 + Math.Abs(0)) / 4d;
                    graphATick5 = (5).ToString();
                    graphATick4 = (0 + (stepAirflowVoltsGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepAirflowVoltsGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepAirflowVoltsGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                case "Airflow (Volume)":
                    // Captions are set only inside the unit branches. A unit other than m3_min or
                    // CFM leaves the captions, units, scale and ticks all unchanged.
                    switch (airflowVolumeUnits)
                    {
                        // Cubic metres per minute, covering 0 to 10.
                        case VolumeUnits.m3min:
                            graphADescriptionTop = "Airflow";
                            graphADescriptionBottom = "Volume";
                            // The units string m3/min is plain text. The caption is set in this
                            // branch along with the units, unlike in the pressure cases.
                            graphAUnits = "m3/min";
                            // 1000 / 10 = 100. The step is 2.5, giving labels 0, 2.5, 5, 7.5, 10.
                            graphAScaler = 100; //(1000 / (10 + Math.Abs(0）)）
                            // The top bound 10 is passed to both converters, and tick 5 prints the
                            // same 10.
                            graphASlope = PointToSlopeConverter(10, 1000, 0, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 10);
                            var stepAirflowM3minGraphA = (10 + Math.Abs(0)) / 4d;
                            graphATick5 = (10).ToString();
                            graphATick4 = (0 + (stepAirflowM3minGraphA * 3)).ToString();
                            graphATick3 = (0 + (stepAirflowM3minGraphA * 2)).ToString();
                            graphATick2 = (0 + (stepAirflowM3minGraphA * 1)).ToString();
                            graphATick1 = (0).ToString();
                            break;

                        // CFM branch, covering 0 to 500.
                        case VolumeUnits.CFM:
                            graphADescriptionTop = "Airflow";
                            graphADescriptionBottom = "Volume";
                            graphAUnits = "CFM";
                            // 1000 / 500 = 2. The step is 125, giving labels 0, 125, 250, 375,
                            // 500.
                            graphAScaler = 2; //(1000 / (500 + Math.Abs(0）)）
                            graphASlope = PointToSlopeConverter(500, 1000, 0, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 500);
                            // A step of 125 gives whole-number labels, while the m3/min branch's
                            // 2.5 step prints ticks with one decimal place.
                            var stepAirflowCfmGraphA = (500 + Math.Abs(0)) / 4d;
                            graphATick5 = (500).ToString();
                            graphATick4 = (0 + (stepAirflowCfmGraphA * 3)).ToString();
                            graphATick3 = (0 + (stepAirflowCfmGraphA * 2)).ToString();
                            graphATick2 = (0 + (stepAirflowCfmGraphA * 1)).ToString();
                            graphATick1 = (0).ToString();
                            break;
                    }
                    break;

                // Airflow density. Like Fuel Pressure, the captions are set once before the unit
                // switch.
                case "Airflow (Density)":
                    graphADescriptionTop = "Airflow";
                    // Because these captions are set before the switch, they change even when the
                    // density unit is neither gs nor lbMin.
                    graphADescriptionBottom = "Density";

                    // Only gs and lbMin assign units, scale and ticks; any other density unit
                    // keeps the previous values.
                    switch (airflowDensityUnits)
                    {
                        // Grams-per-second branch, covering 0 to 300.
                        case DensityUnits.gs:
                            // Used grams per second.
                            graphAUnits = "g/s";
                            // 1000 / 300 = 3.333. The step is 75, giving labels 0, 75, 150, 225,
                            // 300.
                            graphAScaler = 3.3333333333333335; //(1000 / (300 + Math.Abs(0）)）
                            // The top bound 300 is passed to both converters. A new range also
                            // needs the scaler, step and tick 5 changed.
                            graphASlope = PointToSlopeConverter(300, 1000, 0, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 300);
                            // The step is 300 / 4 = 75, so every label is a whole number.
                            var stepAirflowDensityGsGraphA = (300 + Math.Abs(0)) / 4d;
                            graphATick5 = (300).ToString();
                            graphATick4 = (0 + (stepAirflowDensityGsGraphA * 3)).ToString();
                            graphATick3 = (0 + (stepAirflowDensityGsGraphA * 2)).ToString();
                            graphATick2 = (0 + (stepAirflowDensityGsGraphA * 1)).ToString();
                            graphATick1 = (0).ToString();
                            break;

                        // Pounds-per-minute branch, covering 0 to 40.
                        case DensityUnits.lbMin:
                            // Usee lbs per minute.
                            graphAUnits = "lb/min";
                            // 1000 / 40 = 25. The step is 10, giving labels 0, 10, 20, 30, 40.
                            graphAScaler = 25; //(1000 / (40 + Math.Abs(0）)）
                            // The top bound 40 matches tick 5 and the step expression below.
                            graphASlope = PointToSlopeConverter(40, 1000, 0, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 40);
                            // The step is 40 / 4 = 10.
                            var stepAirflowDensityLbMinGraphA = (40 + Math.Abs(0)) / 4d;
                            graphATick5 = (40).ToString();
                            graphATick4 = (0 + (stepAirflowDensityLbMinGraphA * 3)).ToString();
                            graphATick3 = (0 + (stepAirflowDensityLbMinGraphA * 2)).ToString();
                            graphATick2 = (0 + (stepAirflowDensityLbMinGraphA * 1)).ToString();
                            graphATick1 = (0).ToString();
                            break;
                    }
                    break;

                // Intake air temperature, selected by the same enum unit member as Fuel
                // Temperature.
                case "IAT Temperature":
                    graphADescriptionTop = "IAT";
                    // The captions are set before the unit switch, so a unit that is neither C nor
                    // F still shows IAT Temp. with the previous units and ticks.
                    graphADescriptionBottom = "Temp.";

                    // Same temperature-unit switch as Fuel Temperature, with a range of −40 to 120
                    // °C or −40 to 220 °F.
                    switch (iatEctTempatureUnits)
                    {
                        // Celsius branch, covering −40 to 120.
                        case TemperatureUnits.C:
                            graphADescriptionTop = "IAT";
                            graphADescriptionBottom = "Temp.";
                            graphAUnits = "°C";
                            // 8.333333333333334 equals 1000 / 120, the top bound alone.
                            graphAScaler = 8.333333333333334;
                            graphASlope = PointToSlopeConverter(120, 1000, -40, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 120);
                            // The span is 120 + 40 = 160, so the step is 40 and the labels read
                            // −40, 0, 40, 80, 120.
                            var stepIatTempCelsiusGraphA = (120 + Math.Abs(-40)) / 4d;
                            // With a 160 span the step is 40, so tick 2 lands exactly on 0, unlike
                            // the Fuel Temperature Celsius ticks.
                            graphATick5 = (120).ToString();
                            graphATick4 = (-40 + (stepIatTempCelsiusGraphA * 3)).ToString();
                            graphATick3 = (-40 + (stepIatTempCelsiusGraphA * 2)).ToString();
                            graphATick2 = (-40 + (stepIatTempCelsiusGraphA * 1)).ToString();
                            graphATick1 = (-40).ToString();
                            break;

                        // Fahrenheit branch, covering −40 to 220.
                        case TemperatureUnits.F:
                            graphADescriptionTop = "IAT";
                            graphADescriptionBottom = "Temp.";
                            graphAUnits = "°F";
                            // 4.545454545454546 equals 1000 / 220.
                            graphAScaler = 4.545454545454546;
                            // The bottom bound −40 is the third argument, the same as in the
                            // Celsius branch.
                            graphASlope = PointToSlopeConverter(220, 1000, -40, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 220);
                            // The span is 220 + 40 = 260, so the step is 65 and the labels read
                            // −40, 25, 90, 155, 220.
                            var stepIatTempFahrenheitGraphA = (220 + Math.Abs(-40)) / 4d;
                            graphATick5 = (220).ToString();
                            graphATick4 = (-40 + (stepIatTempFahrenheitGraphA * 3)).ToString();
                            graphATick3 = (-40 + (stepIatTempFahrenheitGraphA * 2)).ToString();
                            graphATick2 = (-40 + (stepIatTempFahrenheitGraphA * 1)).ToString();
                            graphATick1 = (-40).ToString();
                            break;
                    }
                    break;

                // Relative manifold pressure, switched on mapPressureUnits. The captions are set
                // once, before the unit switch.
                case "Manifold Air Pressure":
                    graphADescriptionTop = "MAP";
                    // The caption text is shown exactly as written here.
                    graphADescriptionBottom = "Relitive";
                    // The relative range dips below zero, so the bottom tick is negative in every
                    // unit.
                    switch (mapPressureUnits)
                    {
                        // Bar branch, covering −1 to 2.
                        case PressureUnits.BAR:
                            graphAUnits = "Bar";
                            // 500 equals 1000 / 2, the top bound alone, not the 3 bar span.
                            graphAScaler = 500;
                            // The bottom point passed here is −1 rather than 0, which carries the
                            // negative lower bound into the slope.
                            graphASlope = PointToSlopeConverter(2, 1000, -1, 0);
                            // The intercept call receives only the top bound 2; the −1 bottom
                            // reaches it only through the slope passed in.
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 2);
                            // The span is 2 + 1 = 3, so the step is 0.75 and the labels read −1,
                            // −0.25, 0.5, 1.25, 2.
                            var stepMapBarGraphA = (2 + Math.Abs(-1)) / 4d;
                            graphATick5 = (2).ToString();
                            // Tick 4 is −1 + 0.75 × 3 = 1.25. 0.75 is exact in binary, so the
                            // label prints without a rounding tail.
                            graphATick4 = (-1 + (stepMapBarGraphA * 3)).ToString();
                            graphATick3 = (-1 + (stepMapBarGraphA * 2)).ToString();
                            // Tick 2 is −1 + 0.75 = −0.25, the only negative middle label in this
                            // branch.
                            graphATick2 = (-1 + (stepMapBarGraphA * 1)).ToString();
                            graphATick1 = (-1).ToString();
                            break;
                        // Pascal branch, covering −100000 to 200000.
                        case PressureUnits.Pa:
                            graphAUnits = "Pa";
                            // 0.005 equals 1000 / 200000.
                            graphAScaler = 0.005;
                            // −100000 Pa and 200000 Pa are the same −1 and 2 bar bounds as the
                            // branch above, written in Pascals.
                            graphASlope = PointToSlopeConverter(200000, 1000, -100000, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 200000);
                            // The span is 300000, so the step is 75000 and the labels read
                            // −100000, −25000, 50000, 125000, 200000.
                            var stepMapPaGraphA = (200000 + Math.Abs(-100000)) / 4d;
                            graphATick5 = (200000).ToString();
                            graphATick4 = (-100000 + (stepMapPaGraphA * 3)).ToString();
                            graphATick3 = (-100000 + (stepMapPaGraphA * 2)).ToString();
                            graphATick2 = (-100000 + (stepMapPaGraphA * 1)).ToString();
                            graphATick1 = (-100000).ToString();
                            break;
                        // PSI branch, covering −15 to 30.
                        case PressureUnits.PSI:
                            graphAUnits = "PSI";
                            // 33.333333333333336 equals 1000 / 30.
                            graphAScaler = 33.333333333333336;
                            // −15 is the bottom and 30 the top for this unit. Both also appear in
                            // the tick lines below.
                            graphASlope = PointToSlopeConverter(30, 1000, -15, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 30);
                            // The span is 45, so the step is 11.25 and the labels read −15, −3.75,
                            // 7.5, 18.75, 30.
                            var stepMapPsiGraphA = (30 + Math.Abs(-15)) / 4d;
                            graphATick5 = (30).ToString();
                            graphATick4 = (-15 + (stepMapPsiGraphA * 3)).ToString();
                            graphATick3 = (-15 + (stepMapPsiGraphA * 2)).ToString();
                            graphATick2 = (-15 + (stepMapPsiGraphA * 1)).ToString();
                            graphATick1 = (-15).ToString();
                            break;
                    }

                    // A unit other than BAR, Pa or PSI reaches this break with the MAP Relitive
                    // captions set and every other graph A member unchanged.
                    break;

                // Absolute manifold pressure starts at 0, so all three unit branches pass 0 as the
                // bottom bound and have zero-based ticks.
                case "MAP Absolute Pressure":
                    graphADescriptionTop = "MAP";
                    graphADescriptionBottom = "Absolute";
                    // Any unit other than BAR, Pa or PSI keeps the previous units, scale and ticks
                    // under the MAP Absolute captions.
                    switch (mapPressureUnits)
                    {
                        case PressureUnits.BAR:
                            graphAUnits = "Bar";
                            // 333.3333333333333 equals 1000 / 3.
                            graphAScaler = 333.3333333333333;
                            graphASlope = PointToSlopeConverter(3, 1000, 0, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 3);
                            // The range is 0 to 3, so the step is 0.75 and the labels read 0,
                            // 0.75, 1.5, 2.25, 3.
                            var stepMapAbsoluteBarGraphA = (3 + Math.Abs(0)) / 4d;
                            graphATick5 = (3).ToString();
                            graphATick4 = (0 + (stepMapAbsoluteBarGraphA * 3)).ToString();
                            graphATick3 = (0 + (stepMapAbsoluteBarGraphA * 2)).ToString();
                            graphATick2 = (0 + (stepMapAbsoluteBarGraphA * 1)).ToString();
                            graphATick1 = (0).ToString();
                            break;
                        case PressureUnits.Pa:
                            graphAUnits = "Pa";
                            // 0.00909090909090909 equals 1000 / 110000.
                            graphAScaler = 0.00909090909090909;
                            // The 110000 Pa top matches tick 5 and the step expression in this
                            // branch.
                            graphASlope = PointToSlopeConverter(110000, 1000, 0, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 110000);
                            // The step is 27500, giving labels 0, 27500, 55000, 82500, 110000.
                            var stepMapAbsolutePaGraphA = (110000 + Math.Abs(0)) / 4d;
                            graphATick5 = (110000).ToString();
                            graphATick4 = (0 + (stepMapAbsolutePaGraphA * 3)).ToString();
                            graphATick3 = (0 + (stepMapAbsolutePaGraphA * 2)).ToString();
                            graphATick2 = (0 + (stepMapAbsolutePaGraphA * 1)).ToString();
                            graphATick1 = (0).ToString();
                            break;
                        case PressureUnits.PSI:
                            graphAUnits = "PSI";
                            // 22.22222222222222 equals 1000 / 45.
                            graphAScaler = 22.22222222222222;
                            graphASlope = PointToSlopeConverter(45, 1000, 0, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 45);
                            // The step is 11.25, giving labels 0, 11.25, 22.5, 33.75, 45.
                            var stepMapAbsolutePsiGraphA = (45 + Math.Abs(0)) / 4d;
                            graphATick5 = (45).ToString();
                            graphATick4 = (0 + (stepMapAbsolutePsiGraphA * 3)).ToString();
                            graphATick3 = (0 + (stepMapAbsolutePsiGraphA * 2)).ToString();
                            graphATick2 = (0 + (stepMapAbsolutePsiGraphA * 1)).ToString();
                            graphATick1 = (0).ToString();
                            break;
                    }
                    break;

                // Barometric pressure, switched on bapPressureUnits, which is a separate member
                // from mapPressureUnits.
                case "Barometric Air Pressure":
                    graphADescriptionTop = "";
                    // These first captions apply even if the unit has no branch below.
                    graphADescriptionBottom = "BAP";
                    // Captions are set before the unit switch and again in each branch, so any
                    // unit value still shows "BAP".
                    switch (bapPressureUnits)
                    {
                        // Bar branch, covering 0 to 3. Its values are identical to MAP Absolute
                        // Pressure in bar.
                        case PressureUnits.BAR:
                            graphADescriptionTop = "";
                            graphADescriptionBottom = "BAP";
                            graphAUnits = "Bar";
                            // 333.3333333333333 equals 1000 / 3.
                            graphAScaler = 333.3333333333333;
                            graphASlope = PointToSlopeConverter(3, 1000, 0, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 3);
                            // The range is 0 to 3 bar, so the step is 0.75.
                            var stepBapBarGraphA = (3 + Math.Abs(0)) / 4d;
                            graphATick5 = (3).ToString();
                            graphATick4 = (0 + (stepBapBarGraphA * 3)).ToString();
                            graphATick3 = (0 + (stepBapBarGraphA * 2)).ToString();
                            graphATick2 = (0 + (stepBapBarGraphA * 1)).ToString();
                            graphATick1 = (0).ToString();
                            break;
                        // Pascal branch, covering 0 to 120000. It is the only branch here whose
                        // ticks are printed in thousands.
                        case PressureUnits.Pa:
                            graphADescriptionTop = "";
                            graphADescriptionBottom = "BAP";
                            graphAUnits = "Pa";
                            // 0.008333333333333333 equals 1000 / 120000.
                            graphAScaler = 0.008333333333333333;
                            // The converters get the full 120000, not the thousands shown on the
                            // labels. The × 0.001 applies only to the tick text.
                            graphASlope = PointToSlopeConverter(120000, 1000, 0, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 120000);
                            var stepBapPaGraphA = (120000 + Math.Abs(0)) / 4d;
                            // Labels here are shown in thousands with a "k" suffix. The step is
                            // 30000 and × 0.001 gives 0k, 30k, 60k, 90k, 120k. Tick 5 is written
                            // directly as 120 rather than computed, so it must change with the
                            // range.
                            graphATick5 = ((120) + "k");
                            graphATick4 = (((0 + (stepBapPaGraphA * 3)) * 0.001) + "k");
                            graphATick3 = (((0 + (stepBapPaGraphA * 2)) * 0.001) + "k");
                            graphATick2 = (((0 + (stepBapPaGraphA * 1)) * 0.001) + "k");
                            // 0 + "k" is string concatenation and yields "0k". The other ticks
                            // concatenate a double, so their number text follows the current
                            // culture.
                            graphATick1 = 0 + "k";
                            break;
                        case PressureUnits.PSI:
                            graphADescriptionTop = "";
                            graphADescriptionBottom = "BAP";
                            graphAUnits = "PSI";
                            // PSI branch: the same 0 to 45 range and 1000 / 45 scaler as MAP
                            // Absolute PSI.
                            graphAScaler = 22.22222222222222;
                            graphASlope = PointToSlopeConverter(45, 1000, 0, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 45);
                            // The range is 0 to 45 PSI, so the step is 11.25.
                            var stepBapPsiGraphA = (45 + Math.Abs(0)) / 4d;
                            graphATick5 = (45).ToString();
                            graphATick4 = (0 + (stepBapPsiGraphA * 3)).ToString();
                            graphATick3 = (0 + (stepBapPsiGraphA * 2)).ToString();
                            graphATick2 = (0 + (stepBapPsiGraphA * 1)).ToString();
                            graphATick1 = (0).ToString();
                            break;
                    }
                    break;

                // Flywheel mark speed in RPM, over a 0 to 8000 range.
                case "Flywheel Mark RPM":
                    graphADescriptionTop = "Fly. Mark";
                    // The bottom caption is RPM, and the units line below shows the thousands
                    // multiplier.
                    graphADescriptionBottom = "RPM";
                    // Units read "x1000", so labels are RPM divided by 1000.
                    graphAUnits = "x1000";
                    // 1000 / 8000 = 0.125.
                    graphAScaler = 0.125; //(1000 / (8000 + Math.Abs(0))))
                    // The converters get the full 8000 RPM, while only the tick text is divided by
                    // 1000.
                    graphASlope = PointToSlopeConverter(8000, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 8000);
                    // The step is 2000 RPM. Dividing by 1000 gives labels 0, 2, 4, 6, 8, and tick
                    // 5 is the literal 8 that matches 8000 / 1000.
                    var stepFlywheelMarkRpmGraphA = (8000 + Math.Abs(0)) / 4d;
                    // Tick 5 is the literal 8, not computed. Changing the 8000 range means editing
                    // this value too.
                    graphATick5 = (8).ToString();
                    // Tick 4 is 2000 × 3 = 6000, divided by 1000 = 6. The step is already a
                    // double, so this is floating-point division.
                    graphATick4 = ((0 + (stepFlywheelMarkRpmGraphA * 3)) / 1000).ToString();
                    graphATick3 = ((0 + (stepFlywheelMarkRpmGraphA * 2)) / 1000).ToString();
                    graphATick2 = ((0 + (stepFlywheelMarkRpmGraphA * 1)) / 1000).ToString();
                    // Tick 1 is 0 in either scale, so no division is written.
                    graphATick1 = (0).ToString();
                    break;

                // Idle control valve opening as a percentage.
                case "Idle Control Valve":
                    graphADescriptionTop = "";
                    graphADescriptionBottom = "ICV";
                    graphAUnits = "% Open";
                    // 10 equals 1000 / 100, as in Ethanol %.
                    graphAScaler = 10;
                    graphASlope = PointToSlopeConverter(100, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 100);
                    // The range is 0 to 100 % open, so the step is 25.
                    var stepIdleControlValveGraphA = (100 + Math.Abs(0)) / 4d;
                    graphATick5 = (100).ToString();
                    graphATick4 = (0 + (stepIdleControlValveGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepIdleControlValveGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepIdleControlValveGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // Uses the same 0 to 8000 range and thousands labels as Flywheel Mark RPM. Only
                // the captions differ.
                case "Engine RPM":
                    graphADescriptionTop = "";
                    graphADescriptionBottom = "RPM";
                    // Same thousands labeling as Flywheel Mark RPM: 8000 maps to a top label of 8.
                    graphAUnits = "x1000";
                    // 0.125 equals 1000 / 8000.
                    graphAScaler = 0.125; //(1000 / (8000 + Math.Abs(0))))
                    graphASlope = PointToSlopeConverter(8000, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 8000);
                    // The step is 2000, so the middle labels read 2, 4, 6.
                    var stepEngineRpmGraphA = (8000 + Math.Abs(0)) / 4d;
                    // The literal 8 has to be changed along with the 8000 in both converter calls
                    // and the step.
                    graphATick5 = (8).ToString();
                    graphATick4 = ((0 + (stepEngineRpmGraphA * 3)) / 1000).ToString();
                    graphATick3 = ((0 + (stepEngineRpmGraphA * 2)) / 1000).ToString();
                    // Tick 2 is 2000 / 1000 = 2.
                    graphATick2 = ((0 + (stepEngineRpmGraphA * 1)) / 1000).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // Narrowband oxygen sensor voltage, with a 2 V top instead of the 5 V used by the
                // other volts cases.
                case "NBO2":
                    graphADescriptionTop = "";
                    graphADescriptionBottom = "NBO2";
                    graphAUnits = "Volts";
                    // 1000 / 2 = 500. The step is 0.5 V, giving labels 0, 0.5, 1, 1.5, 2.
                    graphAScaler = 500;
                    // The top bound 2 is passed to both converters and matches tick 5 below.
                    graphASlope = PointToSlopeConverter(2, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 2);
                    var stepNbo2GraphA = (2 + Math.Abs(0)) / 4d;
                    graphATick5 = (2).ToString();
                    graphATick4 = (0 + (stepNbo2GraphA * 3)).ToString();
                    graphATick3 = (0 + (stepNbo2GraphA * 2)).ToString();
                    graphATick2 = (0 + (stepNbo2GraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // Injection pulse width in milliseconds, over 0 to 12.
                case "Injection Pulse Width":
                    graphADescriptionTop = "Inj.";
                    graphADescriptionBottom = "Pulse";
                    graphAUnits = "ms";
                    // 1000 / 12 = 83.33. The step is 3 ms, giving labels 0, 3, 6, 9, 12.
                    graphAScaler = 83.33333333333333; //(1000 / (12 + Math.Abs(0))))
                    graphASlope = PointToSlopeConverter(12, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 12);
                    var stepInjectionPulseWidthGraphA = (12 + Math.Abs(0)) / 4d;
                    // With a step of 3, every tick is a whole number of milliseconds.
                    graphATick5 = (12).ToString();
                    graphATick4 = (0 + (stepInjectionPulseWidthGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepInjectionPulseWidthGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepInjectionPulseWidthGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // DME supply voltage, over 0 to 18 V.
                case "DME Supply Voltage":
                    graphADescriptionTop = "DME";
                    graphADescriptionBottom = "Voltage";
                    graphAUnits = "Volts";
                    // 1000 / 18 = 55.56. The step is 4.5 V, giving labels 0, 4.5, 9, 13.5, 18.
                    graphAScaler = 55.55555555555556; //(1000 / (18 + Math.Abs(0))))
                    // The top bound 18 matches tick 5 and the step expression below.
                    graphASlope = PointToSlopeConverter(18, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 18);
                    var stepDmeSupplyVoltageGraphA = (18 + Math.Abs(0)) / 4d;
                    graphATick5 = (18).ToString();
                    graphATick4 = (0 + (stepDmeSupplyVoltageGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepDmeSupplyVoltageGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepDmeSupplyVoltageGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // Coolant temperature. Because this switch has a default branch, every setting
                // value leads to an assignment of units, scale and ticks, unlike the enum-switched
                // temperature cases.
                case "Engine Coolant Temperature":
                    graphADescriptionTop = "";
                    // The captions are set here and again in both branches, so the top caption is
                    // always empty and the bottom one reads ECT.
                    graphADescriptionBottom = "ECT";
                    // This reads the stored setting string rather than iatEctTempatureUnits. Only
                    // "F" selects Fahrenheit; any other string, including null or empty, falls to
                    // the Celsius default.
                    switch (PriraVex_Application.Properties.Settings.Default.UnitsTemperature)
                    {
                        // The comparison is ordinal and case-sensitive, so a stored "f" falls
                        // through to the Celsius default.
                        case "F":
                            graphADescriptionTop = "";
                            graphADescriptionBottom = "ECT";
                            graphAUnits = "°F";
                            // The Fahrenheit values match IAT Temperature: scaler 1000 / 220,
                            // range −40 to 220.
                            graphAScaler = 4.545454545454546;
                            graphASlope = PointToSlopeConverter(220, 1000, -40, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 220);
                            // The span is 260, so the step is 65 and the labels read −40, 25, 90,
                            // 155, 220.
                            var stepEctFGraphA = (220 + Math.Abs(-40)) / 4d;
                            graphATick5 = (220).ToString();
                            graphATick4 = (-40 + (stepEctFGraphA * 3)).ToString();
                            graphATick3 = (-40 + (stepEctFGraphA * 2)).ToString();
                            graphATick2 = (-40 + (stepEctFGraphA * 1)).ToString();
                            graphATick1 = (-40).ToString();
                            break;

                        // The default branch also catches a null setting, since a switch on a null
                        // string goes to default without throwing.
                        default:
                            graphADescriptionTop = "";
                            graphADescriptionBottom = "ECT";
                            graphAUnits = "°C";
                            // The Celsius values match IAT Temperature: scaler 1000 / 120, range
                            // −40 to 120.
                            graphAScaler = 8.333333333333334;
                            graphASlope = PointToSlopeConverter(120, 1000, -40, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 120);
                            // The span is 160, so the step is 40 and the labels read −40, 0, 40,
                            // 80, 120.
                            var stepEctCGraphA = (120 + Math.Abs(-40)) / 4d;
                            graphATick5 = (120).ToString();
                            graphATick4 = (-40 + (stepEctCGraphA * 3)).ToString();
                            graphATick3 = (-40 + (stepEctCGraphA * 2)).ToString();
                            graphATick2 = (-40 + (stepEctCGraphA * 1)).ToString();
                            graphATick1 = (-40).ToString();
                            break;
                    }
                    break;

                // Cylinder head temperature, using the same settings-string rule and the same
                // numbers as Engine Coolant Temperature.
                case "Cyl. Head Temperature":
                    // The caption text is shown exactly as written here.
                    graphADescriptionTop = "Cly. Head";
                    graphADescriptionBottom = "Temp.";

                    // Same rule as ECT: exactly "F" gives Fahrenheit, anything else gives Celsius.
                    switch (PriraVex_Application.Properties.Settings.Default.UnitsTemperature)
                    {
                        // Only the exact string "F" reaches this branch.
                        case "F":
                            graphADescriptionTop = "Cly. Head";
                            graphADescriptionBottom = "Temp.";
                            graphAUnits = "°F";
                            graphAScaler = 4.545454545454546;
                            graphASlope = PointToSlopeConverter(220, 1000, -40, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 220);
                            // The step is 260 / 4 = 65, so the labels read −40, 25, 90, 155, 220,
                            // as in the ECT Fahrenheit branch.
                            var stepHtFGraphA = (220 + Math.Abs(-40)) / 4d;
                            graphATick5 = (220).ToString();
                            graphATick4 = (-40 + (stepHtFGraphA * 3)).ToString();
                            graphATick3 = (-40 + (stepHtFGraphA * 2)).ToString();
                            graphATick2 = (-40 + (stepHtFGraphA * 1)).ToString();
                            graphATick1 = (-40).ToString();
                            break;

                        // Every other setting value, including one naming an unknown unit, gets
                        // the Celsius range.
                        default:
                            graphADescriptionTop = "Cly. Head";
                            graphADescriptionBottom = "Temp.";
                            graphAUnits = "°C";
                            graphAScaler = 8.333333333333334;
                            graphASlope = PointToSlopeConverter(120, 1000, -40, 0);
                            graphAIntercept = YInterceptConverter(1000, graphASlope, 120);
                            // The step is 160 / 4 = 40, so tick 2 lands exactly on 0.
                            var stepHtCGraphA = (120 + Math.Abs(-40)) / 4d;
                            graphATick5 = (120).ToString();
                            graphATick4 = (-40 + (stepHtCGraphA * 3)).ToString();
                            graphATick3 = (-40 + (stepHtCGraphA * 2)).ToString();
                            graphATick2 = (-40 + (stepHtCGraphA * 1)).ToString();
                            graphATick1 = (-40).ToString();
                            break;
                    }
                    break;

                // Three text states are shown on ticks 2 to 4, with the outer ticks blank.
                case "Throttle Switch (Status)":
                    // The captions are written twice. Only the second pair is kept, and it is the
                    // same text as the first.
                    graphADescriptionTop = "Throttle";
                    graphADescriptionBottom = "Switch";
                    graphADescriptionTop = "Throttle";
                    graphADescriptionBottom = "Switch";
                    graphAUnits = "Status";
                    graphAScaler = 1; //(1000 / (1000 + Math.Abs(0))))
                    // Like every status case, this uses the 1000, 1000, 0, 0 argument set.
                    graphASlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 1000);
                    graphATick5 = ("");
                    // The label strings are taken as they stand. Only their order on ticks 4, 3
                    // and 2 links each one to a level.
                    graphATick4 = ("FT");
                    graphATick3 = ("OI");
                    graphATick2 = ("I");
                    graphATick1 = ("");

                    // No step variable is declared because none of the ticks are computed.
                    break;

                // Throttle switch voltage, using the same 0 to 5 V setup as the other volts cases.
                case "Throttle Switch (Volts)":
                    graphADescriptionTop = "Throttle";
                    graphADescriptionBottom = "Switch";
                    graphAUnits = "Volts";
                    // Scaler literal 1, set on its own. The 0 to 5 range below is passed to the
                    // converters separately.
                    graphAScaler = 1;
                    graphASlope = PointToSlopeConverter(5, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 5);
                    // 0–5 V range with a 1.25 V step.
                    var stepThrottleVoltsGraphA = (5 + Math.Abs(0)) / 4d;
                    // The step is 1.25, so ticks 4, 3 and 2 read 3.75, 2.5 and 1.25.
                    graphATick5 = (5).ToString();
                    graphATick4 = (0 + (stepThrottleVoltsGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepThrottleVoltsGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepThrottleVoltsGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // Flywheel mark error count over 0 to 500. The captions are written twice, with
                // the same text.
                case "Flywheel Mark Error Count":
                    graphADescriptionTop = "Fly.";
                    graphADescriptionBottom = "Mark";
                    graphADescriptionTop = "Fly.";
                    graphADescriptionBottom = "Mark";
                    graphAUnits = "Errors";
                    // The scaler is a literal with no derivation written beside it. The converters
                    // and ticks take the 0 to 500 range.
                    graphAScaler = 1.999960000799984;
                    graphASlope = PointToSlopeConverter(500, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 500);
                    // The range is 0 to 500 errors, so the step is 125.
                    var stepFmecGraphA = (500 + Math.Abs(0)) / 4d;
                    graphATick5 = (500).ToString();
                    graphATick4 = (0 + (stepFmecGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepFmecGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepFmecGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();

                    break;

                // Every number here is the same as in Flywheel Mark Error Count. Only the bottom
                // caption differs.
                case "Flywheel RPM Error Count":
                    graphADescriptionTop = "Fly.";
                    graphADescriptionBottom = "RPM";
                    graphADescriptionTop = "Fly.";
                    graphADescriptionBottom = "RPM";
                    graphAUnits = "Errors";
                    // This scaler is the same literal as in the mark error count case above.
                    graphAScaler = 1.999960000799984;
                    graphASlope = PointToSlopeConverter(500, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 500);
                    // The range is 0 to 500 errors, so the step is 125.
                    var stepFrecGraphA = (500 + Math.Abs(0)) / 4d;
                    graphATick5 = (500).ToString();
                    graphATick4 = (0 + (stepFrecGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepFrecGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepFrecGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // Flywheel tooth count over 0 to 260.
                case "Flywheel Tooth Count":
                    graphADescriptionTop = "Fly.";
                    graphADescriptionBottom = "Tooth";
                    graphADescriptionTop = "Fly.";
                    graphADescriptionBottom = "Tooth";
                    graphAUnits = "Count";
                    // The scaler is a fixed literal. The converters and ticks use 260 directly.
                    graphAScaler = 3.8460059228491215;
                    graphASlope = PointToSlopeConverter(260, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 260);
                    // The range is 0 to 260, so the step is 65 and the labels read 0, 65, 130,
                    // 195, 260.
                    var stepFtcGraphA = (260 + Math.Abs(0)) / 4d;
                    // 260 divides by 4 with no remainder, so every tick is a whole number: 0, 65,
                    // 130, 195, 260.
                    graphATick5 = (260).ToString();
                    graphATick4 = (0 + (stepFtcGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepFtcGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepFtcGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // Text labels stand for vehicle types on ticks 2 to 4.
                case "Flywheel Vehicle":
                    // The captions are written twice, with the same text. The units read Model.
                    graphADescriptionTop = "Flywheel";
                    graphADescriptionBottom = "Vehicle";
                    graphADescriptionTop = "Flywheel";
                    graphADescriptionBottom = "Vehicle";
                    graphAUnits = "Model";
                    graphAScaler = 1; //(1000 / (1000 + Math.Abs(0))))
                    // The same 1000, 1000, 0, 0 converter arguments as the other text-labelled
                    // cases.
                    graphASlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 1000);
                    graphATick5 = ("");
                    graphATick4 = ("Turbo");
                    graphATick3 = ("NA");
                    graphATick2 = ("U/K");
                    graphATick1 = ("");

                    break;

                // Flywheel mark increment count over 0 to 50.
                case "Flywheel Mark Increment":
                    graphADescriptionTop = "Fly. Mark";
                    graphADescriptionBottom = "Increment";
                    graphADescriptionTop = "Fly. Mark";
                    graphADescriptionBottom = "Increment";
                    graphAUnits = "Count";
                    // A fixed scaler literal. The ticks below use the 50 top and do not read it.
                    graphAScaler = 19.996000799840033;
                    graphASlope = PointToSlopeConverter(50, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 50);
                    // The range is 0 to 50, so the step is 12.5.
                    var stepFmicGraphA = (50 + Math.Abs(0)) / 4d;
                    graphATick5 = (50).ToString();
                    // Tick 4 is 12.5 × 3 = 37.5, so this tick and tick 2 print with one decimal
                    // place.
                    graphATick4 = (0 + (stepFmicGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepFmicGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepFmicGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // Flywheel RPM increment count over 0 to 2000.
                case "Flywheel RPM Increment":
                    graphADescriptionTop = "Fly. RPM";
                    graphADescriptionBottom = "Increment";
                    graphADescriptionTop = "Fly. RPM";
                    graphADescriptionBottom = "Increment";
                    graphAUnits = "Count";
                    // A fixed scaler literal. The converters take the 2000 top directly.
                    graphAScaler = 0.49999750001249993;
                    graphASlope = PointToSlopeConverter(2000, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 2000);
                    // The range is 0 to 2000, so the step is 500.
                    var stepFricGraphA = (2000 + Math.Abs(0)) / 4d;
                    graphATick5 = (2000).ToString();
                    // Tick 4 is 500 × 3 = 1500.
                    graphATick4 = (0 + (stepFricGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepFricGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepFricGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // Digital narrowband oxygen status. The captions are written twice, with the same
                // text.
                case "NBO2 Digital":
                    graphADescriptionTop = "NBO2";
                    graphADescriptionBottom = "Digital";
                    graphADescriptionTop = "NBO2";
                    graphADescriptionBottom = "Digital";
                    graphAUnits = "Status";
                    // With a 0 to 1000 range the scaler is 1, as in the other status cases.
                    graphAScaler = 1; //(1000 / (1000 + Math.Abs(0))))
                    graphASlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 1000);
                    // Two states on ticks 2 and 3 (Lean below Rich); the other positions stay
                    // blank.
                    graphATick5 = ("");
                    graphATick4 = ("");
                    graphATick3 = ("Rich");
                    graphATick2 = ("Lean");
                    graphATick1 = ("");

                    break;

                // Wideband air-fuel ratio over 0 to 20.
                case "WBO2 AFR":
                    graphADescriptionTop = "";
                    graphADescriptionBottom = "WBO2";
                    graphAUnits = "AFR";
                    // 1000 / 20 = 50. The step is 5, giving labels 0, 5, 10, 15, 20.
                    graphAScaler = 50; //(1000 / (20 + Math.Abs(0))))
                    // The top bound 20 matches tick 5 and the step expression below.
                    graphASlope = PointToSlopeConverter(20, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 20);
                    var stepWbo2GraphA = (20 + Math.Abs(0)) / 4d;
                    graphATick5 = (20).ToString();
                    graphATick4 = (0 + (stepWbo2GraphA * 3)).ToString();
                    graphATick3 = (0 + (stepWbo2GraphA * 2)).ToString();
                    graphATick2 = (0 + (stepWbo2GraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // The case label is matched exactly as written, so the caller must pass the same
                // "WBO2 Lamda" string.
                case "WBO2 Lamda":
                    graphADescriptionTop = "";
                    graphADescriptionBottom = "WBO2";
                    // The units string keeps the same spelling as the case label.
                    graphAUnits = "Lamda";
                    // 1000 / 2 = 500. The step is 0.5, giving labels 0, 0.5, 1, 1.5, 2.
                    graphAScaler = 500; //(1000 / (2 + Math.Abs(0))))
                    // The top bound 2 is shared with tick 5 and the step. The scaler on the line
                    // above is 1000 / 2.
                    graphASlope = PointToSlopeConverter(2, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 2);
                    var stepWbo2LambdaGraphA = (2 + Math.Abs(0)) / 4d;
                    graphATick5 = (2).ToString();
                    graphATick4 = (0 + (stepWbo2LambdaGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepWbo2LambdaGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepWbo2LambdaGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // Ignition dwell in milliseconds, over 0 to 6.
                case "Ignition Dwell":
                    graphADescriptionTop = "Ign.";
                    graphADescriptionBottom = "Dwell";
                    graphAUnits = "ms";
                    // 1000 / 6 = 166.67. The step is 1.5 ms, giving labels 0, 1.5, 3, 4.5, 6.
                    graphAScaler = 166.66666666666666; //(1000 / (6 + Math.Abs(0))))
                    // The top bound 6 matches tick 5 and the step expression below.
                    graphASlope = PointToSlopeConverter(6, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 6);
                    var stepIgnitionDwellGraphA = (6 + Math.Abs(0)) / 4d;
                    graphATick5 = (6).ToString();
                    graphATick4 = (0 + (stepIgnitionDwellGraphA * 3)).ToString();
                    graphATick3 = (0 + (stepIgnitionDwellGraphA * 2)).ToString();
                    graphATick2 = (0 + (stepIgnitionDwellGraphA * 1)).ToString();
                    graphATick1 = (0).ToString();
                    break;

                // Fuel pump status. The captions are written twice, with the same text.
                case "Fuel Pump":
                    graphADescriptionTop = "Fuel";
                    graphADescriptionBottom = "Pump";
                    graphADescriptionTop = "Fuel";
                    graphADescriptionBottom = "Pump";
                    graphAUnits = "Status";
                    graphAScaler = 1; //(1000 / (1000 + Math.Abs(0))))
                    graphASlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 1000);
                    // Two states sit on ticks 3 and 4 here, one position higher than the Yes/No
                    // and Rich/Lean cases.
                    graphATick5 = ("");
                    // On sits above Off, so a higher trace level lines up with the On label.
                    graphATick4 = ("On");
                    graphATick3 = ("Off");
                    graphATick2 = ("");
                    graphATick1 = ("");


                    break;

                // DME program mode. The labels are text strings, and the numbers in them play no
                // part in any scale calculation.
                case "DME Program":
                    graphADescriptionTop = "DME";
                    graphADescriptionBottom = "Program";
                    graphADescriptionTop = "DME";
                    graphADescriptionBottom = "Program";
                    graphAUnits = "Mode";
                    graphAScaler = 1; //(1000 / (1000 + Math.Abs(0))))
                    graphASlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 1000);
                    // Program labels use ticks 3 and 4, with ticks 1, 2 and 5 blank.
                    graphATick5 = ("");
                    // "28" and "24" are plain strings placed on ticks 4 and 3. Their numeric look
                    // does not affect the scaler or converters.
                    graphATick4 = ("28");
                    graphATick3 = ("24");
                    graphATick2 = ("");
                    graphATick1 = ("");
                    break;

                // AC compressor status. The captions are written twice, with the same text.
                case "AC Compressor":
                    graphADescriptionTop = "AC";
                    graphADescriptionBottom = "Comp.";
                    graphADescriptionTop = "AC";
                    graphADescriptionBottom = "Comp.";
                    graphAUnits = "Status";
                    graphAScaler = 1; //(1000 / (1000 + Math.Abs(0))))
                    graphASlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 1000);
                    // ON/OFF sits on ticks 3 and 4, matching the Fuel Pump layout.
                    graphATick5 = ("");
                    // ON on tick 4 above OFF on tick 3, in upper case, unlike the mixed-case Fuel
                    // Pump labels.
                    graphATick4 = ("ON");
                    graphATick3 = ("OFF");
                    graphATick2 = ("");
                    graphATick1 = ("");
                    break;

                // Coding plug status, using the same two-label layout on ticks 3 and 4.
                case "Coding Plug":
                    // The caption text is shown exactly as written here.
                    graphADescriptionTop = "Codeing";
                    graphADescriptionBottom = "Plug";
                    graphADescriptionTop = "Codeing";
                    graphADescriptionBottom = "Plug";
                    graphAUnits = "Status";
                    graphAScaler = 1; //(1000 / (1000 + Math.Abs(0))))
                    graphASlope = PointToSlopeConverter(1000, 1000, 0, 0);
                    graphAIntercept = YInterceptConverter(1000, graphASlope, 1000);
                    // The two plug states sit on ticks 3 and 4.
                    graphATick5 = ("");
                    // Inst. sits above Rem., so the higher level lines up with Inst.
                    graphATick4 = ("Inst.");
                    graphATick3 = ("Rem.");
                    graphATick2 = ("");
                    graphATick1 = ("");


                    // If no case matched, control leaves the switch with every graph A member
                    // unchanged. "Disabled" is the only case that blanks the captions and ticks.
                    break;
            }
        }
    }
}
