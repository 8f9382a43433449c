/*
 * Turns string payloads from OBD readings into display strings kept in fields, and drives a
 * flow-bench link to an ELM OBD interface. Each status updater writes invalidString when displayNa
 * is set. Connecting creates a model, opens it, sends an ATZ reset, attaches
 * ElmHandelObdCommandResponce and starts a polling task. The task waits until the ATZ response
 * clears elmDisablePidRequests, then sends mass air flow and intake temperature requests. Their
 * responses come back through the handler, and the mass air flow updater converts mass flow into
 * volume flow with the ideal gas law.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using PriraVex_Application.Models;

namespace PriraVex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// 
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        //OBD
        /**************************************************************************************************/

        private void UpdateDmeReset_Count(string payload)
        {
            int resetCount = 0;

            // Non-numeric or out-of-range text throws and keeps the previous string; a null string
            // converts to 0.
            try { resetCount = Convert.ToInt32(payload); }
            catch { return; }

            // Parsing runs first, so a bad payload returns without writing invalidString even when
            // displayNa is set.
            if(displayNa)
            {
                lastDmeResetCountString = invalidString;
                return;
            }

            if (lastDmeResetCountString == resetCount.ToString("0")) return;

            lastDmeResetCountString = resetCount.ToString("0");
        }

        private void UpdateChip24or28PinMode(string payload)
        {
            string chip24or28PinModeString = string.Empty;

            if (displayNa)
            {
                lastdmeProgramSettingString = invalidString;
                return; 
            }
            else
            {
                // Only one call in every bufferCount + 1 changes the display. With bufferCount 5,
                // calls one to five are stored and return, and the sixth clears the list and shows
                // its own payload. The stored values are not read here.
                if (chip24or28PinModeList.Count < bufferCount)
                {
                    chip24or28PinModeList.Add(payload);
                    return;
                }
                else chip24or28PinModeList.Clear();
            }

            //clamp results
            if(chip24or28PinModeString == string.Empty) chip24or28PinModeString = "U/K";

            // Any payload other than "28" or "24" stays "U/K".
            if (payload == "28") chip24or28PinModeString = "28 Pin";
            if (payload == "24") chip24or28PinModeString = "24 Pin";

            if (lastdmeProgramSettingString == chip24or28PinModeString) return;

            lastdmeProgramSettingString = chip24or28PinModeString;
        }

        private void UpdateAcCompressorStatus(string payload)
        {
            if (displayNa)
            {
                lastAcStatusString = invalidString;
                return;
            }

            // Any other payload leaves the previous status in place.
            if (payload == "1") { lastAcStatusString = "ON"; return; }
            if (payload == "0") { lastAcStatusString = "OFF"; return; }
        }

        private void UpdateCodingPlugStatus(string payload)
        {
            string codingPlugStatusString = string.Empty;

            if (displayNa){ lastCodingPlugStatusString = invalidString; return;}
            else
            {
                if (codingPlugStatusList.Count < bufferCount)
                {
                    codingPlugStatusList.Add(payload);
                    return;
                }
                else codingPlugStatusList.Clear();
            }

            //clamp results
            if (codingPlugStatusString == string.Empty) codingPlugStatusString = "U/K";

            // Any other payload leaves "U/K".
            if (payload == "1") codingPlugStatusString = "Installed";
            if (payload == "0") codingPlugStatusString = "Removed";

            if (lastCodingPlugStatusString == codingPlugStatusString) return;

            lastCodingPlugStatusString = codingPlugStatusString;
        }

        private void FlowBenchConnectButton_Click(object sender, RoutedEventArgs e)
        {
            // On the Connect path this is overwritten by the lookup result. A missing interface
            // still goes on to the open attempt, which reports the error.
            elmInterfaceStatus = "Connecting...";

            if (elmConnectButtonText == "Connect")
            {
                // A fresh model replaces the static reference, so a polling loop still running on
                // the old model fails its identity check and exits.
                elmObdInterface = new ElmObdInterfaceModel();
                if (elmObdInterface.UsbInterfaceIsPresent()) { elmInterfaceStatus = "Interface Found"; }
                else { elmInterfaceStatus = "Interface Not Found"; }
            }
            else if (elmConnectButtonText == "Disconnect")
            {
                // Any other button text falls through and reopens the existing model.
                elmObdInterface.CloseObdInterface();
                elmConnectButtonText = "Connect";
                elmInterfaceStatus = "Not Connected";
                return;
            }

            // Opening, reset and polling run only on the Connect path.
            if (!elmObdInterface.OpenObdInterface())
            {
                elmInterfaceStatus = "Error: Open Interface";
                return;
            }

            elmObdInterface.GetAtzReset();
            // The handler receives the ATZ reply, which clears elmDisablePidRequests and releases
            // the waiting polling loop.
            elmObdInterface.AttachedCommandResponceHandeler(ElmHandelObdCommandResponce);
            elmConnectButtonText = "Disconnect";
            ElmPidPollingTaskStart();
        }

        private bool ElmPidPollingTaskStart()
        {
            // The loop runs on a pool thread and gets the current model as an argument. Its
            // identity check compares that argument against the static field. The method always
            // returns true.
            ElmPidPollingTask = Task.Factory.StartNew(() => { ElmPidPollingEvent_Tick(elmObdInterface, this); }, MainWindow.pidPollingCancellationTokenSource.Token);
            return true;
        }

        private void ElmPidPollingEvent_Tick(ElmObdInterfaceModel elmObdInterface, MainWindow GUI)
        {
            while (elmDisablePidRequests) Thread.Sleep(250);

            // The loop runs while the interface is open and this is the current model, so
            // Disconnect, or a later Connect, ends it; the cancellation token passed to StartNew is
            // only checked before the task starts.
            while (elmObdInterface.UsbInterfaceIsOpen() && elmObdInterface == MainWindow.elmObdInterface)
            {
                // Each pass waits 140 ms. Counts 1 to 19 request mass air flow, and count 20
                // requests temperature and resets to 0. That gives one temperature request per 20
                // passes, about every 2.8 s.
                Thread.Sleep(140);

                if (loopCount >= 20)
                {
                    elmObdInterface.GetAirTempDegrees();
                    loopCount = 0;
                }
                else
                {
                    elmObdInterface.GetMassAirFlow();
                }

                loopCount++;
            }
        }

        private void ElmHandelObdCommandResponce(string command, string payload)
        {
            // 0110 and 010F are the standard mode 01 PIDs for mass air flow and intake air
            // temperature. Any other command is ignored.
            if (command == "ATZ") { ElmAtzReset(payload); return; }

            if (command == "0110") { ElmUpdateMafGramsSecond(payload); return; }
            else if (command == "010F") { ElmUpdateAirIntakeTemperature(payload); return; }
            else return;
        }

        private void ElmAtzReset(string payload)
        {
            elmDisablePidRequests = false;
        }

        private void ElmUpdateAirIntakeTemperature(string payload)
        {
            int iatCelsius = 0;

            // Values outside the Int16 range throw and are dropped.
            try { iatCelsius = Convert.ToInt16(payload); }
            catch { return; }

            // The offset is added before display. With iatIncrement 5, payload "20" shows "25".
            iatCelsius += iatIncrement;

            if (elmIatIncelciusString == iatCelsius.ToString()) return;

            elmIatIncelciusString = iatCelsius.ToString();
        }

        private void ElmUpdateMafGramsSecond(string payload)
        {
            double mafGramsSec = 0.0;

            try { mafGramsSec = Convert.ToDouble(payload); }
            catch { return; }

            // The queue acts as a fixed window. When it already holds ElmMafAvrageStackSize
            // values, the oldest is dropped before the new one is added.
            if (ElmMafAvrageingQueue.Count == ElmMafAvrageStackSize) ElmMafAvrageingQueue.Dequeue();
            ElmMafAvrageingQueue.Enqueue(mafGramsSec);

            mafRunningAverage = (Enumerable.Average(ElmMafAvrageingQueue));

            elmMafGramsSecondString = mafGramsSec.ToString("0.00");

            //Convert value to the ideal gas law.
            //    P*V = n*R*T

            //convert our mass to mols  MASS / 28.97  
            double molesOfAir = mafGramsSec / 28.97;        //28.97g/mol

            //units in Joules
            double rGasConstant = 8.31446261815324;             //J K-1 mol-1
            //convert to Kelvin
            double inletTempKelvins = Convert.ToDouble(elmIatIncelciusString) + 273.15;
            // Worked example: 10 g/s gives 0.3452 mol/s. At 25 °C (298.15 K) and 96526.6 Pa, that
            // is 0.008865 m³/s, 0.5319 m³/min and 18.78 CFM. Dividing by 6895 Pa per psi turns
            // 96526.6 Pa into the string "14.00".
            double inletPressurePa = 96526.6;

            //check for signal N/A
            if (displayNa) { inletPressurePa = 96526.6; }
            else { inletPressurePa = (lastBarometricPressureKpaDouble * 1000.0); }

            //create new string for barometic
            lastBarometricPressureKpaString = (inletPressurePa / 6895.0).ToString("0.00");

            //solve the flow volume in M3/s as the numerator is in joules the result will be in joules / pascals.
            double flowM3s = (molesOfAir * rGasConstant * inletTempKelvins) / inletPressurePa;

            //value is in meteres cubed per second*60 to give cubic meters per min
            double flowM3m = (flowM3s * 60.0);

            //convert to CFM
            double cubicFeetPerMin = flowM3m * 35.31;

            //send all ouslputs to variables
            elmLastAirflowM3sString = flowM3s.ToString("0.0000000");
            elmLastAirflowM3mString = flowM3m.ToString("0.00000");
            // 35.31 is the number of cubic feet in one cubic metre.
            elmLastAirflowCfmString = cubicFeetPerMin.ToString("0.000");
        }
    }
}
