/*
 * Checks rules of the framing modules and the flash-loader model without any hardware attached.
 * The plain framer must refuse a command or operand that contains space, comma or '\r', the
 * characters it uses as separators. The Elm framer must put together replies that arrive in pieces
 * or several to a chunk, and must drop status and broken lines. Chip identification is checked
 * against the STM32_CHIP_ID variable.
 */
using System;
using System.Collections.Generic;
using Modules.ElmPacketFraming;
using Modules.FtdiInterface;
using Modules.PacketFraming;
using PriraVex_Application.Models;
using Xunit;

namespace PriraVex.Tests
{
    public class RuleTests
    {
        [Theory]
        [InlineData("7 1", "")]
        [InlineData("7,1", "")]
        [InlineData("71\r", "")]
        [InlineData("71", "1 2")]
        [InlineData("71", "1,2")]
        [InlineData("71", "12\r")]
        public void TxPacketRefusesFramingCharacters(string command, string operand)
        {
            var framing = new PacketFramingModule(new FtdiInterfaceModule());
            // A valid call first sets the baseline: a space separates command and operand, and
            // '\r' ends the packet.
            Assert.True(framing.GenerateTxPacket("71", "12", out string framed));
            Assert.Equal("71 12\r", framed);
            Assert.False(framing.GenerateTxPacket(command, operand, out framed));
            Assert.Equal(string.Empty, framed);
            // Exactly one error is expected, which shows the valid call above added none.
            Assert.Single(framing.errorList);
        }

        [Fact]
        public void FlowBenchReplySplitAcrossTwoReadsIsParsedOnce()
        {
            var framing = new ElmPacketFramingModule(new ElmFtdiInterfaceModule());
            framing.AttachCommandResponceHandeler(() => { });
            // This chunk has no closing "\r\r>", so no response may be completed yet.
            framing.RecivedModuleData("0110\r41 10 01");
            Assert.Empty(framing.commandResponceList);
            // The rest of the reply, including the prompt, arrives here, and the two pieces must
            // yield exactly one response.
            framing.RecivedModuleData(" F4 \r\r>");
            Assert.Single(framing.commandResponceList);
            Assert.Equal("0110", framing.commandResponceList[0].command);
        }

        [Fact]
        public void FlowBenchRepliesAfterStatusNoDataOrBrokenLinesAndInOneChunkAreAllDecoded()
        {
            var framing = new ElmPacketFramingModule(new ElmFtdiInterfaceModule());
            var replies = new List<string>();
            framing.AttachCommandResponceHandeler(() =>
            {
                // Draining the list in every callback keeps the replies in arrival order and stops
                // any reply from being counted twice.
                framing.commandResponceList.ForEach(reply => replies.Add(reply.command + "=" + reply.payload));
                framing.commandResponceList.Clear();
            });
            framing.RecivedModuleData("0110\rSEARCHING...\r41 10 01 F4 \r\r>");
            framing.RecivedModuleData("0110\rNO DATA\r\r>");
            framing.RecivedModuleData("010F\r41 0F 5A \r\r>");
            framing.RecivedModuleData("0110\r41 10\r\r>");
            framing.RecivedModuleData("010F\r41 0F 5B \r\r>");
            framing.RecivedModuleData("0110\r41 10 01 F4 \r\r>010F\r41 0F 5C \r\r>");
            // NO DATA and the short "41 10" line produce nothing, so six chunks give five replies,
            // with the last chunk alone supplying two.
            Assert.Equal(new[] { "0110=5", "010F=50", "010F=51", "0110=5", "010F=52" }, replies);
        }

        [Theory]
        [InlineData("0x449", "STM32F750")]
        [InlineData("0x452", "STM32F730")]
        [InlineData("0x451", "error")]
        public void ChipIdIsMappedToTheMicrocontroller(string chipId, string expected)
        {
            // The variable is process-wide, so it is set for this case only.
            Environment.SetEnvironmentVariable("STM32_CHIP_ID", chipId);
            try
            {
                // The port name stays the same, so the expected result depends on the chip id
                // alone; "0x451" is expected to give "error".
                Assert.Equal(expected, new StmFlashLoaderModel().IdentifyMcu("COM3"));
            }
            finally
            {
                // Clearing the variable in finally keeps a failed assertion from leaking the chip
                // id into later tests.
                Environment.SetEnvironmentVariable("STM32_CHIP_ID", null);
            }
        }
    }
}
