/*
 * Checks the receipt printer driver byte for byte against a ReceiptPrinter on a pseudo-terminal.
 * Rig creates that printer, a protocol over its port at 9600 baud with a 1000 ms command timeout,
 * and usually the adapter. Sent returns what the printer received as hex strings and clears it, so
 * each test calls Sent once after setup to discard initialisation before asserting on its own
 * commands. Graphic records the line width the adapter asks for. Dispose closes the protocol
 * before the printer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers;
using com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900;
using com.aldalin.brasalordriver.DeviceDrivers.Drivers.Storage;
using com.aldalin.brasalordriver.DeviceDrivers.Enums;
using com.aldalin.brasalordriver.DeviceDrivers.Exceptions;
using com.aldalin.brasalordriver.DeviceDrivers.Protocol.Configurations;
using Stubs;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The receipt printer driver against the stand-in printer on a pseudo-terminal (the test host
    /// runs with stubs/serialshim preloaded, as build-and-test.sh starts it).
    /// </summary>
    public class PrinterTests
    {
        private sealed class Rig : IDisposable
        {
            public readonly ReceiptPrinter Printer = new ReceiptPrinter("/tmp/pp6900-test-" + Guid.NewGuid().ToString("N"));
            public readonly PosiflexPP6900ProtocolImplementation Protocol;
            public PosiflexPP6900PrinterAdapter Adapter;

            public Rig(bool use80mm = true, bool connect = true)
            {
                Protocol = new PosiflexPP6900ProtocolImplementation(new ProtocolConfiguration { PortName = Printer.PortPath, BaudRate = 9600, CommandTimeout = 1000 });
                if (connect) Connect(use80mm);
            }

            public void Connect(bool use80mm) => Adapter = new PosiflexPP6900PrinterAdapter(Protocol, new PosiflexPP6900PrinterAdapterConfiguration { Use80mmPaper = use80mm });

            /// <summary>
            /// What the printer received since the last call, each command in hex. A status request
            /// sent first, and answered once the printer has taken everything before it, marks the end.
            /// </summary>
            public List<string> Sent()
            {
                // The status request works as a marker: once it is answered, everything sent
                // before it has arrived.
                Assert.NotNull(Protocol.ExecuteCommand(0x10, 0x04, 0x01));
                var sent = Printer.Commands.Select(c => BitConverter.ToString(c).Replace('-', ' ')).ToList();
                Printer.Clear();
                // Drops the marker itself, which is the last command recorded.
                return sent.Take(sent.Count - 1).ToList();
            }

            public void Dispose()
            {
                Protocol.Dispose();
                Printer.Dispose();
            }
        }

        private sealed class Graphic : IGraphic
        {
            public int AskedWidth;
            public IEnumerable<byte[]> Normalize(int lineWidth)
            {
                AskedWidth = lineWidth;
                // The rows have unequal lengths, one byte and two, to show how the adapter pads
                // them.
                return new[] { new byte[] { 0x01 }, new byte[] { 0x80, 0x0F } };
            }
        }

        [Fact]
        public void ConnectsAndInitialisesFor80And58mmPaper()
        {
            foreach (var use80mm in new[] { true, false })
                using (var rig = new Rig(use80mm))
                {
                    // Connecting sends a status request and then initialisation; the two paper
                    // widths differ only in the 1B 33 and 1B 4D commands.
                    Assert.Equal(new[] { "10 04 01", "1B 40", "1D 57 FF FF", "1D 50 00 00", "1B 20 00", "1D 4C 00 00",
                        use80mm ? "1B 33 00" : "1B 33 32", "1B 61 00", "1B 74 2E", "1B 52 00", use80mm ? "1B 4D 30" : "1B 4D 31",
                        "1D 68 4C", "1D 77 02", "1D 66 31", "1D 48 02" }, rig.Sent());
                    // Line width in bytes times 8 gives the printable dots, 72 × 8 = 576 and 46 ×
                    // 8 = 368, so NORMAL fits 576 / 12 = 48 or 368 / 8 = 46 characters.
                    Assert.Equal(use80mm ? 72 : 46, rig.Adapter.GetGraphicLineWidth());
                    var normal = rig.Adapter.ReadFontSettings(PrinterFont.NORMAL);
                    Assert.Equal(new[] { use80mm ? 576 : 368, use80mm ? 12 : 8, use80mm ? 24 : 16 },
                        new int[] { normal.PrintableAreaWidth, normal.CharacterWidth, normal.CharacterHeight });
                }

            using (var rig = new Rig(connect: false))
            {
                // With the printer silent the first status request gets no answer, so connecting
                // fails with the driver's Russian no-connection message.
                rig.Printer.Silent = true;
                var e = Assert.ThrowsAny<AbstractDriverException>(() => rig.Connect(true));
                Assert.Equal("Нет связи с устройством", e.Message);
                rig.Printer.Silent = false;
                // Only that unanswered status request reached the printer; nothing after it was
                // sent.
                Assert.Equal(new[] { "10 04 01" }, rig.Sent());
            }
        }

        [Fact]
        public void StatusFlagsFollowThePrinterAndRefreshAfterTheCacheInterval()
        {
            using (var rig = new Rig())
            {
                var a = rig.Adapter;
                var p = rig.Printer;
                // Discards the initialisation commands.
                rig.Sent();
                Assert.True(a.IsOnline && a.IsReady && a.PaperFixated);
                Assert.False(a.ErrorCondition || a.PaperOut || a.PaperNearEnd || a.CoverOpen || a.CashDrawerOpen || a.KnifeError
                    || a.Jammed || a.UnrecoverableError || a.AutoRecoverableError || a.IsPrinting);
                // Reading all thirteen flags sent only four status requests, one each for 01 to
                // 04, so the flags share those answers.
                Assert.Equal(new[] { "10 04 01", "10 04 02", "10 04 03", "10 04 04" }, rig.Sent());

                p.PaperOut = p.CoverOpen = p.CutterError = true;
                // The drawer flag is inverted: a low signal reads as CashDrawerOpen.
                p.DrawerSignalHigh = false;
                // The test relies on 600 ms exceeding the adapter's status cache interval, so the
                // next read asks the printer again.
                Thread.Sleep(600);
                // KnifeError and Jammed both follow the single cutter error.
                Assert.True(a.IsOnline && a.PaperOut && a.CoverOpen && a.CashDrawerOpen && a.KnifeError && a.Jammed && a.ErrorCondition);
                Assert.False(a.IsReady || a.PaperFixated || a.PaperNearEnd || a.UnrecoverableError || a.AutoRecoverableError);

                p.PaperOut = p.CoverOpen = p.CutterError = false;
                p.DrawerSignalHigh = p.PaperNearEnd = p.UnrecoverableError = true;
                Thread.Sleep(600);
                Assert.True(a.PaperNearEnd && a.UnrecoverableError && !a.AutoRecoverableError && !a.PaperOut && !a.CashDrawerOpen && !a.IsReady);

                p.UnrecoverableError = false;
                p.AutoRecoverableError = true;
                Thread.Sleep(600);
                Assert.True(a.AutoRecoverableError && !a.UnrecoverableError && !a.IsReady);

                p.AutoRecoverableError = false;
                Thread.Sleep(600);
                // A near-end paper warning alone leaves the printer ready.
                Assert.True(a.IsReady && a.PaperNearEnd);

                // Answers whose fixed bits are wrong make the adapter report offline and not
                // ready.
                p.BreakFixedBits = true;
                Thread.Sleep(600);
                Assert.False(a.IsOnline || a.IsReady);

                p.BreakFixedBits = false;
                p.Silent = true;
                Thread.Sleep(600);
                // With no answer at all the adapter reports offline, and also an error condition.
                Assert.False(a.IsOnline);
                Assert.True(a.ErrorCondition);
            }
        }

        [Fact]
        public void PrintsEachFontWithKazakhTextInTheCodePageAndReportsItsSize()
        {
            using (var rig = new Rig())
            {
                rig.Sent();
                // The expected encoding of the printed string, the same for every font; the fonts
                // differ only in the mode commands around it.
                const string kazakhBytes = "A3 BC 20 AA BA 20 8D 9D 20 BD BE 20 A5 B4 20 A1 A2 20 AF BF 20 8E 9E 20 B2 B3 20 D1 EB";
                foreach (PrinterFont font in Enum.GetValues(typeof(PrinterFont)))
                {
                    rig.Adapter.PrintFontString(font, "Әә Ғғ Ққ Ңң Өө Ұұ Үү Һһ Іі Сл");
                    var settings = rig.Adapter.ReadFontSettings(font);
                    var size = new int[] { settings.PrintableAreaWidth, settings.CharacterWidth, settings.CharacterHeight };
                    switch (font)
                    {
                        case PrinterFont.NORMAL:
                        case PrinterFont.SHTRIH_1:
                            // NORMAL and SHTRIH_1 set mode 00 and need no reset afterwards.
                            Assert.Equal(new[] { "1B 21 00", kazakhBytes, "0A" }, rig.Sent());
                            Assert.Equal(new[] { 576, 12, 24 }, size);
                            break;
                        case PrinterFont.TOTAL:
                        case PrinterFont.SHTRIH_2:
                            // These fonts print 24 × 48 characters and are followed by a reset to
                            // mode 00.
                            Assert.Equal(new[] { "1B 21 30", kazakhBytes, "0A", "1B 21 00" }, rig.Sent());
                            Assert.Equal(new[] { 576, 24, 48 }, size);
                            break;
                        default:
                            // Every other font prints 24 × 24 characters and then resets.
                            Assert.Equal(new[] { "1B 21 20", kazakhBytes, "0A", "1B 21 00" }, rig.Sent());
                            Assert.Equal(new[] { 576, 24, 24 }, size);
                            break;
                    }
                }
            }
        }

        [Fact]
        public void FeedsAndCutsPartiallyAndRefusesFullCuts()
        {
            using (var rig = new Rig())
            {
                rig.Sent();
                rig.Adapter.FeedNPrintLines(3);
                rig.Adapter.FeedNDotRows(7);
                rig.Adapter.PerformKnifeCut(PrinterCutMode.PartialCutSafe);
                rig.Adapter.PerformSafeKnifeCut(PrinterCutMode.PartialCutFast);
                new PosiflexPP6900DeviceDriver(rig.Protocol).PrintAndFeedNLines(3);
                // Trace: 3 lines become a 0x18 = 24 dot feed, and 7 dot rows stay 07. Each partial
                // cut, safe or fast, is a 0x32 = 50 dot feed followed by 1B 6D. The device
                // driver's PrintAndFeedNLines(3) sends 1B 64 03 over the same protocol.
                Assert.Equal(new[] { "1B 4A 18", "1B 4A 07", "1B 4A 32", "1B 6D", "1B 4A 32", "1B 6D", "1B 64 03" }, rig.Sent());

                Assert.Throws<NotSupportedException>(() => rig.Adapter.PerformKnifeCut(PrinterCutMode.FullCutSafe));
                Assert.Throws<NotSupportedException>(() => rig.Adapter.PerformSafeKnifeCut(PrinterCutMode.FullCutFast));
                // Full cuts are refused only after their feed has been sent, so two feeds arrive
                // with no cut.
                Assert.Equal(new[] { "1B 4A 32", "1B 4A 32" }, rig.Sent());
            }
        }

        [Fact]
        public void PrintsGraphicBarcodeAndQRCodeInEveryOfferedScaleAndLevel()
        {
            using (var rig = new Rig())
            {
                rig.Sent();
                var graphic = new Graphic();
                rig.Adapter.PrintGraphic(graphic);
                Assert.Equal(72, graphic.AskedWidth);
                // The expected raster has 2 rows of 2 bytes: the one-byte row is padded with 00,
                // and each byte is bit-reversed (0x01 → 80, 0x80 → 01, 0x0F → F0). It is wrapped
                // in 1B 61 01 and 1B 61 00.
                Assert.Equal(new[] { "1B 61 01", "1D 76 30 00 02 00 02 00 80 00 01 F0", "1B 61 00" }, rig.Sent());

                rig.Adapter.PrintBarcode(new byte[] { 0x02, 0xDF, 0xDC, 0x1C, 0x35 });
                // The five bytes read big-endian give 12345678901, which is expected as the 12
                // ASCII digits 012345678901 ended by 00.
                Assert.Equal(new[] { "1B 61 01", "1D 6B 02 30 31 32 33 34 35 36 37 38 39 30 31 00", "1B 61 00" }, rig.Sent());

                var capabilities = rig.Adapter.GetCapabilities();
                Assert.Equal(Enumerable.Range(1, 8), capabilities.QRCodeScales.Select(s => s.Value).OrderBy(v => v));
                Assert.Equal(new[] { "H", "L", "M", "Q" }, capabilities.QRCodeECCLevels.Select(l => l.Code).OrderBy(c => c));
                // The data starts with the same bytes as the marker used by Sent, yet it must
                // arrive only inside the store command, whose length 07 00 is the 4 data bytes
                // plus 3.
                var data = new byte[] { 0x10, 0x04, 0x01, 0x41 };
                var expected = new List<string>();
                foreach (var scale in capabilities.QRCodeScales)
                    foreach (var level in capabilities.QRCodeECCLevels)
                    {
                        rig.Adapter.PrintQRCode(data, level, scale);
                        // '0' + scale gives 01 to 08 only because the scales are single digits;
                        // '3' + the level's index in LMQH gives 30 for L up to 33 for H. Each code
                        // is followed by a 10 dot feed.
                        expected.AddRange(new[] { "1B 61 01", "1D 28 6B 04 00 31 41 32 00", "1D 28 6B 03 00 31 43 0" + scale.Value,
                            "1D 28 6B 03 00 31 45 3" + "LMQH".IndexOf(level.Code), "1D 28 6B 07 00 31 50 30 10 04 01 41",
                            "1D 28 6B 03 00 31 51 30", "1B 61 00", "1B 4A 0A" });
                    }
                Assert.Equal(expected, rig.Sent());
            }
        }
    }
}
