/*
 * A test page that lets the user pick a photo and show it in the Photo image, and can also send a
 * GET request on a background task, with its result written only to the log. CurrentPage hands
 * back the last page built, creating one on first use. The pick button stays disabled from the tap
 * until the picker's callback runs.
 */
using System;

using Cat.Lib;

using Cat.Lib.http;

using Cat.Native;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.test
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestPhotoSelect : ContentPage
    {
        /// <summary>
        /// Overwritten by every constructor call, so CurrentPage returns the instance built last,
        /// which need not be the one on screen.
        /// </summary>
        static TestPhotoSelect _staticCurrent;
        public static TestPhotoSelect CurrentPage
        {
            get
            {
                // On first access the constructor runs, and it stores the new page in the field
                // itself.
                return _staticCurrent ?? (_staticCurrent = new TestPhotoSelect());
            }
        }
        readonly HttpClient _httpClient = new HttpClient();

        public TestPhotoSelect()
        {
            _staticCurrent = this;
            InitializeComponent();
        }

        void ClickedPickPhoto(object sender, EventArgs e)
        {
            Debug.Log("开始选取***");
            // Only a Button sender is handled; any other sender returns before anything is
            // disabled.
            if(!(sender is Button button))
            {
                return;
            }
            // Re-enabled at the end of the callback on both the picked and not-picked paths, so a
            // second tap can't open another picker meanwhile.
            button.IsEnabled = false;
            CatSystem.PickPhoto(image =>
            {
                if(image != null)
                {
                    // The image source arrives through a callback rather than as a return value.
                    image.CallImageSource(imageSource =>
                    {
                        Photo.Source = imageSource;
                    });
                    Debug.Log("已选择一张图片");
                    CatSystem.Alert("已选择一张图片!");
                    Debug.Log("上传图片");
                }
                else
                {
                    Debug.Log("没有选择任何图片");
                    CatSystem.Alert("没有选择任何图片!");
                }
                button.IsEnabled = true;
            });
        }
        void OnClickGetRequest(object sender, EventArgs e)
        {
            // Neither callback touches the UI: the response string and any exception message only
            // go to the log.
            CatSystem.ExecuteTask(() =>
            {
                var url = "http://203.0.113.181/imageUpload.php";
                Debug.Log("上传图片开始4534：" + url);
                if(_httpClient != null)
                {
                    Debug.Log("---------->>>   " + url);
                    _httpClient.GetUrlAsString(url,
                        (rs) =>
                        {
                            Debug.Log("上传图片结果43254444：" + rs);
                        },
                        (exception) =>
                        {
                            Debug.Log("请求异常4532423：" + exception.Message);
                        });
                }

            });

        }

    }
}
