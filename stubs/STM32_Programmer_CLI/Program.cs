// Stand-in for the STM32 programmer command line (STM32_Programmer_CLI.exe) that
// StmFlashLoaderModel starts from the AppData folder beside the program. It commands a device, so
// it only plays one: "-c port=NAME" connects and reports the chip id of the setting STM32_CHIP_ID
// (default 0x449), "-e all" reports the erase, "-w FILE ADDRESS" reports the download when FILE is
// in the working folder.
using System;
using System.IO;

namespace STM32_Programmer_CLI
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = Array.IndexOf(args, "-c");
            if (port < 0 || port + 1 >= args.Length || !args[port + 1].StartsWith("port="))
            {
                Console.WriteLine("Error: no port given");
                return 1;
            }
            Console.WriteLine("ST-LINK stand-in, " + args[port + 1]);
            Console.WriteLine("Activating device: OK");
            Console.WriteLine("Chip ID: " + (Environment.GetEnvironmentVariable("STM32_CHIP_ID") ?? "0x449"));

            if (Array.IndexOf(args, "-e") >= 0)
            {
                Console.WriteLine("Mass erase command correctly executed.");
            }

            int write = Array.IndexOf(args, "-w");
            if (write >= 0)
            {
                if (write + 1 >= args.Length || !File.Exists(args[write + 1]))
                {
                    Console.WriteLine("Error: file not found");
                    return 1;
                }
                Console.WriteLine("Downloading " + args[write + 1] + " at " + (write + 2 < args.Length ? args[write + 2] : "0x08000000"));
                Console.WriteLine("File download complete");
            }
            return 0;
        }
    }
}
