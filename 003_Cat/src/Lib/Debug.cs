/*
 * Sends log messages to the platform ILog service, cached once found; without one, Log drops them.
 */
using Cat.Native;
using Xamarin.Forms;

namespace Cat.Lib
{
    public class Debug
    {
        private static ILog _log;
        public static ILog AsLog => _log ?? (_log = DependencyService.Get<ILog>());

        public static void Log(string msg)
        {
            AsLog?.Log(msg);
        }
    }
}
