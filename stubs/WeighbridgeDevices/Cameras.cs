// Stand-in for the weighbridge's two IP cameras: an HTTP server that sends an endless MJPEG stream
// (multipart/x-mixed-replace) of frames it draws. /front gives 640x480 light frames, /rear 800x600
// dark ones, so the two can be told apart. It also leaves recordings of both streams on a LAN share:
// the same frames, JPEG after JPEG, as front.mjpeg and rear.mjpeg in the folder /<address>/ (the
// share file://<address>/front.mjpeg), which OpenCV's VideoCapture reads.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WeighbridgeDevices
{
    public static class Cameras
    {
        // One frame drawn at a time (libgdiplus) for all viewers.
        private static readonly object Drawing = new object();

        public static void Run(IPAddress address, int port)
        {
            string share = Directory.CreateDirectory("/" + address).FullName;
            Record(Path.Combine(share, "front.mjpeg"), true);
            Record(Path.Combine(share, "rear.mjpeg"), false);
            TcpListener listener = new TcpListener(address, port);
            listener.Start();
            Console.WriteLine("cameras on http://" + address + ":" + port + "/front and /rear, recordings in " + share);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string[] request = (reader.ReadLine() ?? "").Split(' ');
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    bool front = request.Length > 1 && request[1].StartsWith("/front");
                    if (request.Length < 2 || (!front && !request[1].StartsWith("/rear")))
                    {
                        Write(stream, "HTTP/1.0 404 Not Found\r\nContent-Length: 0\r\n\r\n");
                        return;
                    }
                    Write(stream, "HTTP/1.0 200 OK\r\nCache-Control: no-cache\r\nContent-Type: multipart/x-mixed-replace; boundary=frame\r\n\r\n");
                    for (int number = 0; ; number++)
                    {
                        byte[] jpeg;
                        lock (Drawing)
                        {
                            jpeg = Draw(front, number);
                        }
                        Write(stream, "--frame\r\nContent-Type: image/jpeg\r\nContent-Length: " + jpeg.Length + "\r\n\r\n");
                        stream.Write(jpeg, 0, jpeg.Length);
                        Write(stream, "\r\n");
                        Thread.Sleep(100);
                    }
                }
                catch (IOException)
                {
                    // The viewer went away.
                }
            }
        }

        private static void Record(string path, bool front)
        {
            using (FileStream recording = File.Create(path))
            {
                for (int number = 0; number < 10; number++)
                {
                    byte[] jpeg = Draw(front, number);
                    recording.Write(jpeg, 0, jpeg.Length);
                }
            }
        }

        private static byte[] Draw(bool front, int number)
        {
            int width = front ? 640 : 800, height = front ? 480 : 600;
            Random noise = new Random(number);
            using (Bitmap bitmap = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 40))
            using (MemoryStream jpeg = new MemoryStream())
            {
                g.Clear(front ? Color.FromArgb(200, 220, 240) : Color.FromArgb(40, 30, 20));
                // Grain, as a real sensor has, and a moving truck-sized box.
                for (int i = 0; i < width * height / 30; i++)
                {
                    int shade = noise.Next(256);
                    bitmap.SetPixel(noise.Next(width), noise.Next(height), Color.FromArgb(shade, shade, shade));
                }
                g.FillRectangle(front ? Brushes.DarkBlue : Brushes.Orange, (number * 10) % width, height / 3, width / 3, height / 3);
                g.DrawString((front ? "FRONT " : "REAR ") + number, font, front ? Brushes.Black : Brushes.White, 10, 10);
                bitmap.Save(jpeg, ImageFormat.Jpeg);
                return jpeg.ToArray();
            }
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
