#region Dependancies

// System Dependancies
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Data;

// External Dependancies
using log4net;
#endregion

namespace PriraVex
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Each sensor class below holds only constants and no instance state, so its members are
        /// read through the type name, as in MainWindow.IgnitionAdvanceClass.scaler. C# copies
        /// const values into every caller when it compiles, so a changed value reaches other
        /// assemblies only after they are rebuilt.
        /// </summary>
        public class IgnitionAdvanceClass
        {
            /// <summary>
            /// The three name fields give one long label and a two-part short label. Unlike the KLR
            /// classes that follow, this class declares no graphName.
            /// </summary>
            public const string nameLong = "Ignition Advance";
            public const string nameShortTop = "Ignition";
            public const string nameShortBottom = "Advance";
            public const string units = "Degrees";
            /// <summary>
            /// pid is kept as text rather than as a number, so entries such as "2E" and "6E"
            /// elsewhere fit the same field without conversion.
            /// </summary>
            public const string pid = "64";
            /// <summary>
            /// The scaler times maxValue comes to 1000: 14.285714... × 70 = 1000. Most sensor
            /// classes below keep the same product, so a new range needs a matching scaler.
            /// </summary>
            public const double scaler = 14.285714285714286;
            /// <summary>
            /// 0 × scaler = 0 and 70 × scaler = 1000, so a 35-degree reading lands at 500, halfway
            /// along this scale.
            /// </summary>
            public const double maxValue = 70;
            public const double minValue = 0;
        }
        /// <summary>
        /// Matches IgnitionAdvanceClass in pid, units and scaling, and differs only in its labels
        /// and its added graphName. Code that reads graphName compiles only against classes that
        /// declare it.
        /// </summary>
        public class KlrIgnitionAdvanceClass
        {
            public const string nameLong = "KLR";
            public const string nameShortTop = "Ignition";
            public const string nameShortBottom = "Advance";
            public const string graphName = "KLR Ign. Advance";
            public const string units = "Degrees";
            public const string pid = "64";
            public const double scaler = 14.285714285714286;
            public const double maxValue = 70;
            public const double minValue = 0;
        }
        /// <summary>
        /// The retard range of 0 to 15 degrees is much narrower than the 0 to 70 advance range, so
        /// the two channels sit on very different scales.
        /// </summary>
        public class KlrIgnitionRetardClass
        {
            public const string nameLong = "KLR Ignition Retard";
            public const string nameShortTop = "KLR";
            public const string nameShortBottom = "Retard";
            public const string graphName = "KLR Ign. Retard";
            public const string units = "Degrees";
            public const string pid = "64";
            /// <summary>
            /// 66.666... × 15 = 1000, the same full-scale product as the advance channels. This
            /// channel also uses the same pid "64" as those two.
            /// </summary>
            public const double scaler = 66.66666666666667;
            /// <summary>
            /// One degree of retard is worth 66.67 on this scale, against 14.29 for one degree of
            /// advance, so 7.5 degrees of retard reaches 500.
            /// </summary>
            public const double maxValue = 15;
            public const double minValue = 0;
        }
        /// <summary>
        /// With scaler 1 the scaled value equals the raw one, and 1 × 1000 = 1000 at the top of
        /// this range.
        /// </summary>
        public class KlrActiveKnockClass
        {
            public const string nameLong = "KLR Active Knock";
            public const string nameShortTop = "KLR";
            public const string nameShortBottom = "Active";
            public const string graphName = "KLR Knocking";
            /// <summary>
            /// pid "1" is shared by the two knock classes, the FQS class, the flywheel vehicle
            /// class and the NBO2 digital class.
            /// </summary>
            public const string pid = "1";
            public const string units = "Knocking";
            /// <summary>
            /// These count-style channels use a scaler of 1, so they do not follow the 1000
            /// full-scale product.
            /// </summary>
            public const double scaler = 1 * 1;
            /// <summary>
            /// 1 * 1 is an integer constant expression converted to the double 1.0 when compiled.
            /// </summary>
            public const double maxValue = 1000;
            public const double minValue = 0;
        }
        /// <summary>
        /// Here scaler 1 and maxValue 60 put the top of the range at 60, not at 1000, so 30 events
        /// read as 30.
        /// </summary>
        public class KlrKnockEventCountClass
        {
            public const string nameLong = "KLR Knock Events";
            public const string nameShortTop = "KLR";
            public const string nameShortBottom = "Knock";
            public const string graphName = "KLR Knock Cnt.";
            public const string pid = "1";
            public const string units = "Events";
            public const double scaler = 1 * 1;
            public const double maxValue = 60;
            public const double minValue = 0;
        }
        /// <summary>
        /// pid "27" is shared by both altimeter classes, AirflowSensorStatusClass and both throttle
        /// switch classes.
        /// </summary>
        public class AltimeterVoltsClass
        {
            public const string nameLong = "Altimeter (Volts)";
            public const string nameShortTop = "Altimeter";
            public const string nameShortBottom = "Volts";
            public const string pid = "27";
            public const string units = "Volts";
            /// <summary>
            /// With scaler 1 the top of the 0 to 5 V range is 5. AirflowVoltsClass covers the same
            /// 0 to 5 V with a scaler of 200, which puts its top at 1000.
            /// </summary>
            public const double scaler = 1;
            public const double maxValue = 5;
            public const double minValue = 0;

        }
        /// <summary>
        /// Status-style entry whose range runs from 0 to 1000 at scaler 1, unlike the 0 to 5 of the
        /// volts class with the same pid.
        /// </summary>
        public class AltimeterStatusClass
        {
            public const string nameLong = "Altimeter (Status)";
            public const string nameShortTop = "Altimeter";
            public const string nameShortBottom = "Status";
            public const string pid = "27";
            public const string units = "Status";
            public const double scaler = 1;
            public const double maxValue = 1000;
            public const double minValue = 0;

        }
        /// <summary>
        /// The scaler and range are the same as EngineRpmClass, so this count shares the RPM scale:
        /// 4000 counts × 0.125 = 500.
        /// </summary>
        public class DmeResetCountClass
        {
            public const string nameLong = "DME Reset";
            public const string nameShortTop = "Ignition";
            public const string nameShortBottom = "Advance";
            public const string units = "Count";
            public const string pid = "17";
            /// <summary>
            /// 1/8 × 8000 = 1000. This class reuses the "Ignition"/"Advance" short labels of the
            /// advance channel while its units are a count.
            /// </summary>
            public const double scaler = 1.000 / 8;
            public const double maxValue = 8000;
            public const double minValue = 0;
        }

        /// <summary>
        /// Shares the "AFS" short label with isMafEnableClassd but uses pid "27" instead of "15".
        /// </summary>
        public class AirflowSensorStatusClass
        {
            public const string nameLong = "AirflowSensor (Mode)";
            public const string nameShortTop = "AFS";
            public const string nameShortBottom = "Mode";
            public const string pid = "27";
            public const string units = "Mode";
            public const double scaler = 1;
            public const double maxValue = 1000;
            /// <summary>
            /// The range runs to 1000 here, against 4 in isMafEnableClassd.
            /// </summary>
            public const double minValue = 0;

        }
        /// <summary>
        /// nameShortBottom is empty, so the short label has only a top half.
        /// </summary>
        public class IatAtAdcVoltClass
        {
            public const string nameLong = "IAT (Volts)";
            public const string nameShortTop = "IAT";
            public const string nameShortBottom = "";
            public const string pid = "23";
            public const string units = "Volts";
            public const double scaler = 1 * 1;
            public const double maxValue = 5;
            /// <summary>
            /// -0 is an integer expression equal to 0, which converts to the double 0.0, so the
            /// minimum is plain zero.
            /// </summary>
            public const double minValue = -0;
        }

        /// <summary>
        /// No plain units, scaler or range members exist here, so code must name the Fahrenheit or
        /// Celsius set directly.
        /// </summary>
        public class IatTemperatureDegreeClass
        {
            public const string nameLong = "IAT Temperature";
            public const string nameShortTop = "IAT";
            public const string nameShortBottom = "Temp.";
            public const string pid = "33";
            public const string unitsFahrenheit = "°F";
            /// <summary>
            /// 1/0.22 × 220 = 1000 for Fahrenheit, and 1/0.12 × 120 = 1000 for Celsius. Each unit
            /// choice carries its own scaler and range, so switching units must switch all three
            /// together.
            /// </summary>
            public const double scalerFahrenheit = 1.000 / 0.22;
            public const double maxValueFahrenheit = 220;
            /// <summary>
            /// -40 is the same temperature in both scales, so both unit sets share this minimum. On
            /// the scale it gives -40 × 4.545 = -181.8 for °F, and -40 × 8.333 = -333.3 for °C.
            /// </summary>
            public const double minValueFahrenheit = -40;

            public const string unitsCelsius = "°C";
            public const double scalerCelsius = 1.000 / 0.12;
            public const double maxValueCelsius = 120;
            public const double minValueCelsius = -40;
        }

        /// <summary>
        /// Three unit sets, each with its own scaler and range, and every minimum is negative.
        /// </summary>
        public class MapRelitivePressureClass
        {
            public const string nameLong = "Manifold Air Pressure";
            public const string nameShortTop = "MAP";
            public const string nameShortBottom = "Relitive";
            public const string pid = "26";
            public const string unitsPsi = "PSI";
            /// <summary>
            /// 1/0.03 × 30 = 1000. This is based on maxValue only, so the negative minimum of -15
            /// PSI lies below zero on the same scale.
            /// </summary>
            public const double scalerPsi = 1.000 / 0.03;
            public const double maxValuePsi = 30;
            /// <summary>
            /// -15 PSI × 33.33 = -500, so the scale runs from -500 to 1000.
            /// </summary>
            public const double minValuePsi = -15;

            public const string unitsBar = "Bar";
            /// <summary>
            /// 1/0.002 × 2 = 1000, and 1/200 × 200000 = 1000 for Pa. The three pressure units share
            /// pid "26" with the absolute-pressure class.
            /// </summary>
            public const double scalerBar = 1.000 / 0.002;
            public const double maxValueBar = 2;
            /// <summary>
            /// -1 bar × 500 = -500, the same scaled minimum as the PSI set.
            /// </summary>
            public const double minValueBar = -1;

            public const string unitsPa = "Pa";
            public const double scalerPa = 1.000 / 200;
            public const double maxValuePa = 200000;
            /// <summary>
            /// -100000 Pa / 200 = -500 as well, so all three units place the minimum at -500 and
            /// the maximum at 1000.
            /// </summary>
            public const double minValuePa = -100000;
        }

        /// <summary>
        /// Every unit set starts at 0, so no reading below zero is expected on any of the three
        /// scales.
        /// </summary>
        public class FuelPressureClass
        {
            public const string nameLong = "Fuel Pressure";
            public const string nameShortTop = "Fuel";
            public const string nameShortBottom = "Pressure";
            public const string pid = "2E";
            public const string unitsPsi = "PSI";
            /// <summary>
            /// 1/0.1 × 100 = 1000 PSI-wise, 1/0.007 × 7 = 1000 Bar-wise, and 1/700 × 700000 = 1000
            /// in Pa.
            /// </summary>
            public const double scalerPsi = 1.000 / 0.1;
            public const double maxValuePsi = 100;
            public const double minValuePsi = 0;

            public const string unitsBar = "Bar";
            public const double scalerBar = 1.000 / 0.007;
            public const double maxValueBar = 7;
            public const double minValueBar = 0;

            public const string unitsPa = "Pa";
            /// <summary>
            /// 1.000 / 700 is about 0.001429, so a reading of 350000 Pa lands at 500.
            /// </summary>
            public const double scalerPa = 1.000 / 700;
            public const double maxValuePa = 700000;
            public const double minValuePa = 0;

        }

        /// <summary>
        /// nameShortTop and nameShortBottom both hold the word, the bottom one with "%" added.
        /// </summary>
        public class EthanolPercentageClass
        {
            public const string nameLong = "Ethanol";
            public const string nameShortTop = "Ethanol";
            public const string nameShortBottom = "Ethanol %";
            /// <summary>
            /// Ethanol, fuel pressure, fuel temperature and AFM aux volts all carry pid "2E".
            /// </summary>
            public const string pid = "2E";
            public const string units = "%";
            /// <summary>
            /// 10 × 100 % = 1000.
            /// </summary>
            public const double scaler = 1 * 10;
            /// <summary>
            /// A 50 % blend × 10 = 500.
            /// </summary>
            public const double maxValue = 100;
            public const double minValue = 0;
        }

        /// <summary>
        /// Shares pid "2E" with the fuel pressure class and uses a wider Fahrenheit top of 260 than
        /// the 220 of the intake and coolant temperature classes.
        /// </summary>
        public class FuelTemperatureClass
        {
            public const string nameLong = "Fuel Temperature";
            public const string nameShortTop = "Fuel";
            public const string nameShortBottom = "Temp.";
            public const string pid = "2E";
            public const string unitsFahrenheit = "°F";
            /// <summary>
            /// 1/0.26 is about 3.846, so -40 °F lands at -153.8.
            /// </summary>
            public const double scalerFahrenheit = 1.000 / 0.26;
            public const double maxValueFahrenheit = 260;
            public const double minValueFahrenheit = -40;

            public const string unitsCelsius = "°C";
            /// <summary>
            /// 1/(1/8) = 8, and 8 × 125 = 1000. 1/0.26 × 260 = 1000 for Fahrenheit.
            /// </summary>
            public const double scalerCelsius = 1.000 / (1.0 / 8);
            public const double maxValueCelsius = 125;
            /// <summary>
            /// -40 °C × 8 = -320 on the Celsius scale.
            /// </summary>
            public const double minValueCelsius = -40;
        }

        /// <summary>
        /// All minimums here are 0, unlike the relative-pressure class, whose minimums are
        /// negative. Its PSI and Bar sets match BapClass, and its Pa top is 110000 against 120000
        /// there.
        /// </summary>
        public class MapAbsolutePressureClass
        {
            public const string nameLong = "MAP Absolute Pressure";
            public const string nameShortTop = "MAP";
            public const string nameShortBottom = "Absolute";
            public const string pid = "26";
            public const string unitsPsi = "PSI";
            /// <summary>
            /// 1/0.045 × 45 = 1000, 1/0.003 × 3 = 1000, and 1/110 × 110000 = 1000.
            /// </summary>
            public const double scalerPsi = 1 * (1 / 0.045);
            public const double maxValuePsi = 45;
            public const double minValuePsi = 0;

            public const string unitsBar = "Bar";
            /// <summary>
            /// 0.003 is a double literal, so the integer 1 is promoted and 1 / 0.003 gives about
            /// 333.33 rather than an integer result.
            /// </summary>
            public const double scalerBar = 1 * (1 / 0.003);
            public const double maxValueBar = 3;
            public const double minValueBar = 0;

            public const string unitsPa = "Pa";
            /// <summary>
            /// The 1.0 keeps this a double division. 1 / 110 written with two integers would give
            /// 0.
            /// </summary>
            public const double scalerPa = 1 * (1.0 / 110);
            public const double maxValuePa = 110000;
            public const double minValuePa = 0;
        }
        /// <summary>
        /// This is a placeholder entry with pid "0" and units "Disabled". AuxInputClass carries the
        /// same pid, units and zero scaling under different labels.
        /// </summary>
        public class DisabledClass
        {
            public const string nameLong = "Disabled";
            public const string nameShortTop = "";
            public const string nameShortBottom = "";
            public const string units = "Disabled";
            /// <summary>
            /// "0" appears as a pid only here and in AuxInputClass.
            /// </summary>
            public const string pid = "0";
            /// <summary>
            /// A scaler, maxValue and minValue of zero give an empty range. Anything that divides
            /// by the scaler or by the span would need to skip these placeholder channels.
            /// </summary>
            public const double scaler = 0;
            public const double maxValue = 0;
            public const double minValue = 0;
        }

        /// <summary>
        /// A setting channel with eight steps above zero, on pid "1".
        /// </summary>
        public class FqsClass
        {
            public const string nameLong = "Fuel Quality Switch";
            public const string nameShortTop = "";
            public const string nameShortBottom = "FQS";
            public const string pid = "1";
            public const string units = "Setting";
            /// <summary>
            /// 124.84... × 8 is about 998.8, just under the 1000 product of the other channels.
            /// </summary>
            public const double scaler = 124.84394506866417;
            /// <summary>
            /// A setting of 4 gives 4 × 124.84 ≈ 499.4 on the scale.
            /// </summary>
            public const double maxValue = 8;
            public const double minValue = 0;
        }

        /// <summary>
        /// Volts channel on pid "21" whose scaler of 200 spreads 0 to 5 V over 0 to 1000.
        /// </summary>
        public class AirflowVoltsClass
        {
            public const string nameLong = "Airflow (Volts)";
            public const string nameShortTop = "AFM";
            public const string nameShortBottom = "Airflow";
            public const string units = "Volts";
            public const string pid = "21";
            /// <summary>
            /// 200 × 5 V = 1000.
            /// </summary>
            public const double scaler = 200 * 1;
            /// <summary>
            /// 2.5 V × 200 = 500.
            /// </summary>
            public const double maxValue = 5;
            public const double minValue = 0;
        }

        /// <summary>
        /// Only CFM and m3/min sets exist here. VolumeUnitsStrings holds the same two texts, "CFM"
        /// and "m3/min".
        /// </summary>
        public class AirflowVolumeClass
        {
            public const string nameLong = "Airflow (Volume)";
            public const string nameShortTop = "Airflow";
            public const string nameShortBottom = "Volume";
            /// <summary>
            /// An empty pid here and in the density class means no request code is attached to
            /// these derived values.
            /// </summary>
            public const string pid = "";
            public const string unitsCfm = "CFM";
            /// <summary>
            /// 2 × 500 CFM = 1000, and 100 × 10 m3/min = 1000.
            /// </summary>
            public const double scalerCfm = 1.000 / 0.5;
            /// <summary>
            /// 250 CFM × 2 = 500.
            /// </summary>
            public const double maxValueCfm = 500;
            public const double minValueCfm = 0;
            public const string unitsM3min = "m3/min";
            public const double scalerM3min = 1.000 / 0.01;
            public const double maxValueM3min = 10;
            public const double minValueM3min = 0;
        }

        /// <summary>
        /// The g/s set here tops out at 300 with scaler 1/0.3, while MafAfDensityGsClass shows g/s
        /// up to 250 at scaler 1, so the same unit sits on different scales in the two classes.
        /// </summary>
        public class AirflowDensityClass
        {
            public const string nameLong = "Airflow (Density)";
            public const string nameShortTop = "Airflow";
            public const string nameShortBottom = "Density";
            public const string pid = "";
            public const string unitsGs = "g/s";
            /// <summary>
            /// 1/0.3 × 300 g/s = 1000, and 25 × 40 lb/min = 1000.
            /// </summary>
            public const double scalerGs = 1.000 / 0.3;
            /// <summary>
            /// 150 g/s × 3.333 = 500.
            /// </summary>
            public const double maxValueGs = 300;
            public const double minValueGs = 0;
            public const string unitsLbMin = "lb/min";
            public const double scalerLbMin = 1.000 / 0.04;
            /// <summary>
            /// 20 lb/min × 25 = 500.
            /// </summary>
            public const double maxValueLbMin = 40;
            public const double minValueLbMin = 0;
        }

        /// <summary>
        /// Percentage channel on pid "6E".
        /// </summary>
        public class IcvPercentageClass
        {
            public const string nameLong = "Idle Control Valve";
            public const string nameShortTop = "";
            public const string nameShortBottom = "ICV";
            public const string units = "% Open";
            public const string pid = "6E";
            /// <summary>
            /// 10 × 100 % = 1000.
            /// </summary>
            public const double scaler = 1.000 / 0.1;
            /// <summary>
            /// 25 % open × 10 = 250.
            /// </summary>
            public const double maxValue = 100;
            public const double minValue = 0;
        }

        /// <summary>
        /// Same scaler and range as EngineRpmClass, but on pid "65" instead of "61".
        /// </summary>
        public class FlyMarkRpmClass
        {
            public const string nameLong = "Flywheel Mark RPM";
            public const string nameShortTop = "Fly. Mark";
            public const string nameShortBottom = "RPM";
            /// <summary>
            /// The units label reads "x1000", so the dial text is in thousands while maxValue stays
            /// in plain RPM: 1/8 × 8000 = 1000.
            /// </summary>
            public const string units = "x1000";
            public const string pid = "65";
            public const double scaler = 1.000 / 8;
            /// <summary>
            /// 3000 RPM × 0.125 = 375 on the scale.
            /// </summary>
            public const double maxValue = 8000;
            public const double minValue = 0;
        }

        /// <summary>
        /// Zero scaler and range make this a placeholder like DisabledClass, but it fills both
        /// short-label halves where DisabledClass leaves them empty.
        /// </summary>
        public class AuxInputClass
        {
            public const string nameLong = "Auxilirary Input";
            public const string nameShortTop = "Aux";
            public const string nameShortBottom = "Input";
            public const string units = "Disabled";
            public const string pid = "0";
            public const double scaler = 0;
            public const double maxValue = 0;
            public const double minValue = 0;
        }

        /// <summary>
        /// Engine speed on pid "61", with the same "x1000" units text as the flywheel mark RPM
        /// class.
        /// </summary>
        public class EngineRpmClass
        {
            public const string nameLong = "Engine RPM";
            public const string nameShortTop = "";
            public const string nameShortBottom = "RPM";
            public const string units = "x1000";
            public const string pid = "61";
            /// <summary>
            /// 1.000 is a double literal, so the result is 0.125. The integer expression 1 / 8
            /// would give 0.
            /// </summary>
            public const double scaler = 1.000 / 8;
            public const double maxValue = 8000;
            public const double minValue = 0;
        }
        /// <summary>
        /// Volts channel on pid "2C", which no other class uses. Nbo2DigitalClass is a separate
        /// status entry on pid "1".
        /// </summary>
        public class Nbo2Class
        {
            public const string nameLong = "NBO2";
            public const string nameShortTop = "";
            public const string nameShortBottom = "NBO2";
            public const string units = "Volts";
            public const string pid = "2C";
            /// <summary>
            /// 500 × 2 V = 1000.
            /// </summary>
            public const double scaler = 1 * 500;
            /// <summary>
            /// 0.45 V × 500 = 225 on the scale.
            /// </summary>
            public const double maxValue = 2;
            public const double minValue = 0;

        }

        /// <summary>
        /// Shares pid "62" with IgnitionDwellClass, and both are in milliseconds.
        /// </summary>
        public class InjPulseClass
        {
            public const string nameLong = "Injection Pulse Width";
            public const string nameShortTop = "Inj.";
            public const string nameShortBottom = "Pulse";
            public const string units = "ms";
            public const string pid = "62";
            /// <summary>
            /// 1/0.012 × 12 ms = 1000. The dwell class shares pid "62" and uses 1/0.006 × 6 ms =
            /// 1000.
            /// </summary>
            public const double scaler = 1.000 / (0.012 * 1);
            /// <summary>
            /// 6 ms × 83.33 = 500. The * 1 in the scaler leaves 0.012 unchanged.
            /// </summary>
            public const double maxValue = 12;
            public const double minValue = 0;
        }
        /// <summary>
        /// Supply voltage on pid "22".
        /// </summary>
        public class DmeVoltsClass
        {
            public const string nameLong = "DME Supply Voltage";
            public const string nameShortTop = "DME";
            public const string nameShortBottom = "Voltage";
            public const string units = "Volts";
            public const string pid = "22";
            /// <summary>
            /// 1/0.018 × 18 V is about 1000.
            /// </summary>
            public const double scaler = 1.000 / 0.018;
            /// <summary>
            /// 12 V × 55.56 ≈ 666.7 on the scale.
            /// </summary>
            public const double maxValue = 18;
            public const double minValue = 0;
        }
        /// <summary>
        /// The Fahrenheit and Celsius sets here match IatTemperatureDegreeClass value for value.
        /// </summary>
        public class EctClass
        {
            public const string nameLong = "Engine Coolant Temperature";
            public const string nameShortTop = "";
            public const string nameShortBottom = "ECT";
            /// <summary>
            /// Coolant and cylinder head temperature share pid "24" and identical scaling.
            /// </summary>
            public const string pid = "24";
            public const string unitsFahrenheit = "°F";
            public const double scalerFahrenheit = 1.000 / 0.22;
            public const double maxValueFahrenheit = 220;
            public const double minValueFahrenheit = -40;

            public const string unitsCelsius = "°C";
            public const double scalerCelsius = 1.000 / 0.12;
            public const double maxValueCelsius = 120;
            public const double minValueCelsius = -40;
        }
        /// <summary>
        /// Every constant apart from the labels equals EctClass, including pid "24".
        /// </summary>
        public class CylHeadTempClass
        {
            public const string nameLong = "Cyl. Head Temperature";
            public const string nameShortTop = "Cly. Head";
            public const string nameShortBottom = "Temp.";
            public const string pid = "24";
            public const string unitsFahrenheit = "°F";
            public const double scalerFahrenheit = 1.000 / 0.22;
            public const double maxValueFahrenheit = 220;
            public const double minValueFahrenheit = -40;

            public const string unitsCelsius = "°C";
            public const double scalerCelsius = 1.000 / 0.12;
            public const double maxValueCelsius = 120;
            public const double minValueCelsius = -40;
        }
        /// <summary>
        /// Status entry on pid "27" with a 0 to 1000 range at scaler 1, matching
        /// AltimeterStatusClass.
        /// </summary>
        public class ThrottleSwitchStatusClass
        {
            public const string nameLong = "Throttle Switch (Status)";
            public const string nameShortTop = "Throttle";
            public const string nameShortBottom = "Switch";
            public const string pid = "27";
            public const string units = "Status";
            public const double scaler = 1;
            public const double maxValue = 1000;
            public const double minValue = 0;

        }
        /// <summary>
        /// Its short labels equal those of the throttle switch status class, so the two differ only
        /// in nameLong, units and range.
        /// </summary>
        public class ThrottleSwitchVoltsClass
        {
            public const string nameLong = "Throttle Switch (Volts)";
            public const string nameShortTop = "Throttle";
            public const string nameShortBottom = "Switch";
            public const string pid = "27";
            public const string units = "Volts";
            public const double scaler = 1;
            public const double maxValue = 5;
            public const double minValue = 0;
        }
        /// <summary>
        /// Error counter on pid "67" with the same scaler and range as the flywheel RPM error
        /// counter.
        /// </summary>
        public class FlyMarkErrorCountClass
        {
            public const string nameLong = "Flywheel Mark Error Count";
            public const string nameShortTop = "Fly.";
            public const string nameShortBottom = "Mark";
            public const string units = "Errors";
            public const string pid = "67";
            /// <summary>
            /// 1/0.500005 × 500 is about 999.99, a hair under 1000.
            /// </summary>
            public const double scaler = 1.000 / 0.500005;
            /// <summary>
            /// 250 errors × 1.99998 ≈ 500.
            /// </summary>
            public const double maxValue = 500;
            public const double minValue = 0;
        }

        /// <summary>
        /// The constants match FlyMarkErrorCountClass apart from the labels and pid "66".
        /// </summary>
        public class FlyRpmErrorCountClass
        {
            public const string nameLong = "Flywheel RPM Error Count";
            public const string nameShortTop = "Fly.";
            public const string nameShortBottom = "RPM";
            public const string units = "Errors";
            public const string pid = "66";
            public const double scaler = 1.000 / 0.500005;
            public const double maxValue = 500;
            public const double minValue = 0;
        }
        /// <summary>
        /// Count channel on pid "68".
        /// </summary>
        public class FlyToothCountClass
        {
            public const string nameLong = "Flywheel Tooth Count";
            public const string nameShortTop = "Fly.";
            public const string nameShortBottom = "Tooth";
            public const string units = "Count";
            public const string pid = "68";
            /// <summary>
            /// 3.846... × 260 is about 999.99.
            /// </summary>
            public const double scaler = 3.8460059228491215;
            /// <summary>
            /// 130 teeth × 3.846 ≈ 500 on the scale.
            /// </summary>
            public const double maxValue = 260;
            public const double minValue = 0;
        }
        /// <summary>
        /// Model entry on pid "1" with a 0 to 1000 range at scaler 1. FlywheelVehicalStrings below
        /// holds texts for flywheel vehicle values.
        /// </summary>
        public class FlyPorscheVehicalClass
        {
            public const string nameLong = "Flywheel Vehicle";
            public const string nameShortTop = "Flywheel";
            public const string nameShortBottom = "Vehicle";
            public const string pid = "1";
            public const string units = "Model";
            public const double scaler = 1 * 1;
            public const double maxValue = 1000;
            public const double minValue = 0;
        }
        /// <summary>
        /// Count channel on pid "6A".
        /// </summary>
        public class FlyRpmIncrementClass
        {
            public const string nameLong = "Flywheel RPM Increment";
            public const string nameShortTop = "Fly. RPM";
            public const string nameShortBottom = "Increment";
            public const string units = "Count";
            public const string pid = "6A";
            /// <summary>
            /// 0.4999975 × 2000 is about 999.995.
            /// </summary>
            public const double scaler = 0.49999750001249993;
            /// <summary>
            /// 1000 × 0.49999750 ≈ 499.998.
            /// </summary>
            public const double maxValue = 2000;
            public const double minValue = 0;
        }
        /// <summary>
        /// Count channel on pid "6B".
        /// </summary>
        public class FlyMarkIncrementClass
        {
            public const string nameLong = "Flywheel Mark Increment";
            public const string nameShortTop = "Fly. Mark";
            public const string nameShortBottom = "Increment";
            public const string units = "Count";
            public const string pid = "6B";
            /// <summary>
            /// 19.996 × 50 is about 999.8.
            /// </summary>
            public const double scaler = 19.996000799840033;
            /// <summary>
            /// 25 × 19.996 ≈ 499.9.
            /// </summary>
            public const double maxValue = 50;
            public const double minValue = 0;
        }

        /// <summary>
        /// Status entry on pid "1" with a 0 to 1000 range, unlike the 0 to 2 V of Nbo2Class on pid
        /// "2C".
        /// </summary>
        public class Nbo2DigitalClass
        {
            public const string nameLong = "NBO2 Digital";
            public const string nameShortTop = "NBO2";
            public const string nameShortBottom = "Digital";
            public const string pid = "1";
            public const string units = "Status";
            public const double scaler = 1 * 1;
            public const double maxValue = 1000;
            public const double minValue = 0;
        }
        /// <summary>
        /// Pressure on pid "2B". Its minimums are all 0, and its PSI and Bar sets match
        /// MapAbsolutePressureClass.
        /// </summary>
        public class BapClass
        {
            public const string nameLong = "Barometric Air Pressure";
            public const string nameShortTop = "";
            public const string nameShortBottom = "BAP";
            public const string pid = "2B";
            public const string unitsPsi = "PSI";
            /// <summary>
            /// 1/0.045 × 45 = 1000 for PSI.
            /// </summary>
            public const double scalerPsi = 1.000 / 0.045;
            public const double maxValuePsi = 45;
            public const double minValuePsi = 0;


            public const string unitsBar = "Bar";
            public const double scalerBar = 1.000 / 0.003;
            public const double maxValueBar = 3;
            public const double minValueBar = 0;


            public const string unitsPa = "Pa";
            /// <summary>
            /// 1.000 / 120 ≈ 0.00833, so a standard atmosphere of 101325 Pa lands at about 844.4.
            /// </summary>
            public const double scalerPa = 1.000 / 120;
            public const double maxValuePa = 120000;
            public const double minValuePa = 0;
        }
        /// <summary>
        /// Shares pid "2D" with Wbo2LamdaClass. Only the units and scaling tell the two apart.
        /// </summary>
        public class Wbo2AfrClass
        {
            public const string nameLong = "WBO2 AFR";
            public const string nameShortTop = "";
            public const string nameShortBottom = "WBO2";
            public const string units = "AFR";
            public const string pid = "2D";
            /// <summary>
            /// 50 × 20 AFR = 1000, and 500 × 2 lambda = 1000. Both come from pid "2D".
            /// </summary>
            public const double scaler = 1.000 / 0.020;
            /// <summary>
            /// An AFR of 14.7 × 50 = 735 on the scale.
            /// </summary>
            public const double maxValue = 20;
            public const double minValue = 0;
        }
        public class Wbo2LamdaClass
        {
            public const string nameLong = "WBO2 Lamda";
            public const string nameShortTop = "";
            public const string nameShortBottom = "WBO2";
            public const string units = "Lamda";
            public const string pid = "2D";
            /// <summary>
            /// Lambda 1 × 500 = 500. The outer parentheses do not change the value.
            /// </summary>
            public const double scaler = (1.000 / 0.002);
            public const double maxValue = 2;
            public const double minValue = 0;
        }

        /// <summary>
        /// Shares pid "62" and the "ms" units with InjPulseClass, at half its range.
        /// </summary>
        public class IgnitionDwellClass
        {
            public const string nameLong = "Ignition Dwell";
            public const string nameShortTop = "Ign.";
            public const string nameShortBottom = "Dwell";
            public const string units = "ms";
            public const string pid = "62";
            /// <summary>
            /// 3 ms × 166.67 = 500.
            /// </summary>
            public const double scaler = 1.000 / (0.006 * 1);
            public const double maxValue = 6;
            public const double minValue = 0;
        }

        /// <summary>
        /// Status entry on pid "53". It sits with the DME program, AC compressor and coding plug
        /// entries on pids "52" to "55", all with a 0 to 1000 range at scaler 1.
        /// </summary>
        public class FuelPumpClass
        {
            public const string nameLong = "Fuel Pump";
            public const string nameShortTop = "Fuel";
            public const string nameShortBottom = "Pump";
            public const string pid = "53";
            public const string units = "Status";
            public const double scaler = 1 * 1;
            public const double maxValue = 1000;
            public const double minValue = 0;
        }
        /// <summary>
        /// Mode entry on pid "52", scaled like the other status entries.
        /// </summary>
        public class DmeProgramClass
        {
            public const string nameLong = "DME Program";
            public const string nameShortTop = "DME";
            public const string nameShortBottom = "Program";
            public const string pid = "52";
            public const string units = "Mode";
            public const double scaler = 1 * 1;
            public const double maxValue = 1000;
            public const double minValue = 0;
        }
        /// <summary>
        /// Status entry on pid "54".
        /// </summary>
        public class AcCompressorClass
        {
            public const string nameLong = "AC Compressor";
            public const string nameShortTop = "AC";
            public const string nameShortBottom = "Comp.";
            public const string pid = "54";
            public const string units = "Status";
            public const double scaler = 1 * 1;
            public const double maxValue = 1000;
            public const double minValue = 0;
        }
        /// <summary>
        /// Status entry on pid "55".
        /// </summary>
        public class CodingPlugClass
        {
            public const string nameLong = "Coding Plug";
            public const string nameShortTop = "Codeing";
            public const string nameShortBottom = "Plug";
            public const string pid = "55";
            public const string units = "Status";
            public const double scaler = 1 * 1;
            public const double maxValue = 1000;
            public const double minValue = 0;
        }
        /// <summary>
        /// At scaler 1 the top of this volts range is 5, not 1000.
        /// </summary>
        public class AfmAfAuxVoltsClass
        {
            public const string nameLong = "AFM Airflow Aux";
            public const string nameShortTop = "AFM AF";
            public const string nameShortBottom = "AUX";
            public const string pid = "2E";
            public const string units = "Volts";
            public const double scaler = 1 * 1;
            public const double maxValue = 5;
            public const double minValue = 0;
        }
        /// <summary>
        /// Volts channel on pid "45", which no other class uses.
        /// </summary>
        public class AfmAfEmulatedVoltsClass
        {
            public const string nameLong = "AFM Airflow Emulated";
            public const string nameShortTop = "AFM AF";
            public const string nameShortBottom = "Emulated";
            public const string pid = "45";
            public const string units = "Volts";
            public const double scaler = 1 * 1;
            public const double maxValue = 5;
            public const double minValue = 0;
        }
        /// <summary>
        /// Shares pid "38" with MafAfmIatEmulatedVoltsClass.
        /// </summary>
        public class AfmIatAtMapVoltsClass
        {
            public const string nameLong = "AFM IAT At Map";
            public const string nameShortTop = "AFM IAT";
            public const string nameShortBottom = "At MAP";
            public const string pid = "38";
            public const string units = "Volts";
            public const double scaler = 1 * 1;
            public const double maxValue = 5;
            public const double minValue = 0;
        }
        /// <summary>
        /// The constants match AfmIatAtMapVoltsClass apart from nameLong and nameShortBottom.
        /// </summary>
        public class MafAfmIatEmulatedVoltsClass
        {
            public const string nameLong = "AFM IAT Emulated";
            public const string nameShortTop = "AFM IAT";
            public const string nameShortBottom = "Emulated";
            public const string pid = "38";
            public const string units = "Volts";
            public const double scaler = 1 * 1;
            public const double maxValue = 5;
            public const double minValue = 0;
        }
        /// <summary>
        /// Status entry on pid "15". With scaler 1 the readings run 0 to 4.
        /// </summary>
        public class isMafEnableClassd
        {
            public const string nameLong = "Airflow Sensor";
            public const string nameShortTop = "AFS";
            public const string nameShortBottom = "Status";
            public const string pid = "15";
            public const string units = "Status";
            public const double scaler = 1 * 1;
            /// <summary>
            /// The range 0 to 4 is much smaller than the 1000 used by the other status channels,
            /// and the scaler is 1.
            /// </summary>
            public const double maxValue = 4;
            public const double minValue = 0;
        }
        /// <summary>
        /// pid "36" is shared by six classes, from this one down to AfmIatEmulatedCelciusClass.
        /// </summary>
        public class MafAfDensityGsClass
        {
            public const string nameLong = "MAF Airflow Density Gs";
            public const string nameShortTop = "MAF AF";
            public const string nameShortBottom = "Density";
            public const string pid = "36";
            public const string units = "g/s";
            public const double scaler = 1 * 1;
            /// <summary>
            /// At scaler 1, 250 g/s reads as 250.
            /// </summary>
            public const double maxValue = 250;
            public const double minValue = 0;
        }
        public class MafAfVoltClass
        {
            public const string nameLong = "MAF Airflow Volts";
            public const string nameShortTop = "MAF AF";
            public const string nameShortBottom = "Volts";
            public const string pid = "36";
            public const string units = "Volts";
            public const double scaler = 1 * 1;
            public const double maxValue = 5;
            public const double minValue = 0;
        }
        /// <summary>
        /// This class holds a single Celsius set in plain units/scaler members, rather than the
        /// separate unitsCelsius and unitsFahrenheit sets of the other temperature classes.
        /// </summary>
        public class MafIatTempClass
        {
            public const string nameLong = "MAF IAT Temperature";
            public const string nameShortTop = "MAF IAT";
            public const string nameShortBottom = "Celcius";
            public const string pid = "36";
            public const string units = "°C";
            public const double scaler = 1 * 1;
            public const double maxValue = 120;
            /// <summary>
            /// At scaler 1 the readings run from -40 to 120 unchanged.
            /// </summary>
            public const double minValue = -40;
        }
        /// <summary>
        /// Volts channel on pid "36" with the 0 to 5 range and scaler 1 of the other volts entries.
        /// </summary>
        public class MafIatVoltClass
        {
            public const string nameLong = "MAF IAT Volts";
            public const string nameShortTop = "MAF IAT";
            public const string nameShortBottom = "Volts";
            public const string pid = "36";
            public const string units = "V";
            public const double scaler = 1 * 1;
            public const double maxValue = 5;
            public const double minValue = 0;
        }
        /// <summary>
        /// CFM with scaler 1 and a top of 280, while AirflowVolumeClass shows CFM at scaler 2 up to
        /// 500.
        /// </summary>
        public class AfmAfEmulatedCfmClass
        {
            public const string nameLong = "AFM Airflow Emulated CFM";
            public const string nameShortTop = "AFM AF";
            public const string nameShortBottom = "Emulation";
            public const string pid = "36";
            public const string units = "CFM";
            public const double scaler = 1 * 1;
            public const double maxValue = 280;
            public const double minValue = 0;
        }
        /// <summary>
        /// Its Celsius range runs from -40 to 200, wider than the 120 top of the other Celsius
        /// sets.
        /// </summary>
        public class AfmIatEmulatedCelciusClass
        {
            public const string nameLong = "AFM IAT Emulated Celcius";
            public const string nameShortTop = "AFM IAT";
            public const string nameShortBottom = "Emulated";
            public const string pid = "36";
            public const string units = "°C";
            public const double scaler = 1 * 1;
            public const double maxValue = 200;
            public const double minValue = -40;
        }




        /// <summary>
        /// Holds one logged channel. lastSensorValue is kept as a string, so the invalid, "N/A" and
        /// "Disabled" markers below fit in it the same way a number does.
        /// </summary>
        public class LoggedSensor
        {
            /// <summary>
            /// These are plain public fields, not properties. WPF bindings resolve only properties,
            /// so these three can be read and set from code but not through a binding path.
            /// </summary>
            public string sensorName;
            public string logFileHeadder;
            public string lastSensorValue;
        }
        #region class/struct/enum definitions
        /// <summary>
        /// Holds only const strings, so it has no instance data. Each field name matches an
        /// auxSelections member name one for one.
        /// </summary>
        private struct auxDescriptions
        {
            public const string Disabled = "Disabled";
            public const string Fuel_Pressure_Autex_5823950559 = "Fuel Pressure (Autex 5823950559)";
            public const string Flex_Fuel_ACDelco_13577429 = "Flex-Fuel (ACDelco 13577429)";
        }
        /// <summary>
        /// Values start at 0 for Disabled and run in the same order as the auxDescriptions texts.
        /// Reordering either one breaks the pairing by position.
        /// </summary>
        private enum auxSelections
        {
            /// <summary>
            /// Disabled = 0 is set explicitly. The two following members take 1 and 2 by the
            /// language's increment rule.
            /// </summary>
            Disabled= 0,
            Fuel_Pressure_Autex_5823950559,
            Flex_Fuel_ACDelco_13577429
        }
        /// <summary>
        /// Each units enum has a matching strings struct with members of the same names. The enum
        /// picks the choice, and the struct holds the text shown for it.
        /// </summary>
        private enum AltitudeUnits
        {
            /// <summary>
            /// feet is 0, so a default AltitudeUnits value is feet.
            /// </summary>
            feet,
            meters,
        }
        /// <summary>
        /// The struct is public while its enum is private, so other code can see the texts but not
        /// the enum.
        /// </summary>
        public struct AltitudeUnitsStrings
        {
            public const string feet = "feet";
            public const string meters = "meters";
        }
        /// <summary>
        /// The four threshold texts carry a comparison sign and a number but no unit. CodingPlug is
        /// a fifth status text beside them.
        /// </summary>
        private struct AltitudeStatusStrings
        {
            /// <summary>
            /// 1000 m is about 3281 ft (1000 / 0.3048 = 3280.8). The metric and imperial pairs
            /// describe the same altitude threshold.
            /// </summary>
            public const string Above1000m = "> 1000";
            public const string Below1000m = "< 1000";
            public const string Above3281ft = "> 3281";
            public const string Below3281ft = "< 3281";
            public const string CodingPlug = "Coding Plug";
        }
        /// <summary>
        /// PSI is 0 and is the default. PressureUnitsStrings.BAR is "BAR", while the sensor
        /// classes' unitsBar texts are "Bar", so the two sets are not equal under a case-sensitive
        /// comparison.
        /// </summary>
        private enum PressureUnits
        {
            PSI,
            BAR,
            Pa,
        }
        public struct PressureUnitsStrings
        {
            public const string PSI = "PSI";
            public const string BAR = "BAR";
            public const string Pa = "Pa";
        }
        /// <summary>
        /// C is 0 and the default, even though TemperatureUnitsStrings lists F first. Only the
        /// enum's order sets values. The texts "F" and "C" carry no degree sign, unlike the sensor
        /// classes' "°F" and "°C".
        /// </summary>
        private enum TemperatureUnits
        {
            C,
            F,
        }
        public struct TemperatureUnitsStrings
        {
            public const string F = "F";
            public const string C = "C";
        }
        /// <summary>
        /// gs is 0 and the default. Its texts match AirflowDensityClass.unitsGs and unitsLbMin.
        /// </summary>
        private enum DensityUnits
        {
            gs,
            lbMin,
        }
        public struct DensityUnitsStrings
        {
            public const string gs = "g/s";
            public const string lbMin = "lb/min";
        }
        /// <summary>
        /// m3min is 0 and the default, and the texts equal AirflowVolumeClass.unitsM3min and
        /// unitsCfm.
        /// </summary>
        private enum VolumeUnits
        {
            m3min,
            CFM,
        }
        public struct VolumeUnitsStrings
        {
            public const string m3min = "m3/min";
            public const string CFM = "CFM";
        }
        /// <summary>
        /// Unknown is 0, so a default-initialised value reads as Unknown.
        /// AirflowSensorStatusStrings.notAvailable is the text that goes with it.
        /// </summary>
        public enum AirFlowSensorStatus
        {
            /// <summary>
            /// Values run from 0 to 7 in declaration order. The strings struct lists its texts in
            /// the same order under differently formed names, so any pairing between the two has to
            /// be written out case by case rather than found by name.
            /// </summary>
            Unknown,
            AFM,
            MAF_944NA,
            MAF_944T,
            MAF_911,
            AFM_944NA,
            AFM_944T,
            AFM_911,
        }
        public struct AirflowSensorStatusStrings
        {
            public const string notAvailable = "N/A";
            public const string AirflowMeter = "AFM (Air-Flow Meter)";
            public const string NA944_MAF = "MAF (944 NA)";
            public const string T944_MAF = "MAF (944 Turbo)";
            public const string NA911_MAF = "MAF (911 NA)";
            public const string NA944_AFM = "AFM (944 NA)";
            public const string T944_AFM = "AFM (944 Turbo)";
            public const string NA911_AFM = "AFM (911 NA)";
        }
        /// <summary>
        /// disabled has the same text as disabledString and auxDescriptions.Disabled.
        /// </summary>
        private struct AuxSettingsStrings
        {
            public const string disabled = "Disabled";
            public const string fuelPressureAutex100psi = "Fuel Pressure (Autex 100psi)";
        }

        /// <summary>
        /// unknown is lower-case "unknown", while AirflowSensorStatusStrings uses "N/A" for its
        /// unknown state.
        /// </summary>
        private struct FlywheelVehicalStrings
        {
            public const string NA944 = "944 NA";
            public const string Turbo944 = "944 Turbo";
            public const string NA911 = "911 3.2L";
            public const string unknown = "unknown";
        }

        /// <summary>
        /// The order notRequested, requesting, updated is the order the hardware string moves
        /// through. The default value is notRequested.
        /// </summary>
        public enum HardwareStringStatus
        { 
            /// <summary>
            /// notRequested is 0, requesting 1 and updated 2.
            /// </summary>
            notRequested,
            requesting,
            updated
        }
        #endregion
        #region class/struct/enum instances
        /// <summary>
        /// The logger name "MainProgram" is the key the log4net configuration uses to pick the
        /// appenders.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("MainProgram");
        #endregion
        #region variables
        /// <summary>
        /// These marker texts are static and shared by every window instance. Changing one changes
        /// what every display and log shows for that state.
        /// </summary>
        private static string invalidString = "- - - -";
        /// <summary>
        /// notAvailableString has the same text as AirflowSensorStatusStrings.notAvailable, and
        /// disabledString the same as auxDescriptions.Disabled.
        /// </summary>
        private static string notAvailableString = "N/A";
        private static string disabledString = "Disabled";
        /// <summary>
        /// Static, so the count is shared across all instances rather than held per window.
        /// </summary>
        private static int pidCount = 0;
        /// <summary>
        /// Static and initialised to string.Empty, so it is shared by all windows. A test for empty
        /// tells whether any value has been stored in it yet.
        /// </summary>
        public static string CurrentHwVerion = string.Empty; // Use to find out what hardware version is fitted to the device



        #region Thread Controls

        /// <summary>
        /// One static source is shared by all polling threads. Once cancelled, a
        /// CancellationTokenSource cannot be reset, so restarting polling needs a new instance.
        /// </summary>
        private static CancellationTokenSource pidPollingCancellationTokenSource = new CancellationTokenSource(); // Cancellation source for background threads
        /// <summary>
        /// This starts unsignalled, so a thread waiting on it blocks until Set is called. Being a
        /// manual-reset event, it stays signalled and releases every waiter until Reset is called.
        /// </summary>
        private static ManualResetEvent dataLoggingManualResetEvent = new ManualResetEvent(false); // Manual event to restart data logging thread


        #endregion
        #endregion

    }


    #region Value Converters

    /// <summary>
    /// For text or database fields that are string values, but you want to bind to a double.
    /// </summary>
    [ValueConversion(typeof(string), typeof(double))]
    public class DoubleToStringConverter : IValueConverter
    {
        /// <summary>
        /// value.ToString() throws on a null binding value. The result is formatted with the
        /// current culture, not the culture argument.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            return System.Convert.ToDouble(value);
        }
    }

    /// <summary>
    /// This is the Int32 counterpart of the double converter. Convert renders any value through
    /// ToString, and ConvertBack turns the value back into an Int32.
    /// </summary>
    [ValueConversion(typeof(string), typeof(int))]
    public class IntToStringConverter : IValueConverter
    {
        /// <summary>
        /// As with the double converter, a null value throws here.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // For text such as "3.5", ToInt32 throws FormatException. For a boxed double it rounds
            // to the nearest whole number with ties to even, so 2.5 becomes 2. Values beyond the
            // Int32 range throw OverflowException.
            return System.Convert.ToInt32(value);
        }
    }
    #endregion
}


