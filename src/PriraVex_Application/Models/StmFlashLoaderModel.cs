/*
 * Drives the STM32_Programmer_CLI tool kept in the AppData folder beside the executing assembly,
 * to identify, erase or flash a microcontroller over a COM port. Each public method checks the
 * port string, builds the command line, and runs the tool with standard output redirected. It then
 * waits for the tool to exit and returns the collected output or an error string. Output lines are
 * appended to one static string by a static handler, which every run resets before starting the
 * tool, so this state is shared across instances. The text that IdentifyMcu returns matches the
 * microcontroller names UpdateFirmware accepts when it picks the binary to write.
 */
using log4net;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;

namespace PriraVex_Application.Models
{
    public class StmFlashLoaderModel
    {
        private static readonly ILog log = LogManager.GetLogger("Firmware Update");

        private ProcessStartInfo processStartInfo;
        private static StringBuilder sortOutput = null;

        /// <summary>
        /// Binary names are resolved against the tool's working directory, the AppData folder; the
        /// beta image is used only for the STM32F750.
        /// </summary>
        private const string BetaF750FirmwareFileName = "AppData0.bin";
        private const string ReleaseF750AfmFileName = "AppData750A.bin";
        private const string ReleaseF750Maf944NaFileName = "AppData750NaM.bin";
        private const string ReleaseF750Maf944TurboFileName = "AppData750FiM.bin";
        private const string ReleaseF730AfmFileName = "AppData730A.bin";
        private const string ReleaseF730Maf944NaFileName = "AppData730NaM.bin";
        private const string ReleaseF730Maf944TurboFileName = "AppData730FiM.bin";

        private string applicationDirectoryPath;

        public enum Microcontroller
        {
            STM32F750,
            STM32F730,
        }

