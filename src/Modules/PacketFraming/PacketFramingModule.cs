/*
 * Reassembles '#'-led, '\r'-terminated packets from text that arrives in arbitrary chunks, and
 * turns each into a command and payload pair. RecivedModuleData passes a chunk to processRxBuffer.
 * That method splits the chunk after every '\r', completes a packet held over from the previous
 * chunk, strips framing characters and queues packets of the form "command payload" in
 * commandResponceList. The static handler is called from processRxBuffer whenever packets were
 * found, and again from RecivedModuleData if the list is then not empty. GenerateTxPacket checks
 * outgoing commands for special characters and frames them with a trailing '\r'.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;

using Modules.FtdiInterface;

namespace Modules.PacketFraming
{
    class PacketFramingModule
    {
        private FtdiInterfaceModule ftdi;
        /// <summary>
        /// Shared by all instances; the most recent attach replaces any earlier handler.
        /// </summary>
        private static NotificationDelegate commandResponceReady;

        /// <summary>
        /// Emptied through the ref parameter on every processRxBuffer call, so partial packets
        /// survive only in lastPartialPacketHead.
        /// </summary>
        private string rXBuffer = string.Empty;
        public List<CommandResponceStruct> commandResponceList = new List<CommandResponceStruct>();

        private const char packetDelimiter = '\r';
        private const char packetSeperator = ' ';
        private const char operandPartition = ',';

        private const uint MIN_RX_PACKET_SIZE = 3;
        private const uint MAX_RX_PACKET_SIZE = 10;

        /// <summary>
        /// Marks the start of a received packet; a '\r'-terminated piece without it is joined to a
        /// held head.
        /// </summary>
        private char packetLeader = '#';
        public List<string> errorList = new List<string>();

        // Buffer to hold all RX data that does not contain carriage returns and
        // is likley to have more data added by subsequent RX events.
        private string recoveryBuffer = string.Empty;
        private List<string> rawPacketList = new List<string>();
        /// <summary>
        /// Replaced on each processRxBuffer call that finds packets; it holds the packets from that
        /// call that did not split into a command and a payload.
        /// </summary>
        private List<string> rejectedPacketList;

        /// <summary>
        /// lastPartialPacketHead carries unterminated text to the next chunk, lastPartialPacketTail
        /// keeps a terminated piece that had no head to join, and lastPacket holds the most recent
        /// raw chunk.
        /// </summary>
        private string lastPartialPacketHead = string.Empty;
        private string lastPacket = string.Empty;
        private string lastPartialPacketTail = string.Empty;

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

        public PacketFramingModule(FtdiInterfaceModule ftdiInterface)
        {
            ftdi = ftdiInterface;
        }

        public void RecivedModuleData(string incommingRawData)
        {
            // processRxBuffer always empties rXBuffer, so each call works on this chunk plus any
            // held head.
            rXBuffer += incommingRawData;
            processRxBuffer(ref rXBuffer);
            if (commandResponceList.Count > 0)
            {
                // The handler drains the list, so this only runs again for responses that were
                // queued while no handler was attached.
                if (commandResponceReady != null)
                {
                    commandResponceReady();
                }
                else
                {
                    // Each call made while no handler is attached adds another
                    // rxHandlerNotAttached entry, and the responses stay queued.
                    errorList.Add(ErrorDefinitions.rxHandlerNotAttached);
                }
            }
        }

        /// <summary>
        /// Returns false and an empty packet at the first forbidden character found. Otherwise it
        /// returns the command, a space and the operand when one is given, then '\r'; for example
        /// ("010C", "") gives "010C\r".
        /// </summary>
        public bool GenerateTxPacket(string command, string operand, out string framedPacket)
        {
            if(VerifyNoSpechalCharators(command, operand) == false)
            {
                framedPacket = string.Empty;
                return false;
            }
            
            FrameTxPacket(command, operand, out framedPacket);
            return true;
        }

        /// <summary>
        /// Stops at the first forbidden character, checking the command before the operand, so one
        /// call adds at most one error.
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

        public void AttachCommandResponceHandeler(NotificationDelegate commandResponceReadyHandeler)
        {
            commandResponceReady = commandResponceReadyHandeler;
        }

        /// <summary>
        /// The lookbehind split keeps each '\r' at the end of its piece, so only the last piece of
        /// a chunk can lack one. For example, "#41 0C\r#41" yields "#41 0C\r", queued as a packet,
        /// and "#41", held as the head. The next chunk " 0D\r" has no leader and is joined to make
        /// "#41 0D\r".
        /// </summary>
        private bool processRxBuffer(ref string rxBuffer)
        {
            lastPacket = rxBuffer;
            List<string> individualStrings = Regex.Split(rxBuffer, "(?<=[\r])").ToList();
            // An input ending in '\r' leaves an empty final piece, which is removed here.
            individualStrings = individualStrings.Where(s => s != "").ToList();


            foreach (string s in individualStrings)
            {
                if (s.Contains('\r') && s.Contains(packetLeader))
                {
                    rawPacketList.Add(s);
                }
                else if (s.Contains('\r') && s.Contains(packetLeader) == false)
                {
                    if (lastPartialPacketHead.Length > 0)
                    {
                        rawPacketList.Add(lastPartialPacketHead + s);
                        lastPartialPacketHead = string.Empty;
                    }
                    else
                    {
                        // A terminated piece with no head to complete is kept aside and never
                        // queued.
                        lastPartialPacketTail = s;
                    }
                }
                else if (s.Contains('\r') == false && s.Contains(packetLeader))
                {
                    // A leader with no '\r' means the packet is still arriving; it is kept as the
                    // head that the next terminated piece completes.
                    lastPartialPacketHead = s;
                }
                else if (s.Contains('\r') == false && s.Contains(packetLeader) == false)
                {
                    // Unterminated text with no leader extends the head, even when no head is held
                    // yet.
                    lastPartialPacketHead += s;
                }
            }

            rxBuffer = string.Empty;

            // Returns with nothing queued when no complete packet arrived; every path of this
            // method returns true.
            if (rawPacketList.Count == 0)
            {
                return true;
            }
            List<string> verifyedRawPacketList;
            // Framing is stripped and then each packet is split at its single space; rawPacketList
            // is cleared so the same packets are not processed again on the next call.
            RemovePacketFraming(rawPacketList, out verifyedRawPacketList);
            rawPacketList.Clear();
            
            List<CommandResponceStruct> verifyedPacketList;
            VerifyRxPackets(verifyedRawPacketList, out verifyedPacketList, out rejectedPacketList);
            commandResponceList.AddRange(verifyedPacketList);
            // Adds one error entry per call, however many packets were rejected; for example "41
            // 0C 1A" has two spaces and is rejected.
            if (rejectedPacketList.Count > 0) errorList.Add(ErrorDefinitions.malformedRxPackets);
            // Called whenever packets were found, even if every one of them was rejected.
            commandResponceReady?.Invoke();
            return true;
        }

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
        /// Keeps only letters, digits, '.', ' ' and '-', so the '#' leader and '\r' are removed.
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
        /// Accepts length 3, or lengths 5 to 10 with a space at index 2; "41 0C" passes and "410C"
        /// fails on length.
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
        /// Exactly one space is required. "41 0C" gives "41" and "0C"; anything else gives an empty
        /// struct and false.
        /// </summary>
        private bool SeperateCommandPayload(string rawDataPacket, out CommandResponceStruct commandResponceSplit)
        {
            List<string> splitByCommand = rawDataPacket.Split(packetSeperator).ToList();
            if(splitByCommand.Count != 2)
            {
                commandResponceSplit = new CommandResponceStruct();
                return false;
            }

            commandResponceSplit.command = splitByCommand[0];
            commandResponceSplit.payload = splitByCommand[1];
            return true;
        }

        /// <summary>
        /// An empty payload gives just the command and '\r', with no separator.
        /// </summary>
        private void FrameTxPacket(string command, string payload, out string newTxPacket)
        {
            if(payload == string.Empty)
            {
                newTxPacket = command + packetDelimiter; 
                return;
            }
            newTxPacket = command + packetSeperator + payload + packetDelimiter;
            
        }

        /// <summary>
        /// Gives false only for the unhandeled-error text itself; any other input records that text
        /// and gives true.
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
