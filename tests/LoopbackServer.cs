/*
 * Serves registered pages over HTTP on the loopback address so that network code can be tested
 * without outside hosts. The constructor picks a free port, starts an HttpListener and a
 * background thread. That thread answers each request from a path table which Add may change at
 * any time. Dispose closes the listener, which ends the thread's loop.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Zalvozo.Tests
{
    /// <summary>
    /// Serves fixed pages on 127.0.0.1 at a free port until disposed; other paths give 404.
    /// </summary>
    public sealed class LoopbackServer : IDisposable
    {
        /// <summary>
        /// Closed by Dispose, which is also how the serving thread is told to stop.
        /// </summary>
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Maps a path without its leading slash, such as "podcast.xml", to its content type and
        /// body. It is locked because Add and Serve run on different threads.
        /// </summary>
        private readonly Dictionary<string, KeyValuePair<string, string>> pages = new Dictionary<string, KeyValuePair<string, string>>();
        /// <summary>
        /// Runs Serve. It is only started and never joined.
        /// </summary>
        private readonly Thread thread;

        public LoopbackServer()
        {
            // Binding to port 0 lets the system choose a free port. The probe is stopped right
            // away so the HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            BaseUrl = "http://127.0.0.1:" + port + "/";
            // HttpListener prefixes must end with '/', which BaseUrl does.
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            // As a background thread it does not keep the test process alive if Dispose is never
            // called.
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public string BaseUrl { get; private set; }

        /// <summary>
        /// Serves the body with the content type at the path and gives the page's address.
        /// </summary>
        public string Add(string path, string contentType, string body)
        {
            lock (pages)
            {
                // Adding the same path again replaces its content type and body.
                pages[path] = new KeyValuePair<string, string>(contentType, body);
            }

            return BaseUrl + path;
        }

        public void Dispose()
        {
            // Closing the listener makes the blocked GetContext call throw, and Serve returns on
            // that exception.
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    // Blocks until a request arrives. It throws once the listener has been closed.
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                KeyValuePair<string, string> page;
                bool found;
                lock (pages)
                {
                    // A request for "/atom.xml" has the AbsolutePath "/atom.xml" and is looked up
                    // as "atom.xml", matching the key used by Add.
                    found = pages.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out page);
                }

                // Unknown paths get a 404 with a plain "not found" body.
                byte[] body = Encoding.UTF8.GetBytes(found ? page.Value : "not found");
                context.Response.StatusCode = found ? 200 : 404;
                context.Response.ContentType = found ? page.Key : "text/plain";
                // The length is set before writing so the response is sent with a fixed length.
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
