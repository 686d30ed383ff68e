/*
 * Serves canned HTTP answers on a free loopback port. Answer stores a status and body per path. A
 * background loop takes each incoming request, records its method, path, query and body, replies
 * with the stored answer or 404, and queues the record for NextRequest. Dispose closes the
 * listener, which ends the loop.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Renrebex.Tests.FunNetwork
{
    /// <summary>
    /// A small HTTP server on 127.0.0.1 for the FunNetwork tests: answers each path with the
    /// status and body set for it (404 otherwise) and records every request it got.
    /// </summary>
    internal sealed class LocalHttpServer : IDisposable
    {
        public sealed class Request
        {
            public string Method;
            public string Path;
            public string Query;
            public string Body;
        }

        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Keyed by absolute path without the query, so /news/close also answers /news/close?id=7.
        /// The concurrent dictionary lets tests set answers while the serve loop reads them.
        /// </summary>
        private readonly ConcurrentDictionary<string, Tuple<int, byte[]>> answers = new ConcurrentDictionary<string, Tuple<int, byte[]>>();

        /// <summary>
        /// Each request is queued once, and NextRequest removes them in arrival order, so Count
        /// shows the requests not yet taken.
        /// </summary>
        public readonly BlockingCollection<Request> Requests = new BlockingCollection<Request>();

        public LocalHttpServer()
        {
            // Binding a TcpListener to port 0 makes the system pick a free port, which is read and
            // then released for the HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            BaseUrl = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            Task.Run(Serve);
        }

        public string BaseUrl { get; private set; }

        public void Answer(string path, int status, string body)
        {
            Answer(path, status, Encoding.UTF8.GetBytes(body));
        }

        /// <summary>
        /// A later Answer for the same path replaces the earlier one, but only for requests not yet
        /// answered.
        /// </summary>
        public void Answer(string path, int status, byte[] body)
        {
            answers[path] = Tuple.Create(status, body);
        }

        public Request NextRequest()
        {
            Request request;
            // Waits up to ten seconds, then throws, so a request that never comes fails the test
            // instead of hanging it.
            if (!Requests.TryTake(out request, TimeSpan.FromSeconds(10)))
            {
                throw new TimeoutException("No request reached the server");
            }
            return request;
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // GetContextAsync fails once Dispose closes the listener, and the catch below
                    // then ends the loop.
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                var request = new Request
                {
                    Method = context.Request.HttpMethod,
                    Path = context.Request.Url.AbsolutePath,
                    Query = context.Request.Url.Query,
                };
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    request.Body = reader.ReadToEnd();
                }

                // The answer is chosen before the request is handed to the test, so a test that
                // sets the next answer on seeing this request does not change this one.
                Tuple<int, byte[]> answer;
                if (!answers.TryGetValue(request.Path, out answer))
                {
                    answer = Tuple.Create(404, new byte[0]);
                }
                Requests.Add(request);

                context.Response.StatusCode = answer.Item1;
                context.Response.OutputStream.Write(answer.Item2, 0, answer.Item2.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
