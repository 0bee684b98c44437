/*
 * Reports whether Xamarin.Forms says the app runs on Android.
 */
using Xamarin.Forms;

namespace Cat.Lib
{
    class Platform
    {
        public static bool IsAndroid => Device.RuntimePlatform == Device.Android;
    }
}
