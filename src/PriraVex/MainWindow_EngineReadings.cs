/*
 * Decodes text payloads, one per engine reading, into smoothed numbers and display strings held in
 * the window's last... fields. Each handler parses its payload directly or through
 * ProcessAnalogRawValue, ProcessDigitalRawValue or ProcessEctScaledValue. It then smooths the
 * value in one of two ways: a rolling queue whose average covers up to the last N readings, or a
 * block list that is filled, averaged once and cleared. Most handlers check displayNa and then
 * show invalidString or notAvailableString, and many rewrite a string only when its formatted
 * value changes. Some handlers feed others through shared fields: UpdateFlywheelSignalStatus sets
 * the flags read by the two error-count handlers, UpdateFlywheelToothCount sets the model string
 * UpdateIdelControlValveMs switches on, and Update5vSupplyVolts sets the supply average
 * UpdateFqsVolts checks, so each consumer sees whatever the latest producer call stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Media;

namespace PriraVex
{
    #region MainWindow Class

    public partial class MainWindow : System.Windows.Window, INotifyPropertyChanged, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Handles a payload of two numbers joined by a hyphen. The first drives the fuel content
        /// figure and the second the temperature. Each is smoothed over up to its last 20 readings
        /// before the linear conversions below, and the results land in the lastAux and
        /// lastAuxLine2 fields.
        /// </summary>
        private void UpdateAuxFlexFuel(string payload) // AF-FF [Independing variable is the Ethanol to Gasoline ratio][Combined with test temperature]
        {
            bool isE85 = false;
            string ethStr = "";
            string degStr = "";
            double ethDouble = 0;
            double degDouble = 0;
            double FuelConCalc = 0;
            double degreesFCalc = 0;
            double degreesCCalc = 0;

            // With displayNa set, both aux lines show notAvailableString, and neither the queues
            // nor the numeric fields change.
            if (displayNa)
            {
                lastAuxValueString = notAvailableString;
                lastAuxLine2ValueString = notAvailableString;
                return;
            }

            // Splitting on a hyphen means a value written with a minus sign adds an extra part, so
            // such a payload fails the two-part check and is dropped without any change.
            List<string> strings = Regex.Split(payload, "-").ToList<string>();
            if (strings.Count != 2)
            {
                return;
            }
            ethStr = strings[0];
            degStr = strings[1];

            try
            {
                ethDouble = Convert.ToDouble(ethStr);
                degDouble = Convert.ToDouble(degStr);
            }
            catch
            {
                return;
            }

            // Both values at zero reset the display and numeric fields, while the averaging queues
            // keep their earlier contents.
            if (ethDouble == 0 && degDouble == 0)
            {
                lastAuxLine2ValueString = notAvailableString;
                lastAuxValueString = notAvailableString;
                lastAuxValueDouble = 0;
                lastAuxLine2ValueDouble = 0;
                return;
            }

            // Rolling window: the queue grows to 20 entries, after which each new reading is added
            // and the oldest removed, so the average below covers at most the last 20 readings.
            if (AuxFlexFuelEthanolPercentageQueue.Count < 20)
            {
                AuxFlexFuelEthanolPercentageQueue.Enqueue(ethDouble);
            }
            else
            {
                AuxFlexFuelEthanolPercentageQueue.Enqueue(ethDouble);
                AuxFlexFuelEthanolPercentageQueue.Dequeue();
            }

            // The averaged value replaces the raw reading, so the formulas below work on the
            // smoothed figure. Example: queued readings 10 and 12 give 11.
            ethDouble = AuxFlexFuelEthanolPercentageQueue.Sum() / AuxFlexFuelEthanolPercentageQueue.Count;



            if (AuxFlexFuelTemperatureQueue.Count < 20)
            {
                AuxFlexFuelTemperatureQueue.Enqueue(degDouble);
            }
            else
            {
                AuxFlexFuelTemperatureQueue.Enqueue(degDouble);
                AuxFlexFuelTemperatureQueue.Dequeue();
            }

            // Same 20-entry rolling window as the first value, kept in its own queue.
            degDouble = AuxFlexFuelTemperatureQueue.Sum() / AuxFlexFuelTemperatureQueue.Count;


            // Calculate fuel content
            FuelConCalc = 149.993 - 7.49963 * ethDouble;

            // Calculate temperatures
            degreesFCalc = (41.25 * degDouble) - 81.25;
            // Worked numbers: an averaged first value of 10 gives 149.993 - 74.9963 = 75.0 for the
            // fuel content, and 20 gives about 0.0004, shown as 0. An averaged second value of 4
            // gives 41.25 * 4 - 81.25 = 83.75, then (83.75 - 32) / 1.8 = 28.75.
            degreesCCalc = (degreesFCalc - 32) / 1.8;

            // Set upper and lower limits
            if (FuelConCalc < 0)
            {
                // Content is clamped to 0..100, so averaged first values above about 20 read 0 and
                // those below about 6.67 read 100.
                FuelConCalc = 0;
            }

            if (FuelConCalc > 100)
            {
                FuelConCalc = 100;
            }

            // Check E85 window, add to string identifier
            if (FuelConCalc > 51 && FuelConCalc < 83)
            {
                // Only strictly between 51 and 83 does the text get the E85 tag, so 75 becomes "75
                // (E85)" while 51 and 83 themselves stay untagged.
                isE85 = true;
            }
            else
            {
                isE85 = false;
            }

            // Update strings with event triggering logic
            if (isE85)
            {
                // Only when the formatted text changes is the previous text added to
                // dataloggingList and the new text and number stored. A repeat of the same rounded
                // figure changes nothing, and the double moves only together with the string.
                if (lastAuxValueString != FuelConCalc.ToString("0") + " (E85)")
                {
                    dataloggingList.Add(lastAuxValueString);
                    lastAuxValueString = FuelConCalc.ToString("0") + " (E85)";
                    lastAuxValueDouble = FuelConCalc;
                }
            }
            else
            {
                if (lastAuxValueString != FuelConCalc.ToString("0"))
                {
                    dataloggingList.Add(lastAuxValueString);
                    lastAuxValueString = FuelConCalc.ToString("0");
                    lastAuxValueDouble = FuelConCalc;
                }

            }
            // The second line takes one of the two computed temperatures according to
            // unitsCelsiusIsChecked, formatted to one decimal. Like the first line, it is
            // rewritten only when its text changes.
            if (unitsCelsiusIsChecked)
            {
                if (lastAuxLine2ValueString != degreesFCalc.ToString("0.0"))
                {
                    lastAuxLine2ValueString = degreesFCalc.ToString("0.0");
                    lastAuxLine2ValueDouble = degreesFCalc;
                }
            }
            else
            {
                if (lastAuxLine2ValueString != degreesCCalc.ToString("0.0"))
                {
                    lastAuxLine2ValueString = degreesCCalc.ToString("0.0");
                    lastAuxLine2ValueDouble = degreesCCalc;
                }
            }
        }

        /// <summary>
        /// Turns the FQS voltage into a setting number from 0 to 7, or 99 when out of band. The
        /// first five readings are stored and the method returns. The sixth call averages those
        /// five and clears the list, so a setting is produced once every six successful calls.
        /// </summary>
        private void UpdateFqsVolts(string payload)  // FQS
        {
            double fqsAverage = -1;

            // A payload that ProcessAnalogRawValue rejects is dropped before it reaches the block.
            if (!ProcessAnalogRawValue(payload, out float _fqsVoltage))
            {
                return;
            }

            fqsAverage = _fqsVoltage;

            // Start average 
            if (fqsSettingList.Count < 5)
            {
                fqsSettingList.Add(_fqsVoltage);
                return;
            }
            else
            {
                fqsAverage = fqsSettingList.Sum() / fqsSettingList.Count;
                fqsSettingList.Clear();
            }

            // Bands include their lower bound and exclude their upper one: an average of 2.0 V
            // falls in 1.95..2.35 and gives setting 3, and exactly 1.3 gives 2.
            if (displayNa == false)
            {
                if (fqsAverage < 0.5)
                {
                    lastFqsSettingDouble = 0;
                }
                else if (fqsAverage >= 0.5 && fqsAverage < 1.3)
                {
                    lastFqsSettingDouble = 1;
                }
                else if (fqsAverage >= 1.3 && fqsAverage < 1.95)
                {
                    lastFqsSettingDouble = 2;
                }
                else if (fqsAverage >= 1.95 && fqsAverage < 2.35)
                {
                    lastFqsSettingDouble = 3;
                }
                else if (fqsAverage >= 2.35 && fqsAverage < 2.75)
                {
                    lastFqsSettingDouble = 4;
                }
                else if (fqsAverage >= 2.75 && fqsAverage < 2.9)
                {
                    lastFqsSettingDouble = 5;
                }
                else if (fqsAverage >= 2.9 && fqsAverage < 3.1)
                {
                    lastFqsSettingDouble = 6;
                }
                else if (fqsAverage >= 3.1 && fqsAverage < 3.5)
                {
                    lastFqsSettingDouble = 7;
                }
                else
                {
                    // Averages of 3.5 V and above are out of band. If the 5 V supply average from
                    // Update5vSupplyVolts is below volts5vSupplyThreashold, the text becomes
                    // invalidString and lastFqsSettingDouble keeps its previous value. Otherwise
                    // the setting is 99 and the text "Unknown". Both paths return before the
                    // numeric text update.
                    if (last5vSupplyValueDouble < volts5vSupplyThreashold)
                    {
                        lastFqsSettingString = invalidString;
                        return;
                    }
                    lastFqsSettingDouble = 99;
                    if (lastFqsSettingString != "Unknown")
                        lastFqsSettingString = "Unknown";
                    return;
                }
            }

            // With displayNa set no band is evaluated, so lastFqsSettingDouble keeps its last
            // value while readings are still buffered above.
            if (displayNa == true)
            {
                lastFqsSettingString = invalidString;
                return;
            }
            else
            {
                // The text is the setting number through ToString, for example "3".
                if (lastFqsSettingString != lastFqsSettingDouble.ToString())
                    lastFqsSettingString = lastFqsSettingDouble.ToString();
            }
        }

        /// <summary>
        /// Smooths the coolant sensor voltage over a rolling window of up to 20 readings and shows
        /// the average to two decimals. Only the string field is set.
        /// </summary>
        private void UpdateCoolantTempVolts(string payload)
        {
            double avrEctVolts = 0;

            // The displayNa check comes before parsing, so nothing is queued while it is set.
            if (displayNa)
            {
                lastEctVolts = invalidString;
                return;
            }


            if (!ProcessAnalogRawValue(payload, out float ectVoltage))
            {
                return;
            }

            if (ectVoltsQueue.Count < 20)
            {
                ectVoltsQueue.Enqueue(ectVoltage);
            }
            else
            {
                ectVoltsQueue.Enqueue(ectVoltage);
                ectVoltsQueue.Dequeue();
            }

            // Example: queued readings 1.20, 1.25 and 1.30 average to 1.25 and show as "1.25".
            avrEctVolts = ectVoltsQueue.Sum() / ectVoltsQueue.Count;


            if (lastEctVolts != avrEctVolts.ToString("0.00"))
            {
                lastEctVolts = avrEctVolts.ToString("0.00");
            }
        }


        /// <summary>
        /// Averages the scaled coolant temperature over up to 20 readings and keeps it along with a
        /// Fahrenheit copy from CtoF. It then picks the display text and a gauge needle angle by
        /// unit and by vehicalModel.
        /// </summary>
        private void UpdateCoolantTempScaled(string payload) // ECT Scaled
        {
            double ecAverage = 0;
            double gaugeAngleCalc = 0;

            if (displayNa)
            {
                lastEctDegreesString = invalidString;
                return;
            }
            // ProcessEctScaledValue supplies the reading. A rejected payload leaves the queue and
            // the fields as they were.
            if (!ProcessEctScaledValue(payload, out float _ectScaled))
            {
                return;
            }

            float ectScaled = _ectScaled;

            if (ectCelsiusQueue.Count < 20)
            {
                ectCelsiusQueue.Enqueue(ectScaled);
            }
            else
            {
                ectCelsiusQueue.Enqueue(ectScaled);
                ectCelsiusQueue.Dequeue();
            }

            ecAverage = ectCelsiusQueue.Sum() / ectCelsiusQueue.Count;
            // lastEctCelsiusDouble holds the average as produced, and the Celsius gauge maths
            // below uses it directly.
            lastEctCelsiusDouble = ecAverage;

            LastEctFahrenheitDouble = CtoF(lastEctCelsiusDouble);

            if (unitsFahrenheitIsChecked == true)
            {
                // The Carrera gauge uses a single straight line: 212 gives 0.2036 * 212 - 72.16 =
                // -29.0.
                if (vehicalModel == "911 3.2L Carrera")
                {
                    lastEctDegreesString = LastEctFahrenheitDouble.ToString("0");
                    gaugeAngleCalc = (0.2036 * LastEctFahrenheitDouble) - 72.16;
                }
                else
                {
                    lastEctDegreesString = LastEctFahrenheitDouble.ToString("0");

                    // Other models use three joined segments that meet at the band edges. 180
                    // gives -18.9 from both the first and middle lines, and 220 gives 17.2 from
                    // both the middle and last lines. The middle slope of 0.9025 is steeper than
                    // the 0.41 below it.
                    if (LastEctFahrenheitDouble < 180)
                    {
                        gaugeAngleCalc = (0.41 * LastEctFahrenheitDouble) - 92.7;
                    }
                    else if (LastEctFahrenheitDouble >= 180 && LastEctFahrenheitDouble <= 220) // center of gauge is between 180-220
                    {
                        gaugeAngleCalc = (0.9025 * LastEctFahrenheitDouble) - 181.35;
                    }
                    else if (LastEctFahrenheitDouble > 220)
                    {
                        gaugeAngleCalc = (1.09333 * LastEctFahrenheitDouble) - 223.333;
                    }
                }
            }
            else
            {
                // The Celsius branch mirrors the Fahrenheit one. For the Carrera, 100 gives
                // 0.391535 * 100 - 67.4615, about -28.3.
                if (vehicalModel == "911 3.2L Carrera")
                {
                    lastEctDegreesString = lastEctCelsiusDouble.ToString("0");
                    gaugeAngleCalc = (0.391535 * lastEctCelsiusDouble) - 67.4615;
                }
                else
                {
                    lastEctDegreesString = lastEctCelsiusDouble.ToString("0");

                    // These segments meet at 80 (-18.9) and 100 (17.2), the same angles as 180 and
                    // 220 on the Fahrenheit scale.
                    if (lastEctCelsiusDouble < 80)
                    {
                        gaugeAngleCalc = (0.82 * lastEctCelsiusDouble) - 84.5;
                    }
                    else if (lastEctCelsiusDouble >= 80 && lastEctCelsiusDouble <= 100) // center of gauge is between 80-100
                    {
                        gaugeAngleCalc = (1.805 * lastEctCelsiusDouble) - 163.3;
                    }
                    else if (lastEctCelsiusDouble > 100)
                    {
                        gaugeAngleCalc = (1.64 * lastEctCelsiusDouble) - 146.8;
                    }
                }
            }

            // The angle is clamped to -60..50 before it is stored. For example, 260 on the last
            // Fahrenheit segment gives about 60.9 and is stored as 50.
            if (gaugeAngleCalc < -60)
            {
                lastCoolantGuageAngle = -60;
            }
            else if (gaugeAngleCalc > 50)
            {
                lastCoolantGuageAngle = 50;
            }
            else
            {
                lastCoolantGuageAngle = gaugeAngleCalc;
            }
        }

        /// <summary>
        /// Block-averages the air temperature voltage in groups of five, in the same way as
        /// UpdateFqsVolts, then shows the result to two decimals.
        /// </summary>
        private void UpdateAfmAirTempVoltage(string payload) // AFM AIR TEMP VOLTS
        {
            double averageVolts = 0.0;

            // While displayNa is set, nothing is parsed or buffered.
            if (displayNa == false)
            {
                if (!ProcessAnalogRawValue(payload, out float _volts))
                    return;

                // Average output
                if (afmAirTempVoltsAvrageList.Count < 5)
                {
                    afmAirTempVoltsAvrageList.Add(_volts);
                    return;
                }
                else
                {
                    averageVolts = afmAirTempVoltsAvrageList.Sum() / afmAirTempVoltsAvrageList.Count;
                    afmAirTempVoltsAvrageList.Clear();
                }
            }

            if (displayNa)
            {
                lastAirTempVoltsString = invalidString;
                return;
            }
            else
            {
                // The text and the double are written on every completed block, whether or not the
                // value changed.
                lastAirTempVoltsString = averageVolts.ToString("0.00");
                lastAirTempVoltsDouble = averageVolts;

                if (lastAirTempVoltsString != averageVolts.ToString("0.00"))
                {
                    lastAirTempVoltsString = averageVolts.ToString("0.00");
                }
            }
        }

        /// <summary>
        /// Block-averages the scaled intake air temperature in groups of five. It stores Celsius
        /// and Fahrenheit doubles and shows a whole-number text in the selected unit.
        /// </summary>
        private void UpdateMafIatDegrees(string payload) // MAF IAT DEGREES
        {
            float avrMafIatDeg = 0.0f;

            if (displayNa == false)
            {
                // The same scaling helper as the coolant reading is used here.
                if (!ProcessEctScaledValue(payload, out float mafIatScaled))
                    return;

                // Average output
                if (mafIatDegreesAvrageList.Count < 5)
                {
                    mafIatDegreesAvrageList.Add(mafIatScaled);
                    return;
                }
                else
                {
                    avrMafIatDeg = mafIatDegreesAvrageList.Sum() / mafIatDegreesAvrageList.Count;
                    mafIatDegreesAvrageList.Clear();
                }
            }

            // Update values
            lastMafIatDegreeCelsiusDouble = avrMafIatDeg;
            // Example: an average of 20 gives 20 * 9 / 5 + 32 = 68.
            lastMafIatDegreesFahrenheitDouble = (avrMafIatDeg * 9 / 5) + 32;

            if (unitsFahrenheitIsChecked)
            {
                // From here the local holds the value in the display unit. The stored doubles are
                // already set and are not affected.
                avrMafIatDeg = (float)lastMafIatDegreesFahrenheitDouble;
            }

            if (displayNa)
            {
                lastMafIatDegreesString = invalidString;
                return;
            }
            else
            {
                if (lastMafIatDegreesString != avrMafIatDeg.ToString("0"))
                    lastMafIatDegreesString = avrMafIatDeg.ToString("0");
            }
        }

        /// <summary>
        /// Keeps last5vSupplyValueDouble, the supply average that UpdateFqsVolts checks for its
        /// out-of-band case. There is no displayNa check, so the supply keeps updating while other
        /// readings show invalid text.
        /// </summary>
        private void Update5vSupplyVolts(string payload) // 5V SUPPLY
        {
            if (!ProcessAnalogRawValue(payload, out float _supplyVoltage))
            {
                return;
            }

            // Averaged over blocks of five readings, as the FQS voltage is.
            if (Volts5vSupplyList.Count < 5)
            {
                Volts5vSupplyList.Add(_supplyVoltage);
                return;
            }
            // Reached on the sixth call of a cycle. The five stored readings are averaged and the
            // list is cleared, and this call's own reading is not added.
            last5vSupplyValueDouble = Volts5vSupplyList.Sum() / Volts5vSupplyList.Count;
            Volts5vSupplyList.Clear();
        }


        /// <summary>
        /// Smooths the throttle switch voltage over a rolling window of up to five readings and
        /// maps the average to Idle, Full Load or Off Idle.
        /// </summary>
        private void UpdateThrottleSwitchVolts(string payload) // TPS SW VOLTS
        {
            double avrTpsVolts = 0;

            // Here the voltage double is also reset to 0 along with the two texts.
            if (displayNa)
            {
                lastThrottleSwitchVoltsString = invalidString;
                lastThrottleSwitchStatusString = invalidString;
                lastThrottleSwitchVoltsDouble = 0;
                return;
            }

            if (!ProcessAnalogRawValue(payload, out float voltage))
            {
                return;
            }


            // Calculate an average
            if (idelFullLoadQueue.Count < 5)
            {
                idelFullLoadQueue.Enqueue(voltage);
            }
            else
            {
                idelFullLoadQueue.Enqueue(voltage);
                idelFullLoadQueue.Dequeue();
            }

            // Example: 3.0, 3.2, 3.4, 3.6 and 3.8 average to 3.4.
            avrTpsVolts = idelFullLoadQueue.Sum() / idelFullLoadQueue.Count;

            lastThrottleSwitchVoltsDouble = avrTpsVolts;
            lastThrottleSwitchVoltsString = avrTpsVolts.ToString("0.00");

            // Below 3.3 is Idle, 3.3 up to 4.1 is Full Load, and 4.1 or more is Off Idle. For
            // example, 3.5 gives Full Load.
            if (avrTpsVolts < 3.3)
            {
                lastThrottleSwitchStatusString = "Idle";
                return;
            }

            if (avrTpsVolts >= 3.3 && avrTpsVolts < 4.1)
            {
                lastThrottleSwitchStatusString = "Full Load";
                return;
            }

            if (avrTpsVolts >= 4.1)
            {
                lastThrottleSwitchStatusString = "Off Idle";
                return;
            }
        }

        /// <summary>
        /// Block-averages the altitude switch voltage over bufferCount readings. It shows the
        /// voltage and a status that compares it against a threshold text.
        /// </summary>
        private void UpdateAltitudeSwitchVolts(string payload) // ALT SW VOLT
        {
            double altSwVolt;

            if (displayNa)
            {
                lastAltimeterStatusString = invalidString;
                lastAltimeterVoltsString = invalidString;
                altSwVolt = 0;
                return;
            }

            string unitDescrption = "";
            // The threshold text is "3281" when unitsAltimeterString is "feet" and "1000" for any
            // other value.
            if (unitsAltimeterString == "feet")
            {
                unitDescrption = "3281";
            }
            else
            {
                unitDescrption = "1000";
            }

            if (!ProcessAnalogRawValue(payload, out float altReading))
            {
                return;
            }

            // Average output
            if (altitudeList.Count < bufferCount)
            {
                altitudeList.Add(altReading);
                return;
            }
            else
            {
                altReading = altitudeList.Sum() / altitudeList.Count;
                altitudeList.Clear();
            }

            // Update values
            altSwVolt = altReading;

            // Conditional inputs
            if (altSwVolt < 1)
            {
                lastAltimeterStatusString = "> " + unitDescrption;
            }
            else if (altSwVolt > 4)
            {
                lastAltimeterStatusString = "< " + unitDescrption;
            }
            else if (altSwVolt > 1 && altSwVolt < 4)
            {
                lastAltimeterStatusString = "Coding Plug";
            }

            if (lastAltimeterVoltsString != altSwVolt.ToString("0.00"))
            {
                lastAltimeterVoltsString = altSwVolt.ToString("0.00");
            }

            // The double is written on every completed block, even when the text is unchanged.
            lastAltimeterVoltsDouble = altSwVolt;
        }

        /// <summary>
        /// Smooths the ignition pulse width over a rolling window of five digital readings and
        /// shows it to one decimal.
        /// </summary>
        private void UpdateIgnitionPulseWidth(string payload) // DIS W/L 
        {
            float avrIgnPw = 0.0f;

            if (displayNa)
            {
                lastIgnitionPulseWidthMsString = invalidString;
                return;
            }
            if (!ProcessDigitalRawValue(payload, out float ignPw))
                return;

            // Calculate average
            if (IgnitionPulseWidthQueue.Count < 5)
            {
                IgnitionPulseWidthQueue.Enqueue(ignPw);
            }
            else
            {
                IgnitionPulseWidthQueue.Enqueue(ignPw);
                IgnitionPulseWidthQueue.Dequeue();
            }

            avrIgnPw = IgnitionPulseWidthQueue.Sum() / IgnitionPulseWidthQueue.Count;

            // When the one-decimal text matches the current one, the method returns before the
            // double is updated. lastIgnitionPulseWidthMsDouble therefore moves only when the
            // shown text does.
            if (lastIgnitionPulseWidthMsString == avrIgnPw.ToString("0.0"))
            {
                return;
            }

            lastIgnitionPulseWidthMsString = avrIgnPw.ToString("0.0");
            lastIgnitionPulseWidthMsDouble = avrIgnPw;
        }

        /// <summary>
        /// Takes two advance figures joined by a hyphen, the first for the DME and the second for
        /// the KLR. It derives the retard as their difference and counts knock events, with
        /// KlrPreviousKnockDetectedString carrying the knock state between calls.
        /// </summary>
        private void UpdateIgnitionAdvance(string payload) // IGN ADV
        {
            string dmeValue, klrValue;

            if (displayNa)
            {
                lastDmeIgnitionAdvanceString = invalidString;
                lastKlrIgnitionAdvanceString = invalidString;
                lastKlrIgnitionRetardString = invalidString;
                lastKlrKnockDetectedString = invalidString;
                lastKlrKnockEventCountString = invalidString;
                return;
            }

            // As in UpdateAuxFlexFuel, a negative value adds a part to the split, and the payload
            // is dropped.
            List<string> strings = Regex.Split(payload, "-").ToList<string>();
            if (strings.Count != 2)
            {
                return;
            }
            dmeValue = strings[0];
            klrValue = strings[1];

            try
            {
                // Both doubles are written straight from the payload and are rounded to one
                // decimal below.
                lastDmeIgnitionAdvanceDouble = Convert.ToDouble(dmeValue);
                lastKlrIgnitionAdvanceDouble = Convert.ToDouble(klrValue);
            }
            catch
            {
                return;
            }

            lastDmeIgnitionAdvanceDouble = Math.Round(lastDmeIgnitionAdvanceDouble, 1); // rounding to prevent excess changed events
            lastKlrIgnitionAdvanceDouble = Math.Round(lastKlrIgnitionAdvanceDouble, 1);

            if (lastDmeIgnitionAdvanceString != lastDmeIgnitionAdvanceDouble.ToString("0.0"))
            {
                lastDmeIgnitionAdvanceString = lastDmeIgnitionAdvanceDouble.ToString("0.0");
            }
            if (lastKlrIgnitionAdvanceString != lastKlrIgnitionAdvanceDouble.ToString("0.0"))
            {
                lastKlrIgnitionAdvanceString = lastKlrIgnitionAdvanceDouble.ToString("0.0");
            }

            // Math.Round with no digit count rounds to a whole number, to even on a tie, so the
            // retard always shows as a whole figure such as "3.0". Example: 12.4 and 9.3 give 3.1,
            // which rounds to 3.
            lastKlrIgnitionRetardDouble = Math.Round(lastDmeIgnitionAdvanceDouble - lastKlrIgnitionAdvanceDouble);

            if (lastKlrIgnitionRetardString != lastKlrIgnitionRetardDouble.ToString("0.0"))
            {
                lastKlrIgnitionRetardString = lastKlrIgnitionRetardDouble.ToString("0.0");
            }

            string KlrKnockDetectedString = string.Empty;
            // Knock counts as detected when the rounded retard exceeds 1, which for whole numbers
            // means a retard of 2 or more.
            if (lastKlrIgnitionRetardDouble > 1)
            {
                KlrKnockDetectedString = "Yes";
            }
            else
            {
                KlrKnockDetectedString = "No";
            }

            if (KlrKnockDetectedString == "Yes")
            {
                // Only a change from "No" to "Yes" adds one to the count, so a knock lasting many
                // readings is counted once.
                if (KlrPreviousKnockDetectedString == "No")
                {
                    lastKlrKnockEventCountDouble = lastKlrKnockEventCountDouble += 1;
                    lastKlrKnockEventCountString = lastKlrKnockEventCountDouble.ToString("0");
                }
            }

            // The shown knock text is written only when the state differs from the previous
            // call's. The state is then saved for the next call.
            if (KlrPreviousKnockDetectedString != KlrKnockDetectedString)
            {
                lastKlrKnockDetectedString = KlrKnockDetectedString;
            }

            KlrPreviousKnockDetectedString = KlrKnockDetectedString;
        }

        /// <summary>
        /// Smooths the idle valve time over a rolling window of 15 readings. It colours the text by
        /// matching the rounded average against listed values for the flywheel-derived model, then
        /// converts the time to a percentage.
        /// </summary>
        private void UpdateIdelControlValveMs(string payload) // IDLE/ICV MS and IDLE/ICV %
        {
            double avrIdleMs;

            // With displayNa set, the colour goes back to white and only the percentage text is
            // replaced. The double is untouched.
            if (displayNa)
            {
                iacTextForgroundColor = Brushes.White;
                lastIcvPercentValueString = invalidString;
                return;
            }

            if (!ProcessDigitalRawValue(payload, out float idleMs))
            {
                return;
            }

            if (icvAvrageQueue.Count < 15)
            {
                icvAvrageQueue.Enqueue(idleMs);
            }
            else
            {
                icvAvrageQueue.Enqueue(idleMs);
                icvAvrageQueue.Dequeue();
            }

            // Rounded to hundredths, the step of the target values below.
            avrIdleMs = Math.Round(icvAvrageQueue.Sum() / icvAvrageQueue.Count, 2);

            // The model string comes from UpdateFlywheelToothCount. Any other value, including
            // invalidString, reaches default and leaves the colour as it was.
            switch (lastFlywheelPorscheModelString)
            {
                case "944 Turbo":

                    // The rounded average is compared with each listed value. Otherwise the text
                    // is white.
                    if (avrIdleMs == 3.56 || avrIdleMs == 3.57 || avrIdleMs == 3.58)
                    {
                        iacTextForgroundColor = Brushes.Lime;
                    }
                    else if (avrIdleMs == 3.54 || avrIdleMs == icvCenterMs)
                    {
                        iacTextForgroundColor = Brushes.Green;
                    }
                    else if (avrIdleMs == 3.59 || avrIdleMs == 3.6)
                    {
                        iacTextForgroundColor = Brushes.Green;
                    }
                    else
                    {
                        iacTextForgroundColor = Brushes.White;
                    }
                    break;

                // The three remaining models share the same lists: 3.51 to 3.53 give lime, and
                // 3.49, 3.5, 3.54 or icvCenterMs give green.
                case "944 NA":

                    if (avrIdleMs == 3.51 || avrIdleMs == 3.52 || avrIdleMs == 3.53)
                    {
                        iacTextForgroundColor = Brushes.Lime;
                    }
                    else if (avrIdleMs == 3.5 || avrIdleMs == 3.49)
                    {
                        iacTextForgroundColor = Brushes.Green;
                    }
                    else if (avrIdleMs == 3.54 || avrIdleMs == icvCenterMs)
                    {
                        iacTextForgroundColor = Brushes.Green;
                    }
                    else
                    {
                        iacTextForgroundColor = Brushes.White;
                    }
                    break;

                case "911 3.2L":

                    if (avrIdleMs == 3.51 || avrIdleMs == 3.52 || avrIdleMs == 3.53)
                    {
                        iacTextForgroundColor = Brushes.Lime;
                    }
                    else if (avrIdleMs == 3.5 || avrIdleMs == 3.49)
                    {
                        iacTextForgroundColor = Brushes.Green;
                    }
                    else if (avrIdleMs == 3.54 || avrIdleMs == icvCenterMs)
                    {
                        iacTextForgroundColor = Brushes.Green;
                    }
                    else
                    {
                        iacTextForgroundColor = Brushes.White;
                    }
                    break;

                case "Unknown":

                    if (avrIdleMs == 3.51 || avrIdleMs == 3.52 || avrIdleMs == 3.53)
                    {
                        iacTextForgroundColor = Brushes.Lime;
                    }
                    else if (avrIdleMs == 3.5 || avrIdleMs == 3.49)
                    {
                        iacTextForgroundColor = Brushes.Green;
                    }
                    else if (avrIdleMs == 3.54 || avrIdleMs == icvCenterMs)
                    {
                        iacTextForgroundColor = Brushes.Green;
                    }
                    else
                    {
                        iacTextForgroundColor = Brushes.White;
                    }
                    break;

                default:
                    break;
            }

            // Linear map from the rounded time to a percentage: 2.5 gives 100, 9.7 gives 0, and
            // 3.56 gives about 85.28. No clamp is applied, so times outside 2.5..9.7 go above 100
            // or below 0.
            lastIcvPercentValueDouble = (-13.888888888889 * avrIdleMs) + 134.72222222222;

            // The text is compared at two decimals, but the double above is written on every call.
            if (lastIcvPercentValueString == lastIcvPercentValueDouble.ToString("0.00"))
                return;
            lastIcvPercentValueString = lastIcvPercentValueDouble.ToString("0.00");
        }

        /// <summary>
        /// Block-averages the flywheel mark rpm in groups of five and shows it as a whole number.
        /// </summary>
        private void UpdateFlywheelMarkRpm(string payload) //  TOOTH
        {
            ushort markRpm;

            // Convert.ToUInt16 throws for text that is not a whole number in 0..65535, and the
            // reading is then dropped.
            try
            {
                markRpm = Convert.ToUInt16(payload);
            }
            catch
            {
                return;
            }

            if (FlywheelMarkRpmList.Count < 5)
            {
                FlywheelMarkRpmList.Add(markRpm);
                return;
            }
            else
            {
                // Reached when five readings are stored. This call's reading is replaced by their
                // average, converted back to a ushort.
                markRpm = Convert.ToUInt16(FlywheelMarkRpmList.Sum() / FlywheelMarkRpmList.Count);
                FlywheelMarkRpmList.Clear();
            }

            // The double is kept even with displayNa set; only the text becomes invalidString.
            lastFlywheelMarkRpmValueDouble = markRpm;

            if (displayNa == true)
            {
                lastFlywheelMarkRpmValueString = invalidString;
                return;
            }
            else
            {
                if (lastFlywheelMarkRpmValueString == markRpm.ToString())
                    return;
                lastFlywheelMarkRpmValueString = markRpm.ToString();
            }
        }

        /// <summary>
        /// Smooths engine rpm over a rolling window of five. When the shown text changes, it stores
        /// the average and a needle angle.
        /// </summary>
        private void UpdateEngineRpm(string payload) // RPM
        {
            double avrRpm = 0;
            ushort rpmReading;

            try
            {
                rpmReading = Convert.ToUInt16(payload);
            }
            catch
            {
                return;
            }

            // The queue keeps filling while displayNa is set, so the average is current as soon as
            // display resumes.
            if (engineRpmQueue.Count < 5)
            {
                engineRpmQueue.Enqueue(rpmReading);
            }
            else
            {
                engineRpmQueue.Enqueue(rpmReading);
                engineRpmQueue.Dequeue();
            }

            avrRpm = engineRpmQueue.Sum() / engineRpmQueue.Count;

            if (displayNa)
            {
                lastRpmValueString = invalidString;
                return;
            }
            else
            {
                if (lastRpmValueString == avrRpm.ToString("0"))
                {
                    return;
                }
                lastRpmValueString = avrRpm.ToString("0");
                lastRpmValueDouble = avrRpm;
                // The angle line passes zero near 4000 rpm: 0.0361767 * 4000 - 144.707 is about
                // 0.0. 0 rpm gives -144.7 and 8000 gives about 144.7, with no clamp.
                lastRpmGuageAngle = (0.0361767 * avrRpm) - 144.707;
            }
        }

        /// <summary>
        /// Shows the injection pulse width without averaging. The parsed reading is stored as a
        /// double, as full-precision text, and as one-decimal text.
        /// </summary>
        private void UpdateInjectionPulseWidth(string payload) // FI  PW
        {
            double avrInjPW;

            if (!ProcessDigitalRawValue(payload, out float injPW))
                return;

            if (!displayNa)
            {
                lastInjPulseValueDouble = injPW;
                lastInjPulseValueString = injPW.ToString();
            }

            // avrInjPW is simply the current reading; no buffer is kept here.
            avrInjPW = injPW;

            if (displayNa == true)
            {
                lastInjectionPulseWidthMs = invalidString;
                return;
            }

            else
            {
                if (lastInjectionPulseWidthMs == avrInjPW.ToString("0.0"))
                {
                    return;
                }

                lastInjectionPulseWidthMs = avrInjPW.ToString("0.0");
            }
        }

        /// <summary>
        /// Stores the reference tooth error count and picks the colours and text of its display
        /// from the signal flags set by UpdateFlywheelSignalStatus.
        /// </summary>
        private void UpdateFlywheelRpmErrorCount(string payload) // TOOTH
        {

            if (!ProcessDigitalRawValue(payload, out float _rpmTeethErrorCount))
                return;

            lastFlywheelRpmErrorCountDouble = _rpmTeethErrorCount;
            // For the "911 3.2L Carrera" vehicle model, the count is forced to 0 before any colour
            // is chosen.
            if (vehicalModel == "911 3.2L Carrera")
                lastFlywheelRpmErrorCountDouble = 0;

            if (displayNa)
            {
                flywheelRpmErrorCountBackground = Brushes.Black;
                flywheelRpmErrorCountForeground = Brushes.White;
                lastFlywheelRpmErrorCountString = invalidString;
                return;
            }

            // error counter 
            if (noReferenceSignal)
            {
                // A missing reference signal takes precedence over a swapped one. In this case
                // only the background is set, so the foreground keeps its previous brush.
                if (flywheelRpmErrorCountBackground != Brushes.Red)
                    flywheelRpmErrorCountBackground = Brushes.Red;
                lastFlywheelRpmErrorCountString = "No Signal";
                return;
            }
            else if (referenceSwapped)
            {
                if (flywheelRpmErrorCountBackground != Brushes.Red)
                {
                    flywheelRpmErrorCountBackground = Brushes.Red;
                    flywheelRpmErrorCountForeground = Brushes.White;
                }
                lastFlywheelRpmErrorCountString = "Swapped";
                return;
            }
            else
            {
                // Zero errors show as normal colours and any non-zero count as yellow. While data
                // logging is recording, the background goes back to the recording colour.
                if (lastFlywheelRpmErrorCountDouble == 0)
                {
                    if (dataLoggingRecording)
                    {
                        // BrushConverter turns the dataLoggingBackgroundRecording text into a
                        // brush, which becomes the background for a zero count while recording.
                        if (flywheelRpmErrorCountBackground != (SolidColorBrush)new BrushConverter().ConvertFromString(dataLoggingBackgroundRecording))
                        {
                            flywheelRpmErrorCountBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(dataLoggingBackgroundRecording);
                            flywheelRpmErrorCountForeground = Brushes.White;
                        }
                    }
                    else
                    {
                        if (flywheelRpmErrorCountBackground != Brushes.Black)
                        {
                            flywheelRpmErrorCountBackground = Brushes.Black;
                            flywheelRpmErrorCountForeground = Brushes.White;
                        }
                    }
                }
                else
                {
                    if (flywheelRpmErrorCountBackground != Brushes.Yellow)
                    {
                        flywheelRpmErrorCountBackground = Brushes.Yellow;
                        // A non-zero count shows black text on yellow.
                        flywheelRpmErrorCountForeground = Brushes.Black;
                    }
                }

                // The text is the count through ToString and is rewritten only when it differs.
                if (lastFlywheelRpmErrorCountString == lastFlywheelRpmErrorCountDouble.ToString())
                    return;
                lastFlywheelRpmErrorCountString = lastFlywheelRpmErrorCountDouble.ToString();
            }
        }

        /// <summary>
        /// Follows the same scheme for the mark tooth error count, using the noMarkSignal and
        /// markSwapped flags. Both red cases here also set a white foreground.
        /// </summary>
        private void UpdateFlywheelMarkErrorCount(string payload) // MARK ERRORS
        {
            if (!ProcessDigitalRawValue(payload, out float _flywheelMarkErrorCount))
            {
                return;
            }

            lastFlywheelMarkErrorCountDouble = _flywheelMarkErrorCount;

            if (displayNa)
            {
                flywheelMarkErrorCountBackground = Brushes.Black;
                flywheelMarkErrorCountForeground = Brushes.White;
                lastFlywheelMarkErrorCountString = invalidString;
                return;
            }

            if (noMarkSignal)
            {
                if (flywheelMarkErrorCountBackground != Brushes.Red)
                {
                    flywheelMarkErrorCountBackground = Brushes.Red;
                    flywheelMarkErrorCountForeground = Brushes.White;
                }
                lastFlywheelMarkErrorCountString = "No Signal";
                return;
            }
            else if (markSwapped)
            {
                if (flywheelMarkErrorCountBackground != Brushes.Red)
                {
                    flywheelMarkErrorCountBackground = Brushes.Red;
                    flywheelMarkErrorCountForeground = Brushes.White;
                }
                lastFlywheelMarkErrorCountString = "Swapped";
                return;
            }
            else
            {
                if (lastFlywheelMarkErrorCountDouble == 0)
                {
                    if (flywheelMarkErrorCountBackground != Brushes.Black)
                    {
                        flywheelMarkErrorCountBackground = Brushes.Black;
                        flywheelMarkErrorCountForeground = Brushes.White;
                    }
                }
                else
                {
                    if (flywheelMarkErrorCountBackground != Brushes.Yellow)
                    {
                        flywheelMarkErrorCountBackground = Brushes.Yellow;
                        flywheelMarkErrorCountForeground = Brushes.Black;
                    }
                }
            }
            // For the "911 3.2L Carrera" model the shown count is 0. This is applied after the
            // colour choice above.
            if (vehicalModel == "911 3.2L Carrera")
                lastFlywheelMarkErrorCountDouble = 0;
            if (lastFlywheelMarkErrorCountString == lastFlywheelMarkErrorCountDouble.ToString())
                return;
            lastFlywheelMarkErrorCountString = lastFlywheelMarkErrorCountDouble.ToString();
        }

        /// <summary>
        /// Stores the total flywheel tooth count and optionally logs it. It then derives
        /// lastFlywheelPorscheModelString, which UpdateIdelControlValveMs uses to pick its colour
        /// lists.
        /// </summary>
        private void UpdateFlywheelToothCount(string payload) // TOOTH TOTAL
        {
            if (!ProcessDigitalRawValue(payload, out float _totalTeeth))
            {
                return;
            }

            lastFlywheelToothCountDouble = _totalTeeth;

            // Logging is controlled by the flywheelLoggingEnabled application setting and happens
            // even while displayNa is set.
            if (PriraVex_Application.Properties.Settings.Default.flywheelLoggingEnabled)
            {
                log.Info(lastFlywheelToothCountDouble.ToString());
            }
            // With displayNa set, the model becomes invalidString, which matches no case in the
            // idle valve switch.
            if (displayNa)
            {
                lastFlywheelToothCountString = invalidString;
                lastFlywheelPorscheModelString = invalidString;
                return;
            }
            // The model is re-derived only when the count text changes.
            if (lastFlywheelToothCountString == lastFlywheelToothCountDouble.ToString())
                return;
            else
            { // change flywheel model type logic
                lastFlywheelToothCountString = lastFlywheelToothCountDouble.ToString();

                // Exact counts map to models: 130 to "944 NA", 132 to "944 Turbo", 129 to "911
                // 3.2L", and anything else to "Unknown".
                if (lastFlywheelToothCountDouble == 130)
                {
                    lastFlywheelPorscheModelString = "944 NA";
                }
                else if (lastFlywheelToothCountDouble == 132)
                {
                    lastFlywheelPorscheModelString = "944 Turbo";
                }
                else if (lastFlywheelToothCountDouble == 129)
                {
                    lastFlywheelPorscheModelString = "911 3.2L";
                }
                else
                {
                    lastFlywheelPorscheModelString = "Unknown";
                }
            }
        }

        /// <summary>
        /// Reads four flag characters: position 0 is the missing mark signal, 1 the missing
        /// reference signal, 2 the swapped mark, and 3 the swapped reference. A payload not exactly
        /// four long is ignored, and a character other than '0' or '1' leaves its flag unchanged.
        /// </summary>
        private void UpdateFlywheelSignalStatus(string payload) // SIGNALS
        {
            if (payload.Length != 4)
                return;

            // mark signals
            if (payload[0] == '0')
            {
                noMarkSignal = false;
            }
            else if (payload[0] == '1')
            {
                noMarkSignal = true;
            }
            // ref signals
            if (payload[1] == '0')
            {
                noReferenceSignal = false;
            }
            else if (payload[1] == '1')
            {
                noReferenceSignal = true;
            }
            // mark cam
            if (payload[2] == '0')
            {
                markSwapped = false;
            }
            else if (payload[2] == '1')
            {
                markSwapped = true;
            }
            // ref cam
            if (payload[3] == '0')
            {
                referenceSwapped = false;
            }
            else if (payload[3] == '1')
            {
                referenceSwapped = true;
            }
        }

        /// <summary>
        /// Stores the mark increment as given and shows it as a whole number, with no averaging.
        /// </summary>
        private void UpdateFlywheelMarkIncrement(string payload) // INCREMENTAL
        {
            if (!ProcessDigitalRawValue(payload, out float _incrementalMode))
                return;

            lastFlywheelMarkIncrementDouble = _incrementalMode;

            if (displayNa == true)
            {
                lastFlywheelMarkIncrementString = invalidString;
                return;
            }
            else
            {
                lastFlywheelMarkIncrementString = lastFlywheelMarkIncrementDouble.ToString("0");
            }
        }

        /// <summary>
        /// Handles the rpm increment the same way as the mark increment.
        /// </summary>
        private void UpdateFlywheelRpmIncrement(string payload) // INCREMENTAL
        {
            if (!ProcessDigitalRawValue(payload, out float _incrementalResult))
                return;

            lastFlywheelRpmIncrementDouble = _incrementalResult;


            if (displayNa == true)
            {
                lastFlywheelRpmIncrementString = invalidString;
                return;
            }
            else
            {
                lastFlywheelRpmIncrementString = lastFlywheelRpmIncrementDouble.ToString("0");
            }
        }

        /// <summary>
        /// Shows the narrowband O2 state from a digital code. Readings are counted in blocks of
        /// bufferCount, but the status comes from the single reading that completes the block, not
        /// from an average.
        /// </summary>
        private void UpdateNbo2Digital(string payload) // RL
        {
            ushort avrDigNbo2;
            try
            {
                avrDigNbo2 = Convert.ToUInt16(payload);
            }
            catch
            {
                return;
            }

            if (nbo2DigitalList.Count < bufferCount)
            {
                nbo2DigitalList.Add(avrDigNbo2);
                return;
            }
            else
            {
                nbo2DigitalList.Clear();
            }

            // Code 0 is Rich and 3 is Lean, and each records itself in lastNbo2Read. Code 1 shows
            // Lean when the last recorded code was 0 and Rich otherwise. Any other code leaves the
            // status unchanged.
            switch (avrDigNbo2)
            {
                case 0:
                    lastNbo2DigitalStatusString = "Rich";
                    nbo2DigitalForeground = Brushes.Orange;
                    lastNbo2Read = 0;
                    break;

                case 1:

                    if (lastNbo2Read == 0)
                    {
                        lastNbo2DigitalStatusString = "Lean";
                        nbo2DigitalForeground = Brushes.Yellow;
                    }
                    else
                    {
                        lastNbo2DigitalStatusString = "Rich";
                        nbo2DigitalForeground = Brushes.Orange;
                    }

                    break;

                case 3:
                    lastNbo2DigitalStatusString = "Lean";
                    nbo2DigitalForeground = Brushes.Yellow;
                    lastNbo2Read = 3;
                    break;
            }

            // The displayNa check comes after the switch, so lastNbo2Read still tracks the codes
            // while the text shows invalidString.
            if (displayNa)
            {
                lastNbo2DigitalStatusString = invalidString;
                nbo2DigitalForeground = Brushes.White;
                return;
            }
        }

        /// <summary>
        /// Shows the fuel pump relay state. Like UpdateNbo2Digital, it counts payloads in blocks of
        /// bufferCount and uses only the payload of the call that completes a block.
        /// </summary>
        private void UpdateFuelPumpStatus(string payload) // FUEL PUMP LOCKED
        {
            string relayState;

            if (displayNa)
            {
                lastFuelPumpStatusString = invalidString;
                return;
            }

            if (fuelPumpStatusList.Count < bufferCount)
            {
                fuelPumpStatusList.Add(payload);
                return;
            }
            else
            {
                fuelPumpStatusList.Clear();
            }

            // Only the exact, case-sensitive texts "ON" and "OFF" are kept; anything else shows
            // "U/K".
            if (payload == "ON")
            {
                relayState = "ON";
            }
            else if (payload == "OFF")
            {
                relayState = "OFF";
            }
            else
            {
                relayState = "U/K";
            }

            if (lastFuelPumpStatusString == relayState)
                return;
            lastFuelPumpStatusString = relayState;
        }
    }

    #endregion
}
