// Stand-in for a vCenter server: a minimal HTTP/1.1 server over TLS (TcpListener + SslStream) on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace VCenterStandIn
{
    /// <summary>
    /// One HTTP request as read from the connection. Header names are matched case-insensitively.
    /// </summary>
    internal class HttpRequest
    {
        public string Method { get; set; }
        public string Path { get; set; }
        public string Query { get; set; }
        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body { get; set; }

        public string GetHeader(string name)
        {
            string value;
            return Headers.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// The value of the named cookie in the Cookie header, without quotes, or null.
        /// </summary>
        public string GetCookie(string name)
        {
            string header = GetHeader("Cookie");
            if (header == null)
            {
                return null;
            }
            foreach (string part in header.Split(';'))
            {
                int equals = part.IndexOf('=');
                if (equals > 0 && part.Substring(0, equals).Trim() == name)
                {
                    return part.Substring(equals + 1).Trim().Trim('"');
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The answer to one request.
    /// </summary>
    internal class HttpResponse
    {
        public int Status { get; set; } = 200;
        public string Reason { get; set; } = "OK";
        public List<KeyValuePair<string, string>> Headers { get; } = new List<KeyValuePair<string, string>>();
        public byte[] Body { get; set; } = new byte[0];

        public void AddHeader(string name, string value)
        {
            Headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public static HttpResponse Text(int status, string reason, string text)
        {
            var response = new HttpResponse { Status = status, Reason = reason, Body = Encoding.UTF8.GetBytes(text) };
            response.AddHeader("Content-Type", "text/plain; charset=utf-8");
            return response;
        }
    }

    /// <summary>
    /// Listens on 127.0.0.1 with TLS, one thread per connection, keep-alive, and hands each request to the
    /// handler of the longest path prefix that matches it.
    /// </summary>
    internal class HttpsServer
    {
        private readonly TcpListener m_listener;
        private readonly X509Certificate2 m_certificate;
        private readonly Dictionary<string, Func<HttpRequest, HttpResponse>> m_handlers = new Dictionary<string, Func<HttpRequest, HttpResponse>>();
        private volatile bool m_stopped;

        public HttpsServer(int port, X509Certificate2 certificate)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_certificate = certificate;
        }

        public int Port => ((IPEndPoint)m_listener.LocalEndpoint).Port;

        /// <summary>
        /// Requests whose path is <paramref name="path"/> or lies under it go to <paramref name="handler"/>.
        /// </summary>
        public void AddPath(string path, Func<HttpRequest, HttpResponse> handler)
        {
            m_handlers[path.TrimEnd('/')] = handler;
        }

        public void Start()
        {
            m_listener.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "accept" }.Start();
        }

        public void Stop()
        {
            m_stopped = true;
            m_listener.Stop();
        }

        private void AcceptLoop()
        {
            while (!m_stopped)
            {
                TcpClient client;
                try
                {
                    client = m_listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    if (m_stopped)
                    {
                        return;
                    }
                    continue;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (var ssl = new SslStream(client.GetStream(), false))
                {
                    try
                    {
                        ssl.AuthenticateAsServer(m_certificate, false, SslProtocols.Tls12 | SslProtocols.Tls11 | SslProtocols.Tls, false);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("TLS handshake failed: " + e);
                        throw;
                    }
                    var reader = new ConnectionReader(ssl);
                    while (true)
                    {
                        HttpRequest request = ReadRequest(reader, ssl);
                        if (request == null)
                        {
                            return;
                        }
                        HttpResponse response = Dispatch(request);
                        bool close = string.Equals(request.GetHeader("Connection"), "close", StringComparison.OrdinalIgnoreCase);
                        WriteResponse(ssl, response, close, request.Method == "HEAD");
                        if (close)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is AuthenticationException || e is SocketException || e is ObjectDisposedException)
            {
                // The client went away or gave up on the handshake.
            }
            catch (Exception e)
            {
                Console.WriteLine("connection failed: " + e);
            }
        }

        private HttpResponse Dispatch(HttpRequest request)
        {
            string match = m_handlers.Keys
                .Where(p => request.Path == p || request.Path.StartsWith(p + "/", StringComparison.Ordinal))
                .OrderByDescending(p => p.Length)
                .FirstOrDefault();
            if (match == null)
            {
                Console.WriteLine("{0} {1}: not found", request.Method, request.Path);
                return HttpResponse.Text(404, "Not Found", "Not found: " + request.Path);
            }
            try
            {
                return m_handlers[match](request);
            }
            catch (Exception e)
            {
                Console.WriteLine("{0} {1} failed: {2}", request.Method, request.Path, e);
                return HttpResponse.Text(500, "Internal Server Error", e.Message);
            }
        }

        /// <summary>
        /// Reads the request line, the headers and the body (by Content-Length or chunked). Null when the
        /// connection closed before a request began.
        /// </summary>
        private static HttpRequest ReadRequest(ConnectionReader reader, Stream stream)
        {
            string requestLine = reader.ReadLine();
            while (requestLine != null && requestLine.Length == 0)
            {
                requestLine = reader.ReadLine();
            }
            if (requestLine == null)
            {
                return null;
            }
            string[] parts = requestLine.Split(' ');
            if (parts.Length < 2)
            {
                throw new IOException("Bad request line: " + requestLine);
            }

            var request = new HttpRequest { Method = parts[0] };
            string target = parts[1];
            int question = target.IndexOf('?');
            request.Path = Uri.UnescapeDataString(question < 0 ? target : target.Substring(0, question));
            request.Query = question < 0 ? "" : target.Substring(question + 1);

            string line;
            while (!string.IsNullOrEmpty(line = reader.ReadLine()))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    string name = line.Substring(0, colon).Trim();
                    string value = line.Substring(colon + 1).Trim();
                    // Repeated headers are joined with "; ", the separator Cookie lines use, so
                    // GetCookie still finds every cookie; HTTP itself joins other repeated fields
                    // with a comma.
                    request.Headers[name] = request.Headers.ContainsKey(name) ? request.Headers[name] + "; " + value : value;
                }
            }

            if (string.Equals(request.GetHeader("Expect"), "100-continue", StringComparison.OrdinalIgnoreCase))
            {
                byte[] goOn = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                stream.Write(goOn, 0, goOn.Length);
                stream.Flush();
            }

            if (string.Equals(request.GetHeader("Transfer-Encoding"), "chunked", StringComparison.OrdinalIgnoreCase))
            {
                var body = new MemoryStream();
                while (true)
                {
                    string sizeLine = reader.ReadLine() ?? "0";
                    int size = Convert.ToInt32(sizeLine.Split(';')[0].Trim(), 16);
                    if (size == 0)
                    {
                        while (!string.IsNullOrEmpty(reader.ReadLine()))
                        {
                        }
                        break;
                    }
                    byte[] chunk = reader.ReadExactly(size);
                    body.Write(chunk, 0, chunk.Length);
                    reader.ReadLine();
                }
                request.Body = body.ToArray();
            }
            else
            {
                string length = request.GetHeader("Content-Length");
                request.Body = length == null ? new byte[0] : reader.ReadExactly(int.Parse(length));
            }
            return request;
        }

        private static void WriteResponse(Stream stream, HttpResponse response, bool close, bool headOnly)
        {
            var head = new StringBuilder();
            head.AppendFormat("HTTP/1.1 {0} {1}\r\n", response.Status, response.Reason);
            foreach (var header in response.Headers)
            {
                head.AppendFormat("{0}: {1}\r\n", header.Key, header.Value);
            }
            head.AppendFormat("Content-Length: {0}\r\n", response.Body.Length);
            head.AppendFormat("Date: {0}\r\n", DateTime.UtcNow.ToString("R"));
            head.Append(close ? "Connection: close\r\n" : "Connection: keep-alive\r\n");
            head.Append("\r\n");

            byte[] headBytes = Encoding.ASCII.GetBytes(head.ToString());
            stream.Write(headBytes, 0, headBytes.Length);
            if (!headOnly)
            {
                stream.Write(response.Body, 0, response.Body.Length);
            }
            stream.Flush();
        }

        /// <summary>
        /// Buffered reading of lines and byte counts from the TLS stream (writes go to the stream itself).
        /// </summary>
        private class ConnectionReader
        {
            private readonly Stream m_stream;
            private readonly byte[] m_buffer = new byte[16384];
            private int m_position;
            private int m_length;

            public ConnectionReader(Stream stream)
            {
                m_stream = stream;
            }

            private bool Fill()
            {
                m_position = 0;
                m_length = m_stream.Read(m_buffer, 0, m_buffer.Length);
                return m_length > 0;
            }

            /// <summary>
            /// A line without its CR LF; null at the end of the stream.
            /// </summary>
            public string ReadLine()
            {
                var line = new MemoryStream();
                while (true)
                {
                    if (m_position >= m_length && !Fill())
                    {
                        return line.Length == 0 ? null : Encoding.ASCII.GetString(line.ToArray());
                    }
                    byte b = m_buffer[m_position++];
                    if (b == '\n')
                    {
                        return Encoding.ASCII.GetString(line.ToArray()).TrimEnd('\r');
                    }
                    line.WriteByte(b);
                }
            }

            public byte[] ReadExactly(int count)
            {
                var result = new byte[count];
                int done = 0;
                while (done < count)
                {
                    if (m_position >= m_length && !Fill())
                    {
                        throw new IOException("The connection closed inside a request body.");
                    }
                    int take = Math.Min(count - done, m_length - m_position);
                    Buffer.BlockCopy(m_buffer, m_position, result, done, take);
                    m_position += take;
                    done += take;
                }
                return result;
            }
        }
    }
}
