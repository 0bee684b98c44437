// Stand-in for Android.Graphics.Bitmap and BitmapFactory (Mono.Android): SkiaSharp decodes, scales
// and encodes, so sizes are the real ones and the output is a valid image.
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;

namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
        private readonly SKBitmap _bitmap;

        internal Bitmap(SKBitmap bitmap)
        {
            _bitmap = bitmap;
        }

        public int Width => _bitmap.Width;

        public int Height => _bitmap.Height;

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            SKSamplingOptions sampling = filter ? new SKSamplingOptions(SKFilterMode.Linear) : SKSamplingOptions.Default;
            return new Bitmap(src._bitmap.Resize(new SKSizeI(dstWidth, dstHeight), sampling));
        }

        public Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream)
        {
            return Task.Run(() => _bitmap.Encode(stream, format.Format, quality));
        }

        public sealed class Config : Java.Lang.Object
        {
            public static readonly Config Rgb565 = new Config();
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            public static readonly CompressFormat Png = new CompressFormat(SKEncodedImageFormat.Png);

            internal SKEncodedImageFormat Format { get; }

            private CompressFormat(SKEncodedImageFormat format)
            {
                Format = format;
            }
        }
    }

    public static class BitmapFactory
    {
        /// <summary>Null when the bytes are not an image.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            // Ignores opts, so InPreferredConfig such as Rgb565 has no effect, unlike Android,
            // which uses it as the preferred pixel format for decoding.
            SKBitmap bitmap = SKBitmap.Decode(new System.ReadOnlySpan<byte>(data, offset, length));
            return bitmap == null ? null : new Bitmap(bitmap);
        }

        public class Options : Java.Lang.Object
        {
            public Bitmap.Config InPreferredConfig { get; set; }
        }
    }
}
