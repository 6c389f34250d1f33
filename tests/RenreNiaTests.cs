/*
 * Exercises the DMG weighbridge request against scales on pseudo-terminals, the local server and
 * cameras in a network namespace, all started by the WeighbridgeStandIns fixture that xUnit shares
 * across this class. Weigh fills MakeDMGRequest with fixed settings (9600 baud, weighbridge WB-3,
 * the shared key, jpeg, no camera paths). Each test then varies only the schema, del2, del3,
 * confirmation, input and DMG instance. Camera tests call StartNetwork first, which brings the
 * namespaces up once per fixture, and run inside the host namespace, either on a thread or as a
 * separate process.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using RenreNia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The weighbridge library (RenreNia) against its stand-ins: scales on pseudo-terminals, the server,
    /// and cameras in a network namespace of this run's own.
    /// </summary>
    public class RenreNiaTests : IClassFixture<WeighbridgeStandIns>
    {
        private const string Bulk = "{\"requests\":[{\"vehicleNo\":\"KA01AB1234\"";
        private const string WithProvider = "{\"providerId\":\"P-7\",\"vehicleNo\":\"KA01AB1234\"";
        private readonly WeighbridgeStandIns standIns;

        public RenreNiaTests(WeighbridgeStandIns standIns)
        {
            this.standIns = standIns;
        }

        /// <summary>
        /// Pass dmg to reuse one instance across calls; otherwise each call gets a new DMG.
        /// </summary>
        private string Weigh(string port, int schema = 7, string del2 = "0", int del3 = 26, bool confirm = true, string input = Bulk, bool providerId = false, DMG dmg = null)
        {
            return (dmg ?? new DMG()).MakeDMGRequest(schema, "-", del2, del3, port, 9600, 8, standIns.ServerUrl, "WB-3", input, confirm, true, false, providerId, "", "", WeighbridgeStandIns.Key, "jpeg", false);
        }

        [Theory]
        [InlineData(true, false, "weight")]
        [InlineData(false, true, "grossWeight")]
        public void WeightOnlyRequestReachesTheServerAndReturnsItsDecodedReply(bool confirm, bool providerId, string key)
        {
            // The frame ST,+00123kg gives weight 0.123. The confirm flag selects the weight key
            // "weight" and providerId the key "grossWeight". With no camera paths both images are
            // "none".
            string reply = Weigh(standIns.Scale("ST,+00123kg"), confirm: confirm, input: providerId ? WithProvider : Bulk, providerId: providerId);
            JObject json = JObject.Parse(reply);
            Assert.Equal(200, (int)json["Status"]);
            Assert.Equal("WB-3", (string)json["weighbridgeNo"]);
            Assert.Equal(key, (string)json["weightKey"]);
            Assert.Equal("0.123", (string)json["weight"]);
            Assert.Equal("none", (string)json["frontImage"]);
        }

        [Theory]
        [InlineData(7, "0", new[] { "ST,+012300kg", "ST,+012345kg" }, "12.345")] // the largest number wins
        [InlineData(10, "3", new[] { "ST,+012345kg" }, "0.123")]                 // del2 3 drops two digits
        [InlineData(100, "0", new[] { "ST,+00521kg" }, "12.5")]                   // digits reversed
        public void PortSchemasGiveTheWeightAsMakeCalcComputes(int schema, string del2, string[] frames, string weight)
        {
            // del3 is twice the frames' lengths plus 2 each, so (12 + 2 + 12 + 2) × 2 = 56 for the
            // first row and (11 + 2) × 2 = 26 for the last. In that last row 00521 reversed is
            // 12500, read as 12.5.
            string reply = Weigh(standIns.Scale(frames), schema, del2, frames.Sum(f => f.Length + 2) * 2);
            Assert.Equal(weight, (string)JObject.Parse(reply)["weight"]);
        }

        [Fact]
        public void ASecondRequestOnTheSameInstanceReadsTheScaleAgain()
        {
            DMG dmg = new DMG();
            // Two scales on the same DMG give different weights, so the second call reads the new
            // port.
            Assert.Equal("0.123", (string)JObject.Parse(Weigh(standIns.Scale("ST,+00123kg"), dmg: dmg))["weight"]);
            Assert.Equal("0.456", (string)JObject.Parse(Weigh(standIns.Scale("ST,+00456kg"), dmg: dmg))["weight"]);
        }

        [Fact]
        public void ASilentScaleTimesOutAndThePortIsClosed()
        {
            DMG dmg = new DMG();
            // A scale with no frames never answers. The private serialDataIn field is then read by
            // reflection to check that the port was closed after the timeout.
            Assert.Throws<TimeoutException>(() => Weigh(standIns.Scale(), dmg: dmg));
            Assert.False(((SerialPort)typeof(DMG).GetField("serialDataIn", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dmg)).IsOpen);
        }

        [Fact]
        public void MissingPortAndZeroWeightAreRefusedBeforeTheServer()
        {
            // A missing port gives plain text, not JSON.
            Assert.Equal("No Physical Port Found", Weigh("/dev/ttySRN-none"));
            Assert.Equal("{\"Status\" :501,\"ERROR\":\"0 WEIGHT\"}", Weigh(standIns.Scale("ST,+00000kg")));
        }

        [Fact]
        public void PlayerWindowShowsBothStreamsAndMinimisesAndRestores()
        {
            standIns.StartNetwork();
            standIns.StartWindowManager();
            // The player runs on an STA thread, as Windows Forms needs, and is started from inside
            // the host namespace so that its threads stay there.
            standIns.InHostNamespace(ApartmentState.MTA, () =>
            {
                bool? shown = null;
                Thread player = new Thread(() => shown = new Initplayer().PlayerInitialize(standIns.Camera("front"), standIns.Camera("rear")));
                player.SetApartmentState(ApartmentState.STA);
                player.Start();
                Form1 window = null;
                // Polls up to 200 × 100 ms = 20 s for Form1 to open with both streams playing.
                for (int i = 0; i < 200 && (window == null || !window.front.IsPlaying || !window.rear.IsPlaying); i++)
                {
                    Thread.Sleep(100);
                    window = (Form1)Application.OpenForms["Form1"];
                }
                Assert.NotNull(window);
                // The two cameras send different frame sizes, so the sizes tell the front stream
                // from the rear.
                Assert.Equal(new System.Drawing.Size(640, 480), window.front.GetCurrentFrame().Size);
                Assert.Equal(new System.Drawing.Size(800, 600), window.rear.GetCurrentFrame().Size);
                Assert.True(new MinPlayer().MinimizePlayer());
                Assert.Equal(FormWindowState.Minimized, Settled(window, FormWindowState.Minimized));
                Assert.True(new ResPlayer().RestorePlayer());
                Assert.Equal(FormWindowState.Normal, Settled(window, FormWindowState.Normal));
                // Closing through Invoke on the form's thread lets PlayerInitialize return, so
                // Join finishes and shown is set.
                window.Invoke((Action)window.Close);
                player.Join();
                Assert.True(shown);
            });
        }

        /// <summary>The window's state once the window manager has acted (or after 10 s).</summary>
        private static FormWindowState Settled(Form window, FormWindowState expected)
        {
            // Polls at most 100 times, 100 ms apart.
            for (int i = 0; i < 100 && window.WindowState != expected; i++) Thread.Sleep(100);
            return window.WindowState;
        }

        [Theory]
        [InlineData("jpeg", "jpeg 640x480")]
        [InlineData("png", "png 640x480")]
        public void ExampleHostSendsBothCameraImagesFromThePlayerWindow(string format, string front)
        {
            standIns.StartNetwork();
            string output = standIns.RunInHostNamespace("mono", Path.Combine(WeighbridgeStandIns.Root, "examples", "bin", "Examples.exe") + " weighbridge "
                + standIns.NetScale + " http://127.0.0.1:" + standIns.NetServerPort + "/ " + WeighbridgeStandIns.Key + " "
                + standIns.Camera("front") + " " + standIns.Camera("rear") + " " + format);
            // The reply is the last output line starting with {; earlier lines hold other output.
            JObject reply = JObject.Parse(output.Split('\n').Last(line => line.StartsWith("{")));
            Assert.Equal("0.123", (string)reply["weight"]);
            Assert.Equal(front, (string)reply["frontImage"]);
            // Only the rear image's size is fixed here; its format is not checked.
            Assert.EndsWith(" 800x600", (string)reply["rearImage"]);
            Assert.Contains("minimised: True, restored: True", output);
        }

        [Fact]
        public void OpenCvTakesBothImagesFromTheCameraRecordings()
        {
            standIns.StartNetwork();
            // libgdiplus before OpenCvSharp, as the example loads them: the first of their libjpeg copies serves JPEG.
            new System.Drawing.Bitmap(1, 1).Dispose();
            // Compared with Weigh, this call passes true instead of false in the third flag after
            // the input, the two recording URLs instead of empty strings, and true as the last
            // argument.
            string reply = new DMG().MakeDMGRequest(7, "-", "0", 26, standIns.Scale("ST,+00123kg"), 9600, 8, standIns.ServerUrl, "WB-3", Bulk, true, true, true, false,
                standIns.Recording("front"), standIns.Recording("rear"), WeighbridgeStandIns.Key, "jpeg", true);
            JObject json = JObject.Parse(reply);
            Assert.Equal("0.123", (string)json["weight"]);
            Assert.Equal("jpeg 640x480", (string)json["frontImage"]);
            Assert.Equal("jpeg 800x600", (string)json["rearImage"]);
            // A recording that is not there gives no image: refused before the server.
            Assert.Equal("{\"Status\" :501,\"ERROR\":\"IMAGES NOT PROPER\"}", new DMG().MakeDMGRequest(7, "-", "0", 26, standIns.Scale("ST,+00123kg"), 9600, 8, standIns.ServerUrl, "WB-3", Bulk,
                true, true, true, false, standIns.Recording("front"), standIns.Recording("none"), WeighbridgeStandIns.Key, "jpeg", true));
        }
    }
}
