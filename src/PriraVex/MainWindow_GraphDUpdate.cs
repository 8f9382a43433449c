/*
 * Turns a sensor selection string into everything graph D needs to draw and label that sensor: two
 * caption lines, a unit label, a scaler, a slope and intercept from PointToSlopeConverter and
 * YInterceptConverter, and five tick labels. One string switch picks the sensor. Temperature,
 * pressure, volume and density sensors then branch again on a unit field, or on the temperature
 * setting read through Settings.Default, so one selection can give several scales. Numeric cases
 * split the span from range bottom to range top into four equal steps and print each step as a
 * tick, while status cases put fixed words on the middle ticks. Nothing is returned and no earlier
 * graph value is read, so a unit field only takes effect the next time this method runs.
 */
using PriraVex_Application.Properties;
using System;
using System.ComponentModel;
using System.Windows;

namespace PriraVex
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region Graphics
        /// <summary>
        /// Sets every field graph D draws from for one sensor: the two caption lines, the unit
        /// label, the scaler, the slope and intercept, and five tick labels from Tick1 at the
        /// bottom to Tick5 at the top. A setting that matches no case changes nothing, so the graph
        /// keeps whatever the previous selection set.
        /// </summary>
        private void GraphDUpdateTextAndScale(string graphSetting)
        {
            // The case labels must match the selection strings exactly, including case and
            // spacing. A label that differs by one character falls through silently and leaves the
            // old scaling in place.
            switch (graphSetting)
            {
                // A C# string switch compares whole values, and there is neither a default section
                // nor a null case. A null argument therefore falls through every label just like
                // unknown text, and each graph D field keeps the value the previous call gave it.
                case "KLR Ignition Advance":
                    // All four KLR cases put "KLR" on the top caption line, so the bottom caption
                    // and the unit label are what tell the KLR graphs apart on screen.
                    graphDDescriptionTop = "KLR";
                    graphDDescriptionBottom = "Advance";
                    graphDUnits = "Degrees";
                    // 0.02857142857142857 * 500 equals 1000 / 70, about 14.2857, so this matches
                    // the "Ignition Advance" case, which spans 0 to 70 degrees.
                    graphDScaler = (0.02857142857142857 * 500);
                    // Every numeric case calls the converter with the same argument layout: the
                    // range top, 1000, the range bottom, then 0. To change a sensor's range, edit
                    // the top and bottom values here, in the intercept call and in the tick math
                    // together.
                    graphDSlope = PointToSlopeConverter(70.0, 1000, 0.0, 0.0);
                    // Call this after the slope line, because it reads the graphDSlope value that
                    // line has just set.
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 70.0);
                    // Four intervals between Tick1 and Tick5 give the five labels set below.
                    int desiredTicksIGNAdvance = 4; // 4
                    // Adding the absolute values of the two ends gives the span only when the
                    // bottom is at or below zero and the top is at or above it. Here (70 + 0) / 4
                    // = 17.5, so the ticks read 0, 17.5, 35, 52.5, 70.
                    double tickIntervalIGNAdvance = ((Math.Abs(70.0) + Math.Abs(0.0)) / desiredTicksIGNAdvance);
                    // double.ToString uses the current culture, so fractional ticks such as 17.5
                    // show with a comma on machines that use one as the decimal separator.
                    graphDTick5 = 70.0.ToString();
                    // Each middle tick is bottom plus interval times n, for n = 3, 2 and 1. Here
                    // that gives 52.5, 35 and 17.5. The multipliers assume four intervals, so
                    // raising desiredTicksIGNAdvance to 5 alone would give 14, 28 and 42 beneath a
                    // Tick5 still fixed at 70, leaving an uneven gap at the top.
                    graphDTick4 = (0.0 + (tickIntervalIGNAdvance * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalIGNAdvance * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalIGNAdvance * 1.0)).ToString();
                    // Tick1 is the literal bottom value, not a computed one, so a new bottom has
                    // to be typed here as well as in the converter call and the interval line.
                    graphDTick1 = (0.0).ToString();
                    // Every case section ends in break because C# does not allow control to fall
                    // from one case section into the next. A new case has to end the same way or
                    // it will not compile.
                    break;
                // The retard graph reuses the advance layout and puts 15 in place of 70 in all
                // three spots: the slope call, the intercept call and the tick interval.
                case "KLR Ignition Retard":
                    graphDDescriptionTop = "KLR";
                    graphDDescriptionBottom = "Retard";
                    graphDUnits = "Degrees";
                    // 1000 / 15 is about 66.67. Over 0 to 15 degrees the interval is 3.75, so the
                    // ticks read 0, 3.75, 7.5, 11.25, 15.
                    graphDScaler = (1000.0 / 15);
                    graphDSlope = PointToSlopeConverter(15.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 15.0);
                    // Locals declared directly under a top-level case share the scope of the whole
                    // outer switch block. That is why each such case gives its tick locals a
                    // suffix no other case uses (IGNRetard here). Reusing another case's name
                    // would be a compile error.
                    int desiredTicksIGNRetard = 4; // 4
                    double tickIntervalIGNRetard = ((Math.Abs(15.0) + Math.Abs(0.0)) / desiredTicksIGNRetard);
                    graphDTick5 = 15.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalIGNRetard * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalIGNRetard * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalIGNRetard * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "KLR Active Knock":
                    graphDDescriptionTop = "KLR";
                    graphDDescriptionBottom = "Active";
                    graphDUnits = "Knocking";
                    // Every status-style case below uses the same scaler of 1, the same 1000-top
                    // converter call and the same intercept call. Those graphs differ only in
                    // captions, unit label and tick text.
                    graphDScaler = (1.0);
                    // Status-style graphs use a 0 to 1000 range with a scaler of 1. The tick
                    // labels become words instead of numbers, and the empty strings leave the top
                    // and bottom positions unlabelled.
                    graphDSlope = PointToSlopeConverter(1000.0, 1000, 0.0, 0.0);
                    // In the status cases the intercept call gets 1000 both as its first argument
                    // and as its third, the slot that carries the range top in the numeric cases.
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 1000.0);
                    // Only Tick3 and Tick2 carry text, so the two states sit on the middle
                    // gridlines.
                    graphDTick5 = ("");
                    // Blank strings, not null, clear these positions, so every tick field holds a
                    // string once this case has run.
                    graphDTick4 = ("");
                    graphDTick3 = ("Yes");
                    graphDTick2 = ("No");
                    graphDTick1 = ("");
                    break;
                case "KLR Knock Events":
                    graphDDescriptionTop = "KLR";
                    graphDDescriptionBottom = "Knock";
                    graphDUnits = "Events";
                    graphDScaler = (1.0);
                    // The events axis gets 60 as its top in the slope call, the intercept call and
                    // the interval line. Changing the maximum count means editing all three plus
                    // the Tick5 literal.
                    graphDSlope = PointToSlopeConverter(60.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 60.0);
                    // These locals carry a KLRActive suffix in the knock events case. The "KLR
                    // Active Knock" case declares no tick locals, so the names do not clash in the
                    // shared switch scope.
                    int desiredTicksKLRActive = 4;
                    // (60 + 0) / 4 = 15, so the ticks read 0, 15, 30, 45, 60 events.
                    double tickIntervalKLRActive = ((Math.Abs(60.0) + Math.Abs(0.0)) / desiredTicksKLRActive);
                    graphDTick5 = 60.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalKLRActive * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalKLRActive * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalKLRActive * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Ethanol %":
                    graphDDescriptionTop = "Ethanol";
                    // An empty bottom caption leaves the second caption line blank. Ethanol and
                    // "IAT (Volts)" are the only cases with text on top and nothing below, the
                    // reverse of cases such as ECT, NBO2 and WBO2, which blank the top line.
                    graphDDescriptionBottom = "";
                    graphDUnits = "%";
                    // 10 equals 1000 / 100, matching the 0 to 100 percent span. The interval is
                    // 25.
                    graphDScaler = (10.0);
                    graphDSlope = PointToSlopeConverter(100.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 100.0);
                    int desiredTicksEthanol = 4; // 4
                    double tickIntervalEthanol = ((Math.Abs(100.0) + Math.Abs(0.0)) / desiredTicksEthanol);
                    // 100.0.ToString() prints "100" because the default double format drops a zero
                    // fractional part. The same holds for every whole-number tick in this method,
                    // so 0, 25, 50 and 75 also print without a decimal point.
                    graphDTick5 = 100.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalEthanol * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalEthanol * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalEthanol * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Fuel Temperature":
                    graphDDescriptionTop = "Fuel";
                    // The captions are set before the unit switch so they still hold if the unit
                    // value matches neither C nor F. In that case the units, scaler, slope and
                    // ticks keep their previous values.
                    graphDDescriptionBottom = "Temp.";
                    // The enum value is read only at the moment of the call. If the unit changes
                    // later, the fuel temperature scale stays in the old unit until this method is
                    // called again with the same selection.
                    switch (iatEctTempatureUnits)
                    {
                        case TemperatureUnits.C:
                            {
                                // These two captions repeat the ones set above the inner switch,
                                // so running this branch does not change them. The outer
                                // assignments are what set the captions on the default path.
                                graphDDescriptionTop = "Fuel";
                                graphDDescriptionBottom = "Temp.";
                                graphDUnits = "°C";
                                // 8 is 1000 / 125, computed from the range top alone, while the
                                // slope call and the tick span both start at -40.
                                graphDScaler = (8.0);
                                // This range starts below zero. The bottom value -40 goes into the
                                // converter, and the tick math below offsets from -40 instead of
                                // 0.
                                graphDSlope = PointToSlopeConverter(125.0, 1000, -40.0, 0.0);
                                // The intercept call gets 125, the top, as its third argument. The
                                // -40 bottom reaches only the slope call and the tick math, so
                                // changing the bottom does not touch this line.
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 125.0);
                                int desiredTicksIATTemp = 4; // 4
                                // (125 + 40) / 4 = 41.25, so the ticks read -40, 1.25, 42.5,
                                // 83.75, 125.
                                double tickIntervalIATTemp = ((Math.Abs(125.0) + Math.Abs(-40.0)) / desiredTicksIATTemp);
                                graphDTick5 = 125.0.ToString();
                                graphDTick4 = (-40.0 + (tickIntervalIATTemp * 3.0)).ToString();
                                graphDTick3 = (-40.0 + (tickIntervalIATTemp * 2.0)).ToString();
                                graphDTick2 = (-40.0 + (tickIntervalIATTemp * 1.0)).ToString();
                                // Tick1 is the literal -40, the same number given to the slope
                                // call and to Math.Abs in the interval line. The five labels stay
                                // evenly spaced only while all three agree.
                                graphDTick1 = (-40.0).ToString();
                                break;
                            }
                        case TemperatureUnits.F:
                            {
                                graphDDescriptionTop = "Fuel";
                                graphDDescriptionBottom = "Temp.";
                                graphDUnits = "°F";
                                // 1000 / 260 is about 3.85. The tick span is 260 + 40 = 300, so
                                // the interval is 75 and the ticks read -40, 35, 110, 185, 260.
                                graphDScaler = (1000.0 / 260);
                                // Only the range top differs between the Celsius and Fahrenheit
                                // branches. The bottom stays -40 because -40 is the same
                                // temperature on both scales, so the converter's third argument is
                                // unchanged.
                                graphDSlope = PointToSlopeConverter(260.0, 1000, -40.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 260.0);
                                // The name desiredTicksIATTemp is declared again here. Each unit
                                // branch is its own braced block, so the two declarations live in
                                // separate scopes and do not collide.
                                int desiredTicksIATTemp = 4; // 4
                                double tickIntervalIATTemp = ((Math.Abs(260.0) + Math.Abs(-40.0)) / desiredTicksIATTemp);
                                graphDTick5 = 260.0.ToString();
                                graphDTick4 = (-40.0 + (tickIntervalIATTemp * 3.0)).ToString();
                                graphDTick3 = (-40.0 + (tickIntervalIATTemp * 2.0)).ToString();
                                graphDTick2 = (-40.0 + (tickIntervalIATTemp * 1.0)).ToString();
                                graphDTick1 = (-40.0).ToString();
                                break;
                            }
                        // An unhandled temperature unit leaves the units, scaler, slope, intercept
                        // and ticks from the previous selection.
                        default:
                            {
                                break;
                            }
                    }
                    // The inner breaks only leave the unit switch. Without this outer break the
                    // section would run on to the next case label, which C# rejects at compile
                    // time.
                    break;
                case "Fuel Pressure":
                    graphDDescriptionTop = "Fuel";
                    graphDDescriptionBottom = "Pressure";
                    // The fuel pressure unit is read separately from the MAP and BAP unit fields,
                    // so each of these graphs can show a different pressure unit.
                    switch (fuelPressureUnits)
                    {
                        // This Pa branch has no braces, so its locals belong to the scope of the
                        // inner switch block. They do not clash only because the braced PSI and
                        // BAR branches use different suffixes.
                        case PressureUnits.Pa:
                            graphDUnits = "Pa";
                            // 1000 / 700000 is about 0.00143. The ticks step by 175000 from 0 to
                            // 700000 and print in full, without the "k" shortening used for BAP.
                            graphDScaler = (1000.0 / 700000);
                            graphDSlope = PointToSlopeConverter(700000.0, 1000, 0.0, 0.0);
                            graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 700000.0);
                            int desiredTicksFuelpressurePa = 4; // 4
                            double tickIntervalFuelpressurePa = ((Math.Abs(700000.0) + Math.Abs(0.0)) / desiredTicksFuelpressurePa);
                            // The default double format prints 700000 as "700000" with no group
                            // separators. Large pressure ticks therefore appear as long digit
                            // strings, unlike the barometric Pa branch, which divides by 1000 and
                            // adds "k".
                            graphDTick5 = 700000.0.ToString();
                            graphDTick4 = (0.0 + (tickIntervalFuelpressurePa * 3.0)).ToString();
                            graphDTick3 = (0.0 + (tickIntervalFuelpressurePa * 2.0)).ToString();
                            graphDTick2 = (0.0 + (tickIntervalFuelpressurePa * 1.0)).ToString();
                            graphDTick1 = (0.0).ToString();
                            break;
                        case PressureUnits.PSI:
                            {
                                graphDUnits = "PSI";
                                // (1 / 100) * 1000 = 10, which is the same as 1000 / 100. The
                                // ticks read 0, 25, 50, 75, 100 PSI.
                                graphDScaler = ((1.0 / 100) * 1000);
                                // The three fuel pressure units use separate literal ranges, 0 to
                                // 700000 Pa, 0 to 100 PSI and 0 to 7 bar. None is derived from
                                // another by a conversion factor, so a change to one range leaves
                                // the other two as they are.
                                graphDSlope = PointToSlopeConverter(100.0, 1000, 0.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 100.0);
                                int desiredTicksFuelpressurePsi = 4; // 4
                                double tickIntervalFuelpressurePsi = ((Math.Abs(100.0) + Math.Abs(0.0)) / desiredTicksFuelpressurePsi);
                                graphDTick5 = 100.0.ToString();
                                graphDTick4 = (0.0 + (tickIntervalFuelpressurePsi * 3.0)).ToString();
                                graphDTick3 = (0.0 + (tickIntervalFuelpressurePsi * 2.0)).ToString();
                                graphDTick2 = (0.0 + (tickIntervalFuelpressurePsi * 1.0)).ToString();
                                graphDTick1 = (0.0).ToString();
                                break;
                            }
                        case PressureUnits.BAR:
                            {
                                graphDUnits = "Bar";
                                // 1000 / 7 is about 142.86. The interval is 1.75, so the ticks
                                // read 0, 1.75, 3.5, 5.25, 7.
                                graphDScaler = (1000.0 / 7);
                                graphDSlope = PointToSlopeConverter(7.0, 1000, 0.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 7.0);
                                int desiredTicksFuelpressureBar = 4; // 4
                                double tickIntervalFuelpressureBar = ((Math.Abs(7.0) + Math.Abs(0.0)) / desiredTicksFuelpressureBar);
                                // 7.0.ToString() prints "7". With the 1.75 step, Tick2 and Tick4
                                // come out as 1.75 and 5.25, both exact in binary, so no stray
                                // rounding digits appear.
                                graphDTick5 = 7.0.ToString();
                                graphDTick4 = (0.0 + (tickIntervalFuelpressureBar * 3.0)).ToString();
                                graphDTick3 = (0.0 + (tickIntervalFuelpressureBar * 2.0)).ToString();
                                graphDTick2 = (0.0 + (tickIntervalFuelpressureBar * 1.0)).ToString();
                                graphDTick1 = (0.0).ToString();
                                break;
                            }
                        // A pressure unit other than Pa, PSI and BAR ends here. The captions
                        // already read "Fuel" and "Pressure", but the unit label, scaler, slope,
                        // intercept and ticks keep what the previous selection set.
                        default:
                            {
                                break;
                            }
                    }
                    break;
                // The captions are assigned twice in a row. The second pair simply overwrites the
                // first with the same strings.
                case "Altimeter (Status)":
                    graphDDescriptionTop = "Altimeter";
                    graphDDescriptionBottom = "Status";
                    graphDDescriptionTop = "Altimeter";
                    graphDDescriptionBottom = "Status";
                    graphDUnits = "Status";
                    graphDScaler = (1.0);
                    graphDSlope = PointToSlopeConverter(1000.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 1000.0);
                    graphDTick5 = ("");
                    // From top to bottom, the labels ">", "<" and "CP" occupy Tick4, Tick3 and
                    // Tick2.
                    graphDTick4 = (">");
                    graphDTick3 = ("<");
                    graphDTick2 = ("CP");
                    graphDTick1 = ("");
                    break;
                case "Altimeter (Volts)":
                    graphDDescriptionTop = "Altimeter";
                    graphDDescriptionBottom = "Volts";
                    graphDUnits = "Volts";
                    graphDScaler = (1.0);
                    // 0 to 5 volts with four steps is the shared input for every 5-volt graph:
                    // altimeter, IAT, airflow and throttle switch. Editing one of them does not
                    // edit the others, because each case repeats its own literals.
                    graphDSlope = PointToSlopeConverter(5.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 5.0);
                    int desiredTicksAltimeter = 4; // 4
                    // (5 + 0) / 4 = 1.25, so the volt ticks read 0, 1.25, 2.5, 3.75, 5. The scaler
                    // stays 1 here, even though the "Airflow (Volts)" case uses 200 for the same 0
                    // to 5 span.
                    double tickIntervalAltimeter = ((Math.Abs(5.0) + Math.Abs(0.0)) / desiredTicksAltimeter);
                    graphDTick5 = 5.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalAltimeter * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalAltimeter * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalAltimeter * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "IAT (Volts)":
                    graphDDescriptionTop = "IAT";
                    graphDDescriptionBottom = "";
                    graphDUnits = "Volts";
                    graphDScaler = (1.0);
                    // These are the same 0 to 5 converter inputs and the same scaler of 1 as the
                    // altimeter volt case.
                    graphDSlope = PointToSlopeConverter(5.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 5.0);
                    int desiredTicksIAR = 4; // 4
                    // (5 + 0) / 4 = 1.25. Tick4 is 1.25 * 3 = 3.75 and Tick3 is 2.5.
                    double tickIntervalIAR = ((Math.Abs(5.0) + Math.Abs(0.0)) / desiredTicksIAR);
                    graphDTick5 = 5.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalIAR * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalIAR * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalIAR * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                // Disabled sets slope and intercept to zero directly, without calling the
                // converters. The scaler is 0 * 200 = 0, and every label is empty.
                case "Disabled":
                    graphDDescriptionTop = "";
                    graphDDescriptionBottom = "";
                    // Both captions are blanked, so "Disabled" in the unit field is the only text
                    // this case leaves set.
                    graphDUnits = "Disabled";
                    graphDScaler = (0.0 * 200);
                    graphDTick5 = ("");
                    graphDTick4 = ("");
                    graphDTick3 = ("");
                    graphDTick2 = ("");
                    graphDTick1 = ("");
                    // Here slope and intercept are written after the tick labels instead of before
                    // them. Nothing in this case reads them, so this order has no effect.
                    graphDSlope = (0.0);
                    graphDIntercept = (0.0);
                    break;
                case "Fuel Quality Switch":
                    graphDDescriptionTop = "";
                    graphDDescriptionBottom = "FQS";
                    graphDUnits = "Setting";
                    // 124.84394506866417 is about 1000 / 8.01, slightly below 1000 / 8 = 125. The
                    // ticks use the exact span of 8: 0, 2, 4, 6, 8.
                    graphDScaler = (124.84394506866417);
                    graphDSlope = PointToSlopeConverter(8.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 8.0);
                    int desiredTicksFQS = 4; // 4
                    // (8 + 0) / 4 = 2 is a whole-number step, so every FQS label prints as an
                    // integer: 2, 4 and 6 between the 0 and 8 ends.
                    double tickIntervalFQS = ((Math.Abs(8.0) + Math.Abs(0.0)) / desiredTicksFQS);
                    graphDTick5 = 8.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalFQS * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalFQS * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalFQS * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Airflow (Volts)":
                    graphDDescriptionTop = "AFM";
                    graphDDescriptionBottom = "Airflow";
                    graphDUnits = "Volts";
                    // 200 equals 1000 / 5, matching the 0 to 5 volt span.
                    graphDScaler = (200.0);
                    graphDSlope = PointToSlopeConverter(5.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 5.0);
                    int desiredTicksAFMVolt = 4; // 4
                    // The 1.25 step and its multiples 2.5 and 3.75 are exact binary fractions, so
                    // the airflow volt labels print without rounding residue.
                    double tickIntervalAFMVolt = ((Math.Abs(5.0) + Math.Abs(0.0)) / desiredTicksAFMVolt);
                    graphDTick5 = 5.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalAFMVolt * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalAFMVolt * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalAFMVolt * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Airflow (Volume)":
                    // Unlike the neighbouring cases, the captions are set only inside the unit
                    // branches. An unhandled volume unit therefore also keeps the previous
                    // captions.
                    switch (airflowVolumeUnits)
                    {
                        case VolumeUnits.m3min:
                            {
                                // Each volume branch writes both captions itself, and both
                                // branches write the same "Airflow" and "Volume" text. Only the
                                // unit label and range differ between them.
                                graphDDescriptionTop = "Airflow";
                                graphDDescriptionBottom = "Volume";
                                graphDUnits = "m3/min";
                                // 100 equals 1000 / 10. The interval is 2.5, so the ticks read 0,
                                // 2.5, 5, 7.5, 10 m3/min.
                                graphDScaler = (100.0);
                                graphDSlope = PointToSlopeConverter(10.0, 1000, 0.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 10.0);
                                int desiredTicksAirFlowVolume = 4; // 4
                                double tickIntervalAirFlowVolume = ((Math.Abs(10.0) + Math.Abs(0.0)) / desiredTicksAirFlowVolume);
                                graphDTick5 = 10.0.ToString();
                                graphDTick4 = (0.0 + (tickIntervalAirFlowVolume * 3.0)).ToString();
                                graphDTick3 = (0.0 + (tickIntervalAirFlowVolume * 2.0)).ToString();
                                graphDTick2 = (0.0 + (tickIntervalAirFlowVolume * 1.0)).ToString();
                                graphDTick1 = (0.0).ToString();
                                break;
                            }
                        case VolumeUnits.CFM:
                            {
                                graphDDescriptionTop = "Airflow";
                                graphDDescriptionBottom = "Volume";
                                graphDUnits = "CFM";
                                // 2 equals 1000 / 500. The ticks step by 125 from 0 to 500 CFM.
                                graphDScaler = (2.0);
                                graphDSlope = PointToSlopeConverter(500.0, 1000, 0.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 500.0);
                                int desiredTicksAirflowCFM = 4; // 4
                                double tickIntervalAirFlCFM = ((Math.Abs(500.0) + Math.Abs(0.0)) / desiredTicksAirflowCFM);
                                graphDTick5 = 500.0.ToString();
                                graphDTick4 = (0.0 + (tickIntervalAirFlCFM * 3.0)).ToString();
                                graphDTick3 = (0.0 + (tickIntervalAirFlCFM * 2.0)).ToString();
                                graphDTick2 = (0.0 + (tickIntervalAirFlCFM * 1.0)).ToString();
                                graphDTick1 = (0.0).ToString();
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                    break;
                case "Airflow (Density)":
                    // As in the pressure cases, the captions are set before the unit switch here.
                    // They apply even when the density unit matches neither branch.
                    graphDDescriptionTop = "Airflow";
                    graphDDescriptionBottom = "Density";
                    switch (airflowDensityUnits)
                    {
                        case DensityUnits.gs:
                            {
                                graphDUnits = "g/s";
                                // 1000 / 300 is about 3.33. The ticks read 0, 75, 150, 225, 300
                                // g/s.
                                graphDScaler = (1000.0 / 300);
                                // The g/s and lb/min branches use unrelated tops, 300 and 40, and
                                // each top is passed to the slope call, the intercept call and the
                                // interval. Neither range is derived from the other.
                                graphDSlope = PointToSlopeConverter(300.0, 1000, 0.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 300.0);
                                int desiredTicksAirflowDensity = 4; // 4
                                double tickIntervalAirflowDensity = ((Math.Abs(300.0) + Math.Abs(0.0)) / desiredTicksAirflowDensity);
                                graphDTick5 = 300.0.ToString();
                                graphDTick4 = (0.0 + (tickIntervalAirflowDensity * 3.0)).ToString();
                                graphDTick3 = (0.0 + (tickIntervalAirflowDensity * 2.0)).ToString();
                                graphDTick2 = (0.0 + (tickIntervalAirflowDensity * 1.0)).ToString();
                                graphDTick1 = (0.0).ToString();
                                break;
                            }
                        case DensityUnits.lbMin:
                            {
                                graphDUnits = "lb/min";
                                // 25 equals 1000 / 40. The ticks read 0, 10, 20, 30, 40 lb/min.
                                graphDScaler = (25.0);
                                graphDSlope = PointToSlopeConverter(40.0, 1000, 0.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 40.0);
                                // These locals reuse the names from the g/s branch. The braces
                                // around each branch keep the two declarations in separate scopes.
                                int desiredTicksAirflowDensity = 4; // 4
                                double tickIntervalAirflowDensity = ((Math.Abs(40.0) + Math.Abs(0.0)) / desiredTicksAirflowDensity);
                                graphDTick5 = 40.0.ToString();
                                graphDTick4 = (0.0 + (tickIntervalAirflowDensity * 3.0)).ToString();
                                graphDTick3 = (0.0 + (tickIntervalAirflowDensity * 2.0)).ToString();
                                graphDTick2 = (0.0 + (tickIntervalAirflowDensity * 1.0)).ToString();
                                graphDTick1 = (0.0).ToString();
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                    break;

                case "IAT Temperature":
                    graphDDescriptionTop = "IAT";
                    graphDDescriptionBottom = "Temp.";
                    // This reads the same temperature unit field as the fuel temperature graph.
                    // The ECT and head temperature cases read Settings.Default.UnitsTemperature
                    // instead.
                    switch (iatEctTempatureUnits)
                    {
                        case TemperatureUnits.C:
                            {
                                graphDDescriptionTop = "IAT";
                                graphDDescriptionBottom = "Temp.";
                                graphDUnits = "°C";
                                // The scaler uses only the top value, 1000 / 120, while the tick
                                // span runs from -40 to 120. (120 + 40) / 4 = 40, so the ticks
                                // read -40, 0, 40, 80, 120.
                                graphDScaler = (1000.0 / 120);
                                graphDSlope = PointToSlopeConverter(120.0, 1000, -40.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 120.0);
                                int desiredTicksIAT = 4; // 4
                                double tickIntervalIAT = ((Math.Abs(120.0) + Math.Abs(-40.0)) / desiredTicksIAT);
                                graphDTick5 = 120.0.ToString();
                                // -40 + 40 * 3 = 80 for Tick4, and Tick2 is -40 + 40 = 0, so the
                                // Celsius IAT axis has a labelled gridline at exactly 0 °C.
                                graphDTick4 = (-40.0 + (tickIntervalIAT * 3.0)).ToString();
                                graphDTick3 = (-40.0 + (tickIntervalIAT * 2.0)).ToString();
                                graphDTick2 = (-40.0 + (tickIntervalIAT * 1.0)).ToString();
                                graphDTick1 = (-40.0).ToString();
                                break;
                            }
                        case TemperatureUnits.F:
                            {
                                graphDDescriptionTop = "IAT";
                                graphDDescriptionBottom = "Temp.";
                                graphDUnits = "°F";
                                // 1000 / 220 is about 4.55. (220 + 40) / 4 = 65, so the ticks read
                                // -40, 25, 90, 155, 220.
                                graphDScaler = (1000.0 / 220);
                                graphDSlope = PointToSlopeConverter(220.0, 1000, -40.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 220.0);
                                int desiredTicksIAT = 4; // 4
                                double tickIntervalIAT = ((Math.Abs(220.0) + Math.Abs(-40.0)) / desiredTicksIAT);
                                graphDTick5 = 220.0.ToString();
                                // -40 + 65 * 3 = 155 for Tick4. In Fahrenheit the ticks are -40,
                                // 25, 90, 155 and 220, so no gridline falls on 0.
                                graphDTick4 = (-40.0 + (tickIntervalIAT * 3.0)).ToString();
                                graphDTick3 = (-40.0 + (tickIntervalIAT * 2.0)).ToString();
                                graphDTick2 = (-40.0 + (tickIntervalIAT * 1.0)).ToString();
                                graphDTick1 = (-40.0).ToString();
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                    break;
                case "Manifold Air Pressure":
                    graphDDescriptionTop = "MAP";
                    graphDDescriptionBottom = "Relitive";
                    // MAP Relative and MAP Absolute read the same mapPressureUnits, so changing
                    // that unit affects both graphs.
                    switch (mapPressureUnits)
                    {
                        case PressureUnits.Pa:
                            {
                                graphDUnits = "Pa";
                                // The relative range runs from -100000 to 200000 Pa. (200000 +
                                // 100000) / 4 = 75000, so the ticks read -100000, -25000, 50000,
                                // 125000, 200000.
                                graphDScaler = (1000.0 / 200000);
                                // The -100000 bottom goes into the converter's third argument, the
                                // slot that holds -40 in the temperature cases. The intercept call
                                // below still gets only the 200000 top.
                                graphDSlope = PointToSlopeConverter(200000.0, 1000, -100000.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 200000.0);
                                int desiredTicksMAPR = 4; // 4
                                double tickIntervalMAPR = ((Math.Abs(200000.0) + Math.Abs(-100000.0)) / desiredTicksMAPR);
                                graphDTick5 = 200000.0.ToString();
                                graphDTick4 = (-100000.0 + (tickIntervalMAPR * 3.0)).ToString();
                                graphDTick3 = (-100000.0 + (tickIntervalMAPR * 2.0)).ToString();
                                graphDTick2 = (-100000.0 + (tickIntervalMAPR * 1.0)).ToString();
                                // Tick1 prints as "-100000" in full, seven characters, the longest
                                // numeric label any case here produces. The barometric branch
                                // avoids long labels by printing in thousands.
                                graphDTick1 = (-100000.0).ToString();
                                break;
                            }
                        case PressureUnits.PSI:
                            {
                                graphDUnits = "PSI";
                                graphDScaler = (1000.0 / 30);
                                // The span is -15 to 30 PSI. (30 + 15) / 4 = 11.25, so the ticks
                                // read -15, -3.75, 7.5, 18.75, 30.
                                graphDSlope = PointToSlopeConverter(30.0, 1000, -15.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 30.0);
                                int desiredTicksMAPR = 4; // 4
                                // Math.Abs turns the negative bottom into a positive length, so
                                // the span is 30 + 15 = 45. The offset comes back because every
                                // tick then starts from -15 instead of 0. This sum gives the span
                                // only because the bottom is negative and the top positive.
                                double tickIntervalMAPR = ((Math.Abs(30.0) + Math.Abs(-15.0)) / desiredTicksMAPR);
                                graphDTick5 = 30.0.ToString();
                                graphDTick4 = (-15.0 + (tickIntervalMAPR * 3.0)).ToString();
                                graphDTick3 = (-15.0 + (tickIntervalMAPR * 2.0)).ToString();
                                graphDTick2 = (-15.0 + (tickIntervalMAPR * 1.0)).ToString();
                                graphDTick1 = (-15.0).ToString();
                                break;
                            }
                        case PressureUnits.BAR:
                            {
                                graphDUnits = "Bar";
                                // 500 equals 1000 / 2, using only the top value. The span -1 to 2
                                // gives an interval of 0.75, so the ticks read -1, -0.25, 0.5,
                                // 1.25, 2.
                                graphDScaler = (500.0);
                                graphDSlope = PointToSlopeConverter(2.0, 1000, -1.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 2.0);
                                int desiredTicksMAPRBAR = 4; // 4
                                double tickIntervalMAPRBAR = ((Math.Abs(2.0) + Math.Abs(-1.0)) / desiredTicksMAPRBAR);
                                graphDTick5 = 2.0.ToString();
                                graphDTick4 = (-1.0 + (tickIntervalMAPRBAR * 3.0)).ToString();
                                graphDTick3 = (-1.0 + (tickIntervalMAPRBAR * 2.0)).ToString();
                                graphDTick2 = (-1.0 + (tickIntervalMAPRBAR * 1.0)).ToString();
                                graphDTick1 = (-1.0).ToString();
                                break;
                            }
                        // An unknown MAP unit leaves the unit label, scaler, slope, intercept and
                        // ticks as they were, while the captions already show "MAP" and
                        // "Relitive".
                        default:
                            {
                                break;
                            }
                    }
                    break;
                case "MAP Absolute Pressure":
                    graphDDescriptionTop = "MAP";
                    graphDDescriptionBottom = "Absolute";
                    // All absolute MAP ranges start at 0, so the tick math below adds no negative
                    // offset, unlike the relative case, which starts at -100000, -15 or -1.
                    switch (mapPressureUnits)
                    {
                        case PressureUnits.Pa:
                            {
                                graphDUnits = "Pa";
                                // 1000 / 110000 is about 0.00909. The interval is 27500, so the
                                // ticks read 0, 27500, 55000, 82500, 110000.
                                graphDScaler = (1000.0 / 110000);
                                graphDSlope = PointToSlopeConverter(110000.0, 1000, 0.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 110000.0);
                                int desiredTicksMAPA = 4; // 4
                                double tickIntervalMAPA = ((Math.Abs(110000.0) + Math.Abs(0.0)) / desiredTicksMAPA);
                                graphDTick5 = 110000.0.ToString();
                                graphDTick4 = (0.0 + (tickIntervalMAPA * 3.0)).ToString();
                                graphDTick3 = (0.0 + (tickIntervalMAPA * 2.0)).ToString();
                                graphDTick2 = (0.0 + (tickIntervalMAPA * 1.0)).ToString();
                                // Tick1 is written as 0 in every absolute branch, matching the 0.0
                                // bottom passed to the slope call.
                                graphDTick1 = (0.0).ToString();
                                break;
                            }
                        case PressureUnits.PSI:
                            {
                                graphDUnits = "PSI";
                                // 1000 / 45 is about 22.22. The ticks read 0, 11.25, 22.5, 33.75,
                                // 45 PSI.
                                graphDScaler = (1000.0 / 45);
                                graphDSlope = PointToSlopeConverter(45.0, 1000, 0.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 45.0);
                                int desiredTicksMAPA = 4; // 4
                                double tickIntervalMAPA = ((Math.Abs(45.0) + Math.Abs(0.0)) / desiredTicksMAPA);
                                graphDTick5 = 45.0.ToString();
                                graphDTick4 = (0.0 + (tickIntervalMAPA * 3.0)).ToString();
                                graphDTick3 = (0.0 + (tickIntervalMAPA * 2.0)).ToString();
                                graphDTick2 = (0.0 + (tickIntervalMAPA * 1.0)).ToString();
                                graphDTick1 = (0.0).ToString();
                                break;
                            }
                        case PressureUnits.BAR:
                            {
                                graphDUnits = "Bar";
                                // 1000 / 3 is about 333.33. The ticks read 0, 0.75, 1.5, 2.25, 3
                                // bar.
                                graphDScaler = (1000.0 / 3);
                                graphDSlope = PointToSlopeConverter(3.0, 1000, 0.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 3.0);
                                int desiredTicksMAPABAR = 4; // 4
                                double tickIntervalMAPABAR = ((Math.Abs(3.0) + Math.Abs(0.0)) / desiredTicksMAPABAR);
                                graphDTick5 = 3.0.ToString();
                                graphDTick4 = (0.0 + (tickIntervalMAPABAR * 3.0)).ToString();
                                graphDTick3 = (0.0 + (tickIntervalMAPABAR * 2.0)).ToString();
                                graphDTick2 = (0.0 + (tickIntervalMAPABAR * 1.0)).ToString();
                                graphDTick1 = (0.0).ToString();
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                    break;

                case "Barometric Air Pressure":
                    graphDDescriptionTop = "";
                    graphDDescriptionBottom = "BAP";
                    // The barometric graph reads bapPressureUnits rather than mapPressureUnits. It
                    // can show a different unit from both MAP graphs, and changing the MAP unit
                    // does not rescale it.
                    switch (bapPressureUnits)
                    {
                        case PressureUnits.Pa:
                            {
                                graphDDescriptionTop = "";
                                graphDDescriptionBottom = "BAP";
                                graphDUnits = "Pa";
                                // 0.008333333333333333 equals 1 / 120, which is 1000 / 120000 in
                                // thousands. The same literal is also used in the bar branch
                                // below.
                                graphDScaler = (0.008333333333333333);
                                graphDSlope = PointToSlopeConverter(120000.0, 1000, 0.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 120000.0);
                                int desiredTicksBAPPa = 4; // 4
                                // The span is 120000 Pa, so the interval is 30000.
                                double tickIntervalBAPPa = ((Math.Abs(120000.0) + Math.Abs(0.0)) / desiredTicksBAPPa);
                                // The ticks print in thousands with a "k" suffix: 0k, 30k, 60k,
                                // 90k, 120k. The top label is written directly as 120 instead of
                                // being computed, so it must be changed together with the range.
                                graphDTick5 = 120.0.ToString() + "k";
                                // Tick4 is 30000 * 3 = 90000, and 90000 * 0.001 gives 90 and the
                                // label "90k". The factor 0.001 only shortens the label text. The
                                // slope, intercept and scaler above still use the full 120000
                                // range.
                                graphDTick4 = ((0.0 + (tickIntervalBAPPa * 3.0)) * 0.001).ToString() + "k";
                                graphDTick3 = ((0.0 + (tickIntervalBAPPa * 2.0)) * 0.001).ToString() + "k";
                                graphDTick2 = ((0.0 + (tickIntervalBAPPa * 1.0)) * 0.001).ToString() + "k";
                                graphDTick1 = ((0.0)).ToString() + "k";
                                break;
                            }
                        case PressureUnits.PSI:
                            {
                                graphDDescriptionTop = "";
                                graphDDescriptionBottom = "BAP";
                                graphDUnits = "PSI";
                                // 1000 / 45 with a 0 to 45 range is exactly the MAP absolute PSI
                                // setup, so both graphs draw on the same scale whenever both are
                                // set to PSI.
                                graphDScaler = (1000.0 / 45);
                                graphDSlope = PointToSlopeConverter(45.0, 1000, 0.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 45.0);
                                int desiredTicksBAPPsi = 4; // 4
                                double tickIntervalBAPPsi = ((Math.Abs(45.0) + Math.Abs(0.0)) / desiredTicksBAPPsi);
                                graphDTick5 = 45.0.ToString();
                                graphDTick4 = (0.0 + (tickIntervalBAPPsi * 3.0)).ToString();
                                graphDTick3 = (0.0 + (tickIntervalBAPPsi * 2.0)).ToString();
                                graphDTick2 = (0.0 + (tickIntervalBAPPsi * 1.0)).ToString();
                                graphDTick1 = (0.0).ToString();
                                break;
                            }
                        case PressureUnits.BAR:
                            {
                                graphDDescriptionTop = "";
                                graphDDescriptionBottom = "BAP";
                                graphDUnits = "Bar";
                                // 1000 / 3, like MAP Absolute in bar.
                                graphDScaler = (333.3333333333333);
                                graphDSlope = PointToSlopeConverter(3.0, 1000, 0.0, 0.0);
                                graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 3.0);
                                int desiredTicksBAPBar = 4; // 4
                                double tickIntervalBAPBar = ((Math.Abs(3.0) + Math.Abs(0.0)) / desiredTicksBAPBar);
                                graphDTick5 = 3.0.ToString();
                                graphDTick4 = (0.0 + (tickIntervalBAPBar * 3.0)).ToString();
                                graphDTick3 = (0.0 + (tickIntervalBAPBar * 2.0)).ToString();
                                graphDTick2 = (0.0 + (tickIntervalBAPBar * 1.0)).ToString();
                                graphDTick1 = (0.0).ToString();
                                break;
                            }
                        // An unknown barometric unit still leaves an empty top caption and "BAP"
                        // below, because both were set before this switch. Every numeric field
                        // keeps its previous value.
                        default:
                            {
                                break;
                            }
                    }
                    break;
                case "Ignition Advance":
                    graphDDescriptionTop = "Ignition";
                    graphDDescriptionBottom = "Advance";
                    graphDUnits = "Degrees";
                    // 1000 / 70 is about 14.29, the same value as the "KLR Ignition Advance" case
                    // written another way.
                    graphDScaler = (1000.0 / 70);
                    // The slope call, the intercept call and the ticks use the same 70-degree
                    // inputs as the "KLR Ignition Advance" case, so the two advance graphs are
                    // drawn on identical scales.
                    graphDSlope = PointToSlopeConverter(70.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 70.0);
                    int desiredTicksIGNA = 4; // 4
                    double tickIntervalIGNA = ((Math.Abs(70.0) + Math.Abs(0.0)) / desiredTicksIGNA);
                    graphDTick5 = 70.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalIGNA * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalIGNA * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalIGNA * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Flywheel Mark RPM":
                    graphDDescriptionTop = "Fly. Mark";
                    graphDDescriptionBottom = "RPM";
                    // The unit label "x1000" matches the tick labels, which are divided by 1000.
                    // The scaler 1 / 8 equals 1000 / 8000.
                    graphDUnits = "x1000";
                    graphDScaler = (1.0 / 8);
                    graphDSlope = PointToSlopeConverter(8000.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 8000.0);
                    int desiredTicksFMR = 4; // 4
                    // 8000 / 4 = 2000. After dividing by 1000, the ticks read 0, 2, 4, 6, 8.
                    double tickIntervalFMR = ((Math.Abs(8000) + Math.Abs(0.0)) / desiredTicksFMR);
                    // The top label is written directly as 8 instead of computed from the 8000
                    // range, so both must change together.
                    graphDTick5 = (8.0).ToString();
                    // Tick4 is 2000 * 3 / 1000 = 6. The division by the integer 1000 is still done
                    // in double arithmetic, because the left operand is a double, so a 0.5 step
                    // would keep its fraction.
                    graphDTick4 = ((0.0 + (tickIntervalFMR * 3.0)) / 1000).ToString();
                    graphDTick3 = ((0.0 + (tickIntervalFMR * 2.0)) / 1000).ToString();
                    graphDTick2 = ((0.0 + (tickIntervalFMR * 1.0)) / 1000).ToString();
                    // Tick1 skips the division by 1000, since 0 prints as "0" either way.
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Idle Control Valve":
                    graphDDescriptionTop = "";
                    graphDDescriptionBottom = "ICV";
                    graphDUnits = "% Open";
                    graphDScaler = (10.0);
                    // 100 as the top and 10 as the scaler give the idle valve graph the same
                    // inputs as the ethanol graph, both spanning 0 to 100 percent.
                    graphDSlope = PointToSlopeConverter(100.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 100.0);
                    int desiredTicksICV = 4; // 4
                    double tickIntervalICV = ((Math.Abs(100.0) + Math.Abs(0.0)) / desiredTicksICV);
                    graphDTick5 = 100.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalICV * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalICV * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalICV * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Engine RPM":
                    graphDDescriptionTop = "";
                    graphDDescriptionBottom = "RPM";
                    graphDUnits = "x1000";
                    // This uses the same scaling and tick layout as "Flywheel Mark RPM": 0 to 8000
                    // RPM shown as 0 to 8 thousands.
                    graphDScaler = (1.0 / 8);
                    graphDSlope = PointToSlopeConverter(8000.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 8000.0);
                    int desiredTicksRPM = 4; // 4
                    // Math.Abs(8000) calls the int overload and returns the int 8000. Adding the
                    // double 0.0 turns the sum into 8000.0, so dividing by the int desiredTicksRPM
                    // gives 2000.0 and not an integer result.
                    double tickIntervalRPM = ((Math.Abs(8000) + Math.Abs(0.0)) / desiredTicksRPM);
                    graphDTick5 = (8.0).ToString();
                    graphDTick4 = ((0.0 + (tickIntervalRPM * 3.0)) / 1000).ToString();
                    graphDTick3 = ((0.0 + (tickIntervalRPM * 2.0)) / 1000).ToString();
                    graphDTick2 = ((0.0 + (tickIntervalRPM * 1.0)) / 1000).ToString();
                    // As in the flywheel mark case, Tick5 is typed as 8 while the range top is
                    // 8000. Both numbers have to move together if the RPM ceiling changes.
                    graphDTick1 = (0.0).ToString();
                    break;
                case "NBO2":
                    graphDDescriptionTop = "";
                    graphDDescriptionBottom = "NBO2";
                    graphDUnits = "Volts";
                    // 500 equals 1000 / 2. The volt ticks read 0, 0.5, 1, 1.5, 2.
                    graphDScaler = (500.0);
                    // NBO2 voltage and WBO2 lambda both use a top of 2 and a scaler of 500, so
                    // their axes line up value for value.
                    graphDSlope = PointToSlopeConverter(2.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 2.0);
                    int desiredTicksO2V = 4; // 4
                    double tickIntervalO2V = ((Math.Abs(2.0) + Math.Abs(0.0)) / desiredTicksO2V);
                    graphDTick5 = 2.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalO2V * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalO2V * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalO2V * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Injection Pulse Width":
                    graphDDescriptionTop = "Inj.";
                    graphDDescriptionBottom = "Pulse";
                    graphDUnits = "ms";
                    // 1000 / 12 is about 83.33. The interval is 3, so the ticks read 0, 3, 6, 9,
                    // 12 ms.
                    graphDScaler = (1000.0 / 12);
                    // 12 over four steps gives a whole step of 3, so every injection pulse tick
                    // prints as an integer: 0, 3, 6, 9 and 12.
                    graphDSlope = PointToSlopeConverter(12.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 12.0);
                    int desiredTicksIPW = 4; // 4
                    double tickIntervalIPW = ((Math.Abs(12.0) + Math.Abs(0.0)) / desiredTicksIPW);
                    graphDTick5 = 12.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalIPW * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalIPW * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalIPW * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "DME Supply Voltage":
                    graphDDescriptionTop = "DME";
                    graphDDescriptionBottom = "Voltage";
                    graphDUnits = "Volts";
                    // 1000 / 18 is about 55.56. The ticks read 0, 4.5, 9, 13.5, 18 volts.
                    graphDScaler = (1000.0 / 18);
                    // Among the cases whose unit label is "Volts", only this one tops out at 18.
                    // The others stop at 5, or at 2 for NBO2.
                    graphDSlope = PointToSlopeConverter(18.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 18.0);
                    int desiredTicksBVD = 4; // 4
                    double tickIntervalBVD = ((Math.Abs(18.0) + Math.Abs(0.0)) / desiredTicksBVD);
                    graphDTick5 = 18.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalBVD * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalBVD * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalBVD * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Engine Coolant Temperature":
                    graphDDescriptionTop = "";
                    graphDDescriptionBottom = "ECT";
                    // Only the exact string "F" selects Fahrenheit. Any other setting value,
                    // including empty, falls to the Celsius branch, so this case always assigns a
                    // full set of values.
                    if (Settings.Default.UnitsTemperature == "F")
                    {
                        // The captions inside each branch repeat the ones set just above the if,
                        // so the branch decides only the unit label, scaler, slope, intercept and
                        // ticks.
                        graphDDescriptionTop = "";
                        graphDDescriptionBottom = "ECT";
                        graphDUnits = "°F";
                        // This matches the IAT Fahrenheit settings: -40 to 220, with ticks -40,
                        // 25, 90, 155, 220.
                        graphDScaler = (1000.0 / 220);
                        graphDSlope = PointToSlopeConverter(220.0, 1000, -40.0, 0.0);
                        graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 220.0);
                        int desiredTicksECT = 4; // 4
                        double tickIntervalECT = ((Math.Abs(220.0) + Math.Abs(-40.0)) / desiredTicksECT);
                        graphDTick5 = 220.0.ToString();
                        graphDTick4 = (-40.0 + (tickIntervalECT * 3.0)).ToString();
                        graphDTick3 = (-40.0 + (tickIntervalECT * 2.0)).ToString();
                        graphDTick2 = (-40.0 + (tickIntervalECT * 1.0)).ToString();
                        graphDTick1 = (-40.0).ToString();
                    }
                    else
                    {
                        graphDDescriptionTop = "";
                        graphDDescriptionBottom = "ECT";
                        // The == test on the setting string is case-sensitive and exact, so a
                        // value such as "f", "C" or " F" also lands in this Celsius branch.
                        graphDUnits = "°C";
                        // This matches the IAT Celsius settings: -40 to 120, with ticks -40, 0,
                        // 40, 80, 120.
                        graphDScaler = (1000.0 / 120);
                        graphDSlope = PointToSlopeConverter(120.0, 1000, -40.0, 0.0);
                        graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 120.0);
                        int desiredTicksECT = 4; // 4
                        double tickIntervalECT = ((Math.Abs(120.0) + Math.Abs(-40.0)) / desiredTicksECT);
                        graphDTick5 = 120.0.ToString();
                        graphDTick4 = (-40.0 + (tickIntervalECT * 3.0)).ToString();
                        graphDTick3 = (-40.0 + (tickIntervalECT * 2.0)).ToString();
                        graphDTick2 = (-40.0 + (tickIntervalECT * 1.0)).ToString();
                        graphDTick1 = (-40.0).ToString();
                    }
                    break;
                case "Cyl. Head Temperature":
                    graphDDescriptionTop = "Cly. Head";
                    graphDDescriptionBottom = "Temp.";
                    // This uses the same string test and the same ranges as the ECT case above.
                    if (Settings.Default.UnitsTemperature == "F")
                    {
                        graphDDescriptionTop = "Cly. Head";
                        graphDDescriptionBottom = "Temp.";
                        graphDUnits = "°F";
                        graphDScaler = (1000.0 / 220);
                        graphDSlope = PointToSlopeConverter(220.0, 1000, -40.0, 0.0);
                        graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 220.0);
                        // The COT locals sit in separate if and else blocks, so the name can
                        // repeat between the two branches. It must not be declared directly under
                        // any top-level case, because that scope encloses these blocks.
                        int desiredTicksCOT = 4; // 4
                        double tickIntervalCOT = ((Math.Abs(220.0) + Math.Abs(-40.0)) / desiredTicksCOT);
                        graphDTick5 = 220.0.ToString();
                        graphDTick4 = (-40.0 + (tickIntervalCOT * 3.0)).ToString();
                        graphDTick3 = (-40.0 + (tickIntervalCOT * 2.0)).ToString();
                        graphDTick2 = (-40.0 + (tickIntervalCOT * 1.0)).ToString();
                        graphDTick1 = (-40.0).ToString();
                    }
                    else
                    {
                        graphDDescriptionTop = "Cly. Head";
                        graphDDescriptionBottom = "Temp.";
                        graphDUnits = "°C";
                        graphDScaler = (1000.0 / 120);
                        graphDSlope = PointToSlopeConverter(120.0, 1000, -40.0, 0.0);
                        graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 120.0);
                        int desiredTicksCOT = 4; // 4
                        double tickIntervalCOT = ((Math.Abs(120.0) + Math.Abs(-40.0)) / desiredTicksCOT);
                        graphDTick5 = 120.0.ToString();
                        graphDTick4 = (-40.0 + (tickIntervalCOT * 3.0)).ToString();
                        graphDTick3 = (-40.0 + (tickIntervalCOT * 2.0)).ToString();
                        graphDTick2 = (-40.0 + (tickIntervalCOT * 1.0)).ToString();
                        graphDTick1 = (-40.0).ToString();
                    }
                    break;
                case "Throttle Switch (Status)":
                    graphDDescriptionTop = "Throttle";
                    graphDDescriptionBottom = "Switch";
                    // As in the altimeter status case, this second caption pair writes the same
                    // text again.
                    graphDDescriptionTop = "Throttle";
                    graphDDescriptionBottom = "Switch";
                    graphDUnits = "Status";
                    graphDScaler = (1.0);
                    graphDSlope = PointToSlopeConverter(1000.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 1000.0);
                    graphDTick5 = ("");
                    // From top to bottom, the labels "FT", "OI" and "I" sit on Tick4, Tick3 and
                    // Tick2.
                    graphDTick4 = ("FT");
                    graphDTick3 = ("OI");
                    graphDTick2 = ("I");
                    graphDTick1 = ("");
                    break;
                case "Throttle Switch (Volts)":
                    graphDDescriptionTop = "Throttle";
                    graphDDescriptionBottom = "Switch";
                    graphDUnits = "Volts";
                    graphDScaler = (1.0);
                    // The throttle voltage uses the shared 0 to 5 range and scaler of 1, so its
                    // ticks read 0, 1.25, 2.5, 3.75 and 5.
                    graphDSlope = PointToSlopeConverter(5.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 5.0);
                    int desiredTicksTHV = 4; // 4
                    double tickIntervalTHV = ((Math.Abs(5.0) + Math.Abs(0.0)) / desiredTicksTHV);
                    graphDTick5 = 5.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalTHV * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalTHV * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalTHV * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Flywheel Mark Error Count":
                    graphDDescriptionTop = "Fly.";
                    graphDDescriptionBottom = "Mark";
                    graphDDescriptionTop = "Fly.";
                    graphDDescriptionBottom = "Mark";
                    graphDUnits = "Errors";
                    // 1.999960000799984 is about 1000 / 500.01, slightly below 2. The ticks use
                    // the exact span of 500: 0, 125, 250, 375, 500.
                    graphDScaler = (1.999960000799984);
                    graphDSlope = PointToSlopeConverter(500.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 500.0);
                    int desiredTicksFMC = 4; // 4
                    // 500 / 4 = 125, a whole number, so every error count tick prints without a
                    // fraction.
                    double tickIntervalFMC = ((Math.Abs(500.0) + Math.Abs(0.0)) / desiredTicksFMC);
                    graphDTick5 = 500.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalFMC * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalFMC * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalFMC * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Flywheel RPM Error Count":
                    graphDDescriptionTop = "Fly.";
                    graphDDescriptionBottom = "RPM";
                    graphDDescriptionTop = "Fly.";
                    graphDDescriptionBottom = "RPM";
                    graphDUnits = "Errors";
                    // This uses the same near-2 scaler and the same 0 to 500 ticks as "Flywheel
                    // Mark Error Count".
                    graphDScaler = (1.999960000799984);
                    graphDSlope = PointToSlopeConverter(500.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 500.0);
                    int desiredTicksFRC = 4; // 4
                    double tickIntervalFRC = ((Math.Abs(500.0) + Math.Abs(0.0)) / desiredTicksFRC);
                    graphDTick5 = 500.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalFRC * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalFRC * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalFRC * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Flywheel Tooth Count":
                    graphDDescriptionTop = "Fly.";
                    graphDDescriptionBottom = "Tooth";
                    graphDDescriptionTop = "Fly.";
                    graphDDescriptionBottom = "Tooth";
                    graphDUnits = "Count";
                    // 3.8460059228491215 is slightly below 1000 / 260, which is about 3.846154.
                    // The ticks read 0, 65, 130, 195, 260.
                    graphDScaler = (3.8460059228491215);
                    // 260 is the same top as the fuel temperature Fahrenheit branch, but here the
                    // bottom is 0, so the tooth count axis starts at zero with no offset.
                    graphDSlope = PointToSlopeConverter(260.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 260.0);
                    int desiredTicksFTC = 4; // 4
                    double tickIntervalFTC = ((Math.Abs(260.0) + Math.Abs(0.0)) / desiredTicksFTC);
                    graphDTick5 = 260.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalFTC * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalFTC * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalFTC * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Flywheel Vehicle":
                    graphDDescriptionTop = "Flywheel";
                    graphDDescriptionBottom = "Vehicle";
                    graphDDescriptionTop = "Flywheel";
                    graphDDescriptionBottom = "Vehicle";
                    // The unit label reads "Model". The other status-style cases use "Status",
                    // "Knocking" or "Mode".
                    graphDUnits = "Model";
                    graphDScaler = (1.0);
                    graphDSlope = PointToSlopeConverter(1000.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 1000.0);
                    graphDTick5 = ("");
                    // From top to bottom, the three model labels sit on Tick4, Tick3 and Tick2.
                    graphDTick4 = ("Turbo");
                    graphDTick3 = ("NA");
                    graphDTick2 = ("U/K");
                    graphDTick1 = ("");
                    break;
                case "Flywheel Mark Increment":
                    graphDDescriptionTop = "Fly. Mark";
                    graphDDescriptionBottom = "Increment";
                    graphDDescriptionTop = "Fly. Mark";
                    graphDDescriptionBottom = "Increment";
                    graphDUnits = "Count";
                    // 19.996000799840033 is about 1000 / 50.01, slightly below 20. The ticks read
                    // 0, 12.5, 25, 37.5, 50.
                    graphDScaler = (19.996000799840033);
                    graphDSlope = PointToSlopeConverter(50.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 50.0);
                    int desiredTicksFMI = 4; // 4
                    double tickIntervalFMI = ((Math.Abs(50.0) + Math.Abs(0.0)) / desiredTicksFMI);
                    graphDTick5 = 50.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalFMI * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalFMI * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalFMI * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Flywheel RPM Increment":
                    graphDDescriptionTop = "Fly. RPM";
                    graphDDescriptionBottom = "Increment";
                    graphDDescriptionTop = "Fly. RPM";
                    graphDDescriptionBottom = "Increment";
                    graphDUnits = "Count";
                    // 0.49999750001249993 is about 1000 / 2000.01, slightly below 0.5. The ticks
                    // read 0, 500, 1000, 1500, 2000.
                    graphDScaler = (0.49999750001249993);
                    // 2000 / 4 = 500. Unlike the RPM graphs these labels are not divided by 1000,
                    // so Tick5 prints "2000" in full.
                    graphDSlope = PointToSlopeConverter(2000.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 2000.0);
                    int desiredTicksFRI = 4; // 4
                    double tickIntervalFRI = ((Math.Abs(2000.0) + Math.Abs(0.0)) / desiredTicksFRI);
                    graphDTick5 = 2000.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalFRI * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalFRI * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalFRI * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "NBO2 Digital":
                    graphDDescriptionTop = "NBO2";
                    graphDDescriptionBottom = "Digital";
                    graphDDescriptionTop = "NBO2";
                    graphDDescriptionBottom = "Digital";
                    graphDUnits = "Status";
                    graphDScaler = (1.0);
                    graphDSlope = PointToSlopeConverter(1000.0, 1000, 0.0, 0.0);
                    // The rich and lean labels sit on the same Tick3 and Tick2 positions that "KLR
                    // Active Knock" uses for "Yes" and "No".
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 1000.0);
                    graphDTick5 = ("");
                    graphDTick4 = ("");
                    // Only the middle two ticks carry the rich and lean labels.
                    graphDTick3 = ("Rich");
                    graphDTick2 = ("Lean");
                    graphDTick1 = ("");
                    break;
                case "WBO2 AFR":
                    graphDDescriptionTop = "";
                    graphDDescriptionBottom = "WBO2";
                    graphDUnits = "AFR";
                    // 50 equals 1000 / 20. The AFR ticks read 0, 5, 10, 15, 20.
                    graphDScaler = (50.0);
                    // A top of 20 sets the AFR ceiling in the slope call, the intercept call and
                    // the interval alike. The step of 5 keeps all five labels whole numbers.
                    graphDSlope = PointToSlopeConverter(20.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 20.0);
                    int desiredTicksO2AFR = 4; // 4
                    double tickIntervalO2AFR = ((Math.Abs(20.0) + Math.Abs(0.0)) / desiredTicksO2AFR);
                    graphDTick5 = 20.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalO2AFR * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalO2AFR * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalO2AFR * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "WBO2 Lamda":
                    graphDDescriptionTop = "";
                    graphDDescriptionBottom = "WBO2";
                    graphDUnits = "Lamda";
                    // 500 equals 1000 / 2. The lambda ticks read 0, 0.5, 1, 1.5, 2.
                    graphDScaler = (500.0);
                    graphDSlope = PointToSlopeConverter(2.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 2.0);
                    int desiredTicksO2L = 4; // 4
                    double tickIntervalO2L = ((Math.Abs(2.0) + Math.Abs(0.0)) / desiredTicksO2L);
                    graphDTick5 = 2.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalO2L * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalO2L * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalO2L * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Ignition Dwell":
                    graphDDescriptionTop = "Ign.";
                    graphDDescriptionBottom = "Dwell";
                    graphDUnits = "ms";
                    // 1000 / 6 is about 166.67. The ticks read 0, 1.5, 3, 4.5, 6 ms.
                    graphDScaler = (1000.0 / 6);
                    // Dwell and injection pulse width both show "ms" but use different tops, 6 and
                    // 12, so the two millisecond graphs are not on the same scale.
                    graphDSlope = PointToSlopeConverter(6.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 6.0);
                    int desiredTicksIGND = 4; // 4
                    double tickIntervalIGND = ((Math.Abs(6.0) + Math.Abs(0.0)) / desiredTicksIGND);
                    graphDTick5 = 6.0.ToString();
                    graphDTick4 = (0.0 + (tickIntervalIGND * 3.0)).ToString();
                    graphDTick3 = (0.0 + (tickIntervalIGND * 2.0)).ToString();
                    graphDTick2 = (0.0 + (tickIntervalIGND * 1.0)).ToString();
                    graphDTick1 = (0.0).ToString();
                    break;
                case "Fuel Pump":
                    graphDDescriptionTop = "Fuel";
                    graphDDescriptionBottom = "Pump";
                    graphDDescriptionTop = "Fuel";
                    graphDDescriptionBottom = "Pump";
                    graphDUnits = "Status";
                    graphDScaler = (1.0);
                    graphDSlope = PointToSlopeConverter(1000.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 1000.0);
                    graphDTick5 = ("");
                    // The two-state labels sit on Tick4 and Tick3, one gridline higher than the
                    // "KLR Active Knock" and "NBO2 Digital" cases, which use Tick3 and Tick2.
                    graphDTick4 = ("On");
                    graphDTick3 = ("Off");
                    // Tick2 and Tick1 are blank here, so the lower half of the axis carries no
                    // text in the fuel pump case.
                    graphDTick2 = ("");
                    graphDTick1 = ("");
                    break;
                case "DME Program":
                    graphDDescriptionTop = "DME";
                    graphDDescriptionBottom = "Program";
                    graphDDescriptionTop = "DME";
                    graphDDescriptionBottom = "Program";
                    graphDUnits = "Mode";
                    graphDScaler = (1.0);
                    graphDSlope = PointToSlopeConverter(1000.0, 1000, 0.0, 0.0);
                    // The program graph uses the shared status inputs: a 0 to 1000 range with a
                    // scaler of 1.
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 1000.0);
                    graphDTick5 = ("");
                    // The mode labels are fixed text, not values computed from the range.
                    graphDTick4 = ("28");
                    graphDTick3 = ("24");
                    graphDTick2 = ("");
                    graphDTick1 = ("");
                    break;
                case "AC Compressor":
                    graphDDescriptionTop = "AC";
                    graphDDescriptionBottom = "Comp.";
                    graphDDescriptionTop = "AC";
                    graphDDescriptionBottom = "Comp.";
                    graphDUnits = "Status";
                    graphDScaler = (1.0);
                    graphDSlope = PointToSlopeConverter(1000.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 1000.0);
                    graphDTick5 = ("");
                    // As with the fuel pump case, the on and off labels use Tick4 and Tick3.
                    graphDTick4 = ("ON");
                    graphDTick3 = ("OFF");
                    graphDTick2 = ("");
                    graphDTick1 = ("");
                    break;
                case "Coding Plug":
                    graphDDescriptionTop = "Codeing";
                    graphDDescriptionBottom = "Plug";
                    graphDDescriptionTop = "Codeing";
                    graphDDescriptionBottom = "Plug";
                    graphDUnits = "Status";
                    graphDScaler = (1.0);
                    // The coding plug case uses the same status slope and intercept inputs as the
                    // pump and compressor cases, and differs only in its captions and the two
                    // words on Tick4 and Tick3.
                    graphDSlope = PointToSlopeConverter(1000.0, 1000, 0.0, 0.0);
                    graphDIntercept = YInterceptConverter(1000.0, graphDSlope, 1000.0);
                    graphDTick5 = ("");
                    // The two plug states are labelled on Tick4 and Tick3. The remaining ticks
                    // stay empty.
                    graphDTick4 = ("Inst.");
                    graphDTick3 = ("Rem.");
                    graphDTick2 = ("");
                    graphDTick1 = ("");
                    break;
            }
        }
        #endregion
    }
}
