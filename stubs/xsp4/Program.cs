// Stand-in for the xsp4 web server: Debian's mono-xsp4 (4.2) does not start on Debian's Mono 6.8
// (it needs Mono.Security types that Mono 6.8 no longer has). Same command line:
//     mono xsp4.exe --root <site folder> --port <port> [--nonstop]
// It hosts the site in an ASP.NET application domain (System.Web.Hosting) and hands each request
// that an HttpListener takes to HttpRuntime, then sends back the status, headers and body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Xsp4StandIn
{
    /// <summary>
    /// Only --root and --port are read; every other argument, --nonstop included, is skipped, and
    /// the loop below runs until the process is killed, whereas xsp4 without --nonstop stops when
    /// Return is pressed.
    /// </summary>
    public static class Program
    {
        static int Main(string[] args)
        {
            string root = ".";
            int port = 8080;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--root" && i + 1 < args.Length) root = args[++i];
                else if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
            }
            root = Path.GetFullPath(root);

            // The host class must load in the site's domain, which looks in the site's bin/.
            string self = typeof(Host).Assembly.Location;
            string copy = Path.Combine(root, "bin", Path.GetFileName(self));
            if (!string.Equals(Path.GetFullPath(self), copy, StringComparison.Ordinal)) File.Copy(self, copy, true);

            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            Console.WriteLine("Listening on port " + port + ", root " + root);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(host, context));
            }
        }

        static void Serve(Host host, HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            try
            {
                RequestData data = new RequestData
                {
                    Verb = request.HttpMethod,
                    RawUrl = request.RawUrl,
                    Version = "HTTP/" + request.ProtocolVersion,
                    RemoteAddress = request.RemoteEndPoint.Address.ToString(),
                    RemotePort = request.RemoteEndPoint.Port,
                    LocalPort = request.LocalEndPoint.Port,
                };
                foreach (string name in request.Headers.AllKeys) data.Headers.Add(new[] { name, request.Headers[name] });
                using (MemoryStream body = new MemoryStream())
                {
                    request.InputStream.CopyTo(body);
                    data.Body = body.ToArray();
                }

                ResponseData result = host.Process(data);
                response.StatusCode = result.Status;
                response.StatusDescription = result.StatusDescription;
                foreach (string[] header in result.Headers)
                {
                    string name = header[0].ToLowerInvariant();
                    if (name == "content-type") response.ContentType = header[1];
                    else if (name != "content-length" && name != "transfer-encoding" && name != "connection") response.AddHeader(header[0], header[1]);
                }
                response.ContentLength64 = result.Body.Length;
                response.OutputStream.Write(result.Body, 0, result.Body.Length);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            finally
            {
                response.Close();
            }
        }
    }

    [Serializable]
    public class RequestData
    {
        public string Verb, RawUrl, Version, RemoteAddress;
        public int RemotePort, LocalPort;
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body;
    }

    [Serializable]
    public class ResponseData
    {
        public int Status = 200;
        public string StatusDescription = "OK";
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body;
    }

    /// <summary>Lives in the site's application domain and runs each request there.</summary>
    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public ResponseData Process(RequestData request)
        {
            Worker worker = new Worker(request);
            HttpRuntime.ProcessRequest(worker);
            worker.Done.WaitOne();
            worker.Response.Body = worker.Output.ToArray();
            return worker.Response;
        }
    }

    class Worker : HttpWorkerRequest
    {
        readonly RequestData request;
        readonly string path, query;
        public readonly ResponseData Response = new ResponseData();
        public readonly MemoryStream Output = new MemoryStream();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        public Worker(RequestData request)
        {
            this.request = request;
            int q = request.RawUrl.IndexOf('?');
            path = q < 0 ? request.RawUrl : request.RawUrl.Substring(0, q);
            query = q < 0 ? "" : request.RawUrl.Substring(q + 1);
        }

        string Header(string name)
        {
            foreach (string[] header in request.Headers)
                if (string.Equals(header[0], name, StringComparison.OrdinalIgnoreCase)) return header[1];
            return null;
        }

        public override string GetUriPath() { return HttpUtility.UrlDecode(path); }
        public override string GetQueryString() { return query; }
        public override byte[] GetQueryStringRawBytes() { return Encoding.ASCII.GetBytes(query); }
        public override string GetRawUrl() { return request.RawUrl; }
        public override string GetHttpVerbName() { return request.Verb; }
        public override string GetHttpVersion() { return request.Version; }
        public override string GetRemoteAddress() { return request.RemoteAddress; }
        public override int GetRemotePort() { return request.RemotePort; }
        /// <summary>
        /// This and GetServerName below give fixed values whatever address or host the request
        /// reached, where xsp4 reports the real local address and server name.
        /// </summary>
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override int GetLocalPort() { return request.LocalPort; }
        public override string GetServerName() { return "localhost"; }
        public override string GetAppPath() { return HttpRuntime.AppDomainAppVirtualPath; }
        public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }
        public override string GetFilePath() { return GetUriPath(); }
        public override string GetFilePathTranslated() { return MapPath(GetFilePath()); }
        /// <summary>
        /// Path info is always empty, so a URL such as /a.aspx/b is taken whole as the file path,
        /// unlike xsp4, which splits the trailing part off as path info.
        /// </summary>
        public override string GetPathInfo() { return ""; }

        public override string MapPath(string virtualPath)
        {
            string relative = virtualPath.StartsWith("/") ? virtualPath.Substring(1) : virtualPath;
            return Path.Combine(HttpRuntime.AppDomainAppPath, relative.Replace('/', Path.DirectorySeparatorChar));
        }

        public override string GetKnownRequestHeader(int index) { return Header(GetKnownRequestHeaderName(index)); }
        public override string GetUnknownRequestHeader(string name) { return Header(name); }

        public override string[][] GetUnknownRequestHeaders()
        {
            List<string[]> unknown = new List<string[]>();
            foreach (string[] header in request.Headers)
                if (GetKnownRequestHeaderIndex(header[0]) < 0) unknown.Add(header);
            return unknown.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return request.Body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            Response.Status = statusCode;
            Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            Response.Headers.Add(new[] { GetKnownResponseHeaderName(index), value });
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            Response.Headers.Add(new[] { name, value });
        }

        public override void SendResponseFromMemory(byte[] data, int length) { Output.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream file = File.OpenRead(filename))
            {
                if (length < 0) length = file.Length - offset;
                file.Position = offset;
                byte[] buffer = new byte[length];
                int read = file.Read(buffer, 0, buffer.Length);
                Output.Write(buffer, 0, read);
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Output is only collected in memory and handed back after the request ends, so a
        /// non-final flush sends nothing yet, unlike xsp4, which writes flushed output to the
        /// client as it goes.
        /// </summary>
        public override void FlushResponse(bool finalFlush) { if (finalFlush) Done.Set(); }
        public override void EndOfRequest() { Done.Set(); }
    }
}
