// Stand-in for the app's backend server: the small HTTP endpoint for images on loopback.
// POST /uploadImg.php (form fields key, imgData) stores imgData under the token InsertImgUrl handed
// out and answers {"status":1}; GET <webPath> returns the stored text.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace Cat.Server
{
    public class ImageHttp
    {
        private readonly CatHandlers _handlers;
        private TcpListener _listener;

        public ImageHttp(CatHandlers handlers)
        {
            _handlers = handlers;
        }

        public int Port { get; private set; }

        public int Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint) _listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "CatServer http" }.Start();
            return Port;
        }

        public void Stop()
        {
            _listener?.Stop();
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // listener stopped
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var requestLine = ReadLine(stream);
                    var parts = requestLine.Split(' ');
                    var contentLength = 0;
                    string line;
                    while ((line = ReadLine(stream)).Length > 0)
                    {
                        var colon = line.IndexOf(':');
                        if (colon > 0 && line.Substring(0, colon).Trim().Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                        {
                            contentLength = int.Parse(line.Substring(colon + 1).Trim());
                        }
                    }
                    var body = new byte[contentLength];
                    var read = 0;
                    while (read < contentLength)
                    {
                        var n = stream.Read(body, read, contentLength - read);
                        if (n <= 0)
                        {
                            break;
                        }
                        read += n;
                    }
                    var path = parts.Length > 1 ? parts[1].Split('?')[0] : "/";
                    if (parts[0] == "POST" && path.EndsWith("/uploadImg.php"))
                    {
                        var form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body));
                        var ok = _handlers.StoreUpload(form["key"], form["imgData"]);
                        Respond(stream, 200, "application/json", ok ? "{\"status\":1}" : "{\"status\":0}");
                    }
                    else if (parts[0] == "GET" && _handlers.ImageData(path) is string data)
                    {
                        Respond(stream, 200, "text/plain", data);
                    }
                    else
                    {
                        Respond(stream, 404, "text/plain", "not found");
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("http: " + e.Message);
                }
            }
        }

        private static string ReadLine(Stream stream)
        {
            var bytes = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r')
                {
                    bytes.WriteByte((byte) b);
                }
            }
            return Encoding.ASCII.GetString(bytes.ToArray());
        }

        private static void Respond(Stream stream, int status, string contentType, string text)
        {
            var body = Encoding.UTF8.GetBytes(text);
            var head = $"HTTP/1.1 {status} {(status == 200 ? "OK" : "Not Found")}\r\nContent-Type: {contentType}; charset=utf-8\r\n" +
                       $"Content-Length: {body.Length}\r\nConnection: close\r\n\r\n";
            var headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }
    }
}
