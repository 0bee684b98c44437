// Stand-in for Android.OS.Bundle (Mono.Android): a type only.
namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
    }
}
