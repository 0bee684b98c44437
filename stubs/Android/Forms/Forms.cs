// Stand-in for Xamarin.Forms.Forms (Xamarin.Forms.Platform.Android): Init gives Xamarin.Forms its
// platform services and system resources.
using System;
using System.Reflection;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        [Obsolete("Context is obsolete as of version 2.5. Please use a local context instead.")]
        public static Context Context { get; private set; }

        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
#pragma warning disable 618
            Context = activity;
#pragma warning restore 618
            // The app's assemblies are loaded now, so Forms finds them (GetAssemblies).
            foreach (AssemblyName name in activity.GetType().Assembly.GetReferencedAssemblies())
            {
                Assembly.Load(name);
            }

            Device.PlatformServices = new AndroidPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, ResourcesProvider>();
            IsInitialized = true;
        }
    }
}
