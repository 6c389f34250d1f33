/*
 * Adapts the generic printer interface to a PP6900 device driver. The constructor checks the link,
 * picks paper geometry from configuration and sends a fixed setup sequence; the print methods then
 * turn text styles, feeds, cuts, raster graphics, EAN-13 barcodes and QR codes into driver calls.
 * Every status flag is derived from one full status snapshot held in a DataCache, whose factory
 * queries the device and yields null on any failure, so a failed read shows up as offline rather
 * than as an exception. Geometry fields set during construction feed ReadFontSettings,
 * GetGraphicLineWidth and PrintFontString. Barcodes, QR codes and graphics switch justification to
 * centering and back to left around each print.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.aldalin.brasalor.Commons.DataCache;
using com.aldalin.brasalor.Commons.Helpers;
using com.aldalin.brasalor.Commons.Helpers.Enums;
using com.aldalin.brasalor.Commons.Logging;
using com.aldalin.brasalordriver.ApplicationCommons.Helpers;
using com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Enums;
using com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Exceptions;
using com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Statuses;
using com.aldalin.brasalordriver.DeviceDrivers.Drivers.Storage;
using com.aldalin.brasalordriver.DeviceDrivers.Enums;

namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900
{
    public class PosiflexPP6900PrinterAdapter : IPrinterAdapter, IDisposable
    {
        /// <summary>
        /// Upper bound for the QR module scale values advertised by GetCapabilities; scales above 8
        /// are filtered out.
        /// </summary>
        private const int MAX_QRCODE_SCALE_VALUE = 8;

        /// <summary>
        /// Interval passed to the status DataCache together with the factory that queries the
        /// device.
        /// </summary>
        private const double UPDATE_STATUS_INTERVAL_MS = 500;

        protected PosiflexPP6900DeviceDriver DeviceDriver { get; set; }

        protected DataCache<PosiflexPP6900RealTimeFullStatus> CurrentPrinterFullStatusCache { get; set; }

        /// <summary>
        /// Null when the latest status query failed, because the cache factory returns null instead
        /// of throwing.
        /// </summary>
        protected PosiflexPP6900RealTimeFullStatus CurrentPrinterFullStatus => CurrentPrinterFullStatusCache.Value;

        /// <summary>
        /// These accessors use ?. so a null snapshot gives null parts, which the flags below treat
        /// as absent.
        /// </summary>
        protected PosiflexPP6900RealTimePrinterStatus CurrentPrinterStatus => CurrentPrinterFullStatus?.PrinterStatus;

        protected PosiflexPP6900RealTimeOfflineStatus CurrentOfflineStatus => CurrentPrinterFullStatus?.OfflineStatus;

        protected PosiflexPP6900RealTimeErrorStatus CurrentErrorStatus => CurrentPrinterFullStatus?.ErrorStatus;

        protected PosiflexPP6900RealTimePaperSensorStatus CurrentPaperStatus => CurrentPrinterFullStatus?.PaperStatus;

        private ushort printableAreaWidth;
        private byte characterNormalHeight;
        private byte characterNormalWidth;

        private PosiflexPP6900Font actualFont;

        private byte lineSpacing;

        /// <summary>
        /// IsPrinting is constant false, so readiness depends only on ErrorCondition.
        /// </summary>
        public bool IsReady => !ErrorCondition && !IsPrinting;

        /// <summary>
        /// A missing status part makes IsOnline false, so a failed status read alone is enough to
        /// raise the error condition.
        /// </summary>
        public bool ErrorCondition => !IsOnline || !PaperFixated || KnifeError || Jammed || PaperOut || UnrecoverableError || AutoRecoverableError;

        public bool IsPrinting => false;

        /// <summary>
        /// Requires all four parts of the snapshot; a null snapshot or any null part counts as
        /// offline.
        /// </summary>
        public bool IsOnline => CurrentPrinterStatus != null && CurrentOfflineStatus != null && CurrentErrorStatus != null && CurrentPaperStatus != null;

        /// <summary>
        /// Paper is considered fixed whenever the cover is not reported open, including when no
        /// status is available.
        /// </summary>
        public bool PaperFixated => !CoverOpen;

        public bool KnifeError => CurrentErrorStatus != null && CurrentErrorStatus.AutoCutterError;

        public bool Jammed => CurrentErrorStatus != null && CurrentErrorStatus.AutoCutterError;

        public bool PaperOut => CurrentPaperStatus != null && CurrentPaperStatus.PaperEnd;

        public bool UnrecoverableError => CurrentErrorStatus != null && CurrentErrorStatus.UnrecoverableError;

        public bool AutoRecoverableError => CurrentErrorStatus != null && CurrentErrorStatus.AutoRecoverableError;

        public bool CoverOpen => CurrentOfflineStatus != null && CurrentOfflineStatus.CoverOpen;

        /// <summary>
        /// The drawer is reported open when its signal is low; without a status it reads as closed.
        /// </summary>
        public bool CashDrawerOpen => CurrentPrinterStatus != null && !CurrentPrinterStatus.DrawerSignalIsHigh;

        public bool PaperNearEnd => CurrentPaperStatus != null && CurrentPaperStatus.PaperNearEnd;

        /// <summary>
        /// Order matters: DeviceDriver must exist before the cache factory and
        /// InitializeState_Internal use it, and InitializeState_Internal throws
        /// PosiflexPP6900DriverException when the device does not answer, so construction fails
        /// without a link.
        /// </summary>
        public PosiflexPP6900PrinterAdapter(PosiflexPP6900ProtocolImplementation protocolImplementation, PosiflexPP6900PrinterAdapterConfiguration configuration)
        {
            DeviceDriver = new PosiflexPP6900DeviceDriver(protocolImplementation);
            CurrentPrinterFullStatusCache = new DataCache<PosiflexPP6900RealTimeFullStatus>(UPDATE_STATUS_INTERVAL_MS, InitializePrinterFullStatusCache);

            InitializeState_Internal(configuration);
        }

        /// <summary>
        /// Cache factory: any exception from the full status query is logged as a trace line
        /// pointing to the error log, plus the exception itself, and then null is returned so the
        /// flags report offline.
        /// </summary>
        protected PosiflexPP6900RealTimeFullStatus InitializePrinterFullStatusCache()
        {
            try
            {
                return DeviceDriver.RealTimeFullStatusTransmission();
            }
            catch (Exception e)
            {
                Log.Trace("При попытке обновления статусов устройства произошла ошибка. Подробности см. в error логе.");
                Log.Error(e);

                return null;
            }
        }

        /// <summary>
        /// The link is probed with one printer status query before any setting changes, and a null
        /// reply aborts with an exception. Geometry then follows the paper: 80 mm gives 576 dots,
        /// 12x24 characters, font A and line spacing 0; otherwise it is 368 dots, 8x16 characters,
        /// font B and spacing 50. For example, 576 / 12 = 48 characters per line, and 368 / 8 = 46.
        /// </summary>
        protected void InitializeState_Internal(PosiflexPP6900PrinterAdapterConfiguration configuration)
        {
            var status = DeviceDriver.RealTimePrinterStatusTransmission();
            if (status == null) throw new PosiflexPP6900DriverException("Нет связи с устройством");

            printableAreaWidth = (ushort)(configuration.Use80mmPaper ? 576 : 368);
            characterNormalWidth = (byte)(configuration.Use80mmPaper ? 12 : 8);
            characterNormalHeight = (byte)(configuration.Use80mmPaper ? 24 : 16);
            lineSpacing = (byte)(configuration.Use80mmPaper ? 0 : 50);
            actualFont = configuration.Use80mmPaper ? PosiflexPP6900Font.A : PosiflexPP6900Font.B;

            // Printer initialization is sent first, and every parameter below is then set
            // explicitly after it.
            DeviceDriver.InitializePrinter();
            // The device's printing area width is set to ushort.MaxValue, while the width reported
            // to callers comes from printableAreaWidth.
            DeviceDriver.SetPrintingAreaWidth(ushort.MaxValue);
            DeviceDriver.SetHorizontalAndVerticalMinimumMotionUnits(0, 0);
            DeviceDriver.SetCharacterRightSideSpacing(0);
            DeviceDriver.SetLeftMargin(0);
            DeviceDriver.SetLineSpacing(lineSpacing);

            DeviceDriver.SelectJustification(PosiflexPP6900Justification.LeftJustification);
            // Code table and character set are fixed regardless of paper width; only the font
            // follows configuration.
            DeviceDriver.SelectCharacterCodeTable(PosiflexPP6900CharacterCodeTable.Kazakhstan);
            DeviceDriver.SelectInternationalCharacterSet(PosiflexPP6900CharacterSet.USA);
            DeviceDriver.SelectCharacterFont(actualFont);

            // Barcode defaults used by PrintBarcode: height 76, width Size2, and human-readable
            // text in font B printed below the bars.
            DeviceDriver.SetBarcodeHeight(76);
            DeviceDriver.SetBarcodeWidth(PosiflexPP6900BarcodeHorizontalSize.Size2);
            DeviceDriver.SelectFontForHRICharacters(PosiflexPP6900Font.B);
            DeviceDriver.SetPrintingPositionForHRICharacters(PosiflexPP6900BarcodeHRIPrintingPosition.Below);
        }

        /// <summary>
        /// Sizes come from the geometry set in InitializeState_Internal, with the doubled values
        /// computed up front. With 80 mm paper, NORMAL gives 12x24, TOTAL 24x48 and BOLD 24x24
        /// dots, all within a byte. Unlisted fonts fall back to the normal size.
        /// </summary>
        public IFontSettings ReadFontSettings(PrinterFont font)
        {
            var widthDoubled = (byte)(characterNormalWidth * 2);
            var heightDoubled = (byte)(characterNormalHeight * 2);

            switch (font)
            {
                case PrinterFont.NORMAL:
                case PrinterFont.SHTRIH_1:
                    return new FontSettings(printableAreaWidth, characterNormalWidth, characterNormalHeight);
                case PrinterFont.TOTAL:
                case PrinterFont.SHTRIH_2:
                    return new FontSettings(printableAreaWidth, widthDoubled, heightDoubled);
                case PrinterFont.BOLD:
                case PrinterFont.SHTRIH_4:
                    return new FontSettings(printableAreaWidth, widthDoubled, characterNormalHeight);
                default:
                    return new FontSettings(printableAreaWidth, characterNormalWidth, characterNormalHeight);
            }
        }

        /// <summary>
        /// Each call prints the text as one line: select modes, buffer the text, then print with a
        /// line feed. Unlisted fonts print like NORMAL.
        /// </summary>
        public void PrintFontString(PrinterFont font, string text)
        {
            switch (font)
            {
                case PrinterFont.NORMAL:
                case PrinterFont.SHTRIH_1:
                    DeviceDriver.SelectPrintModes(actualFont, false, false, false, false);
                    DeviceDriver.Buffer(text);
                    DeviceDriver.PrintAndLineFeed();
                    break;
                case PrinterFont.TOTAL:
                case PrinterFont.SHTRIH_2:
                case PrinterFont.BOLD:
                case PrinterFont.SHTRIH_4:
                    // TOTAL is printed double high and double wide, BOLD double wide, as
                    // ReadFontSettings reports them.
                    var doubleHigh = font == PrinterFont.TOTAL || font == PrinterFont.SHTRIH_2;
                    DeviceDriver.SelectPrintModes(actualFont, false, doubleHigh, true, false);
                    DeviceDriver.Buffer(text);
                    DeviceDriver.PrintAndLineFeed();
                    // Modes are reset to plain after an enlarged line so the next output does not
                    // inherit double size.
                    DeviceDriver.SelectPrintModes(actualFont, false, false, false, false);
                    break;
                default:
                    DeviceDriver.SelectPrintModes(actualFont, false, false, false, false);
                    DeviceDriver.Buffer(text);
                    DeviceDriver.PrintAndLineFeed();
                    break;
            }
        }

        /// <summary>
        /// One print line is taken as 8 dot rows, so 3 lines feed 24 rows. The product is cast to
        /// byte, so counts of 32 and above wrap: 32 lines become 0 rows.
        /// </summary>
        public void FeedNPrintLines(byte linesCount)
        {
            DeviceDriver.PrintAndFeedNDotRows((byte)(linesCount * 8));
        }

        public void FeedNDotRows(byte rowsCount)
        {
            DeviceDriver.PrintAndFeedNDotRows(rowsCount);
        }

        /// <summary>
        /// 50 dot rows are fed before cutting. Only the partial modes cut; full-cut modes and any
        /// other value throw NotSupportedException after the feed has already been sent.
        /// </summary>
        public virtual void PerformKnifeCut(PrinterCutMode cutMode)
        {
            DeviceDriver.PrintAndFeedNDotRows(50);

            switch (cutMode)
            {
                case PrinterCutMode.PartialCutSafe:
                case PrinterCutMode.PartialCutFast:
                    DeviceDriver.PerformPartialKnifeCut();
                    break;
                case PrinterCutMode.FullCutSafe:
                case PrinterCutMode.FullCutFast:
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Delegates to PerformKnifeCut unchanged; both methods are virtual, so a subclass can give
        /// either one its own behaviour.
        /// </summary>
        public virtual void PerformSafeKnifeCut(PrinterCutMode cutMode)
        {
            PerformKnifeCut(cutMode);
        }

        /// <summary>
        /// Width in bytes of one raster row at 8 dots per byte: 576 dots give 72 bytes and 368 dots
        /// give 46.
        /// </summary>
        public virtual int GetGraphicLineWidth()
        {
            return this.printableAreaWidth / 8;
        }

        /// <summary>
        /// The graphic is normalized to the raster width. Each row is padded with zero bytes to the
        /// widest row so the raster block is rectangular, every byte goes through
        /// ByteHelper.Reverse, and the rows are joined top to bottom. An empty graphic makes Max
        /// throw InvalidOperationException.
        /// </summary>
        public virtual void PrintGraphic(IGraphic graphic)
        {
            var lines = graphic.Normalize(GetGraphicLineWidth()).ToArray();

            var imageWidth = lines.Max(x => x.Length);
            var imageHeight = lines.Length;

            var data = lines
                .Aggregate(new List<byte>(), (current, x) =>
                    {
                        // New arrays start zeroed, so a row shorter than imageWidth is padded with
                        // zeros on the right.
                        var widthCorrectLine = new byte[imageWidth];
                        x.CopyTo(widthCorrectLine, 0);

                        for (int i = 0; i < widthCorrectLine.Length; i++)
                            widthCorrectLine[i] = ByteHelper.Reverse(widthCorrectLine[i]);

                        current.AddRange(widthCorrectLine);
                        return current;
                    }).ToArray();

            DeviceDriver.SelectJustification(PosiflexPP6900Justification.Centering);
            // Width is passed in bytes and height in rows, matching a data length of imageWidth *
            // imageHeight.
            DeviceDriver.PrintRasterBitImage(PosiflexPP6900BitImageMode.SingleDensity8Dot, imageWidth, imageHeight, data);
            DeviceDriver.SelectJustification(PosiflexPP6900Justification.LeftJustification);
        }

        /// <summary>
        /// Scales are limited to MAX_QRCODE_SCALE_VALUE, while every ECC level is offered.
        /// </summary>
        public Capabilities GetCapabilities()
        {
            return
                new Capabilities
                    {
                        QRCodeScales =
                            new HashSet<QRCodeScale>(QRCodeScale.Values.Where(x => x.Value <= MAX_QRCODE_SCALE_VALUE)),
                        QRCodeECCLevels = new HashSet<QRCodeECCLevel>(QRCodeECCLevel.Values)
                    };
        }

        public void PrintBarcode(byte[] barcode)
        {
            DeviceDriver.SelectJustification(PosiflexPP6900Justification.Centering);
            // The bytes are turned into a number and formatted with at least 12 digits,
            // zero-padded on the left: 4600000000 becomes "004600000000". A number with more than
            // 12 digits is not truncated.
            DeviceDriver.PrintBarcodeV1(barcode.ToUInt64().ToString("000000000000"), PosiflexPP6900BarcodeV1Type.EAN13);
            DeviceDriver.SelectJustification(PosiflexPP6900Justification.LeftJustification);
        }

        /// <summary>
        /// The scale and ECC level codes must parse as names of the device enums. Scales above
        /// MAX_QRCODE_SCALE_VALUE are not offered by GetCapabilities. The 10 dot rows fed at the
        /// end separate the code from the next line.
        /// </summary>
        public void PrintQRCode(byte[] data, QRCodeECCLevel eccLevel, QRCodeScale scale)
        {
            var pp6900Scale = EnumHelper.Parse<PosiflexPP6900QRCodeModuleWidth>(scale.Code);
            var pp6900ECCLevel = EnumHelper.Parse<PosiflexPP6900QRCodeErrorCorrectionLevel>(eccLevel.Code);

            DeviceDriver.SelectJustification(PosiflexPP6900Justification.Centering);
            DeviceDriver.PrintQRCode(PosiflexPP6900QRCodeModel.Model2, pp6900Scale, pp6900ECCLevel, data);
            DeviceDriver.SelectJustification(PosiflexPP6900Justification.LeftJustification);

            DeviceDriver.PrintAndFeedNDotRows(10);
        }

        /// <summary>
        /// Does nothing; the protocol implementation given to the constructor is not disposed here
        /// and remains the caller's to dispose.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
