// Stand-in for Android.Runtime.ResourceIdManager (Mono.Android): called by Resource.Designer.cs.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
