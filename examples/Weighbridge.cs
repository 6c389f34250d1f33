using System;
using System.Threading;
using System.Windows.Forms;
using RenreNia;

namespace Examples
{
    static partial class Program
    {
        /// <summary>
        /// weighbridge PORT SERVER_URL KEY FRONT_URL REAR_URL [jpeg|png]: the weighbridge application's
        /// part: opens the camera window on its own STA thread, makes one request with the weight and
        /// both images, minimises and restores the window, prints the reply and closes the window.
        /// </summary>
        static void weighbridge(string[] args)
        {
            string port = args[0], server = args[1], key = args[2], front = args[3], rear = args[4];
            Thread player = new Thread(() => new Initplayer().PlayerInitialize(front, rear));
            player.SetApartmentState(ApartmentState.STA);
            player.Start();
            while (Application.OpenForms["Form1"] == null) Thread.Sleep(100);
            string reply = new DMG().MakeDMGRequest(7, "-", "0", 26, port, 9600, 8, server, "WB-01",
                "{\"requests\":[{\"vehicleNo\":\"KA01AB1234\"", true, true, true, false, front, rear, key,
                args.Length > 5 ? args[5] : "jpeg", false);
            Console.WriteLine("minimised: " + new MinPlayer().MinimizePlayer() + ", restored: " + new ResPlayer().RestorePlayer());
            Console.WriteLine(reply);
            Form window = Application.OpenForms["Form1"];
            window.Invoke((Action)window.Close);
            player.Join();
        }
    }
}
