/*
 * A receipt printer offers state flags as properties and printing calls for fonts, graphics,
 * barcodes and QR codes. ReadFontSettings and GetGraphicLineWidth give the sizes a caller lays
 * text out with, or passes to IGraphic.Normalize before PrintGraphic. GetCapabilities tells which
 * scales and levels PrintQRCode may be given.
 */
using com.aldalin.brasalordriver.DeviceDrivers.Drivers.Storage;
using com.aldalin.brasalordriver.DeviceDrivers.Enums;

namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers
{
    /// <summary>
    /// A receipt printer as the cash-register program holds it: its state flags, and printing of
    /// text, pictures, barcodes and QR codes, feeding and cutting.
    /// </summary>
    public interface IPrinterAdapter
    {
        bool IsReady { get; }
        bool ErrorCondition { get; }
        bool IsPrinting { get; }
        bool IsOnline { get; }
        bool PaperFixated { get; }
        bool KnifeError { get; }
        bool Jammed { get; }
        bool PaperOut { get; }
        bool UnrecoverableError { get; }
        bool AutoRecoverableError { get; }
        bool CoverOpen { get; }
        bool CashDrawerOpen { get; }
        bool PaperNearEnd { get; }

        IFontSettings ReadFontSettings(PrinterFont font);
        void PrintFontString(PrinterFont font, string text);
        /// <summary>
        /// Counts are bytes, so one call feeds at most 255 text lines or dot rows.
        /// </summary>
        void FeedNPrintLines(byte linesCount);
        void FeedNDotRows(byte rowsCount);
        void PerformKnifeCut(PrinterCutMode cutMode);
        void PerformSafeKnifeCut(PrinterCutMode cutMode);
        int GetGraphicLineWidth();
        void PrintGraphic(IGraphic graphic);
        Capabilities GetCapabilities();
        void PrintBarcode(byte[] barcode);
        void PrintQRCode(byte[] data, QRCodeECCLevel eccLevel, QRCodeScale scale);
    }
}
