// Stand-in for the receipt printer (an ESC/POS printer on a serial port): it opens a
// pseudo-terminal pair, links the terminal end at a path the caller gives (the "serial port" the
// driver opens; Mono needs stubs/serialshim for that), keeps the line raw, records every command it
// is sent, and answers each real-time status request DLE EOT n with one status byte made from the
// state it is given. It makes no paper output: tests and the stand-in's program read what it recorded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace Stubs
{
    public class ReceiptPrinter : IDisposable
    {
        // The state the status bytes are made from.
        public volatile bool PaperOut, PaperNearEnd, CoverOpen, FeedButtonPressed, CutterError, UnrecoverableError, AutoRecoverableError;
        /// <summary>Level of the drawer kick-out connector's sensor pin; high by default.</summary>
        public volatile bool DrawerSignalHigh = true;
        /// <summary>Answers no status request at all, as a printer that is off.</summary>
        public volatile bool Silent;
        /// <summary>Answers status requests with bit 1, fixed on in every status byte, off.</summary>
        public volatile bool BreakFixedBits;

        /// <summary>Called with each command (or run of text bytes) as it is recorded.</summary>
        public Action<byte[]> Received;

        public string PortPath { get; }

        private readonly int master, slave;
        private readonly Thread reader;
        private readonly List<byte> pending = new List<byte>();
        private readonly List<byte[]> commands = new List<byte[]>();
        private volatile bool stopping;

        public ReceiptPrinter(string portPath)
        {
            PortPath = portPath;
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0) throw new InvalidOperationException("no pseudo-terminal");
            var slavePath = Marshal.PtrToStringAnsi(ptsname(master));
            // The stand-in holds the terminal end open too, so the line stays up between the
            // driver's opens and closes.
            slave = open(slavePath, O_RDWR | O_NOCTTY);
            var termios = Marshal.AllocHGlobal(256);
            try
            {
                if (tcgetattr(slave, termios) != 0) throw new InvalidOperationException("tcgetattr failed");
                cfmakeraw(termios);
                if (tcsetattr(slave, 0, termios) != 0) throw new InvalidOperationException("tcsetattr failed");
            }
            finally { Marshal.FreeHGlobal(termios); }
            unlink(portPath);
            if (symlink(slavePath, portPath) != 0) throw new InvalidOperationException("cannot link " + portPath);
            reader = new Thread(Read) { IsBackground = true, Name = "receipt printer stand-in" };
            reader.Start();
        }

        /// <summary>
        /// Everything recorded so far: each command as one array, and each run of text bytes as one
        /// array. A status request is recorded before it is answered, so once its answer has come,
        /// everything sent before it is here.
        /// </summary>
        public List<byte[]> Commands
        {
            get { lock (commands) return commands.ToList(); }
        }

        public void Clear()
        {
            lock (commands) commands.Clear();
        }

        /// <summary>The status byte for DLE EOT n, or null when the printer would not answer.</summary>
        public byte? StatusByte(byte n)
        {
            if (Silent) return null;
            int value;
            switch (n)
            {
                case 1: value = (DrawerSignalHigh ? 0x04 : 0) | (CoverOpen || PaperOut ? 0x08 : 0); break;
                case 2: value = (CoverOpen ? 0x04 : 0) | (FeedButtonPressed ? 0x08 : 0) | (PaperOut ? 0x20 : 0) | (CutterError || UnrecoverableError || AutoRecoverableError ? 0x40 : 0); break;
                case 3: value = (CutterError ? 0x08 : 0) | (UnrecoverableError ? 0x20 : 0) | (AutoRecoverableError ? 0x40 : 0); break;
                case 4: value = (PaperNearEnd ? 0x0C : 0) | (PaperOut ? 0x60 : 0); break;
                default: return null;
            }
            value |= 0x12; // bits 1 and 4 are fixed on, bits 0 and 7 fixed off
            return (byte)(BreakFixedBits ? value & ~0x02 : value);
        }

        private void Read()
        {
            var buffer = new byte[4096];
            var fds = new[] { new PollFd { fd = master, events = POLLIN } };
            while (!stopping)
            {
                if (poll(fds, 1, 100) <= 0 || (fds[0].revents & POLLIN) == 0) continue;
                var count = (int)read(master, buffer, (UIntPtr)buffer.Length);
                if (count <= 0) { Thread.Sleep(10); continue; }
                lock (commands)
                {
                    pending.AddRange(buffer.Take(count));
                    Parse();
                }
            }
        }

        private static bool IsCommandStart(byte b) => b == 0x0A || b == 0x10 || b == 0x1B || b == 0x1C || b == 0x1D;

        private void Parse()
        {
            while (pending.Count > 0)
            {
                if (!IsCommandStart(pending[0]))
                {
                    var length = pending.TakeWhile(b => !IsCommandStart(b)).Count();
                    var text = pending.Take(length).ToArray();
                    pending.RemoveRange(0, length);
                    var last = commands.LastOrDefault();
                    if (last != null && !IsCommandStart(last[0])) commands[commands.Count - 1] = last.Concat(text).ToArray();
                    else commands.Add(text);
                    Received?.Invoke(text);
                    continue;
                }
                var size = CommandLength();
                if (size == 0 || pending.Count < size) return;
                var command = pending.Take(size).ToArray();
                pending.RemoveRange(0, size);
                commands.Add(command);
                Received?.Invoke(command);
                if (command[0] == 0x10 && command[1] == 0x04)
                {
                    var status = StatusByte(command[2]);
                    if (status != null) write(master, new[] { status.Value }, (UIntPtr)1);
                }
            }
        }

        /// <summary>The length of the command at the start of pending, or 0 while that is not known yet.</summary>
        private int CommandLength()
        {
            var b = pending;
            if (b[0] == 0x0A) return 1;
            if (b[0] == 0x1C) return 2;
            if (b[0] == 0x10) return 3;
            if (b.Count < 2) return 0;
            if (b[0] == 0x1B) return b[1] == 0x40 || b[1] == 0x6D || b[1] == 0x69 ? 2 : 3;
            switch (b[1]) // GS
            {
                case 0x4C: case 0x57: case 0x50: return 4;
                case 0x56: return b.Count < 3 ? 0 : b[2] >= 65 ? 4 : 3;
                case 0x76: return b.Count < 8 ? 0 : 8 + (b[4] + b[5] * 256) * (b[6] + b[7] * 256);
                case 0x28: return b.Count < 5 ? 0 : 5 + b[3] + b[4] * 256;
                case 0x6B:
                    if (b.Count < 4) return 0;
                    if (b[2] >= 65) return 4 + b[3];
                    var end = b.IndexOf(0, 3);
                    return end < 0 ? 0 : end + 1;
                default: return 3;
            }
        }

        public void Dispose()
        {
            stopping = true;
            reader.Join();
            close(slave);
            close(master);
            unlink(PortPath);
        }

        private const int O_RDWR = 2, O_NOCTTY = 0x100;
        private const short POLLIN = 1;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd { public int fd; public short events; public short revents; }

        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buffer, UIntPtr count);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buffer, UIntPtr count);
        [DllImport("libc")] private static extern int poll([In, Out] PollFd[] fds, uint count, int timeout);
        [DllImport("libc")] private static extern int tcgetattr(int fd, IntPtr termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int when, IntPtr termios);
        [DllImport("libc")] private static extern void cfmakeraw(IntPtr termios);
        [DllImport("libc")] private static extern int symlink(string target, string link);
        [DllImport("libc")] private static extern int unlink(string path);
    }
}
