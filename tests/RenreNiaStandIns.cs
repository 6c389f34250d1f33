using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// Starts and stops the weighbridge stand-ins of stubs/WeighbridgeDevices: the server on this
    /// machine's 127.0.0.1, scales on pseudo-terminals, and (through weighbridge.sh) the cameras in
    /// network namespaces of this run's own, with their recordings in /192.168.78.2/.
    /// </summary>
    public sealed class WeighbridgeStandIns : IDisposable
    {
        public const string Key = "test-shared-key";
        public static readonly string Root = FindRoot();
        public static readonly string Devices = Path.Combine(Root, "stubs", "WeighbridgeDevices");
        public readonly string Namespace = "rn" + Process.GetCurrentProcess().Id;
        public readonly string Net = "192.168.78";
        public readonly string NetScale = "/dev/ttySRN" + Process.GetCurrentProcess().Id + "n";
        public readonly int ServerPort = FreePort(), NetServerPort = FreePort();
        private readonly List<Process> processes = new List<Process>();
        private bool networkUp;

        public string ServerUrl => "http://127.0.0.1:" + ServerPort + "/";
        public string Camera(string side) => "http://" + Net + ".2:8080/" + side;
        public string Recording(string side) => "file://" + Net + ".2/" + side + ".mjpeg";

        public WeighbridgeStandIns()
        {
            Start("mono", Path.Combine(Devices, "bin", "WeighbridgeDevices.exe") + " server 127.0.0.1 " + ServerPort + " " + Key);
        }

        /// <summary>A scale on a new pseudo-terminal linked as the returned port name.</summary>
        public string Scale(params string[] frames)
        {
            string link = "/dev/ttySRN" + Process.GetCurrentProcess().Id + "x" + processes.Count;
            Start("python3", Path.Combine(Devices, "scale.py") + " " + link + " " + string.Join(" ", frames));
            return link;
        }

        /// <summary>A window manager on the display, which minimising needs (openbox), once it has started.</summary>
        public void StartWindowManager()
        {
            Start("openbox", "--startup \"echo window manager on display\"");
        }

        /// <summary>Namespaces, cameras, and a server and scale for the host namespace, once.</summary>
        public void StartNetwork()
        {
            if (networkUp) return;
            Run("start");
            networkUp = true;
        }

        /// <summary>Runs the action on a new thread inside the host namespace (threads it starts stay there).</summary>
        public void InHostNamespace(ApartmentState apartment, ThreadStart action)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    using (FileStream ns = File.OpenRead("/var/run/netns/" + Namespace + "-host"))
                    {
                        if (setns((int)ns.SafeFileHandle.DangerousGetHandle(), 0x40000000) != 0)
                            throw new InvalidOperationException("setns failed: " + Marshal.GetLastWin32Error());
                    }
                    action();
                }
                catch (Exception e) { failure = e; }
            });
            thread.SetApartmentState(apartment);
            thread.Start();
            thread.Join();
            if (failure != null) throw new Exception("in " + Namespace + "-host", failure);
        }

        /// <summary>Runs a program inside the host namespace and returns what it printed.</summary>
        public string RunInHostNamespace(string program, string arguments)
        {
            using (Process p = Process.Start(new ProcessStartInfo("ip", "netns exec " + Namespace + "-host " + program + " " + arguments)
                { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        public void Dispose()
        {
            foreach (Process p in processes)
            {
                kill(p.Id, 15); // SIGTERM, so that a scale removes its link
                p.WaitForExit(5000);
            }
            if (networkUp) Run("stop");
        }

        private void Run(string command)
        {
            ProcessStartInfo info = new ProcessStartInfo("bash", Path.Combine(Devices, "weighbridge.sh") + " " + command) { UseShellExecute = false };
            info.EnvironmentVariables["RN_NS"] = Namespace;
            info.EnvironmentVariables["RN_NET"] = Net;
            info.EnvironmentVariables["RN_KEY"] = Key;
            info.EnvironmentVariables["RN_SCALE"] = NetScale;
            info.EnvironmentVariables["RN_SERVER_PORT"] = NetServerPort.ToString();
            using (Process p = Process.Start(info))
            {
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException("weighbridge.sh " + command + " failed");
            }
        }

        private void Start(string program, string arguments)
        {
            Process p = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            processes.Add(p);
            // Each stand-in prints a line with " on " once it listens (openbox may print messages before it).
            string line;
            do line = p.StandardOutput.ReadLine(); while (line != null && !line.Contains(" on "));
            if (line == null) throw new InvalidOperationException(program + " " + arguments + " did not start");
        }

        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Project.sln"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int setns(int fd, int nstype);

        [DllImport("libc")]
        private static extern int kill(int pid, int signal);
    }
}
