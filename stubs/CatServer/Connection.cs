// Stand-in for the app's backend server: what the handlers know of one client connection.
using System;
using Assets.DorvaLia.socket;

namespace Cat.Server
{
    public class Connection
    {
        public Connection(Action<JsonProtocol> push)
        {
            Push = push;
        }

        /// <summary>The member bound at login; 0 = nobody.</summary>
        public int MemberId { get; set; }

        /// <summary>The support agent assigned in this login, null until the first chat message.</summary>
        public string AgentName { get; set; }

        /// <summary>Sends a message to this connection's client (a reply or a push).</summary>
        public Action<JsonProtocol> Push { get; }

        /// <summary>Closes this connection from the server's side, as a dropped network would.</summary>
        public Action Drop { get; set; } = () => { };
    }
}
