// Stand-ins for the weighbridge's outside pieces, one per command:
//   cameras <address> <port>           two MJPEG cameras over HTTP (/front and /rear), frames drawn here,
//                                      and their recordings front.mjpeg and rear.mjpeg in /<address>/
//   server <address> <port> <key>      the weighbridge server: decodes encData with the shared key,
//                                      checks the JSON and answers with an encoded reply
// Each runs until killed. The scale stand-in is scale.py beside this file.
using System;
using System.Net;

namespace WeighbridgeDevices
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 3 && args[0] == "cameras")
            {
                Cameras.Run(IPAddress.Parse(args[1]), int.Parse(args[2]));
                return 0;
            }
            if (args.Length == 4 && args[0] == "server")
            {
                Server.Run(IPAddress.Parse(args[1]), int.Parse(args[2]), args[3]);
                return 0;
            }
            Console.Error.WriteLine("usage: WeighbridgeDevices.exe cameras <address> <port> | server <address> <port> <key>");
            return 2;
        }
    }
}
