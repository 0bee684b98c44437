// Stand-in for Xamarin.Forms.Platform.Android's platform services and system resources provider:
// the UI thread is the phone stand-in's UI loop (StandIn.Handset); what the app never reaches
// throws NotSupportedException.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using StandIn;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal class AndroidPlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => !Handset.IsUiThread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light, whatever the device setting, unlike Android, which follows the system's
        /// night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => Handset.Post(action);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new MemoryStorage();

        public Ticker CreateTicker() => throw new NotSupportedException();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public Color GetNamedColor(string name) => throw new NotSupportedException();

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
            throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) =>
            throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();

        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        /// <summary>The image cache's storage, kept in memory.</summary>
        private class MemoryStorage : IIsolatedStorageFile
        {
            private static readonly ConcurrentDictionary<string, byte[]> Files = new ConcurrentDictionary<string, byte[]>();
            private static readonly ConcurrentDictionary<string, bool> Directories = new ConcurrentDictionary<string, bool>();

            public Task CreateDirectoryAsync(string path)
            {
                Directories[path] = true;
                return Task.CompletedTask;
            }

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directories.ContainsKey(path));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(Files.ContainsKey(path));

            /// <summary>
            /// Always the current time, not the moment the entry was last written as on real
            /// storage.
            /// </summary>
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(DateTimeOffset.Now);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) =>
                OpenFileAsync(path, mode, access, FileShare.None);

            /// <summary>
            /// Mode and share are ignored: any open that is not read-only starts empty and replaces
            /// the entry only on dispose, whereas a real file stream writes to disk as it goes and
            /// honours modes such as Append.
            /// </summary>
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
            {
                if (access == FileAccess.Read)
                {
                    return Task.FromResult<Stream>(Files.TryGetValue(path, out byte[] bytes)
                        ? new MemoryStream(bytes, false)
                        : throw new FileNotFoundException(path));
                }

                return Task.FromResult<Stream>(new SavedStream(bytes => Files[path] = bytes));
            }

            private class SavedStream : MemoryStream
            {
                private readonly Action<byte[]> _save;

                public SavedStream(Action<byte[]> save)
                {
                    _save = save;
                }

                protected override void Dispose(bool disposing)
                {
                    if (disposing) _save(ToArray());
                    base.Dispose(disposing);
                }
            }
        }
    }

    internal class ResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
