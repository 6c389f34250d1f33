// Runs the receipt printer stand-in (see ReceiptPrinter.cs) until Enter or Ctrl+C, printing each
// command it receives in hex, and text runs as text in the printer's code page (KZ-1048).
using System;
using System.Linq;
using System.Threading;
using com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Encodings;

namespace Stubs
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: ReceiptPrinter.exe <port path> [paper-out|near-end|cover-open|drawer-low|cutter-error|unrecoverable|auto-recoverable|silent]...");
                return 2;
            }
            using (var printer = new ReceiptPrinter(args[0]))
            {
                var flags = args.Skip(1).ToList();
                printer.PaperOut = flags.Contains("paper-out");
                printer.PaperNearEnd = flags.Contains("near-end");
                printer.CoverOpen = flags.Contains("cover-open");
                printer.DrawerSignalHigh = !flags.Contains("drawer-low");
                printer.CutterError = flags.Contains("cutter-error");
                printer.UnrecoverableError = flags.Contains("unrecoverable");
                printer.AutoRecoverableError = flags.Contains("auto-recoverable");
                printer.Silent = flags.Contains("silent");
                var codePage = new PosiflexPP6900KazakhstanEncoding();
                printer.Received = command => Console.WriteLine(command[0] < 0x20
                    ? BitConverter.ToString(command.Take(48).ToArray()).Replace('-', ' ') + (command.Length > 48 ? " ... (" + command.Length + " bytes)" : "")
                    : "text: " + codePage.GetString(command));
                Console.WriteLine("receipt printer stand-in on " + args[0] + "; Enter or Ctrl+C stops it");
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                new Thread(() => { if (Console.ReadLine() != null) stop.Set(); }) { IsBackground = true }.Start();
                stop.WaitOne();
            }
            return 0;
        }
    }
}
