// Stand-in for Android.Resource (Mono.Android): the system resource ids the dialogs use.
namespace Android
{
    public sealed class Resource
    {
        public sealed class Color
        {
            public const int Transparent = 17170445;
        }
    }
}