        /// <summary>
        /// Builds the AppData folder path with a trailing separator, since the tool path is later
        /// formed by plain string concatenation; for example, an assembly in C:\App gives
        /// C:\App\AppData\.
        /// </summary>
        public StmFlashLoaderModel()
        {
            applicationDirectoryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            applicationDirectoryPath = Path.Combine(applicationDirectoryPath, "AppData") + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Rejects port strings that contain spaces, tabs, line breaks or double quotes, because
        /// the port is pasted directly into the tool's argument string, where those characters
        /// would split or extend it; a null port passes and becomes an empty value after port=.
        /// </summary>
        private static bool IsSafeComPort(string comPort)
        {
            return comPort == null || comPort.IndexOfAny(new char[] { ' ', '\t', '\r', '\n', '"' }) < 0;
        }

        /// <summary>
        /// Picks the image from the microcontroller and airflow mode strings, then erases all flash
        /// and writes the image at 0x08000000, the STM32 flash start. For example, STM32F730 with
        /// MAF_944T writes AppData730FiM.bin, and the beta flag has no effect for that chip. An
        /// unknown chip or a rejected port returns Error, and an unknown mode returns Unknown
        /// Airflow Sensor Mode; otherwise the tool's joined output is logged and returned.
        /// </summary>
        public string UpdateFirmware(string comPort, bool isBetaFirmware, string microcontroller, string airflowSensorMode)
        {
            string firmwareFileName;

            if (!IsSafeComPort(comPort))
            {
                return "Error";
            }

            if (microcontroller == "STM32F750")
            {
                if (isBetaFirmware == true)
                {
                    firmwareFileName = BetaF750FirmwareFileName;
                }
                else
                {
                    switch (airflowSensorMode)
                    {
                        case "AFM":
                            firmwareFileName = ReleaseF750AfmFileName;
                            break;

                        case "MAF_944NA":
                            firmwareFileName = ReleaseF750Maf944NaFileName;
                            break;

                        case "MAF_944T":
                            firmwareFileName = ReleaseF750Maf944TurboFileName;
                            break;

                        default:
                            return "Unknown Airflow Sensor Mode";
                    }
                }
            }
            else if (microcontroller == "STM32F730")
            {
                switch (airflowSensorMode)
                {
                    case "AFM":
                        firmwareFileName = ReleaseF730AfmFileName;
                        break;

                    case "MAF_944NA":
                        firmwareFileName = ReleaseF730Maf944NaFileName;
                        break;

                    case "MAF_944T":
                        firmwareFileName = ReleaseF730Maf944TurboFileName;
                        break;

                    default:
                        return "Unknown Airflow Sensor Mode";
                }
            }
            else
            {
                return "Error";
            }

            //Write binary to microcontroller
            var programmerProcess = new Process();

            // Shell execute must be off for stream redirection; standard input is redirected so it
            // can be closed right after start, which gives the tool end of input if it reads.
            processStartInfo = new ProcessStartInfo();
            processStartInfo.UseShellExecute = false;
            processStartInfo.RedirectStandardOutput = true;
            processStartInfo.RedirectStandardInput = true;
            processStartInfo.CreateNoWindow = true;

            processStartInfo.FileName = applicationDirectoryPath + @"STM32_Programmer_CLI.exe";
            processStartInfo.WorkingDirectory = applicationDirectoryPath;
            processStartInfo.Arguments = " -c port=" + comPort + " -e all  -w " + firmwareFileName + " 0x08000000";

            programmerProcess.StartInfo = processStartInfo;
            // Output state is reset before the tool starts, so the returned text holds only this
            // run's lines.
            sortOutput = new StringBuilder();
            programmingData = String.Empty;
            programmerProcess.OutputDataReceived += SortOutputHandler;

            programmerProcess.Start();
            StreamWriter programmerInput = programmerProcess.StandardInput;
            // Asynchronous line reading can begin only after Start; the parameterless WaitForExit
            // blocks this thread until the tool ends and its redirected output has been delivered
            // to the handler.
            programmerProcess.BeginOutputReadLine();
            programmerInput.Close();
            programmerProcess.WaitForExit();
            programmerProcess.Close();

            log.Info(programmingData);

            return programmingData;
        }

        /// <summary>
        /// Connects without erasing or writing, and maps the reported chip id to a part name: 0x449
        /// gives STM32F750 and 0x452 gives STM32F730. Anything else, including a failed connection
        /// or a rejected port, gives error. Lines are joined without separators, so each pattern
        /// expects a line ending in OK to be followed directly by the Chip ID line.
        /// </summary>
        public string IdentifyMcu(string comPort)
        {
            if (!IsSafeComPort(comPort))
            {
                return @"error";
            }

            //Identify MCU microcontroller version
            var programmerProcess = new Process();

            processStartInfo = new ProcessStartInfo();
            processStartInfo.UseShellExecute = false;
            processStartInfo.RedirectStandardOutput = true;
            processStartInfo.RedirectStandardInput = true;
            processStartInfo.CreateNoWindow = true;

            processStartInfo.FileName = applicationDirectoryPath + @"STM32_Programmer_CLI.exe";
            processStartInfo.WorkingDirectory = applicationDirectoryPath;
            processStartInfo.Arguments = " -c port=" + comPort;

            programmerProcess.StartInfo = processStartInfo;
            sortOutput = new StringBuilder();
            programmingData = String.Empty;
            programmerProcess.OutputDataReceived += SortOutputHandler;            
            
            programmerProcess.Start();
            StreamWriter programmerInput = programmerProcess.StandardInput;
            programmerProcess.BeginOutputReadLine();
            programmerInput.Close();
            programmerProcess.WaitForExit();
            programmerProcess.Close();

            if (programmingData.Contains(@"OKChip ID: 0x449"))
            {
                return @"STM32F750";
            }
            else if (programmingData.Contains(@"OKChip ID: 0x452"))
            {
                return @"STM32F730";
            }
            
            return @"error";
        }
        
        /// <summary>
        /// Only erases all flash; returns the tool's output as is, or Error for a rejected port.
        /// </summary>
        public string EraceMcu(string comPort)
        {
            if (!IsSafeComPort(comPort))
            {
                return "Error";
            }

            var programmerProcess = new Process();

            processStartInfo = new ProcessStartInfo();
            processStartInfo.UseShellExecute = false;
            processStartInfo.RedirectStandardOutput = true;
            processStartInfo.RedirectStandardInput = true;
            processStartInfo.CreateNoWindow = true;

            processStartInfo.FileName = applicationDirectoryPath + @"STM32_Programmer_CLI.exe";
            processStartInfo.WorkingDirectory = applicationDirectoryPath;
            processStartInfo.Arguments = " -c port=" + comPort + " -e all ";

            programmerProcess.StartInfo = processStartInfo;
            sortOutput = new StringBuilder();
            programmingData = String.Empty;
            programmerProcess.OutputDataReceived += SortOutputHandler;

            programmerProcess.Start();
            StreamWriter programmerInput = programmerProcess.StandardInput;
            programmerProcess.BeginOutputReadLine();
            programmerInput.Close();
            programmerProcess.WaitForExit();
            programmerProcess.Close();

            return programmingData;
        }

        /// <summary>
        /// Static, so every instance and run shares it; lines are appended with no separator, so
        /// the lines A and B become AB.
        /// </summary>
        private static string programmingData = String.Empty;

        /// <summary>
        /// Raised on a worker thread as lines arrive; null data marks the end of the stream, and
        /// both null and empty lines are skipped.
        /// </summary>
        private static void SortOutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            if (!String.IsNullOrEmpty(outLine.Data))
            {
                programmingData += outLine.Data;
            }
        }
    }
}
