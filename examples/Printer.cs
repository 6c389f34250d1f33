using System;
using System.Text;
using com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers;
using com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900;
using com.aldalin.brasalordriver.DeviceDrivers.Enums;
using com.aldalin.brasalordriver.DeviceDrivers.Protocol.Configurations;

namespace Examples
{
    static partial class Program
    {
        /// <summary>
        /// printer &lt;port path&gt; &lt;80|58&gt; &lt;text&gt;: prints a receipt (the text, its lines split at '|',
        /// a total line, a QR code of the text and a cut) and shows the printer's status.
        /// </summary>
        static void printer(string[] args)
        {
            var configuration = new ProtocolConfiguration { PortName = args[0], BaudRate = 9600, CommandTimeout = 1000 };
            using (var protocol = new PosiflexPP6900ProtocolImplementation(configuration))
            using (var adapter = new PosiflexPP6900PrinterAdapter(protocol, new PosiflexPP6900PrinterAdapterConfiguration { Use80mmPaper = args[1] == "80" }))
            {
                IPrinterAdapter printer = adapter;
                foreach (var line in args[2].Split('|')) printer.PrintFontString(PrinterFont.NORMAL, line);
                printer.PrintFontString(PrinterFont.TOTAL, "ИТОГО / БАРЛЫҒЫ");
                printer.PrintQRCode(Encoding.UTF8.GetBytes(args[2]), QRCodeECCLevel.M, QRCodeScale.X4);
                printer.PerformKnifeCut(PrinterCutMode.PartialCutSafe);
                Console.WriteLine("online {0}, ready {1}, paper out {2}, paper near end {3}, cover open {4}, drawer open {5}, knife error {6}",
                    printer.IsOnline, printer.IsReady, printer.PaperOut, printer.PaperNearEnd, printer.CoverOpen, printer.CashDrawerOpen, printer.KnifeError);
            }
        }
    }
}
