// Stand-in for Android.Content.Context (Mono.Android): a base type only.
namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
    }
}