namespace Helpers
{
    /// <summary>
    /// Helpers to find substrings within a string.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Return all indexOf() hits of a substring within a string.
        /// </summary>
        /// <param name="value">substring to be found</param>
        /// <param name="str">source string to look in</param>
        /// <returns>The indexes of all occurrences of the value within the str</returns>
        public static List<int> AllIndexesOf(this string str, string value)
        {
            // An empty value would match at every position, so it is rejected up front. A null str
            // throws when IndexOf is called on it.
            if (String.IsNullOrEmpty(value))
                throw new ArgumentException("the string to find may not be empty", "value");
            // Traced for str "abcabc" and value "bc": the search from 0 finds 1, the search from 3
            // finds 4, and the search from 6 returns -1, so the result is [1, 4].
            List<int> indexes = new List<int>();
            // The search resumes after the end of each hit, so hits never overlap: finding "aa" in
            // "aaaa" gives 0 and 2, not 0, 1 and 2.
            for (int index = 0; ; index += value.Length)
            {
                // IndexOf(string, int) compares with the current culture's rules. It returns -1
                // once no further hit exists, and that ends the loop.
                index = str.IndexOf(value, index);
                // After a hit at the very end, index can equal str.Length. IndexOf accepts a start
                // index equal to the length and returns -1, so the loop ends instead of throwing.
                if (index == -1)
                    return indexes;
                // Indexes are added in ascending order. An empty list means no hit was found.
                indexes.Add(index);
            }

        }
    }




}
