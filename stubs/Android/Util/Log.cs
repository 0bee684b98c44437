// Stand-in for Android.Util.Log (Mono.Android): logcat is standard error here.
using System;

namespace Android.Util
{
    public static class Log
    {
        public static int Info(string tag, string msg) => Write("I", tag, msg);

        public static int Error(string tag, string msg) => Write("E", tag, msg);

        private static int Write(string level, string tag, string msg)
        {
            string line = level + "/" + tag + ": " + msg;
            Console.Error.WriteLine(line);
            // Counts this line's characters, while Android's Log returns bytes written.
            return line.Length;
        }
    }
}
