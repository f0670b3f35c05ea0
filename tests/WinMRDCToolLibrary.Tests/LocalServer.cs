/*
 * Gives tests a real HTTP endpoint: the constructor picks a port, registers it as the listener
 * prefix, starts listening and runs Serve in the background. Serve handles requests one at a time
 * and overwrites Authorization, Query and Body with each one, so tests read these right after the
 * call they care about.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace WinMRDCToolLibrary.Tests
{
    /// <summary>
    /// An HttpListener on 127.0.0.1 at a free port that answers each request with "got:" and its body,
    /// and keeps what the last request carried.
    /// </summary>
    public class LocalServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public string Url { get; }
        public string Authorization { get; private set; }
        public string Query { get; private set; }
        public string Body { get; private set; }

        public LocalServer()
        {
            Url = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(Serve);
        }

        public static int FreePort()
        {
            // Binding port 0 lets the operating system choose an unused loopback port; the probe
            // is stopped at once so the caller can bind that port itself.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = await listener.GetContextAsync();
                Authorization = context.Request.Headers["Authorization"];
                Query = context.Request.Url.Query;
                // The body is decoded as UTF-8, matching the UTF-8 answer, so non-ASCII JSON such
                // as the Chinese test payload is echoed byte for byte.
                Body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                byte[] answer = Encoding.UTF8.GetBytes("got:" + Body);
                // Setting the length before writing lets the client know where the answer ends
                // before Close is called.
                context.Response.ContentLength64 = answer.Length;
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
