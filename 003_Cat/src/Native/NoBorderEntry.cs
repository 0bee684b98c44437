/*
 * Entry whose constructor sets the iOS cursor colour to RGB 99, 145, 160, the #6391a0 shade used
 * for selected tabs.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Entry = Xamarin.Forms.Entry;

namespace Cat.Native
{
    public class NoBorderEntry : Entry
    {
        static readonly Color CursorColor = new Color(99f / 255, 145f / 255, 160f / 255);
        
        public NoBorderEntry()
        {
            On<iOS>().SetCursorColor(CursorColor);
        }
    }
}
