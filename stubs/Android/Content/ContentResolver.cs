// Stand-in for Android.Content.ContentResolver (Mono.Android): opens the picked file.
using System.IO;

namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
        public Stream OpenInputStream(Android.Net.Uri uri)
        {
            return File.OpenRead(new System.Uri(uri.ToString()).LocalPath);
        }
    }
}
