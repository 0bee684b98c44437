/*
 * Lets the user pick an image with the system chooser and hands it to the callback as an Image.
 * The task finishes when MainActivity.Instance.PickImageTaskCompletionSource is completed, and a
 * null stream is passed on as a null image.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Cat.Native;

namespace Cat.Droid.Native
{
    internal class PhotoPicker : IPhotoPicker
    {
        private Task<Stream> GetPickedPhotoStreamAsync()
        {
            Intent intent = new Intent();
            intent.SetType("image/*");
            intent.SetAction(Intent.ActionGetContent);
            ((Activity) MainActivity.Instance).StartActivityForResult(
                Intent.CreateChooser(intent, "Select Photo"), MainActivity.PickImageId);

            // A new completion source is made on each pick and replaces the earlier one.
            MainActivity.Instance.PickImageTaskCompletionSource = new TaskCompletionSource<Stream>();
            return MainActivity.Instance.PickImageTaskCompletionSource.Task;
        }

        public void PickPhoto(Action<IImage> callBack)
        {
            PickPhotoAsync(callBack);
        }

        private async void PickPhotoAsync(Action<IImage> callBack)
        {
            var s = await GetPickedPhotoStreamAsync();
            if (s == null)
            {
                callBack?.Invoke(null);
                return;
            }

            // Copies the whole stream into memory so the Image holds its own bytes. The callback
            // runs before the streams are closed.
            MemoryStream memoryStream = new MemoryStream();
            await s.CopyToAsync(memoryStream);
            Image p = new Image(memoryStream.ToArray());
            callBack?.Invoke(p);
            memoryStream.Close();
            memoryStream.Dispose();
            s.Close();
            s.Dispose();
        }
    }
}
