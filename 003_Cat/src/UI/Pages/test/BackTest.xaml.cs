/*
 * Test page whose button handlers exercise the background task helpers, the HTTP client,
 * device-keyed encryption and an exchange request model, logging each step. Most handlers pass a
 * body and a follow-up callback to the shared _taskQueue through ExecuteTaskLater; OnClickedBack1
 * uses CatSystem.ExecuteTask instead. HTTP results come back through callbacks, whose values the
 * bodies copy into what they return. Results are shown with CatSystem.Alert, the Image1 control or
 * the debug log.
 */
using Cat.Lib;
using Cat.Lib.http;
using Cat.Lib.task;
using System;
using System.Collections.Generic;
using System.Threading;
using _protocol;
using Cat.UI.models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.test
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BackTest
    {
        /// <summary>
        /// Shared by OnClicked1 through OnClicked5, which all queue their work here.
        /// </summary>
        private readonly ITaskQueue _taskQueue = CatSystem.NewTaskQueue();
        private readonly HttpClient _httpClient = new HttpClient();

        private ExModel exModel = new ExModel();

        public BackTest()
        {
            InitializeComponent();
        }

        private void OnClickedBack1(Object sender, EventArgs e)
        {
            // The millisecond timestamp tags this run's log lines so that overlapping runs can be
            // told apart; 100 steps of 100 ms make each run last about 10 seconds.
            var id = CatSystem.CurrentTimeMillis().ToString();
            Cat.Lib.Debug.Log("id===>" + id);

            CatSystem.ExecuteTask(() =>
            {
                for (int i = 0; i < 100; i++)
                {
                    Thread.Sleep(100);
                    Cat.Lib.Debug.Log(id + "--->" + i.ToString());
                }
            });
        }

        private void OnClicked1(Object sender, EventArgs e)
        {
            var id = CatSystem.CurrentTimeMillis().ToString();
            _taskQueue.ExecuteTaskLater(() =>
            {
                for (int i = 0; i < 100; i++)
                {
                    Thread.Sleep(100);
                    Cat.Lib.Debug.Log(id + "-@@@@@@@->" + i.ToString());
                }
            });
        }

        private void OnClicked2(Object sender, EventArgs e)
        {
            // The thread hash codes logged at the click, in the body and in the follow-up show
            // which thread each stage runs on.
            Cat.Lib.Debug.Log("=1==>>>>" + Thread.CurrentThread.GetHashCode().ToString());
            _taskQueue.ExecuteTaskLater(() =>
            {
                Cat.Lib.Debug.Log("=2==>>>>" + Thread.CurrentThread.GetHashCode().ToString());
                String html = null;
                _httpClient.GetUrlAsString("http://192.168.1.160", (s) =>
                {
                    html = s;
                });
                // Holds only what the callback assigned before GetUrlAsString returned; if the
                // callback has not run by then, null is returned.
                return html;
            }, (s) =>
            {
                Cat.Lib.Debug.Log("=3==>>>>" + Thread.CurrentThread.GetHashCode().ToString());
                Cat.Lib.Debug.Log("s----------------->" + s);
                CatSystem.Alert(s);
            });
        }

        private void OnClicked3(Object sender, EventArgs e)
        {
            // Substring(0, 100) on an empty string always throws ArgumentOutOfRangeException, so
            // this body always ends in an exception.
            _taskQueue.ExecuteTaskLater(() =>
            {
                "".Substring(0,100);
            }, (exception) =>
            {
                Cat.Lib.Debug.Log("======>>>>" + exception);
            });
        }

        private void OnClicked4(Object sender, EventArgs e)
        {
            _taskQueue.ExecuteTaskLater(() =>
            {
                var img = CatSystem.GetAbsolutePath("timg.jpg");
                Cat.Lib.Debug.Log("img******************==============" + img);
                _httpClient.GetUrlAsStream("http://192.168.1.160/timg.jpg", (stream) =>
                {
                    Cat.Lib.Debug.Log(">>>>>>>>>>>>>>>>" + (stream == null).ToString());
                    var vs = new List<byte>();
                    var buf = new byte[10240];

                    // Copies only the first len bytes of each chunk until Read returns 0; for
                    // example, a 25000-byte body read in full chunks logs counts of 10240, 20480
                    // and 25000.
                    var len = stream.Read(buf, 0, buf.Length);
                    while (len > 0)
                    {
                        for (int i = 0; i < len; i++)
                        {
                            vs.Add(buf[i]);
                        }
                        Cat.Lib.Debug.Log("vs1.Count==================>>>>>>>" + vs.Count.ToString());
                        len = stream.Read(buf, 0, buf.Length);
                    }
                    Cat.Lib.Debug.Log("***************>>>>>>" + vs.Count.ToString());
                    System.IO.File.WriteAllBytes(img, vs.ToArray());
                });
                // Returns the path whether or not the download callback has written the file yet.
                return img;
            }, (ex, img) =>
            {
                Cat.Lib.Debug.Log("stream---->>>" + img);
                if (img != null)
                {
                    Image1.Source = ImageSource.FromFile(img);
                }
                else
                {
                    Cat.Lib.Debug.Log("异常***********************" + ex.ToString());
                }
            });
        }

        private void OnClicked5(Object sender, EventArgs e)
        {
            _taskQueue.ExecuteTaskLater(() =>
            {
                // Posts the fields a=1, b=2 and c=3, and returns the response text the same way
                // OnClicked2 does.
                var data = new HttpPostData();
                data.Add("a", "1");
                data.Add("b", "2");
                data.Add("c", "3");
                String hmtl = null;
                _httpClient.PostUrlAsString("http://192.168.1.160/", data, (s) =>
                {
                    hmtl = s;
                });
                return hmtl;
            }, (s) =>
            {
                CatSystem.Alert(s);
            });
        }
        
        private void OnClicked6(Object sender, EventArgs e)
        {
            // The timestamp prefix makes each plaintext different; it is encrypted and decrypted
            // with the device identifier as the key, and all three values are logged so the round
            // trip can be checked.
            var cleaW = CatSystem.CurrentTimeMillis().ToString() + "就很烦的公司计划发给";
            Cat.Lib.Debug.Log(cleaW);
            var encryptWAesBase64 = PasswordDevice.EncryptStrToBase64Str(cleaW, CatSystem.DeviceUniqueIdentifier);
            Cat.Lib.Debug.Log(encryptWAesBase64);
            Cat.Lib.Debug.Log(PasswordDevice.DecryptBase64StrToStr(encryptWAesBase64, CatSystem.DeviceUniqueIdentifier));
        }

        private void Button_OnClicked(Object sender, EventArgs e)
        {
            // The same empty request instance is later passed to ExRequestExtra together with its
            // result.
            var request = new ExRequest
            {
            };

            exModel.ExRequest(request,
                result =>
                {
                    Cat.Lib.Debug.Log("收到结果");
                    // The successful flag is shown as text, and the action passed to Alert calls
                    // ExRequestExtra only if it is set.
                    CatSystem.Alert((result.successful)+"", () =>
                    {
                        exModel.ExRequestExtra?.Invoke(request, result);
                    });
                }, new TimeOut(CatNet.DefaultTimeOut, () =>
                {
                    Cat.Lib.Debug.Log("超时--------------------------------------》》》》》");
                }));
        }
    }
}
