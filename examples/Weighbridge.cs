using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RenreNia;

namespace Examples
{
    static partial class Program
    {
        /// <summary>
        /// weighbridge PORT SERVER_URL KEY FRONT_URL REAR_URL [jpeg|png] [opencv]: the weighbridge
        /// application's part: makes one request with the weight and both images and prints the reply.
        /// With opencv RenreNia takes the images through OpenCV from the two addresses (openCVFlag); otherwise
        /// from the camera window, which it opens on its own STA thread, minimises, restores and closes.
        /// </summary>
        static void weighbridge(string[] args)
        {
            string port = args[0], server = args[1], key = args[2], front = args[3], rear = args[4];
            bool openCV = args.Length > 6 && args[6] == "opencv";
            Func<string> request = () => new DMG().MakeDMGRequest(7, "-", "0", 26, port, 9600, 8, server, "WB-01",
                "{\"requests\":[{\"vehicleNo\":\"KA01AB1234\"", true, true, true, false, front, rear, key,
                args.Length > 5 ? args[5] : "jpeg", openCV);
            if (openCV)
            {
                // System.Drawing (libgdiplus) before OpenCvSharp: of their two libjpeg copies the one
                // loaded first serves JPEG, and RenreNia encodes the images with System.Drawing.
                new Bitmap(1, 1).Dispose();
                Console.WriteLine(request());
                return;
            }
            Thread player = new Thread(() => new Initplayer().PlayerInitialize(front, rear));
            player.SetApartmentState(ApartmentState.STA);
            player.Start();
            while (Application.OpenForms["Form1"] == null) Thread.Sleep(100);
            string reply = request();
            Console.WriteLine("minimised: " + new MinPlayer().MinimizePlayer() + ", restored: " + new ResPlayer().RestorePlayer());
            Console.WriteLine(reply);
            Form window = Application.OpenForms["Form1"];
            window.Invoke((Action)window.Close);
            player.Join();
        }
    }
}
