/*
 * A test page that picks a photo, shows it in the Photo image, and then passes the photo's bytes
 * and password to CatSystem.PhotoDecode, showing the decoded stream in Phssssss. Each stream is
 * buffered by ReplayableStream before it goes to ImageSource.FromStream. The pick button is
 * disabled until the picker's callback ends.
 */
using System;
using System.IO;

using Cat.Lib;
using Cat.Lib.http;

using Cat.Native;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.test
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestPhotoSelectCompression : ContentPage
    {
        /// <summary>
        /// Set by every constructor, so CurrentPage returns the last page built.
        /// </summary>
        static TestPhotoSelectCompression _staticCurrent;
        public static TestPhotoSelectCompression CurrentPage
        {
            get
            {
                return _staticCurrent ?? (_staticCurrent = new TestPhotoSelectCompression());
            }
        }

        public TestPhotoSelectCompression()
        {
            _staticCurrent = this;
            InitializeComponent();
        }

        void ClickedPickPhoto(object sender, EventArgs e)
        {
            Debug.Log("开始选取***");
            if(!(sender is Button button))
            {
                return;
            }
            button.IsEnabled = false;

            // The callback receives the picked stream, its image bytes and a password; a null
            // stream is treated as nothing picked.
            CatSystem.PickPhoto((stream, imageData, password) =>
            {
                if(stream != null)
                {
                    // The null-conditional keeps a null imageData from throwing; the log then
                    // shows an empty length.
                    Debug.Log("已选择一张图片" + " ---> " + imageData?.Length);
                    Photo.Source = ImageSource.FromStream(ReplayableStream(stream));
                    CatSystem.Alert("已选择一张图片" + password + " ---> " + imageData?.Length);

                    PasswordDevice.EncryptBytesToBase64Str(new byte[3], "sss");
                    Debug.Log("解密----》》》 ");
                    // If PhotoDecode never calls back, Phssssss keeps its previous source.
                    CatSystem.PhotoDecode(imageData,password, (stream1) =>
                    {
                        Debug.Log(" -------------------------->>>>>读取成功 ");
                        Phssssss.Source = ImageSource.FromStream(ReplayableStream(stream1));
                    });

                }
                else
                {
                    Debug.Log("没有选择任何图片");
                    CatSystem.Alert("没有选择任何图片!");
                }
                button.IsEnabled = true;
            });
        }

        /// <summary>
        /// ImageSource.FromStream takes a stream factory that may be called more than once, and a
        /// stream that has been read to its end can't be read again. Copying once, for example a 2
        /// MB source into one 2 MB array, lets each call get a fresh MemoryStream that starts at
        /// position 0.
        /// </summary>
        private static Func<Stream> ReplayableStream(Stream source)
        {
            byte[] bytes;
            using (var copy = new MemoryStream())
            {
                // Copies from the source's current position to its end, and leaves the source
                // open.
                source.CopyTo(copy);
                bytes = copy.ToArray();
            }
            return () => new MemoryStream(bytes);
        }
    }
}
