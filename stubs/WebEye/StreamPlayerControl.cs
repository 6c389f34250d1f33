// Stand-in for WebEye's StreamPlayerControl (package not served): a UserControl that reads the
// stream's frames on a thread of its own and shows the latest one. It reads through OpenCvSharp's
// VideoCapture; where that cannot open the address (the served linux-x64 runtime's FFmpeg is built
// without network protocols) it reads an HTTP MJPEG stream (multipart/x-mixed-replace) itself and
// shows each JPEG.
using System;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using OpenCvSharp;
using OpenCvSharp.Extensions;

namespace WebEye.Controls.WinForms.StreamPlayerControl
{
    public class StreamPlayerControl : UserControl
    {
        // One frame decoded at a time by all players.
        private static readonly object Decoding = new object();
        private readonly object frameLock = new object();
        private Bitmap currentFrame;
        private volatile bool stopping;
        private volatile bool playing;

        /// <summary>True while frames arrive from the stream.</summary>
        public bool IsPlaying
        {
            get { return playing; }
        }

        /// <summary>Starts reading the stream in the background; IsPlaying turns true with the first frame.</summary>
        public void StartPlay(Uri uri)
        {
            stopping = false;
            // The reader thread is started from the caller's thread, so it shares that thread's
            // network namespace.
            new Thread(() => Play(uri)) { IsBackground = true, Name = "StreamPlayer " + uri }.Start();
        }

        /// <summary>A copy of the last frame shown.</summary>
        public Bitmap GetCurrentFrame()
        {
            lock (frameLock)
            {
                if (currentFrame == null)
                {
                    throw new InvalidOperationException("The stream is not playing.");
                }
                return new Bitmap(currentFrame);
            }
        }

        private void Play(Uri uri)
        {
            try
            {
                using (VideoCapture capture = new VideoCapture(uri.ToString()))
                using (Mat frame = new Mat())
                {
                    if (!capture.IsOpened() && uri.Scheme == Uri.UriSchemeHttp)
                    {
                        ReadMjpeg(uri);
                    }
                    while (!stopping && capture.Read(frame) && !frame.Empty())
                    {
                        Show(BitmapConverter.ToBitmap(frame));
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                // The stream ended, or the control went away while a frame was on its way.
            }
            finally
            {
                playing = false;
            }
        }

        private void ReadMjpeg(Uri uri)
        {
            // The connection is made on this thread, so in this thread's network namespace.
            using (TcpClient client = new TcpClient(uri.Host, uri.Port))
            using (Stream stream = new BufferedStream(client.GetStream()))
            {
                byte[] request = Encoding.ASCII.GetBytes("GET " + uri.PathAndQuery + " HTTP/1.0\r\nHost: " + uri.Authority + "\r\n\r\n");
                stream.Write(request, 0, request.Length);
                stream.Flush();
                if (!ReadLine(stream).Contains(" 200 "))
                {
                    return;
                }
                while (ReadLine(stream).Length > 0) { }
                while (!stopping)
                {
                    // Each part: boundary line, headers with Content-Length, blank line, the JPEG.
                    int length = -1;
                    for (string line = ReadLine(stream); line.Length > 0 || length < 0; line = ReadLine(stream))
                    {
                        if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        {
                            length = int.Parse(line.Substring(15).Trim());
                        }
                    }
                    byte[] jpeg = new byte[length];
                    for (int read = 0; read < length; )
                    {
                        int n = stream.Read(jpeg, read, length - read);
                        if (n == 0) throw new EndOfStreamException();
                        read += n;
                    }
                    // System.Drawing decodes the JPEG: OpenCvSharp's native library carries a libjpeg
                    // of its own that cannot share a process with libgdiplus's.
                    Bitmap bitmap;
                    lock (Decoding)
                    {
                        using (MemoryStream data = new MemoryStream(jpeg))
                        using (Bitmap decoded = new Bitmap(data))
                        {
                            bitmap = new Bitmap(decoded);
                        }
                    }
                    Show(bitmap);
                }
            }
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
            {
                if (b < 0) throw new EndOfStreamException();
                if (b != '\r') line.Append((char)b);
            }
            return line.ToString();
        }

        private void Show(Bitmap bitmap)
        {
            Bitmap previous;
            lock (frameLock)
            {
                previous = currentFrame;
                currentFrame = bitmap;
            }
            previous?.Dispose();
            playing = true;
            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke((Action)Invalidate);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            lock (frameLock)
            {
                if (currentFrame != null)
                {
                    e.Graphics.DrawImage(currentFrame, ClientRectangle);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            stopping = true;
            base.Dispose(disposing);
        }
    }
}
