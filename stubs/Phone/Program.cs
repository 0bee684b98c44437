// Plays the phone on a terminal: shows the screen whenever it changes and takes commands from
// standard input: tap N, type N text, back, pick FILE, quit (an empty line shows the screen again).
using System;
using System.Threading;

namespace StandIn
{
    public static class Program
    {
        private static readonly object Out = new object();
        private static string _shown;

        public static void Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            Phone phone = new Phone();
            phone.Start();
            new Thread(() =>
            {
                while (true)
                {
                    Show(phone);
                    Thread.Sleep(300);
                }
            }) {IsBackground = true}.Start();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(new[] {' '}, 3, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (words.Length == 0)
                    {
                        // An empty line shows the screen again.
                        lock (Out) _shown = null;
                    }
                    else switch (words[0])
                    {
                        case "tap": phone.Tap(int.Parse(words[1])); break;
                        case "type": phone.Type(int.Parse(words[1]), words.Length > 2 ? words[2] : ""); break;
                        case "back": phone.Back(); break;
                        case "pick": phone.Pick(words.Length > 1 ? line.Trim().Substring(5) : null); break;
                        case "quit": Environment.Exit(0); break;
                        default: throw new ArgumentException("commands: tap N, type N text, back, pick FILE, quit");
                    }
                }
                catch (Exception e) when (!(e is OutOfMemoryException))
                {
                    lock (Out) Console.WriteLine("? " + e.Message);
                }

                Thread.Sleep(200);
                Show(phone);
            }

            // The app's own threads would keep the process alive.
            Environment.Exit(0);
        }

        /// <summary>Prints the screen when it differs from the last one printed.</summary>
        private static void Show(Phone phone)
        {
            string screen;
            try
            {
                screen = phone.Screen();
            }
            catch (TimeoutException e)
            {
                screen = e.Message + Environment.NewLine;
            }

            lock (Out)
            {
                if (screen == _shown) return;
                _shown = screen;
                Console.Write("----" + Environment.NewLine + screen);
            }
        }
    }
}
