/*
 * Drives the OBD interface models end to end against a fake adapter listed under a description.
 * Each test opens a model on that adapter, sends a request, and collects the handler's replies as
 * "command=payload" strings in a BlockingCollection so it can wait for them in order. Every test
 * that opens a model closes it in finally, so the next test starts with no open connection.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using Modules.FtdiInterface;
using PriraVex.Models.ObdInterface;
using PriraVex_Application.Helpers;
using PriraVex_Application.Models;
using Xunit;

namespace PriraVex.Tests
{
    public class AdapterJobTests
    {
        [Fact]
        public void F9tAdapterRepliesReachTheHandlerInArrivalOrder()
        {
            // The request "21\r" is answered with one chunk holding two packets. The test expects
            // them to reach the handler as two separate entries, 21=2.345 and then 22=4.000, with
            // the leading # and the space removed.
            using (var adapter = new FakeAdapter("F9T OBD Interface", request => request == "21\r" ? new[] { "#21 2.345\r#22 4.000\r" } : new string[0]))
            {
                var model = new ObdInterfaceModel();
                var replies = new BlockingCollection<string>();
                model.AttachedCommandResponceHandeler((command, payload) => replies.Add(command + "=" + payload));
                // The adapter must be found by its description before OpenObdInterface is expected
                // to succeed.
                Assert.True(model.UsbInterfaceIsPresent());
                Assert.True(model.OpenObdInterface());
                try
                {
                    Assert.True(model.GetAirFlowVolts());
                    Assert.Equal("21=2.345", FakeAdapter.Next(replies));
                    Assert.Equal("22=4.000", FakeAdapter.Next(replies));
                    // The first request the adapter received must be 21 followed by a carriage
                    // return, which ties GetAirFlowVolts to command 21.
                    Assert.True(adapter.Requests.TryPeek(out string request));
                    Assert.Equal("21\r", request);
                }
                finally
                {
                    model.CloseObdInterface();
                }
            }
        }

        [Fact]
        public void F9tRepliesWithoutAHandlerOrSplitAcrossReadsKeepTheLinkWorking()
        {
            Func<string, string[]> answer = request =>
                request == "23\r" ? new[] { "#23 1.500\r" } :
                request == "21\r" ? new[] { "#21 2.345\r#22 4", "", "", ".000\r" } : new string[0];
            using (new FakeAdapter("F9T OBD Interface", answer))
            {
                var model = new ObdInterfaceModel();
                Assert.True(model.OpenObdInterface());
                try
                {
                    // No handler yet: the reply is dropped.
                    Assert.True(model.GetAirTempVolts());
                    // The pause gives the 23 reply time to arrive and be dropped while no handler
                    // is attached. If it reached the handler later, the next entry would be
                    // 23=1.500 and the order check below would fail.
                    System.Threading.Thread.Sleep(500);
                    var replies = new BlockingCollection<string>();
                    model.AttachedCommandResponceHandeler((command, payload) => replies.Add(command + "=" + payload));
                    // The second packet is cut after its leader and completed by a later read.
                    Assert.True(model.GetAirFlowVolts());
                    Assert.Equal("21=2.345", FakeAdapter.Next(replies));
                    Assert.Equal("22=4.000", FakeAdapter.Next(replies));
                }
                finally
                {
                    model.CloseObdInterface();
                }
            }
        }

        [Fact]
        public void F9tAdapterNotListedFailsToOpen()
        {
            // Only "OBDLink SX" is listed, so the F9T description is not found. The presence check
            // is then false, and Initalize fails and records ftidNotFound in errorList.
            using (new FakeAdapter("OBDLink SX", request => new string[0]))
            {
                Assert.False(new ObdInterfaceModel().UsbInterfaceIsPresent());
                var ftdi = new FtdiInterfaceModule();
                Assert.False(ftdi.Initalize("F9T OBD Interface", 2000000));
                Assert.Contains(FtdiInterfaceModule.ErrorDefinitions.ftidNotFound, ftdi.errorList);
            }
        }

        [Fact]
        public void FlowBenchRepliesReachTheHandlerAsValuesAndReconnect()
        {
            // Each ELM327-style reply echoes the request, gives the data bytes, and ends with a
            // blank line and the '>' prompt.
            Func<string, string[]> elm327 = request =>
                request == "ATZ\r" ? new[] { "ATZ\r\r\rELM327 v1.3a\r\r>" } :
                request == "010F\r" ? new[] { "010F\r41 0F 5A \r\r>" } :
                request == "0110\r" ? new[] { "0110\r41 10 01 F4 \r\r>" } : new string[0];
            using (new FakeAdapter("OBDLink SX", elm327))
            {
                var model = new ElmObdInterfaceModel();
                var replies = new BlockingCollection<string>();
                ElmObdInterfaceModel.commandResponceEvent handler = (command, payload) => replies.Add(command + "=" + payload);
                model.AttachedCommandResponceHandeler(handler);
                Assert.True(model.OpenObdInterface());
                try
                {
                    Assert.True(model.GetAtzReset());
                    Assert.Equal("ATZ=ATZ", FakeAdapter.Next(replies));
                    Assert.True(model.GetAirTempDegrees());
                    // 0x5A is 90, and intake air temperature is A minus 40, giving 50.
                    Assert.Equal("010F=50", FakeAdapter.Next(replies));
                    Assert.True(model.GetMassAirFlow());
                    string[] maf = FakeAdapter.Next(replies).Split('=');
                    Assert.Equal("0110", maf[0]);
                    // Mass air flow is (256*A+B)/100. With 01 F4 that is (256+244)/100 = 5.00,
                    // checked to two decimal places.
                    Assert.Equal(5.00, double.Parse(maf[1]), 2);
                    // Disconnect closes the adapter, which ends the polling loop; Connect makes a
                    // new model on the same adapter.
                    Assert.True(model.CloseObdInterface());
                    // After CloseObdInterface the same model must report the adapter as not open;
                    // a new model is then made for the second connection.
                    Assert.False(model.UsbInterfaceIsOpen());
                    model = new ElmObdInterfaceModel();
                    // The same handler is attached again, so the new model's replies go into the
                    // same collection.
                    model.AttachedCommandResponceHandeler(handler);
                    Assert.True(model.OpenObdInterface());
                    Assert.True(model.GetAtzReset());
                    Assert.Equal("ATZ=ATZ", FakeAdapter.Next(replies));
                }
                finally
                {
                    model.CloseObdInterface();
                }
            }
        }

        [Fact]
        public void FirmwareUpdateSucceedsOnlyWithTheImageAndAKnownMode()
        {
            // The firmware images are looked for in an AppData folder next to the assembly that
            // holds StmFlashLoaderModel.
            string image = Path.Combine(Path.GetDirectoryName(typeof(StmFlashLoaderModel).Assembly.Location), "AppData", "AppData750A.bin");
            string turboImage = Path.Combine(Path.GetDirectoryName(image), "AppData750FiM.bin");
            using (new FakeAdapter("F9T OBD Interface", request => new string[0]))
            {
                var model = new ObdInterfaceModel();
                model.AttachedCommandResponceHandeler((command, payload) => { });
                Assert.True(model.OpenObdInterface());
                try
                {
                    // With the AFM image removed first, the update must fail for lack of it.
                    File.Delete(image);
                    Assert.False(model.UpdateFirmware(false, "AFM"));
                    // A four-byte image is enough for the update to succeed against an adapter
                    // that answers nothing.
                    File.WriteAllBytes(image, new byte[] { 0x00, 0x50, 0x00, 0x20 });
                    Assert.True(model.UpdateFirmware(false, "AFM"));
                    // MAF_911 must still fail, even though the AFM image is present.
                    Assert.False(model.UpdateFirmware(false, "MAF_911"));
                    File.WriteAllBytes(turboImage, new byte[] { 0x00, 0x50, 0x00, 0x20 });
                    // MAF_944T succeeds once AppData750FiM.bin exists.
                    Assert.True(model.UpdateFirmware(false, "MAF_944T"));
                    // The link must still be open after the update attempts.
                    Assert.True(model.UsbInterfaceIsOpen());
                }
                finally
                {
                    // Both images are deleted even on failure, so a later run starts again from
                    // the no-image case.
                    File.Delete(image);
                    File.Delete(turboImage);
                    model.CloseObdInterface();
                }
            }
        }

        /// <summary>
        /// The cases expect 1.0.18 as the required version: 1.0.17 is older and 1.0.19 is newer.
        /// Text that is not three numeric parts gives false and unknown.
        /// </summary>
        [Theory]
        [InlineData("1.0.17", true, ObdInterfaceModel.VersionStatusEnum.olderFirmware)]
        [InlineData("1.0.18", true, ObdInterfaceModel.VersionStatusEnum.sameFirmware)]
        [InlineData("1.0.19", true, ObdInterfaceModel.VersionStatusEnum.newerFirmware)]
        [InlineData("1.0.x", false, ObdInterfaceModel.VersionStatusEnum.unknown)]
        [InlineData("18", false, ObdInterfaceModel.VersionStatusEnum.unknown)]
        public void FirmwareVersionIsComparedWithTheRequiredOne(string current, bool known, ObdInterfaceModel.VersionStatusEnum expected)
        {
            Assert.Equal(known, new ObdInterfaceModel().VerifyFirmwareVerion(current, out var status));
            Assert.Equal(expected, status);
        }

        [Fact]
        public void SingleInstanceFindsNoOtherCopy()
        {
            // With only the test runner running, no other copy should be reported.
            Assert.False(SingleInstance.AlreadyRunning());
        }
    }
}
