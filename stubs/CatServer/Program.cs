// Stand-in for the app's backend server: the program. Listens on 127.0.0.1 (TCP 2000, HTTP 2080 for
// images, or the ports given as arguments), prints the SMS codes a real backend would send, and
// takes operator lines on standard input.
using System;
using System.Threading;

namespace Cat.Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var server = new CatServer();
            server.Start(args.Length > 0 ? int.Parse(args[0]) : 2000, args.Length > 1 ? int.Parse(args[1]) : 2080);
            Console.WriteLine($"CatServer: TCP 127.0.0.1:{server.TcpPort}, images {server.Handlers.ImageBaseUrl}, edition {server.State.Edition.editionCode}");
            Console.WriteLine("operator: reply <phone> <text>  (customer-service reply to a member's chat), quit");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                {
                    continue;
                }
                if (parts[0] == "quit")
                {
                    server.Stop();
                    return;
                }
                if (parts[0] == "reply" && parts.Length == 3)
                {
                    Console.WriteLine(server.OperatorReply(parts[1], parts[2]) ? "已发送" : "该会员不在线");
                }
                else
                {
                    Console.WriteLine("operator: reply <phone> <text>, quit");
                }
            }
            // standard input closed: keep serving
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
