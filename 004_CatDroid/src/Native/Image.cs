/*
 * Wraps encoded image bytes for the shared IImage interface and decodes them into an Android
 * bitmap only when a size is first asked for. Scaling builds a smaller bitmap, re-encodes it as
 * PNG and hands a new Image to the callback. The other members pass the original bytes on as a
 * stream or an array.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Stream = System.IO.Stream;

namespace Cat.Droid.Native
{
    internal class Image : Cat.Native.IImage
    {
        private Bitmap _bitmap;
        private readonly byte[] _bytes;

        /// <summary>
        /// RGB_565 uses two bytes per pixel and has no alpha channel, which halves memory compared
        /// with the default ARGB_8888.
        /// </summary>
        private static readonly BitmapFactory.Options Options =
            new BitmapFactory.Options() {InPreferredConfig = Bitmap.Config.Rgb565};

        private Bitmap Bitmap => _bitmap ??
                                 (_bitmap = BitmapFactory.DecodeByteArray(_bytes, 0, _bytes.Length, Options));

        public Image(byte[] bytes)
        {
            _bytes = bytes;
        }

        public float GetHeight()
        {
            return Bitmap.Height;
        }

        public void CallImageSource(Action<ImageSource> action)
        {
            // The factory makes a new stream over the bytes each time it is called, so the source
            // can be read more than once.
            action?.Invoke(ImageSource.FromStream(() => new MemoryStream(_bytes)));
        }

        public float GetWidth()
        {
            return Bitmap.Width;
        }

        public void ScaleByMaxWidth(int width, Action<Cat.Native.IImage> action)
        {
            if (width >= GetWidth())
            {
                action?.Invoke(this);
                return;
            }

            // An int divided by a float gives a float. For example, a width of 400 on a 1000x600
            // image gives 0.4 and a 400x240 bitmap.
            float scale = width / GetWidth();
            Android.Graphics.Matrix matrix = new Android.Graphics.Matrix();
            matrix.SetScale(scale, scale);
            Bitmap bitmap = Bitmap.CreateScaledBitmap(Bitmap, (int) (Bitmap.Width * scale),
                (int) (Bitmap.Height * scale), true);
            BitmapToIImage(bitmap, action);
        }

        /// <summary>
        /// This method is async void, so the callback may run after ScaleByMaxWidth has already
        /// returned. PNG ignores the quality value.
        /// </summary>
        private async void BitmapToIImage(Bitmap bitmap, Action<Cat.Native.IImage> action)
        {
            MemoryStream memoryStream = new MemoryStream();
            await bitmap.CompressAsync(Bitmap.CompressFormat.Png, 100, memoryStream);
            action?.Invoke(new Image(memoryStream.ToArray()));
            memoryStream.Close();
            memoryStream.Dispose();
        }

        public void CallBytes(Action<byte[]> action)
        {
            action?.Invoke(_bytes);
        }

        public void CallSteam(Action<Stream> action)
        {
            // The stream is disposed once the callback returns, so callers must read it inside the
            // callback.
            using (MemoryStream memoryStream = new MemoryStream(_bytes))
            {
                action?.Invoke(memoryStream);
                memoryStream.Close();
            }
        }
    }
}
