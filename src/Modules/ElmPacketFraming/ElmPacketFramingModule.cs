/*
 * Turns text received from the device into command responses for the "0110" and "010F" requests
 * and for a reset banner, and builds outgoing command text. RecivedModuleData hands each chunk to
 * processRxBuffer, which appends it to lastPacket. It then calls processRxBuffer again until no
 * complete reply is left. Each parsed reply is queued as a CommandResponceStruct in the public
 * commandResponceList, and the shared static handler is invoked after each handled echo or banner.
 * GenerateTxPacket rejects a command or operand that holds '\r', ' ' or ',', and otherwise builds
 * '\r'-terminated text. Failures are recorded as text in the public errorList, which nothing in
 * this class clears.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;

using Modules.FtdiInterface;


namespace Modules.ElmPacketFraming
{
    class ElmPacketFramingModule
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("ElmPacketFramingModule");


        private ElmFtdiInterfaceModule ftdi;
        /// <summary>
        /// Static, so all instances share one handler; replies that complete before it is attached
        /// wait in commandResponceList.
        /// </summary>
        private static NotificationDelegate commandResponceReady;

        /// <summary>
        /// Holds only the chunk currently being handed to processRxBuffer; RecivedModuleData
        /// empties it after each pass, so unparsed text lives in lastPacket instead.
        /// </summary>
        private string rXBuffer = string.Empty;
        /// <summary>
        /// Filled in arrival order by processRxBuffer and never emptied here; the attached handler
        /// reads responses from it.
        /// </summary>
        public List<CommandResponceStruct> commandResponceList = new List<CommandResponceStruct>();

        private const char packetDelimiter = '\r';
        private const char packetSeperator = ' ';
        private const char operandPartition = ',';

        /// <summary>
        /// Inclusive length bounds checked by VerifyPacketStructure.
        /// </summary>
        private const uint MIN_RX_PACKET_SIZE = 3;
        private const uint MAX_RX_PACKET_SIZE = 10;

        public List<string> errorList = new List<string>();

        // Buffer to hold all RX data that does not contain carriage returns and
        // is likley to have more data added by subsequent RX events.
        private string recoveryBuffer = string.Empty;
        private List<string> rawPacketList = new List<string>();

        private string lastPartialPacketHead = string.Empty;
        /// <summary>
        /// Accumulates received text across chunks. processRxBuffer trims text before the chosen
        /// echo and removes each handled echo and reply line, so it holds only text not yet turned
        /// into a response.
        /// </summary>
        private string lastPacket = string.Empty;
        private string lastPartialPacketTail = string.Empty;

        /// <summary>
        /// Every received chunk appended in order, before any parsing.
        /// </summary>
        private string datalog = string.Empty;

        /// <summary>
        /// Chosen afresh on each processRxBuffer pass as whichever of the two echoes appears first
        /// in lastPacket.
        /// </summary>
        private string commandToProcess;

        public struct CommandResponceStruct
        {
            public string command;
            public string payload;
        }

        public struct ErrorDefinitions
        {
            public const string unhandeledError = "Error definition not found";
            public const string rxDelimitingCharator = "No delimiting charator in Rx buffer";
            public const string dataPacketBounds = "Data packet minum or maximum size outside of bounds";
            public const string invalidPacketSize = "The data packet size was invalid packet size";
            public const string seperationCharacter = "Seperation character expected but not present";
            public const string txHandlerNotAttached = "No txPacketReadyNotification handeler attached";
            public const string rxHandlerNotAttached = "No rxPacketReadyNotification handeler attached";
            public const string moduleTxPacketUnavailabe = "Not Tx Packet was ready or available";
            public const string commandDelimiter = "Command cannot contain packet delimiter";
            public const string commandSeperator = "Command cannot contain packet seperator";
            public const string commandOperandPartition = "Command cannot contain opperand partition";
            public const string operandDelimiter = "Opperand cannot contain packet delimiter";
            public const string operandSeperator = "Opperand cannot contain packet seperator";
            public const string operandOperandPartition = "Operand cannot contain opperand partition";

            public const string malformedRawRxPackets = "One or more raw recieved packets are malfomed";
            public const string malformedRxPackets = "One or more recieved packets are malfomed";
        };

        public ElmPacketFramingModule(ElmFtdiInterfaceModule ftdiInterface)
        {
            ftdi = ftdiInterface;
        }

        /// <summary>
        /// Each chunk is added to lastPacket inside processRxBuffer, so a reply split across reads
        /// is still parsed once its remaining bytes arrive; every reply already in the text is
        /// handled before the next chunk.
        /// </summary>
        public void RecivedModuleData(string incommingRawData)
        {
            
            datalog += incommingRawData;
             rXBuffer += incommingRawData;
             
            // The first call appends the chunk to lastPacket. rXBuffer is then emptied, so later
            // calls add nothing and only drain replies still waiting in lastPacket; without this
            // the chunk would be appended again on every pass. For example, two complete replies
            // in one chunk give two true passes and then a false one.
            while (processRxBuffer(ref rXBuffer))
            {
                rXBuffer = string.Empty;
            }
            // Also covers the case where the very first pass returns false, since that pass has
            // already copied the chunk into lastPacket.
            rXBuffer = string.Empty;
        }

        /// <summary>
        /// Returns false with an empty framedPacket when a forbidden character is found, leaving
        /// the reason in errorList. Otherwise the result is the command, a space, the operand and
        /// '\r', or just the command and '\r' for an empty operand; for example ("ATSP", "0") gives
        /// "ATSP 0\r".
        /// </summary>
        public bool GenerateTxPacket(string command, string operand, out string framedPacket)
        {
            if (VerifyNoSpechalCharators(command, operand) == false)
            {
                framedPacket = string.Empty;
                return false;
            }
            FrameTxPacket(command, operand, out framedPacket);
            return true;
        }

        /// <summary>
        /// Checks the command first and then the operand, each for '\r', ' ' and ',' in that order,
        /// and stops at the first hit, so one call adds at most one error.
        /// </summary>
        private bool VerifyNoSpechalCharators(string command, string operand)
        {
            if (command.Contains(packetDelimiter))
            {
                errorList.Add(ErrorDefinitions.commandDelimiter);
                return false;
            }
            if (command.Contains(packetSeperator))
            {
                errorList.Add(ErrorDefinitions.commandSeperator);
                return false;
            }
            if (command.Contains(operandPartition))
            {
                errorList.Add(ErrorDefinitions.commandOperandPartition);
                return false;
            }
            if (operand.Contains(packetDelimiter))
            {
                errorList.Add(ErrorDefinitions.operandDelimiter);
                return false;
            }
            if (operand.Contains(packetSeperator))
            {
                errorList.Add(ErrorDefinitions.operandSeperator);
                return false;
            }
            if (operand.Contains(operandPartition))
            {
                errorList.Add(ErrorDefinitions.commandOperandPartition);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Assigns the static handler, replacing any earlier one for every instance; with null,
        /// responses still queue but nobody is notified.
        /// </summary>
        public void AttachCommandResponceHandeler(NotificationDelegate commandResponceReadyHandeler)
        {
            commandResponceReady = commandResponceReadyHandeler;
        }

        /// <summary>
        /// Returns false and keeps lastPacket when no complete reply is there; a handled echo and
        /// its reply line are taken out of lastPacket, and the text after them stays.
        /// </summary>
        private bool processRxBuffer(ref string rxBuffer)
        {
            lastPacket += rxBuffer;

            // The banner check runs before any echo search. When it matches, an "ATZ" response is
            // queued and all of lastPacket is discarded, including any echo or reply text that
            // arrived with the banner.
            if (lastPacket.Contains("ELM327 v1.3a"))
            {
                CommandResponceStruct atzResponce = new CommandResponceStruct();
                atzResponce.command = "ATZ";
                atzResponce.payload = "ATZ";
                commandResponceList.Add(atzResponce);
                lastPacket = string.Empty;
            }
            else
            {
                // With no "41" anywhere there can be no reply yet, so lastPacket is kept whole for
                // the next chunk.
                if (lastPacket.Contains("41") == false)
                {
                    return false;
                }

                // The echo found earliest decides which request is handled, so replies are
                // consumed in arrival order. For example, with "010F\r41 0F 46\r0110\r", mode010F
                // is 0 and mode0110 is 14, so "010F" is chosen.
                int mode0110 = lastPacket.IndexOf("0110");
                int mode010F = lastPacket.IndexOf("010F");
                if(mode0110 < 0 && mode010F < 0)
                {
                    return false;
                }

                if(mode0110 > -1)
                {
                    if(mode010F < 0 )
                    {
                        commandToProcess = "0110";
                    }
                    else
                    {
                        if(mode0110 < mode010F)
                        {
                            commandToProcess = "0110";
                        }
                        else
                        {
                            commandToProcess = "010F";
                        }
                    }
                }
                
                else
                {
                    commandToProcess = "010F";
                }
                

                switch(commandToProcess)
                {
                    case ("0110"):
                    {
                            // Text before the echo is dropped so that the split below starts with
                            // the echo as lines[0].
                            if(mode0110 > 0)
                            {
                                lastPacket = lastPacket.Remove(0, mode0110);
                            }

                            // Fewer than 18 characters from the echo onward is treated as
                            // incomplete; returning false keeps the trimmed text for the next
                            // chunk.
                            if (lastPacket.Length < 18)
                            {
                                return false;
                            }
                            // Splitting on '\r' puts the echo in lines[0] and the candidate reply
                            // in lines[1].
                            List<string> lines = Regex.Split(lastPacket, "\r").ToList();
                            // A status line such as "SEARCHING..." before the reply is skipped.
                            if (lines.Count > 2 && lines[1].Contains("41") == false && lines[2].Contains("41")) lines.RemoveAt(1);

                            // At least the echo and one following line are needed; if no '\r' has
                            // arrived yet, there is a single line and the method waits for more
                            // data.
                            if(lines.Count >= 2)
                            { 
                                // The echo and the line after it are used up, whether that line is
                                // a reply, "NO DATA" or unparseable; any later reply stays.
                                lastPacket = string.Join("\r", lines.Skip(2));
                                if(lines[1].Contains("41"))
                                {
                                    // Splitting on single spaces gives "41", then the request
                                    // byte, then the data bytes.
                                    List<string> mafData = Regex.Split(lines[1], " ").ToList();
                                    int x1 = 0, x2 = 0;
                                    try
                                    {
                                       // Tokens 2 and 3 of "41 10 A B" are the data bytes; "41 10"
                                       // uses only two tokens, so the index is out of range and
                                       // the line is dropped.
                                       x1 = Int32.Parse(mafData[2], System.Globalization.NumberStyles.HexNumber);
                                       x2= Int32.Parse(mafData[3], System.Globalization.NumberStyles.HexNumber);
                                    }
                                    catch
                                    {
                                        // Leaves the switch with the echo and line already removed
                                        // and nothing queued; the handler is still invoked and
                                        // true is returned.
                                        break;
                                    }
                                    double x2f = x2 / 100.0;
                                    // (256 * A + B) / 100 g/s; e.g. x1=0x01, x2=0xF4 gives 5.00.
                                    double mafVal = (256 * x1 / 100.0) + x2f;
                                    log.Info("ElmPacketFraming: " + mafVal.ToString());

                                    CommandResponceStruct mafResponce = new CommandResponceStruct();
                                    mafResponce.command = "0110";
                                    // The payload is the number as text, formatted with the
                                    // current culture.
                                    mafResponce.payload = mafVal.ToString();
                                    commandResponceList.Add(mafResponce);
                                }
                            }
                            else
                            {
                                return false;
                            }
                    }
                        break;
                    case ("010F"):
                    {
                            // Same trimming as in the "0110" case, but with a 15-character minimum
                            // before the text is parsed.
                            if(mode010F > 0)
                            {
                                lastPacket = lastPacket.Remove(0, mode010F);
                            }
                            if (lastPacket.Length < 15)
                            {
                                return false;
                            }
                            List<string> lines = Regex.Split(lastPacket, "\r").ToList();
                            // Skips one status line between the echo and the reply, as in the
                            // "0110" case.
                            if (lines.Count > 2 && lines[1].Contains("41") == false && lines[2].Contains("41")) lines.RemoveAt(1);

                            if (lines.Count >= 2)
                            {
                                // The echo and the line after it are consumed whatever that line
                                // holds, and any later text stays.
                                lastPacket = string.Join("\r", lines.Skip(2));
                                if (lines[1].Contains("41"))
                                {
                                    List<string> iatData = Regex.Split(lines[1], " ").ToList();
                                    int x1 = 0;
                                    try
                                    {
                                        // Only token 2 is read, and the stored value is that byte
                                        // minus 40. For example, "41 0F 46" gives 0x46 = 70, minus
                                        // 40 = 30, queued with the payload "30".
                                        x1 = Int32.Parse(iatData[2], System.Globalization.NumberStyles.HexNumber);
                                        x1 = x1 - 40;
                                    }
                                    catch
                                    {
                                        // A missing or non-hex token 2 drops the line without
                                        // queuing anything, as in the "0110" case.
                                        break;
                                    }
                                    CommandResponceStruct iatResponce = new CommandResponceStruct();
                                    iatResponce.command = "010F";
                                    iatResponce.payload = x1.ToString();
                                    commandResponceList.Add(iatResponce);
                                }
                            }
                            else
                            {
                                return false;
                            }
                    }
                        break;


                    default:
                        break;
                }
            }

            // Reached after the banner or any handled echo, even when no response was queued; if
            // no handler is attached, the responses simply stay in the list.
            commandResponceReady?.Invoke();
            return true;
        }

        /// <summary>
        /// Splits each packet into command and payload. Packets that do not split into exactly two
        /// parts go to rejectedPacketList and the rest to verifyedPacketList, both in input order.
        /// </summary>
        private void VerifyRxPackets(List<string> verifyedRawPacketList, out List<CommandResponceStruct> verifyedPacketList, out List<string> rejectedPacketList)
        {
            verifyedPacketList = new List<CommandResponceStruct>();
            rejectedPacketList = new List<string>();



            foreach (string s in verifyedRawPacketList)
            {

                CommandResponceStruct rxPacket;
                if (SeperateCommandPayload(s, out rxPacket) == false)
                {
                    rejectedPacketList.Add(s);
                }
                else
                {
                    verifyedPacketList.Add(rxPacket);
                }

            }
        }

        /// <summary>
        /// Keeps only letters, digits, '.', ' ' and '-', so '\r', '#' and any other framing
        /// characters disappear; "#41 0C\r" becomes "41 0C".
        /// </summary>
        private void RemovePacketFraming(List<string> rawPacketList, out List<string> verifyedPacketList)
        {
            verifyedPacketList = new List<string>();
            foreach (string p in rawPacketList)
            {
                verifyedPacketList.Add(Regex.Replace(p, @"[^A-Za-z0-9. -]", ""));
            }
        }

        /// <summary>
        /// Accepts length 3, or lengths 5 to 10 when the character at index 2 is a space. For
        /// example, "41 0C" passes, "410C" fails on length 4, and "4100C" fails on the separator.
        /// Each failure adds exactly one error.
        /// </summary>
        private bool VerifyPacketStructure(string dataPacket)
        {
            int newPacketLength = dataPacket.Length;

            // The smallest packet, 3 charactors, is a response to a Test Status Request.
            // The largest packet, 10 charactors, is a response to a Freeze Frame Request
            if (newPacketLength < MIN_RX_PACKET_SIZE || newPacketLength > MAX_RX_PACKET_SIZE)
            {
                errorList.Add(ErrorDefinitions.dataPacketBounds);
                return false;
            }

            if (newPacketLength == 4)
            {
                errorList.Add(ErrorDefinitions.invalidPacketSize);
                return false;
            }

            if (newPacketLength >= 4 && dataPacket[2] != packetSeperator)
            {
                errorList.Add(ErrorDefinitions.seperationCharacter);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Succeeds only when the packet contains exactly one space: "41 0C" gives command "41" and
        /// payload "0C". "41 0C 1A" splits into three parts and returns false with an empty struct,
        /// as does an empty string, which gives one part.
        /// </summary>
        private bool SeperateCommandPayload(string rawDataPacket, out CommandResponceStruct commandResponceSplit)
        {
            List<string> splitByCommand = rawDataPacket.Split(packetSeperator).ToList();
            if (splitByCommand.Count != 2)
            {
                commandResponceSplit = new CommandResponceStruct();
                return false;
            }

            commandResponceSplit.command = splitByCommand[0];
            commandResponceSplit.payload = splitByCommand[1];
            return true;
        }

        /// <summary>
        /// An empty payload omits the separator, so no trailing space comes before '\r'.
        /// </summary>
        private void FrameTxPacket(string command, string payload, out string newTxPacket)
        {
            if (payload == string.Empty)
            {
                newTxPacket = command + packetDelimiter;
                return;
            }
            newTxPacket = command + packetSeperator + payload + packetDelimiter;

        }

        /// <summary>
        /// Returns false only for the unhandeled-error text itself. Any other string causes that
        /// unhandeled text, not the given string, to be added to errorList, and returns true.
        /// </summary>
        private bool ErrorHandeling(string error)
        {
            switch (error)
            {
                case ErrorDefinitions.unhandeledError:
                    return false;

                default:
                    errorList.Add(ErrorDefinitions.unhandeledError);
                    return true;
            }
        }

    }
}
