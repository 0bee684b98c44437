// Stand-in for Xamarin.Essentials.Browser (Xamarin.Essentials for Android): the phone stand-in's
// screen shows the page the browser opens.
using System;
using System.Threading.Tasks;
using StandIn;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred = 0,
        External = 1,
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri) => OpenAsync(uri, BrowserLaunchMode.SystemPreferred);

        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            if (string.IsNullOrWhiteSpace(uri)) throw new ArgumentNullException(nameof(uri));
            Handset.BrowserUrl = uri;
            return Task.CompletedTask;
        }
    }
}
