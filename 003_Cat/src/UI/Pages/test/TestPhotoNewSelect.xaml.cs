/*
 * Test page that downloads an encrypted base64 payload, decrypts it into raw bytes with a key and
 * shows those bytes as an image. A static CurrentPage accessor builds one page lazily.
 */
using System;
using Cat.Lib;
using Cat.Lib.http;
using Org.BouncyCastle.Utilities.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.test
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestPhotoNewSelect : ContentPage
    {
        /// <summary>
        /// This is set only by the getter and not by the constructor, so pages created elsewhere
        /// are not returned by CurrentPage.
        /// </summary>
        static TestPhotoNewSelect _staticCurrent;

        /// <summary>
        /// 获取当前页面
        /// </summary>
        public static TestPhotoNewSelect CurrentPage
        {
            get
            {
                return _staticCurrent ?? (_staticCurrent = new TestPhotoNewSelect());
            }
        }

        /// <summary>
        /// One client per page, reused on each tap.
        /// </summary>
        HttpClient _httpClient = new HttpClient();

        public TestPhotoNewSelect()
        {
            InitializeComponent();
        }

        private void OnChangePhoto(object sender, EventArgs e) 
        {
            string path = "http://files.example/smallOrder/2019/12/12/9759372d31a94a4c82c9b67002eda0c5" ;
            string key ="YOUR_KEY";

            // The callback receives the downloaded body, so decryption and image assignment run
            // only after the download completes.
            _httpClient.GetUrlAsString(path,(stream)=> {
                Debug.Log("----- " + stream.Length.ToString());
                
                byte[] bs = PasswordDevice.DecryptBase64StrToBytes(stream,key);
                Debug.Log(" ---> " + bs.Length.ToString());

                // ImageSource calls this factory to read the image, and every call returns a
                // new stream.
                ImageShow1.Source = ImageSource.FromStream(() => new MemoryInputStream(bs));

            });
            
        }
    }
}
