/*
 * Turns the channel name selected for each of two graph traces, C and D, into a number to plot and
 * a text to show beside the trace. GraphCGetCurrentValue and GraphDGetCurrentValue hold the same
 * list of cases and differ only in which text field they write: graphCLastValueString or
 * graphDLastValueString. Neither method reads any device. Both read last-value fields shared
 * across the MainWindow partial class, so a plotted point is only as fresh as the last code that
 * wrote those fields. Numeric channels are returned as stored, while status channels become fixed
 * levels of 750, 500, 250 or 0, so a change of state shows as a step in the trace. Every call also
 * sets Rank5vSupplyVolts before it picks a case.
 */
using System.Windows;


namespace PriraVex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>

    public partial class MainWindow : Window, System.ComponentModel.INotifyPropertyChanged
    {   
        /// <summary>
        /// Returns the plot value for trace C for the channel named by graphSetting, and for every
        /// name in the list it stores that channel's display text in graphCLastValueString. Names
        /// are matched exactly and case-sensitively, so "engine rpm" falls through to the default
        /// case. Example: with "Engine RPM" selected, the method copies lastRpmValueString into the
        /// text field and returns lastRpmValueDouble unchanged.
        /// </summary>
        private double GraphCGetCurrentValue(string graphSetting)
        {
            // This step runs on every call, whatever graphSetting holds, including "Disabled" and
            // unknown names. When displayNa is true, Rank5vSupplyVolts is reloaded from the saved
            // application setting. Otherwise, and only when graphingTabItemBool is true, it is set
            // to 0. If both flags are false, the property keeps its current value.
            if (displayNa)
            {
                Rank5vSupplyVolts = PriraVex_Application.Properties.Settings.Default.Rank5vSupplyVolts;
            }
            else if (graphingTabItemBool)
            {
                // Because this is an else branch, displayNa wins when both flags are true: the
                // saved setting is written and the zero is not.
                Rank5vSupplyVolts = 0;
            }
            switch (graphSetting)
            {
                // "Disabled" plots a flat trace at 0 and shows N/A, so the label stops showing the
                // channel that was selected before.
                case "Disabled":
                    {
                        graphCLastValueString = "N/A";
                        return 0;
                    }
                // In most numeric cases the text and the value come from two separate fields that
                // already hold a formatted string and a double. This method does no formatting or
                // parsing for them.
                case "Ignition Advance":
                    {
                        graphCLastValueString = lastDmeIgnitionAdvanceString; 
                        return lastDmeIgnitionAdvanceDouble;
                    }
                case "KLR Ignition Advance":
                    {
                        graphCLastValueString = lastKlrIgnitionAdvanceString;
                        return lastKlrIgnitionAdvanceDouble;
                    }
                case "KLR Ignition Retard":
                    {
                        graphCLastValueString = lastKlrIgnitionRetardString;
                        return lastKlrIgnitionRetardDouble;
                    }
                // A two-state channel plots at 500 for "Yes" and 250 for "No". Any other text,
                // including null, plots at 0, while the raw text is still shown as it is.
                case "KLR Active Knock":
                    {
                        graphCLastValueString = lastKlrKnockDetectedString;//yes no
                        switch (lastKlrKnockDetectedString)
                        {
                            case "Yes": { return 500; }
                            case "No": { return 250; }
                            default: { return 0; }
                        }
                    }
                case "KLR Knock Events":
                    {
                        graphCLastValueString = lastKlrKnockEventCountString;
                        return lastKlrKnockEventCountDouble;
                    }
                // "Ethanol %" and "Fuel Pressure" both read lastAuxValueString and
                // lastAuxValueDouble, so switching between these two names changes only the label,
                // not the data plotted. "Fuel Temperature" reads the separate lastAuxLine2 pair.
                case "Ethanol %":
                    {
                        graphCLastValueString = lastAuxValueString;
                        return lastAuxValueDouble;
                    }
                case "Fuel Temperature":
                    {
                        graphCLastValueString = lastAuxLine2ValueString;
                        return lastAuxLine2ValueDouble;
                    }
                case "Fuel Pressure":
                    {
                        graphCLastValueString = lastAuxValueString;
                        return lastAuxValueDouble;
                    }
                // Both texts starting with ">" map to 750 and both starting with "<" map to 500.
                // The trace therefore cannot show which of the two wordings was reported; only the
                // text can. "Coding Plug" plots at 250 and any unlisted text at 0.
                case "Altimeter (Status)":
                    {
                        graphCLastValueString = lastAltimeterStatusString;
                        switch (lastAltimeterStatusString)
                        {
                            case "> 1000": { return 750; }
                            case "< 1000": { return 500; }
                            case "> 3281": { return 750; }
                            case "< 3281": { return 500; }
                            case "Coding Plug": { return 250; }
                            default: { return 0; }
                        }
                    }
                case "Altimeter (Volts)":
                    {
                        graphCLastValueString = lastAltimeterVoltsString;
                        return lastAltimeterVoltsDouble;
                    }
                case "Fuel Quality Switch":
                    {
                        graphCLastValueString = lastFqsSettingString;
                        return lastFqsSettingDouble;
                    }
                case "Airflow (Volts)":
                    {
                        graphCLastValueString = lastAfsAirflowVoltsString;
                        return lastAfsAirflowVoltsDouble;
                    }
                case "Airflow (Volume)":
                    {
                        graphCLastValueString = lastAirFlowVolumeString;
                        return lastAirFlowVolumeDouble;
                    }
                case "Airflow (Density)":
                    {
                        graphCLastValueString = lastAirFlowDensityString;
                        return lastAirFlowDensityDouble;
                    }
                case "IAT (Volts)":
                    {
                        graphCLastValueString = lastIatVoltsString;
                        return lastAirTempVoltsDouble;
                    }
                // The text is the same whichever unit is selected, but the return value switches.
                // The Fahrenheit field is used only when unitsFahrenheitIsChecked equals true, and
                // any other value selects Celsius. A change to the unit fields must be made in
                // both branches here and in the two ECT-based cases further down.
                case "IAT Temperature":
                    {
                        graphCLastValueString = lastIatDegreesString;
                        if (unitsFahrenheitIsChecked == true) { return lastIatDegreesFahrenheitDouble; }
                        else { return lastIatDegreesCelsiusDouble; }
                    }
                case "Manifold Air Pressure":
                    {
                        graphCLastValueString = lastMapRelitivePressureString;
                        return lastMapRelitivePressureDouble;
                    }
                case "MAP Absolute Pressure":
                    {
                        graphCLastValueString = lastMapAbsolutePressureString;
                        return lastMapAbsolutePressureDouble;
                    }
                // Unlike most cases, the text is built here from the double with the "0.0" format.
                // This rounds to one decimal in the current culture, so 1013.26 shows as "1013.3",
                // or as "1013,3" where the culture uses a comma. The returned value keeps full
                // precision.
                case "Barometric Air Pressure":
                    {
                        graphCLastValueString = lastBarometricPressureDouble.ToString("0.0");
                        return lastBarometricPressureDouble;
                    }
                case "Engine RPM":
                    {
                        graphCLastValueString = lastRpmValueString;
                        return lastRpmValueDouble;
                    }
                case "Flywheel Mark Error Count":
                    {
                        graphCLastValueString = lastFlywheelMarkErrorCountString;
                        return lastFlywheelMarkErrorCountDouble;
                    }
                case "Flywheel RPM Error Count":
                    {
                        graphCLastValueString = lastFlywheelRpmErrorCountString;
                        return lastFlywheelRpmErrorCountDouble;
                    }
                case "Flywheel Tooth Count":
                    {
                        graphCLastValueString = lastFlywheelToothCountString;
                        return lastFlywheelToothCountDouble;
                    }
                // "944 NA" and "911 3.2L" share the 500 level, so the trace cannot tell these two
                // apart, and only the label does. "944 Turbo" plots at 750, "Unknown" at 250, and
                // unlisted text at 0.
                case "Flywheel Vehicle":
                    {
                        graphCLastValueString = lastFlywheelPorscheModelString;
                        switch (lastFlywheelPorscheModelString)
                        {
                            case "944 Turbo": { return 750; }
                            case "944 NA": { return 500; }
                            case "911 3.2L": { return 500; }
                            case "Unknown": { return 250; }
                            default: { return 0; }
                        }
                    }
                // Only the returned number follows the unit switch. The text,
                // lastEctDegreesString, is passed through as stored and is not reformatted for the
                // selected unit.
                case "Engine Coolant Temperature":
                    {
                        graphCLastValueString = lastEctDegreesString;
                        if (unitsFahrenheitIsChecked == true) { return LastEctFahrenheitDouble; }
                        else {return lastEctCelsiusDouble; }
                    }
                // This name reads exactly the same ECT fields and unit switch as the coolant case
                // above, so the two names produce identical traces and labels.
                case "Cyl. Head Temperature":
                    {
                        graphCLastValueString = lastEctDegreesString;
                        if (unitsFahrenheitIsChecked == true) { return LastEctFahrenheitDouble; }
                        else { return lastEctCelsiusDouble; }
                    }
                // The "0.00" format keeps two decimals, so 13.856 shows as "13.86" while 13.856 is
                // returned.
                case "DME Supply Voltage":
                    {
                        graphCLastValueString = lastDmeSupplyVoltageDouble.ToString("0.00");
                        return lastDmeSupplyVoltageDouble;
                    }
                // The text is formatted with two decimals from the same double that is returned,
                // so label and trace cannot drift apart here.
                case "NBO2":
                    {
                        graphCLastValueString = lastNbo2ValueDouble.ToString("0.00");
                        return lastNbo2ValueDouble;
                    }
                case "NBO2 Digital":
                    {
                        graphCLastValueString = lastNbo2DigitalStatusString;
                        switch (lastNbo2DigitalStatusString)
                        {
                            case "Rich": { return 500; }
                            case "Lean": { return 250; }
                            default: { return 0; }
                        }
                    }
                case "WBO2 AFR":
                    {
                        graphCLastValueString = lastWbo2AfrString;
                        return lastWb02AfrDouble;
                    }
                // With only one decimal in the text, 0.987 shows as "1.0". Differences smaller
                // than about 0.05 can therefore appear in the trace but not in the label.
                case "WBO2 Lamda":
                    {
                        graphCLastValueString = lastWb02LamdaDouble.ToString("0.0");
                        return lastWb02LamdaDouble;
                    }
                case "Injection Pulse Width":
                    {
                        graphCLastValueString = lastInjPulseValueString;
                        return lastInjPulseValueDouble;
                    }
                // Formatted with one decimal like the barometric case, so 3.46 shows as "3.5".
                case "Ignition Dwell":
                    {
                        graphCLastValueString = lastIgnitionPulseWidthMsDouble.ToString("0.0");
                        return lastIgnitionPulseWidthMsDouble;
                    }
                case "Idle Control Valve":
                    {
                        graphCLastValueString = lastIcvPercentValueString;
                        double doubleValue = 0;
                        try
                        {
                            doubleValue = System.Convert.ToDouble(lastIcvPercentValueString);
                        }
                        catch 
                        { 
                            doubleValue = 0; 
                        } 
                        return doubleValue;
                    }
                case "Throttle Switch (Volts)":
                    {
                        graphCLastValueString = lastThrottleSwitchVoltsString;
                        return lastThrottleSwitchVoltsDouble;
                    }
                // Three states map to three heights: "Full Load" 750, "Off Idle" 500, "Idle" 250.
                // Anything else plots at 0, so a missing status shows as a fourth, lowest level.
                case "Throttle Switch (Status)":
                    {
                        graphCLastValueString = lastThrottleSwitchStatusString;
                        switch (lastThrottleSwitchStatusString)
                        {
                            case "Full Load": { return 750; }
                            case "Off Idle": { return 500; }
                            case "Idle": { return 250; }
                            default: { return 0; }
                        }
                    }
                // The match is exact and uppercase, so "On" or "on" would plot at 0, not 750.
                case "Fuel Pump":
                    {
                        graphCLastValueString = lastFuelPumpStatusString;
                        switch (lastFuelPumpStatusString)
                        {
                            case "ON": { return 750; }
                            case "OFF": { return 500; }
                            default: { return 0; }
                        }
                    }
                // "28 Pin" plots above "24 Pin"; any other text, including null, plots at 0.
                case "DME Program":
                    {
                        graphCLastValueString = lastdmeProgramSettingString;
                        switch (lastdmeProgramSettingString)
                        {
                            case "28 Pin": { return 750; }
                            case "24 Pin": { return 500; }
                            default: { return 0; }
                        }
                    }
                case "AC Compressor":
                    {
                        graphCLastValueString = lastAcStatusString;
                        switch (lastAcStatusString)
                        {
                            case "ON": { return 750; }
                            case "OFF": { return 500; }
                            default: { return 0; }
                        }
                    }
                // "Installed" plots at 750 and "Removed" at 500, which keeps both known states
                // above the 0 used for unknown text.
                case "Coding Plug":
                    {
                        graphCLastValueString = lastCodingPlugStatusString;
                        switch (lastCodingPlugStatusString)
                        {
                            case "Installed": { return 750; }
                            case "Removed": { return 500; }
                            default: { return 0; }
                        }
                    }
                case "Flywheel Mark Increment":
                    {
                        graphCLastValueString = lastFlywheelMarkIncrementString;
                        return lastFlywheelMarkIncrementDouble;
                    }
                case "Flywheel RPM Increment":
                    {
                        graphCLastValueString = lastFlywheelRpmIncrementString;
                        return lastFlywheelRpmIncrementDouble;
                    }
                // An unknown name returns 0 without writing graphCLastValueString. The label keeps
                // whatever the previous call stored while the trace drops to 0.
                default: { return 0; }
            }
        }
        /// <summary>
        /// Returns the plot value for trace D and writes its text to graphDLastValueString,
        /// matching GraphCGetCurrentValue case for case. A channel added to or changed in one
        /// method must be mirrored in the other, or the two traces will show different data for the
        /// same name.
        /// </summary>
        private double GraphDGetCurrentValue(string graphSetting)
        {
            // Calling both methods in a row runs this step twice. The outcome is the same both
            // times, because nothing in these methods changes displayNa or graphingTabItemBool.
            if (displayNa)
            {
                Rank5vSupplyVolts = PriraVex_Application.Properties.Settings.Default.Rank5vSupplyVolts;
            }
            else if (graphingTabItemBool)
            {
                Rank5vSupplyVolts = 0;
            }
            switch (graphSetting)
            {
                case "Disabled":
                    {
                        graphDLastValueString = "N/A";
                        return 0;
                    }
                case "Ignition Advance":
                    {
                        graphDLastValueString = lastDmeIgnitionAdvanceString;
                        return lastDmeIgnitionAdvanceDouble;
                    }
                case "KLR Ignition Advance":
                    {
                        graphDLastValueString = lastKlrIgnitionAdvanceString;
                        return lastKlrIgnitionAdvanceDouble;
                    }
                case "KLR Ignition Retard":
                    {
                        graphDLastValueString = lastKlrIgnitionRetardString;
                        return lastKlrIgnitionRetardDouble;
                    }
                // "Yes" plots at 500 and "No" at 250, the same levels as trace C, so the two
                // traces line up when both show this channel.
                case "KLR Active Knock":
                    {
                        graphDLastValueString = lastKlrKnockDetectedString;//yes no
                        switch (lastKlrKnockDetectedString)
                        {
                            case "Yes": { return 500; }
                            case "No": { return 250; }
                            default: { return 0; }
                        }
                    }
                case "KLR Knock Events":
                    {
                        graphDLastValueString = lastKlrKnockEventCountString;
                        return lastKlrKnockEventCountDouble;
                    }
                // This reads the same aux pair as "Fuel Pressure" below, so the two names give
                // identical data on trace D as well.
                case "Ethanol %":
                    {
                        graphDLastValueString = lastAuxValueString;
                        return lastAuxValueDouble;
                    }
                case "Fuel Temperature":
                    {
                        graphDLastValueString = lastAuxLine2ValueString;
                        return lastAuxLine2ValueDouble;
                    }
                case "Fuel Pressure":
                    {
                        graphDLastValueString = lastAuxValueString;
                        return lastAuxValueDouble;
                    }
                // The "> 1000"/"> 3281" and "< 1000"/"< 3281" pairs share heights here too, so
                // only the text tells them apart.
                case "Altimeter (Status)":
                    {
                        graphDLastValueString = lastAltimeterStatusString;
                        switch (lastAltimeterStatusString)
                        {
                            case "> 1000": { return 750; }
                            case "< 1000": { return 500; }
                            case "> 3281": { return 750; }
                            case "< 3281": { return 500; }
                            case "Coding Plug": { return 250; }
                            default: { return 0; }
                        }
                    }
                case "Altimeter (Volts)":
                    {
                        graphDLastValueString = lastAltimeterVoltsString;
                        return lastAltimeterVoltsDouble;
                    }
                case "Fuel Quality Switch":
                    {
                        graphDLastValueString = lastFqsSettingString;
                        return lastFqsSettingDouble;
                    }
                case "Airflow (Volts)":
                    {
                        graphDLastValueString = lastAfsAirflowVoltsString;
                        return lastAfsAirflowVoltsDouble;
                    }
                case "Airflow (Volume)":
                    {
                        graphDLastValueString = lastAirFlowVolumeString;
                        return lastAirFlowVolumeDouble;
                    }
                case "Airflow (Density)":
                    {
                        graphDLastValueString = lastAirFlowDensityString;
                        return lastAirFlowDensityDouble;
                    }
                case "IAT (Volts)":
                    {
                        graphDLastValueString = lastIatVoltsString;
                        return lastAirTempVoltsDouble;
                    }
                // Only a value of exactly true selects the Fahrenheit field, and the text is shown
                // as stored for either unit.
                case "IAT Temperature":
                    {
                        graphDLastValueString = lastIatDegreesString;
                        if (unitsFahrenheitIsChecked == true) { return lastIatDegreesFahrenheitDouble; }
                        else { return lastIatDegreesCelsiusDouble; }
                    }
                case "Manifold Air Pressure":
                    {
                        graphDLastValueString = lastMapRelitivePressureString;
                        return lastMapRelitivePressureDouble;
                    }
                case "MAP Absolute Pressure":
                    {
                        graphDLastValueString = lastMapAbsolutePressureString;
                        return lastMapAbsolutePressureDouble;
                    }
                // The text is rebuilt with one decimal in the current culture, so 1013.26 shows as
                // "1013.3" while the full value is plotted.
                case "Barometric Air Pressure":
                    {
                        graphDLastValueString = lastBarometricPressureDouble.ToString("0.0");
                        return lastBarometricPressureDouble;
                    }
                case "Engine RPM":
                    {
                        graphDLastValueString = lastRpmValueString;
                        return lastRpmValueDouble;
                    }
                case "Flywheel Mark Error Count":
                    {
                        graphDLastValueString = lastFlywheelMarkErrorCountString;
                        return lastFlywheelMarkErrorCountDouble;
                    }
                case "Flywheel RPM Error Count":
                    {
                        graphDLastValueString = lastFlywheelRpmErrorCountString;
                        return lastFlywheelRpmErrorCountDouble;
                    }
                case "Flywheel Tooth Count":
                    {
                        graphDLastValueString = lastFlywheelToothCountString;
                        return lastFlywheelToothCountDouble;
                    }
                // The same four-level mapping as trace C: two model texts share 500, so the label
                // alone separates them.
                case "Flywheel Vehicle":
                    {
                        graphDLastValueString = lastFlywheelPorscheModelString;
                        switch (lastFlywheelPorscheModelString)
                        {
                            case "944 Turbo": { return 750; }
                            case "944 NA": { return 500; }
                            case "911 3.2L": { return 500; }
                            case "Unknown": { return 250; }
                            default: { return 0; }
                        }
                    }
                case "Engine Coolant Temperature":
                    {
                        graphDLastValueString = lastEctDegreesString;
                        if (unitsFahrenheitIsChecked == true) { return LastEctFahrenheitDouble; }
                        else { return lastEctCelsiusDouble; }
                    }
                // This reads the coolant fields, so it matches the "Engine Coolant Temperature"
                // trace point for point.
                case "Cyl. Head Temperature":
                    {
                        graphDLastValueString = lastEctDegreesString;
                        if (unitsFahrenheitIsChecked == true) { return LastEctFahrenheitDouble; }
                        else { return lastEctCelsiusDouble; }
                    }
                case "DME Supply Voltage":
                    {
                        graphDLastValueString = lastDmeSupplyVoltageDouble.ToString("0.00");
                        return lastDmeSupplyVoltageDouble;
                    }
                case "NBO2":
                    {
                        graphDLastValueString = lastNbo2ValueDouble.ToString("0.00");
                        return lastNbo2ValueDouble;
                    }
                case "NBO2 Digital":
                    {
                        graphDLastValueString = lastNbo2DigitalStatusString;
                        switch (lastNbo2DigitalStatusString)
                        {
                            case "Rich": { return 500; }
                            case "Lean": { return 250; }
                            default: { return 0; }
                        }
                    }
                case "WBO2 AFR":
                    {
                        graphDLastValueString = lastWbo2AfrString;
                        return lastWb02AfrDouble;
                    }
                case "WBO2 Lamda":
                    {
                        graphDLastValueString = lastWb02LamdaDouble.ToString("0.0");
                        return lastWb02LamdaDouble;
                    }
                case "Injection Pulse Width":
                    {
                        graphDLastValueString = lastInjPulseValueString;
                        return lastInjPulseValueDouble;
                    }
                case "Ignition Dwell":
                    {
                        graphDLastValueString = lastIgnitionPulseWidthMsDouble.ToString("0.0");
                        return lastIgnitionPulseWidthMsDouble;
                    }
                // Parsing follows the current culture. Null gives 0, and any text that cannot be
                // parsed is caught and also plotted as 0, so trace D keeps drawing.
                case "Idle Control Valve":
                    {
                        graphDLastValueString = lastIcvPercentValueString;
                        double doubleValue = 0;
                        try
                        {
                            doubleValue = System.Convert.ToDouble(lastIcvPercentValueString);
                        }
                        catch
                        {
                            doubleValue = 0;
                        }
                        return doubleValue;
                    }
                case "Throttle Switch (Volts)":
                    {
                        graphDLastValueString = lastThrottleSwitchVoltsString;
                        return lastThrottleSwitchVoltsDouble;
                    }
                case "Throttle Switch (Status)":
                    {
                        graphDLastValueString = lastThrottleSwitchStatusString;
                        switch (lastThrottleSwitchStatusString)
                        {
                            case "Full Load": { return 750; }
                            case "Off Idle": { return 500; }
                            case "Idle": { return 250; }
                            default: { return 0; }
                        }
                    }
                // Uppercase "ON" and "OFF" only; any other spelling plots at 0.
                case "Fuel Pump":
                    {
                        graphDLastValueString = lastFuelPumpStatusString;
                        switch (lastFuelPumpStatusString)
                        {
                            case "ON": { return 750; }
                            case "OFF": { return 500; }
                            default: { return 0; }
                        }
                    }
                case "DME Program":
                    {
                        graphDLastValueString = lastdmeProgramSettingString;
                        switch (lastdmeProgramSettingString)
                        {
                            case "28 Pin": { return 750; }
                            case "24 Pin": { return 500; }
                            default: { return 0; }
                        }
                    }
                case "AC Compressor":
                    {
                        graphDLastValueString = lastAcStatusString;
                        switch (lastAcStatusString)
                        {
                            case "ON": { return 750; }
                            case "OFF": { return 500; }
                            default: { return 0; }
                        }
                    }
                case "Coding Plug":
                    {
                        graphDLastValueString = lastCodingPlugStatusString;
                        switch (lastCodingPlugStatusString)
                        {
                            case "Installed": { return 750; }
                            case "Removed": { return 500; }
                            default: { return 0; }
                        }
                    }
                case "Flywheel Mark Increment":
                    {
                        graphDLastValueString = lastFlywheelMarkIncrementString;
                        return lastFlywheelMarkIncrementDouble;
                    }
                case "Flywheel RPM Increment":
                    {
                        graphDLastValueString = lastFlywheelRpmIncrementString;
                        return lastFlywheelRpmIncrementDouble;
                    }
                // An unknown name leaves graphDLastValueString as the previous call set it and
                // returns 0.
                default: { return 0; }
            }
        }

    }
}
