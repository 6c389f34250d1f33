// Stand-in for the front end of xsp4 (Debian's mono-xsp4), Mono's ASP.NET web server: xsp4 4.2 does not start
// under Mono 6.8 (its server and web source are built against Mono.Security's old TLS types, which Mono 6.8
// no longer has: TypeLoadException at start). Same command line (--address, --port, --root); it serves the
// application folder through Mono's own ASP.NET (System.Web hosting: the application's AppDomain with its
// web.config and bin/, HttpRuntime for each request), over HTTP from HttpListener on 127.0.0.1 unless told
// otherwise. No HTTPS, no other options.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Xsp4Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string address = "127.0.0.1", port = "8080", root = ".";
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--address": address = args[i + 1]; break;
                    case "--port": port = args[i + 1]; break;
                    case "--root": root = args[i + 1]; break;
                    default: throw new ArgumentException("unknown option " + args[i]);
                }
            }

            root = Path.GetFullPath(root);
            // Like xsp4's own host assembly (GAC or bin/), the application's AppDomain loads this one from bin/.
            var self = typeof(Program).Assembly.Location;
            var copy = Path.Combine(root, "bin", Path.GetFileName(self));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            if (!File.Exists(copy) || new FileInfo(copy).Length != new FileInfo(self).Length || File.GetLastWriteTimeUtc(copy) < File.GetLastWriteTimeUtc(self))
            {
                File.Copy(self, copy, true);
            }

            var host = (AppHost)System.Web.Hosting.ApplicationHost.CreateApplicationHost(typeof(AppHost), "/", root);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://" + address + ":" + port + "/");
            listener.Start();
            Console.WriteLine("Listening on address: " + address + "\nListening on port: " + port + "\nRoot directory: " + root);
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(host, context));
            }
        }

        private static void Serve(AppHost host, HttpListenerContext context)
        {
            var request = context.Request;
            var body = new MemoryStream();
            request.InputStream.CopyTo(body);
            var exchange = new Exchange
            {
                Verb = request.HttpMethod, Path = request.Url.AbsolutePath, Query = request.Url.Query.TrimStart('?'),
                Protocol = "HTTP/" + request.ProtocolVersion, Body = body.ToArray(),
                Local = request.LocalEndPoint, Remote = request.RemoteEndPoint
            };
            foreach (string name in request.Headers)
            {
                exchange.RequestHeaders.Add(new KeyValuePair<string, string>(name, request.Headers[name]));
            }

            exchange = host.Process(exchange);
            var response = context.Response;
            response.StatusCode = exchange.Status;
            foreach (var header in exchange.ResponseHeaders)
            {
                switch (header.Key.ToLowerInvariant())
                {
                    case "content-length": case "transfer-encoding": case "connection": case "keep-alive": case "server": case "date": break;
                    default: response.AddHeader(header.Key, header.Value); break;
                }
            }

            response.ContentLength64 = exchange.Output.Length;
            response.OutputStream.Write(exchange.Output, 0, exchange.Output.Length);
            response.Close();
        }
    }

    /// <summary>One request and its answer, handed between the listener and the application's AppDomain.</summary>
    [Serializable]
    public class Exchange
    {
        public string Verb, Path, Query, Protocol;
        public IPEndPoint Local, Remote;
        public byte[] Body;
        public List<KeyValuePair<string, string>> RequestHeaders = new List<KeyValuePair<string, string>>();
        public int Status = 200;
        public List<KeyValuePair<string, string>> ResponseHeaders = new List<KeyValuePair<string, string>>();
        public byte[] Output;
    }

    /// <summary>Lives in the application's AppDomain and runs each request through HttpRuntime.</summary>
    public class AppHost : MarshalByRefObject
    {
        public override object InitializeLifetimeService() => null;

        public Exchange Process(Exchange exchange)
        {
            var request = new WorkerRequest(exchange);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne();
            exchange.Output = request.Output.ToArray();
            return exchange;
        }
    }

    internal class WorkerRequest : SimpleWorkerRequest
    {
        private readonly Exchange exchange;
        public readonly MemoryStream Output = new MemoryStream();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        public WorkerRequest(Exchange exchange) : base(exchange.Path.TrimStart('/'), exchange.Query, TextWriter.Null)
        {
            this.exchange = exchange;
        }

        public override string GetHttpVerbName() => exchange.Verb;
        public override string GetHttpVersion() => exchange.Protocol;
        public override string GetUriPath() => exchange.Path;
        public override string GetRawUrl() => exchange.Path + (exchange.Query.Length > 0 ? "?" + exchange.Query : "");
        public override string GetLocalAddress() => exchange.Local.Address.ToString();
        public override int GetLocalPort() => exchange.Local.Port;
        public override string GetRemoteAddress() => exchange.Remote.Address.ToString();
        public override int GetRemotePort() => exchange.Remote.Port;
        public override byte[] GetPreloadedEntityBody() => exchange.Body;
        public override bool IsEntireEntityBodyIsPreloaded() => true;
        public override int ReadEntityBody(byte[] buffer, int size) => 0;

        public override string GetKnownRequestHeader(int index) => GetUnknownRequestHeader(GetKnownRequestHeaderName(index));

        public override string GetUnknownRequestHeader(string name)
        {
            return exchange.RequestHeaders.Find(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase)).Value;
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            return exchange.RequestHeaders.FindAll(h => GetKnownRequestHeaderIndex(h.Key) < 0).ConvertAll(h => new[] { h.Key, h.Value }).ToArray();
        }

        public override void SendStatus(int statusCode, string statusDescription) => exchange.Status = statusCode;
        public override void SendKnownResponseHeader(int index, string value) => SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        public override void SendUnknownResponseHeader(string name, string value) => exchange.ResponseHeaders.Add(new KeyValuePair<string, string>(name, value));
        public override void SendResponseFromMemory(byte[] data, int length) => Output.Write(data, 0, length);

        public override void FlushResponse(bool finalFlush)
        {
        }

        public override void EndOfRequest() => Done.Set();
    }
}
