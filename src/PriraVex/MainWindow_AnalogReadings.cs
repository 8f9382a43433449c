/*
 * Turns sensor readings that arrive as text into smoothed display values. Each Update method
 * parses its payload, pushes the number into its own fixed-length queue and averages that window.
 * Several then convert the average into pressure, air/fuel ratio, lambda, flow or a gauge angle
 * before storing it in MainWindow fields. The shared displayNa flag gates most readers: when it is
 * set they write a placeholder string and keep no sample. UpdateDmeSupplyVoltage is the one method
 * here that sets or clears that flag, using the averaged supply voltage. UpdateBapVolts stores the
 * barometric pressure that UpdateManafoldPressureVolts subtracts to get relative manifold
 * pressure, so the relative figure follows the latest barometric call.
 */
using PriraVex_Application.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace PriraVex
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Keeps a 40-sample moving average of an analog voltage. Readings rejected by
        /// ProcessAnalogRawValue, either unparsable or above 5.2, are dropped without touching any
        /// field. The double is refreshed only together with its "0.00" string, so it keeps its old
        /// value while the rounded text stays the same.
        /// </summary>
        private void UpdateMafAfmIatEmulatedVolts(string payload)
        {
            float numericValue = 0f;

            if (!displayNa)
            {
                if (!ProcessAnalogRawValue(payload, out var value))
                {
                    return;
                }

                // Window logic shared by every reader here: below the limit the queue just grows,
                // and once full each new sample is added and the oldest removed. The queue
                // therefore never holds more than 40 values, and the average below never divides
                // by zero because a sample was just added.
                if (UpdateMafAfmIatEmulatedVoltsQueue.Count < 40)
                {
                    UpdateMafAfmIatEmulatedVoltsQueue.Enqueue(value);
                }
                else
                {
                    UpdateMafAfmIatEmulatedVoltsQueue.Enqueue(value);
                    UpdateMafAfmIatEmulatedVoltsQueue.Dequeue();
                }
                // A float sum divided by the int count gives a float mean, e.g. 2.0, 2.2 and 2.4
                // average to 2.2.
                numericValue = UpdateMafAfmIatEmulatedVoltsQueue.Sum() / UpdateMafAfmIatEmulatedVoltsQueue.Count;
            }
            else
            {
                // With the display disabled only the string changes and the queue keeps its
                // samples, so averaging resumes from the old window once displayNa clears.
                lastMafAfmIatEmulatedVoltsString = invalidString;
                return;
            }

            // Comparing the formatted text skips the writes when the rounded value is unchanged.
            // Because this string also holds the placeholder, the first reading after displayNa
            // clears is always written.
            if (lastMafAfmIatEmulatedVoltsString == numericValue.ToString("0.00")) { return; }
            lastMafAfmIatEmulatedVoltsString = numericValue.ToString("0.00");
            lastMafAfmIatEmulatedVoltsDouble = numericValue;
        }

        /// <summary>
        /// Same pattern with a two-sample window, so the shown figure is the mean of the current
        /// and previous reading. The payload is parsed directly with no upper limit, and only the
        /// "0.000" string is kept.
        /// </summary>
        private void UpdateMafAfDensityAtAdcGs(string payload)
        {
            float numericValue = 0f;

            if (!displayNa)
            {
                try
                {
                    numericValue = (float)Convert.ToDouble(payload);
                }
                catch
                {
                    return;
                }

                if (UpdateMafAfDensityAtAdcGsQueue.Count < 2)
                {
                    UpdateMafAfDensityAtAdcGsQueue.Enqueue(numericValue);
                }
                else
                {
                    UpdateMafAfDensityAtAdcGsQueue.Enqueue(numericValue);
                    UpdateMafAfDensityAtAdcGsQueue.Dequeue();
                }
                numericValue = UpdateMafAfDensityAtAdcGsQueue.Sum() / UpdateMafAfDensityAtAdcGsQueue.Count;
            }
            else
            {
                lastMafAfDensityGsString = invalidString;
                return;
            }

            if (lastMafAfDensityGsString == numericValue.ToString("0.000")) { return; }
            lastMafAfDensityGsString = numericValue.ToString("0.000");
        }

        /// <summary>
        /// 40-sample moving average of a parsed reading with no range check, stored only as a
        /// "0.000" string.
        /// </summary>
        private void UpdateMafAfVolts(string payload)
        {
            float numericValue = 0f;

            if (!displayNa)
            {
                try
                {
                    numericValue = (float)Convert.ToDouble(payload);
                }
                catch
                {
                    return;
                }

                if (UpdateMafAfVoltsQueue.Count < 40)
                {
                    UpdateMafAfVoltsQueue.Enqueue(numericValue);
                }
                else
                {
                    UpdateMafAfVoltsQueue.Enqueue(numericValue);
                    UpdateMafAfVoltsQueue.Dequeue();
                }
                numericValue = UpdateMafAfVoltsQueue.Sum() / UpdateMafAfVoltsQueue.Count;
            }
            else
            {
                lastMafAfVoltsString = invalidString;
                return;
            }

            if (lastMafAfVoltsString == numericValue.ToString("0.000")) { return; }
            lastMafAfVoltsString = numericValue.ToString("0.000");
        }

        /// <summary>
        /// 10-sample average shown to three decimals; any parsable value, however large, enters the
        /// window.
        /// </summary>
        private void UpdateMafIatDegreesC(string payload)
        {
            float numericValue = 0f;

            if (!displayNa)
            {
                try
                {
                    numericValue = (float)Convert.ToDouble(payload);
                }
                catch
                {
                    return;
                }

                if (UpdateMafIatDegreesCQueue.Count < 10)
                {
                    UpdateMafIatDegreesCQueue.Enqueue(numericValue);
                }
                else
                {
                    UpdateMafIatDegreesCQueue.Enqueue(numericValue);
                    UpdateMafIatDegreesCQueue.Dequeue();
                }
                numericValue = UpdateMafIatDegreesCQueue.Sum() / UpdateMafIatDegreesCQueue.Count;
            }
            else
            {
                lastMafIatDegreesString = invalidString;
                return;
            }

            if (lastMafIatDegreesString == numericValue.ToString("0.000")) { return; }
            lastMafIatDegreesString = numericValue.ToString("0.000");
        }

        /// <summary>
        /// Same as UpdateMafIatDegreesC with its own 10-sample queue; no 5.2 limit is applied here.
        /// </summary>
        private void UpdateMafIatVolts(string payload)
        {
            float numericValue = 0f;

            if (!displayNa)
            {
                try
                {
                    numericValue = (float)Convert.ToDouble(payload);
                }
                catch
                {
                    return;
                }

                if (UpdateMafIatVoltsQueue.Count < 10)
                {
                    UpdateMafIatVoltsQueue.Enqueue(numericValue);
                }
                else
                {
                    UpdateMafIatVoltsQueue.Enqueue(numericValue);
                    UpdateMafIatVoltsQueue.Dequeue();
                }
                numericValue = UpdateMafIatVoltsQueue.Sum() / UpdateMafIatVoltsQueue.Count;
            }
            else
            {
                lastMafIatVoltsString = invalidString;
                return;
            }

            if (lastMafIatVoltsString == numericValue.ToString("0.000")) { return; }
            lastMafIatVoltsString = numericValue.ToString("0.000");
        }

        /// <summary>
        /// 40-sample average of a parsed reading, stored only as a "0.000" string; any parsable
        /// value is accepted.
        /// </summary>
        private void UpdateAfmAfEmulatedCfm(string payload)
        {
            float numericValue = 0f;

            if (!displayNa)
            {
                try
                {
                    numericValue = (float)Convert.ToDouble(payload);
                }
                catch
                {
                    return;
                }

                if (UpdateAfmAfEmulatedCfmQueue.Count < 40)
                {
                    UpdateAfmAfEmulatedCfmQueue.Enqueue(numericValue);
                }
                else
                {
                    UpdateAfmAfEmulatedCfmQueue.Enqueue(numericValue);
                    UpdateAfmAfEmulatedCfmQueue.Dequeue();
                }
                numericValue = UpdateAfmAfEmulatedCfmQueue.Sum() / UpdateAfmAfEmulatedCfmQueue.Count;
            }
            else
            {
                lastAfmAfEmulatedCfmString = invalidString;
                return;
            }

            if (lastAfmAfEmulatedCfmString == numericValue.ToString("0.000")) { return; }
            lastAfmAfEmulatedCfmString = numericValue.ToString("0.000");
        }

        /// <summary>
        /// 40-sample average of a parsed reading, stored only as a "0.000" string, with no range
        /// check.
        /// </summary>
        private void UpdateAfmIatEmulatedCelcius(string payload)
        {
            float numericValue = 0f;

            if (!displayNa)
            {
                try
                {
                    numericValue = (float)Convert.ToDouble(payload);
                }
                catch
                {
                    return;
                }

                if (AfmIatEmulatedCelciusQueue.Count < 40)
                {
                    AfmIatEmulatedCelciusQueue.Enqueue(numericValue);
                }
                else
                {
                    AfmIatEmulatedCelciusQueue.Enqueue(numericValue);
                    AfmIatEmulatedCelciusQueue.Dequeue();
                }
                numericValue = AfmIatEmulatedCelciusQueue.Sum() / AfmIatEmulatedCelciusQueue.Count;
            }
            else
            {
                lastAfmIatEmulatedCelciusString = invalidString;
                return;
            }

            if (lastAfmIatEmulatedCelciusString == numericValue.ToString("0.000")) { return; }
            lastAfmIatEmulatedCelciusString = numericValue.ToString("0.000");
        }

        /// <summary>
        /// Averages over 200 samples, the longest window here, converts the mean to kilopascals
        /// with a linear map, then to the unit in bapPressureUnits. Example: a 3.5 average gives
        /// 18.75 * 3.5 + 30.625 = 96.25 kPa, shown as "13.96" in PSI, "0.96" in BAR or "96250" in
        /// Pa.
        /// </summary>
        private void UpdateBapVolts(string payload)
        {
            double number = 0d;
            string units = String.Empty;
            float numericValue = 0f;

            if (!displayNa)
            {
                try
                {
                    numericValue = (float)Convert.ToDouble(payload);
                }
                catch
                {
                    return;
                }

                if (BapVoltsQueue.Count < 200)
                {
                    BapVoltsQueue.Enqueue(numericValue);
                }
                else
                {
                    BapVoltsQueue.Enqueue(numericValue);
                    BapVoltsQueue.Dequeue();
                }
                numericValue = BapVoltsQueue.Sum() / BapVoltsQueue.Count;
            }
            else
            {
                lastBapString = invalidString;
                return;
            }

            double convertedValue = Convert.ToDouble(numericValue);

            // Written on every call, even when the shown text does not change;
            // UpdateManafoldPressureVolts reads this field to compute relative pressure.
            lastBarometricPressureKpaDouble = 18.75 * convertedValue + 30.625; // volts > kpa

            // A unit value not matched below leaves number at 0 and units empty.
            switch (bapPressureUnits)
            {
                case PressureUnits.PSI:
                    // 6.895 kPa per psi.
                    number = lastBarometricPressureKpaDouble / 6.895;
                    units = "0.00";
                    break;
                case PressureUnits.BAR:
                    number = (lastBarometricPressureKpaDouble / 100);
                    units = "0.00";
                    break;
                case PressureUnits.Pa:
                    number = lastBarometricPressureKpaDouble * 1000;
                    units = "0";
                    break;
            }

            // lastBarometricPressureDouble changes only together with the string and holds the
            // display unit, unlike the kilopascal field above.
            if (lastBapString == number.ToString(units)) { return; }
            lastBapString = number.ToString(units);
            lastBarometricPressureDouble = number;
        }

        private bool ProcessAnalogRawValue(string payload, out float value)
        {
            value = 0f;
            double numericValue;
            try
            {
                numericValue = Convert.ToDouble(payload);
            }
            catch
            {
                return false;
            }
            const double vref = 5.2;
            // Example: "5.19" passes and "5.21" is rejected; exactly 5.2 passes because the test
            // is strictly greater.
            if (numericValue > vref)
            {
                return false;
            }
            value = (float)numericValue;
            return true;
        }

        /// <summary>
        /// Parses without any range check, so unlike ProcessAnalogRawValue it accepts values far
        /// above 5.2.
        /// </summary>
        private bool ProcessEctScaledValue(string payload, out float value)
        {
            value = 0f;
            double numericValue;
            try
            {
                numericValue = Convert.ToDouble(payload);
            }
            catch
            {
                return false;
            }
            value = (float)numericValue;
            return true;
        }

        /// <summary>
        /// Same parse-only logic as ProcessEctScaledValue: true with the parsed value, or false
        /// with 0.
        /// </summary>
        private bool ProcessDigitalRawValue(string payload, out float value)
        {
            value = 0f;
            double numericValue;
            try
            {
                numericValue = Convert.ToDouble(payload);
            }
            catch
            {
                return false;
            }
            value = (float)numericValue;
            return true;
        }

        /// <summary>
        /// Returns true when every element equals the first. An empty list returns true because the
        /// loop never runs and values[0] is never read. The comparison is exact float equality, so
        /// 1.0 and 1.01 count as different, and a null list throws.
        /// </summary>
        private bool AllListElementsAreSame(List<float> values)
        {
            foreach (float element in values)
            {
                if (element != values[0])
                {
                    return false;
                }
            }
            return true;
        }

        // Populate MafList Values
        private void UpdateMafGetTableElement(string payload)
        {
            // The payload has the form "index-value", e.g. "12-0.85" stores 0.85 at
            // mafOrginalCalibrationTableList[12]. A payload with no dash fails at list[1] inside
            // the try and is dropped, as is one whose parts do not parse.
            int element = 0;
            double value = 0.0;

            List<string> list = payload.Split('-').ToList();

            try
            {
                element = Convert.ToInt32(list[0]);
            }
            catch
            {
                return;
            }
            try
            {
                value = Convert.ToDouble(list[1]);
            }
            catch
            {
                return;
            }

            // Indexes above 149 are clamped to 149, so "200-1.0" overwrites entry 149.
            if (element > 149)
            {
                element = 149;
            }
            mafOrginalCalibrationTableList[element] = value;
        }

        private void UpdateMafSetTableElement(string payload)
        {
            // Parses the same "index-value" form as UpdateMafGetTableElement but writes the
            // current tuning table. It then copies the stored entry into mafCurrentVoltageDouble,
            // so that field reflects the element set most recently.
            int element = 0;
            double value = 0.0;

            List<string> list = payload.Split('-').ToList();

            try
            {
                element = Convert.ToInt32(list[0]);
            }
            catch
            {
                return;
            }
            try
            {
                value = Convert.ToDouble(list[1]);
            }
            catch
            {
                return;
            }

            if (element > 149)
            {
                element = 149;
            }

            mafCurrentTuningTableList[element] = value;
            mafCurrentVoltageDouble = mafCurrentTuningTableList[element];
        }

        /// <summary>
        /// 40-sample average of an analog voltage limited by ProcessAnalogRawValue; the double and
        /// the "0.00" string change together, only when the rounded text differs.
        /// </summary>
        private void UpdateMafIatAuxVolts(string payload)
        {
            float numericValue = 0f;

            if (!displayNa)
            {
                if (!ProcessAnalogRawValue(payload, out var value))
                {
                    return;
                }
                if (mafIatAuxVoltsAvrageQueue.Count < 40)
                {
                    mafIatAuxVoltsAvrageQueue.Enqueue(value);
                }
                else
                {
                    mafIatAuxVoltsAvrageQueue.Enqueue(value);
                    mafIatAuxVoltsAvrageQueue.Dequeue();
                }
                numericValue = mafIatAuxVoltsAvrageQueue.Sum() / mafIatAuxVoltsAvrageQueue.Count;
            }
            else
            {
                lastMafIatAuxVoltsString = invalidString;
                return;
            }

            if (lastMafIatAuxVoltsString == numericValue.ToString("0.00")) { return; }
            lastMafIatAuxVoltsString = numericValue.ToString("0.00");
            lastMafIatAuxVoltsDouble = numericValue;
        }

        /// <summary>
        /// The double is recomputed from the 40-sample window on every call, even when the rounded
        /// string stays the same, so it always carries the full-precision average.
        /// </summary>
        private void UpdateAfsAirflowVolts(string payload)
        {
            if (!displayNa)
            {
                if (!ProcessAnalogRawValue(payload, out var value))
                {
                    return;
                }
                if (afsAirflowAvrageQueue.Count < 40)
                {
                    afsAirflowAvrageQueue.Enqueue(value);
                }
                else
                {
                    afsAirflowAvrageQueue.Enqueue(value);
                    afsAirflowAvrageQueue.Dequeue();
                }

                lastAfsAirflowVoltsDouble = afsAirflowAvrageQueue.Sum() / afsAirflowAvrageQueue.Count;
            }
            else
            {
                lastAfsAirflowVoltsString = invalidString;
                return;
            }

            if (lastAfsAirflowVoltsString == lastAfsAirflowVoltsDouble.ToString("0.00")) { return; }
            lastAfsAirflowVoltsString = lastAfsAirflowVoltsDouble.ToString("0.00");
        }

        // Display Mass AirFlow
        private void UpdateAfsAirflowVolume_Cfm(string payload)
        {
            // Only the "944 NA" and "944 Turbo" model strings produce a flow figure. Every other
            // model, "911 3.2L" included, shows notAvailableString, and its payload is neither
            // parsed nor queued.
            float numericValue = 0f;
            string units = String.Empty;
            if (displayNa)
            {
                lastAirFlowVolumeString = invalidString;
                return;
            }

            switch (lastFlywheelPorscheModelString)
            {
                case "944 NA":
                case "944 Turbo":
                    try
                    {
                        numericValue = (float)Convert.ToDouble(payload);
                    }
                    catch
                    {
                        return;
                    }

                    if (UpdateAfsAirflowVolumeQueue.Count < 40)
                    {
                        UpdateAfsAirflowVolumeQueue.Enqueue(numericValue);
                    }
                    else
                    {
                        UpdateAfsAirflowVolumeQueue.Enqueue(numericValue);
                        UpdateAfsAirflowVolumeQueue.Dequeue();
                    }
                    // 40-sample mean of the parsed flow, still in cubic feet per minute before any
                    // unit conversion.
                    numericValue = UpdateAfsAirflowVolumeQueue.Sum() / UpdateAfsAirflowVolumeQueue.Count;

                    // Cfm to Cmin multiplier 0.028316846
                    switch (airflowVolumeUnits)
                    {
                        // Example: a 100 CFM average becomes 2.832 and shows as "2.832".
                        case VolumeUnits.m3min:
                            numericValue *= 0.028316846f;
                            units = "0.000";
                            break;
                        case VolumeUnits.CFM:
                            units = "0.00";
                            lastAirFlowVolumeDouble = numericValue;
                            break;
                        // An unmatched unit sets unitsCfmIsChecked and leaves units empty, so the
                        // value is shown unconverted with the default number format.
                        default:
                            unitsCfmIsChecked = true;
                            break;
                    }

                    // Assigned for every unit, so it holds the converted value; the CFM case's own
                    // assignment stores the same number.
                    lastAirFlowVolumeDouble = numericValue;

                    if (lastAirFlowVolumeString == numericValue.ToString(units))
                    {
                        return;
                    }
                    else
                    {
                        lastAirFlowVolumeString = numericValue.ToString(units);
                    }
                    break;
                // The placeholder is written once, and later calls return early while it is
                // already set.
                case "911 3.2L":
                    if (lastAirFlowVolumeString == notAvailableString)
                    {
                        return;
                    }
                    else
                    {
                        lastAirFlowVolumeString = notAvailableString;
                    }
                    break;
                default:
                    if (lastAirFlowVolumeString == notAvailableString)
                    {
                        return;
                    }
                    else
                    {
                        lastAirFlowVolumeString = notAvailableString;
                    }
                    break;
            }
        }

        // Display Mass AirFlow
        private void UpdateAirflowDensity_Gs(string payload)
        {
            // Mirrors UpdateAfsAirflowVolume_Cfm for mass flow: only the 944 model strings parse
            // the payload and average it over 40 samples in grams per second.
            float numericValue = 0f;
            float mgs = 0f;
            string density = String.Empty;

            if (displayNa)
            {
                lastAirFlowDensityString = invalidString;
                return;
            }
            switch (lastFlywheelPorscheModelString)
            {
                case "944 NA":
                case "944 Turbo":
                    try
                    {
                        mgs = (float)Convert.ToDouble(payload);
                    }
                    catch
                    {
                        return;
                    }

                    if (mafAirflowGsAvrageQueue.Count < 40)
                    {
                        mafAirflowGsAvrageQueue.Enqueue(mgs);
                    }
                    else
                    {
                        mafAirflowGsAvrageQueue.Enqueue(mgs);
                        mafAirflowGsAvrageQueue.Dequeue();
                    }
                    numericValue = mafAirflowGsAvrageQueue.Sum() / mafAirflowGsAvrageQueue.Count;

                    // Any other unit value leaves density empty, so the g/s mean is shown with the
                    // default format.
                    switch (airflowDensityUnits)
                    {
                        case DensityUnits.gs:
                            density = "0.0";
                            break;
                        case DensityUnits.lbMin:
                            // 0.00220462 pounds per gram, 60 seconds per minute, so 50 g/s shows
                            // as "6.614".
                            numericValue *= 0.00220462f * 60;
                            density = "0.000";
                            break;
                    }

                    // Stored in the display unit, so the meaning of this double follows
                    // airflowDensityUnits.
                    lastAirFlowDensityDouble = numericValue;

                    if (lastAirFlowDensityString == numericValue.ToString(density))
                    {
                        return;
                    }
                    else
                    {
                        lastAirFlowDensityString = numericValue.ToString(density);
                    }
                    break;
                case "911 3.2L":
                    if (lastAirFlowDensityString == notAvailableString)
                    {
                        return;
                    }
                    else
                    {
                        lastAirFlowDensityString = notAvailableString;
                    }
                    break;
                default:
                    if (lastAirFlowDensityString == notAvailableString)
                    {
                        return;
                    }
                    else
                    {
                        lastAirFlowDensityString = notAvailableString;
                    }
                    break;
            }

        }

        // Update lastIatVoltsString
        private void UpdateIatVolts(string payload)
        {
            // 10-sample average of an analog voltage limited by ProcessAnalogRawValue;
            // lastAirTempVoltsDouble changes only with its "0.000" string.
            float numericValue = 0f;

            if (displayNa)
            {
                lastIatVoltsString = invalidString;
                return;
            }

            if (!ProcessAnalogRawValue(payload, out var value))
                return;

            if (UpdateIatVoltsQueue.Count < 10)
            {
                UpdateIatVoltsQueue.Enqueue(value);
            }
            else
            {
                UpdateIatVoltsQueue.Enqueue(value);
                UpdateIatVoltsQueue.Dequeue();
            }

            numericValue = UpdateIatVoltsQueue.Sum() / UpdateIatVoltsQueue.Count;

            if (lastIatVoltsString == numericValue.ToString("0.000")) { return; }
            lastIatVoltsString = numericValue.ToString("0.000");
            lastAirTempVoltsDouble = numericValue;
        }

        /// <summary>
        /// Averages 10 temperature samples and stores the mean in both Celsius and Fahrenheit. It
        /// then derives a gauge angle, clamped to ±60, in whichever unit is selected. The angle is
        /// refreshed on every call, while the whole-degree string changes only when its rounded
        /// text does.
        /// </summary>
        private void UpdateAfsAirTempDegrees(string payload)
        {
            float numericValue = 0f;
            string units = String.Empty;
            double lastGuageAngle = 0d;

            if (displayNa)
            {
                lastIatDegreesString = invalidString;
                return;
            }

            // ProcessEctScaledValue has no upper limit, so any parsable temperature enters the
            // window.
            if (!ProcessEctScaledValue(payload, out var value))
            {
                return;
            }

            if (afsAirTempDegreesQueue.Count < 10)
            {
                afsAirTempDegreesQueue.Enqueue(value);
            }
            else
            {
                afsAirTempDegreesQueue.Enqueue(value);
                afsAirTempDegreesQueue.Dequeue();
            }
            numericValue = afsAirTempDegreesQueue.Sum() / afsAirTempDegreesQueue.Count;

            lastIatDegreesCelsiusDouble = numericValue;
            // Example: a 20 °C mean gives 20 * 9 / 5 + 32 = 68 °F.
            lastIatDegreesFahrenheitDouble = (numericValue * 9) / 5 + 32;

            if (unitsFahrenheitIsChecked)
            {
                numericValue = (float)lastIatDegreesFahrenheitDouble;
                // Fahrenheit map: 55 °F gives about 0 and 100 °F about 24.2. Above roughly 166.8
                // °F or below about -56.8 °F the clamp pins the angle.
                lastGuageAngle = 0.536842 * lastIatDegreesFahrenheitDouble - 29.5263;
                if (lastGuageAngle < -60)
                {
                    lastIntakeAirTempGuageAngle = -60;
                }
                else if (lastGuageAngle > 60)
                {
                    lastIntakeAirTempGuageAngle = 60;
                }
                else
                {
                    lastIntakeAirTempGuageAngle = lastGuageAngle;
                }
            }
            else
            {
                numericValue = (float)lastIatDegreesCelsiusDouble;
                // Gauge map for Celsius: 12 °C gives about 0, and 50 °C gives 0.980769 * 50 -
                // 11.7692 ≈ 37.3. The limits are ±60, as for Fahrenheit.
                lastGuageAngle = 0.980769 * lastIatDegreesCelsiusDouble - 11.7692;
                if (lastGuageAngle < -60)
                {
                    lastIntakeAirTempGuageAngle = -60;
                }
                else if (lastGuageAngle > 60)
                {
                    lastIntakeAirTempGuageAngle = 60;
                }
                else
                {
                    lastIntakeAirTempGuageAngle = lastGuageAngle;
                }
            }

            // The "0" format rounds to whole degrees, e.g. 21.6 shows as "22".
            if (lastIatDegreesString == numericValue.ToString("0")) { return; }
            lastIatDegreesString = numericValue.ToString("0");
        }

        /// <summary>
        /// 5-sample average. The double and lastAfmVoltsSimulatedValueString are written on every
        /// call, while lastSimulatedAfsVolts, which also carries the placeholder, changes only when
        /// its text differs.
        /// </summary>
        private void UpdateAfmAirflowSimulatedVolts(string payload)
        {
            float numericValue = 0f;

            if (!displayNa)
            {
                if (!ProcessAnalogRawValue(payload, out var value))
                    return;

                if (afsAirflowSimulatedAvrageQueue.Count < 5)
                {
                    afsAirflowSimulatedAvrageQueue.Enqueue(value);
                }
                else
                {
                    afsAirflowSimulatedAvrageQueue.Enqueue(value);
                    afsAirflowSimulatedAvrageQueue.Dequeue();
                }
                numericValue = afsAirflowSimulatedAvrageQueue.Sum() / afsAirflowSimulatedAvrageQueue.Count;
            }
            else
            {
                lastSimulatedAfsVolts = invalidString;
                return;
            }

            lastAfmVoltsSimulatedValueDouble = numericValue;
            lastAfmVoltsSimulatedValueString = numericValue.ToString("0.00");

            if (lastSimulatedAfsVolts == numericValue.ToString("0.00")) { return; }
            lastSimulatedAfsVolts = numericValue.ToString("0.00");
        }

        /// <summary>
        /// Averages in blocks rather than a sliding window. The first five valid readings are
        /// collected and the method returns; the next one averages those five, clears the list and
        /// updates the string, and that reading is not itself added. The display therefore changes
        /// at most once per six valid readings.
        /// </summary>
        private void UpdateAfmAirTempSimulatedVoltage(string payload)
        {
            float averageValue = 0f;

            if (!displayNa)
            {
                if (!ProcessAnalogRawValue(payload, out var value))
                {
                    return;
                }

                if (afmAirTempSimulatedVoltageAvrageList.Count < 5)
                {
                    afmAirTempSimulatedVoltageAvrageList.Add(value);
                    return;
                }
                else
                {
                    averageValue = afmAirTempSimulatedVoltageAvrageList.Sum() / afmAirTempSimulatedVoltageAvrageList.Count;
                    afmAirTempSimulatedVoltageAvrageList.Clear();
                }
            }

            // Reached with displayNa set only when the first branch was skipped, since nothing
            // above changes the flag.
            if (displayNa)
            {
                lastAfmAirTempSimulatedVoltsString = invalidString;
                return;
            }

            if (lastAfmAirTempSimulatedVoltsString == averageValue.ToString("0.00")) { return; }
            lastAfmAirTempSimulatedVoltsString = averageValue.ToString("0.00");
        }

        /// <summary>
        /// 20-sample average. The double and an unrounded string are written on every call, while
        /// the "0.00" string and the gauge angle change only when the rounded text does.
        /// </summary>
        private void UpdateNbo2Volts(string payload)
        {
            float numericValue = 0f;

            if (!displayNa)
            {
                if (!ProcessAnalogRawValue(payload, out var value))
                    return;

                if (nbo2AvrageQueue.Count < 20)
                {
                    nbo2AvrageQueue.Enqueue(value);
                }
                else
                {
                    nbo2AvrageQueue.Enqueue(value);
                    nbo2AvrageQueue.Dequeue();
                }
                numericValue = nbo2AvrageQueue.Sum() / nbo2AvrageQueue.Count;
            }
            else
            {
                lastNbo2VoltsString = invalidString;
                return;
            }

            lastNbo2ValueDouble = numericValue;
            lastNbo2ValueString = numericValue.ToString();

            if (lastNbo2VoltsString == numericValue.ToString("0.00")) { return; }
            lastNbo2VoltsString = numericValue.ToString("0.00");
            // Linear gauge map with no clamp: 0.5 gives 0, 0 gives -51 and 1.0 gives 51. Input up
            // to the 5.2 that ProcessAnalogRawValue allows can reach 479.4.
            lastNbo2GuageAngle = 102 * numericValue - 51;
        }

        /// <summary>
        /// Turns an analog voltage into absolute and relative manifold pressure. With displayNa
        /// set, the selector index picks disabledString or invalidString for both strings, and the
        /// voltage double is zeroed. Index 0 marks the relative string "Disabled" and returns, and
        /// index 1 runs the conversion. Any other index leaves both values at 0 and formats them
        /// with an empty format string.
        /// </summary>
        private void UpdateManafoldPressureVolts(string payload)
        {
            double kpa = 0d;
            double relativeKpa = 0d;
            string units = string.Empty;
            double newAbsolutePressure = 0d;

            if (displayNa)
            {
                if (mapComboBoxSelectedIndex == 0)
                {
                    if (lastMapRelitivePressureString != disabledString)
                    {
                        lastMapRelitivePressureString = disabledString;
                    }
                    if (lastMapAbsolutePressureString != disabledString)
                    {
                        lastMapAbsolutePressureString = disabledString;
                    }

                    lastMapPressureVoltsDouble = 0;

                    return;
                }
                else
                {
                    if (lastMapRelitivePressureString != invalidString)
                    {
                        lastMapRelitivePressureString = invalidString;
                    }
                    if (lastMapAbsolutePressureString != invalidString)
                    {
                        lastMapAbsolutePressureString = invalidString;
                    }

                    lastMapPressureVoltsDouble = 0;

                    return;
                }
            }

            switch (mapComboBoxSelectedIndex)
            {
                case 0:
                    lastMapRelitivePressureString = "Disabled";
                    lastMapPressureVoltsDouble = 0;
                    return;

                // Absolute Pressue (MPS)
                case 1:
                    if (!ProcessAnalogRawValue(payload, out var value))
                        return;

                    // Linear map applied to each sample before averaging: 1.5 gives 12 * 5200 *
                    // 1.5 + 3600 = 97200.
                    newAbsolutePressure = 12 * 5200f * value + 3600f;

                    if (mpsAvrageQueue.Count < 50)
                    {
                        mpsAvrageQueue.Enqueue(newAbsolutePressure);
                    }
                    else
                    {
                        mpsAvrageQueue.Enqueue(newAbsolutePressure);
                        mpsAvrageQueue.Dequeue();
                    }
                    kpa = mpsAvrageQueue.Sum() / mpsAvrageQueue.Count;

                    // The -500 offset is applied to the 50-sample mean, so 97200 becomes 96700.
                    // The psi and bar factors below, 0.0001450377 and 0.00001, are per pascal, so
                    // this value is in pascals.
                    kpa += -500;
                    // Barometric kilopascals are scaled by 1000 to match: with 96.25 kPa stored by
                    // UpdateBapVolts, 96700 - 96250 gives 450 Pa relative.
                    relativeKpa = kpa - (lastBarometricPressureKpaDouble * 1000);

                    try
                    {
                        // The unit is reparsed from settings on every call, ignoring case; an
                        // unparsable, empty or null setting falls back to PSI.
                        mapPressureUnits = (PressureUnits)Enum.Parse(typeof(PressureUnits), Settings.Default.UnitsMapPressure, true);
                    }
                    catch
                    {
                        mapPressureUnits = PressureUnits.PSI;
                    }

                    switch (mapPressureUnits)
                    {
                        case PressureUnits.PSI:
                            // Example: 96700 Pa gives about 14.03 psi absolute, and 450 Pa gives
                            // about 0.07 psi relative.
                            lastMapAbsolutePressurePsiDouble = kpa * 0.0001450377;
                            lastMapRelitivePressurePsiDouble = relativeKpa * 0.0001450377;

                            kpa = lastMapAbsolutePressurePsiDouble;
                            relativeKpa = lastMapRelitivePressurePsiDouble;
                            units = "0.00";
                            break;
                        case PressureUnits.BAR:
                            // Example: 96700 Pa shows as "0.97" bar; each unit's doubles keep the
                            // last conversion made in that unit.
                            lastMapAbsolutePressureBarDouble = kpa * 0.00001;
                            lastMapRelitivePressureBarDouble = relativeKpa * 0.00001;

                            kpa = lastMapAbsolutePressureBarDouble;
                            relativeKpa = lastMapRelitivePressureBarDouble;
                            units = "0.00";
                            break;
                        // Pascals are shown as whole numbers, and the psi and bar doubles keep
                        // their previous values.
                        case PressureUnits.Pa:
                            units = "0";
                            break;
                    }
                    break;
            }

            // Only "944 Turbo" labels the relative reading as boost; every other model uses "MAP
            // (Relative)".
            switch (lastFlywheelPorscheModelString)
            {
                case "944 NA":
                    mapRelitiveDescription = "MAP (Relative)";
                    break;
                case "944 Turbo":
                    mapRelitiveDescription = "MAP (Boost)";
                    break;
                default:
                    mapRelitiveDescription = "MAP (Relative)";
                    break;
            }

            // Each string and its double are updated independently, and only when the formatted
            // text differs.
            if (lastMapAbsolutePressureString != kpa.ToString(units))
            {
                lastMapAbsolutePressureString = kpa.ToString(units);
                lastMapAbsolutePressureDouble = kpa;
            }

            if (lastMapRelitivePressureString != relativeKpa.ToString(units))
            {
                lastMapRelitivePressureString = relativeKpa.ToString(units);
                lastMapRelitivePressureDouble = relativeKpa;
            }
        }

        /// <summary>
        /// Converts a 20-sample voltage average into air/fuel ratio and lambda, using the curve
        /// picked by Settings.Default.Wbo2Setting. The displayNa branch instead reads
        /// wbo2SelectedIndex to choose between "Disabled" and invalidString. Unlike most readers
        /// here, the strings are rewritten on every call without comparing the old text.
        /// </summary>
        private void UpdateWb02(string payload)
        {
            if (displayNa)
            {
                if (wbo2SelectedIndex == 0)
                {
                    if (lastWb02LamdaString != "Disabled")
                    {
                        lastWb02LamdaString = "Disabled";
                    }
                    if (lastWbo2AfrString != "Disabled")
                    {
                        lastWbo2AfrString = "Disabled";
                    }
                    return;
                }
                else
                {
                    if (lastWb02LamdaString != invalidString)
                    {
                        lastWb02LamdaString = invalidString;
                    }
                    if (lastWbo2AfrString != invalidString)
                    {
                        lastWbo2AfrString = invalidString;
                    }
                    return;
                }
            }

            double adv;
            if (!ProcessAnalogRawValue(payload, out var value))
            {
                return;
            }

            if (wbo2AvrageQueue.Count < 20)
            {
                wbo2AvrageQueue.Enqueue(value);
            }
            else
            {
                wbo2AvrageQueue.Enqueue(value);
                wbo2AvrageQueue.Dequeue();
            }
            adv = wbo2AvrageQueue.Sum() / wbo2AvrageQueue.Count;

            // A setting outside 0 to 5 leaves both strings and both doubles as they were.
            switch (Settings.Default.Wbo2Setting)
            {
                case 0:
                    lastWb02LamdaString = "Disabled";
                    lastWbo2AfrString = "Disabled";
                    break;
                case 1:
                    // Below 0.3 the readout shows "Heating..." and above 4.5 invalidString;
                    // neither case updates the doubles.
                    if (adv < 0.3)
                    {
                        lastWb02LamdaString = "Heating...";
                        lastWbo2AfrString = "Heating...";
                    }
                    else if (adv > 4.5)
                    {
                        lastWb02LamdaString = invalidString;
                        lastWbo2AfrString = invalidString;
                    }
                    else
                    {
                        // Example: 2.5 gives AFR 2.375 * 2.5 + 7.3125 = 13.25 and lambda 0.1621 *
                        // 2.5 + 0.499 ≈ 0.904, shown as "0.90".
                        lastWb02AfrDouble = 2.375 * adv + 7.3125;
                        lastWbo2AfrString = lastWb02AfrDouble.ToString("0.00");

                        lastWb02LamdaDouble = 0.1621 * adv + 0.499;
                        lastWb02LamdaString = lastWb02LamdaDouble.ToString("0.00");
                    }
                    break;
                case 2:
                    // Lambda is derived from the AFR by dividing by 14.68: 2.5 gives AFR 15 and
                    // lambda about 1.02.
                    lastWb02AfrDouble = 2 * adv + 10;
                    lastWbo2AfrString = lastWb02AfrDouble.ToString("0.00");

                    lastWb02LamdaDouble = lastWb02AfrDouble / 14.68;
                    lastWb02LamdaString = lastWb02LamdaDouble.ToString("0.00");
                    break;
                case 3:
                    // Same form with a shallower slope: 2.5 gives AFR 14 and lambda about 0.95.
                    lastWb02AfrDouble = 1.6 * adv + 10;
                    lastWbo2AfrString = lastWb02AfrDouble.ToString("0.00");

                    lastWb02LamdaDouble = lastWb02AfrDouble / 14.68;
                    lastWb02LamdaString = lastWb02LamdaDouble.ToString("0.00");
                    break;
                case 4:
                    // Lambda comes from its own line rather than from the AFR: 2.5 gives AFR 14.87
                    // and lambda 1.00.
                    lastWb02AfrDouble = 3.008 * adv + 7.35;
                    lastWbo2AfrString = lastWb02AfrDouble.ToString("0.00");

                    lastWb02LamdaDouble = 0.2 * adv + 0.5;
                    lastWb02LamdaString = lastWb02LamdaDouble.ToString("0.00");
                    break;
                case 5:

                    // Same curve as setting 2.
                    lastWb02AfrDouble = 2 * adv + 10;
                    lastWbo2AfrString = lastWb02AfrDouble.ToString("0.00");

                    lastWb02LamdaDouble = lastWb02AfrDouble / 14.68;
                    lastWb02LamdaString = lastWb02LamdaDouble.ToString("0.00");
                    break;
            }
        }

        /// <summary>
        /// Averages 10 raw samples, scales the mean by 3.26 and uses the result to set displayNa:
        /// below 5 the flag is set and the other readers show placeholders. It parses and averages
        /// regardless of displayNa, which is how the flag can clear again. Example: a 3.8 average
        /// gives 12.388, shown as "12.39".
        /// </summary>
        private void UpdateDmeSupplyVoltage(string payload)
        {
            double voltage = 0d;

            // Inputs above 5.2 are rejected before scaling, so the computed supply never exceeds
            // 5.2 * 3.26 = 16.952.
            if (!ProcessAnalogRawValue(payload, out var value))
            {
                return;
            }

            if (dmeVoltsAvrageQueue.Count < 10)
            {
                dmeVoltsAvrageQueue.Enqueue(value);
            }
            else
            {
                dmeVoltsAvrageQueue.Enqueue(value);
                dmeVoltsAvrageQueue.Dequeue();
            }

            voltage = dmeVoltsAvrageQueue.Sum() / dmeVoltsAvrageQueue.Count;
            voltage *= 3.26;

            // The threshold acts on the smoothed value, so the flag changes only after enough new
            // samples move the 10-sample mean across it; a raw mean below about 1.534 trips it.
            if (voltage < 5)
            {
                displayNa = true;
            }
            else
            {
                displayNa = false;
            }

            if (displayNa)
            {
                lastDmeSupplyVoltageString = invalidString;
                return;
            }

            if (lastDmeSupplyVoltageString == voltage.ToString("0.00")) { return; }
            lastDmeSupplyVoltageString = voltage.ToString("0.00");
            // The gauge uses the rounded voltage: 12.39 gives 12.875 * 12.39 - 154.5 ≈ 5.0, and 12
            // gives 0. The angle is not clamped.
            lastDmeSupplyVoltageDouble = Math.Round(voltage, 2);
            lastVoltGuageAngle = 12.875 * lastDmeSupplyVoltageDouble - 154.5;
        }

        /// <summary>
        /// With displayNa set this channel shows notAvailableString rather than invalidString.
        /// Otherwise the payload is parsed without the 5.2 limit and averaged over 20 samples.
        /// Selector index 0 then returns without changing any display field, and index 1 converts
        /// the mean to pressure. Other indexes only reformat the existing lastAuxValueDouble.
        /// </summary>
        private void UpdateAuxVoltage(string payload)
        {
            double totalVoltage = 0d;
            double pressureKpa = 0d;
            double adv = 0d;
            string units = "0.00";

            if (displayNa)
            {
                lastAuxValueString = notAvailableString;
                return;
            }

            double numericValue = 0d;

            try
            {
                adv = Convert.ToDouble(payload);
            }
            catch
            {
                // An unparsable payload is dropped, as in the other readers in this class.
                return;
            }

            numericValue = adv;
            if (AuxMafAvrageQueue.Count < 20)
            {
                AuxMafAvrageQueue.Enqueue(numericValue);
            }
            else
            {
                AuxMafAvrageQueue.Enqueue(numericValue);
                AuxMafAvrageQueue.Dequeue();
            }
            totalVoltage = AuxMafAvrageQueue.Sum() / AuxMafAvrageQueue.Count;

            switch (AuxComboBoxSelectedIndex)
            {
                case 0:
                    return;
                case 1:
                    // Averages outside 0.5 to 4.5 show "Out of Range" and zero the double.
                    if (totalVoltage < 0.5 || totalVoltage > 4.5)
                    {
                        if (lastAuxValueString != "Out of Range")
                        {
                            lastAuxValueString = "Out of Range";
                        }
                        if (lastAuxValueDouble != 0d)
                        {
                            lastAuxValueDouble = 0;
                        }

                        return;
                    }

                    // Linear map: 0.5 gives 0, 2.5 gives 50 and 4.5 gives 100. The BAR and Pa
                    // factors below, 0.0689476 and 6894.76, are bar and pascals per psi, so this
                    // result is treated as psi. Example: 50 shows as "3.45" bar or "344738" Pa.
                    pressureKpa = 25 * totalVoltage - 12.5;

                    switch (AuxUnitsString)
                    {
                        case "PSI":
                            units = "0.00";
                            break;
                        case "BAR":
                            pressureKpa *= 0.0689476;
                            units = "0.00";
                            break;
                        case "Pa":
                            pressureKpa *= 6894.760000019609;
                            units = "0";
                            break;
                        default:
                            units = "0.00";
                            break;
                    }

                    lastAuxValueDouble = pressureKpa;
                    break;
            }

            // Runs after the index 1 conversion and also for indexes the switch does not handle.
            // It reformats the stored double in the units chosen above, or in the default "0.00".
            if (lastAuxValueString != lastAuxValueDouble.ToString(units))
            {
                lastAuxValueString = lastAuxValueDouble.ToString(units);
            }
        }
    }
}
