// Stand-in for the app's backend server: the server as a whole, startable in-process by tests.
using System;
using System.IO;

namespace Cat.Server
{
    public class CatServer
    {
        private TcpWire _tcp;
        private ImageHttp _http;

        /// <summary>
        /// Loads the seed (seed.json beside the program unless given). The edition code, if given
        /// (or set in CAT_SERVER_EDITION), replaces the seeded one, so the app's update path can be seen.
        /// </summary>
        public CatServer(string seedPath = null, string editionCode = null)
        {
            State = ServerState.Load(seedPath ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
            editionCode = editionCode ?? Environment.GetEnvironmentVariable("CAT_SERVER_EDITION");
            if (!string.IsNullOrEmpty(editionCode))
            {
                State.Edition.editionCode = editionCode;
            }
            Handlers = new CatHandlers(State);
        }

        public ServerState State { get; }

        public CatHandlers Handlers { get; }

        public int TcpPort { get; private set; }

        public int HttpPort { get; private set; }

        /// <summary>Starts both listeners on 127.0.0.1 (port 0 = a free port) and returns the bound ports.</summary>
        public (int tcpPort, int httpPort) Start(int tcpPort, int httpPort)
        {
            _http = new ImageHttp(Handlers);
            HttpPort = _http.Start(httpPort);
            Handlers.ImageBaseUrl = "http://127.0.0.1:" + HttpPort;
            _tcp = new TcpWire(Handlers);
            TcpPort = _tcp.Start(tcpPort);
            return (TcpPort, HttpPort);
        }

        public void Stop()
        {
            _tcp?.Stop();
            _http?.Stop();
        }

        /// <summary>The last verification code "sent" to a phone (printed on the console), or null.</summary>
        public string LastSmsCode(string phone)
        {
            return Handlers.LastSmsCode(phone);
        }

        /// <summary>The support agent's reply, pushed to the member's connection; false if not logged in.</summary>
        public bool OperatorReply(string phone, string text)
        {
            return Handlers.OperatorReply(phone, text);
        }
    }
}
