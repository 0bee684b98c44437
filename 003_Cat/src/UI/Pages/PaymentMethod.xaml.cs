/*
 * Lets a member view and set the two cash-out methods, an Alipay account with its QR code image
 * and a bank card. Each time the page appears, it reloads the saved entries from the server unless
 * it is coming back from the photo picker; it downloads the Alipay image, decodes it with the
 * stored key and shows it from a local file. Tapping the image picks a new photo, scales it, saves
 * a local copy and encrypts it with a fresh random key held on the model. Submitting validates
 * every field, then chains three calls: register the image and key, upload the encrypted image,
 * bind both cash-out entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Cat.Lib;
using Cat.Lib.http;
using Cat.Native;
using Cat.UI.Pages.pay;
using Cat.UI.models.manager;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Image = Xamarin.Forms.Image;
using Debug = Cat.Lib.Debug;
using System.IO;
using _protocol;
using _protocol.pojo;
using _protocol.pojo.imgUrl;
using _protocol.torrerel.members;

namespace Cat.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentMethod : ContentPage
    {
        /// <summary>
        /// One client serves both the image download in OnAppearing and the image upload in
        /// AddPaymentMethod.
        /// </summary>
        private readonly Lib.http.HttpClient _httpClient = new Lib.http.HttpClient();
        /// <summary>
        /// Holds the page that CurrentPage returns; the constructor overwrites it, so it always
        /// points at the most recently built page.
        /// </summary>
        private static PaymentMethod _staticCurrent;

        public static Random Random = new Random();

        /// <summary>
        /// Static flag shared across the tap handler and OnAppearing: the tap clears it before
        /// opening the picker, and the next OnAppearing sees it cleared, skips the reload and sets
        /// it back.
        /// </summary>
        public static bool IsPickPhoto = true;

        /// <summary>
        /// Creates a page lazily only when none has been built yet; otherwise returns the last
        /// constructed instance.
        /// </summary>
        public static PaymentMethod CurrentPage
        {
            get
            {
                if (null == _staticCurrent)
                {
                    _staticCurrent = new PaymentMethod();
                }


                return _staticCurrent;
            }
        }

        private PaymentMethodModel _model;

        /// <summary>
        /// Casts BindingContext on first access and caches the result, so later reads return that
        /// same model object.
        /// </summary>
        public PaymentMethodModel Model => _model ?? (_model = (PaymentMethodModel)BindingContext);

        public PaymentMethod()
        {
            // Set before InitializeComponent so CurrentPage returns this instance even if
            // something reached during construction reads it.
            _staticCurrent = this;

            InitializeComponent();

            // Local path for the picked and scaled photo; AliPayImage is pointed at this file
            // after each successful pick.
            String img = CatSystem.GetAbsolutePath("temporaryPaymentMethod.jpg");
            var parent = new TapGestureRecognizer();
            parent.Tapped += (s, e) =>
            {
                // Cleared before the picker opens because the page reappears when the picker
                // closes, and that OnAppearing would otherwise wipe ImageData and Password and
                // reload server data over the new photo.
                IsPickPhoto = false;
                CatSystem.PickPhoto(image =>
                {
                        // A null image means the picker closed with nothing chosen; the model
                        // keeps whatever image and key it had before.
                        if (image != null)
                        {
                            Debug.Log("原图尺寸:" + image.GetWidth() + "," + image.GetHeight());
                            image.ScaleByMaxWidth(500, image1 =>
                            {
                                image1.CallBytes(bytes =>
                                {
                                    // The unencrypted scaled bytes are written to disk only so the
                                    // Image control can load them by path; the server receives the
                                    // encrypted form built below.
                                    File.WriteAllBytes(img, bytes); //保存到本地
                                    var randomBytes = new byte[16];
                                    using (var rng = RandomNumberGenerator.Create())
                                    {
                                        rng.GetBytes(randomBytes);
                                    }
                                    // Sixteen random bytes as 32 hex digits, so the key can't be
                                    // found by trying them all.
                                    Model.Password = BitConverter.ToString(randomBytes).Replace("-", "");
                                    // The ciphertext and its key stay on the model until submit,
                                    // where the key goes out as skey in InsertImgUrl and the
                                    // ciphertext as imgData in the upload.
                                    Model.ImageData = PasswordDevice.EncryptBytesToBase64Str(bytes, Model.Password);
                                    // The image callbacks may not run on the UI thread, so the
                                    // control is updated through DoUi; height 150 is used whenever
                                    // a real image is shown, against 70 for the placeholder.
                                    CatSystem.DoUi(() =>
                                    {
                                        AliPayImage.Source = img;
                                        AliPayImage.HeightRequest = 150;
                                    });


                                });

                            });
                        }
                        else
                        {
                            Debug.Log("没有选择任何图片");
                            // Cancelling the picker only raises this alert; IsPickPhoto stays
                            // false, so the next OnAppearing still skips the reload.
                            CatSystem.Alert("没有选择任何图片!");
                        }

                    });
            };
            AliPayImage.GestureRecognizers.Add(parent);



        }
        /// <summary>
        /// 页面显示的时候
        /// </summary>
        protected override void OnAppearing()
        {

           /*
            *  1.是不是选择图片返回的
            *       1.1 如果不是获取数据
            *       1.2 如果是代表添加新的支付方式
            */

            if (IsPickPhoto)
            {
                // Clears any unsubmitted pick and restores the placeholder before loading, so the
                // page shows only what the server returns.
                Model.ImageData = null;
                Model.Password = null;
                AliPayImage.Source = "btn_tijiaojietu.png";
                AliPayImage.HeightRequest = 70;
                // The fetch runs through ExecuteTask, and every result path that shows an alert
                // goes through DoUi.
                CatSystem.ExecuteTask(() =>
                {
                    var request = new GetMyMemberCashOutInfo();
                    request.requestId = CatNet.NewNextRequestId;
                    MemberManager.CurrentManager.GetMyMemberCashOutInfo(request,
                        (getMyMemberCashOutInfoResult, exception) =>
                        {
                            // A transport exception shows a generic alert and stops; the model
                            // keeps the cleared values set above.
                            if (exception != null)
                            {
                                CatSystem.DoUi(() =>
                                {
                                    CatSystem.Alert("系统异常");
                                });
                                return;
                            }

                            // 请求服务器的结果为真
                            if (getMyMemberCashOutInfoResult.successful)
                            {
                                Debug.Log(getMyMemberCashOutInfoResult.ToString());
                                // 遍历每一个类型获赋值给响应的属性
                                if (getMyMemberCashOutInfoResult != null && getMyMemberCashOutInfoResult.list != null)
                                {
                                    // Any type other than Alipay is treated as a bank card; if the
                                    // list held two bank entries, the later one would overwrite
                                    // the fields set by the earlier one.
                                    for (int i = 0;
                                        i < getMyMemberCashOutInfoResult.list.ToArray().Length;
                                        i++)
                                    {
                                        // The download callback runs after the loop may have
                                        // advanced, and a C# for variable is shared by all
                                        // iterations, so the callback reads the list through this
                                        // per-iteration copy instead of i.
                                        int index = i;
                                        if (getMyMemberCashOutInfoResult.list[i].type ==
                                            MembersCashOutInfo.TYPE_ALIPAY)
                                        {
                                            // This path differs from the picker's
                                            // temporaryPaymentMethod.jpg, so a downloaded image
                                            // and a freshly picked one are stored in separate
                                            // files.
                                            String img = CatSystem.GetAbsolutePath("temporaryReceivablesPaymentMethod.jpg");
                                            // Shows whatever file is already at this path at once,
                                            // before the download below finishes; the decoded
                                            // image replaces it when PhotoDecode completes.
                                            CatSystem.DoUi(()=>
                                            {
                                                AliPayImage.Source = img;
                                                AliPayImage.HeightRequest = 150;
                                            });

                                            // The webPath URL is read from the list at once,
                                            // inside the loop, so i is still correct here.
                                            _httpClient.GetUrlAsString(getMyMemberCashOutInfoResult.list[i].webPath,
                                                imgData =>
                                                {
                                                    // The downloaded text is stored as ImageData with
                                                    // its server key as Password, so pressing submit
                                                    // without picking a new photo sends that same data
                                                    // and key back to the server.
                                                    Model.ImageData = imgData;
                                                    Model.Password =
                                                        getMyMemberCashOutInfoResult.list[index].skey;
                                                    Model.AliPayAccount =
                                                        getMyMemberCashOutInfoResult.list[index].account;
                                                    Model.AliPayName =
                                                        getMyMemberCashOutInfoResult.list[index].realName;
                                                    // PhotoDecode takes the downloaded data and skey and
                                                    // hands back a stream, which is saved over the local
                                                    // file and then displayed.
                                                    CatSystem.PhotoDecode(imgData,
                                                        getMyMemberCashOutInfoResult.list[index].skey,
                                                        stream =>
                                                        {
                                                            Debug.Log(" -------------------------->>>>>读取成功 ");
                                                            File.WriteAllBytes(img, SweepCodePayment.StreamToBytes(stream)); //保存到本地
                                                            CatSystem.DoUi(()=>
                                                            {
                                                                AliPayImage.Source = img;
                                                                AliPayImage.HeightRequest = 150;
                                                            });

                                                        });
                                                });
                                        }
                                        else
                                        {
                                            // Bank fields are set straight from this callback
                                            // without DoUi, unlike the image updates.
                                            Model.BankCardAccount =
                                                getMyMemberCashOutInfoResult.list[i].account;
                                            Model.BankCardHolderName =
                                                getMyMemberCashOutInfoResult.list[i].realName;
                                            Model.BankCardName =
                                                getMyMemberCashOutInfoResult.list[i].bankName;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A server-side failure shows the server's failMsg as is.
                                CatSystem.DoUi(() =>
                                {
                                    CatSystem.Alert(getMyMemberCashOutInfoResult.failMsg);
                                });
                            }
                        }, new TimeOut(CatNet.DefaultTimeOut, () =>
                        {
                            // The timeout passed to GetMyMemberCashOutInfo only raises an alert;
                            // the model stays cleared.
                            CatSystem.DoUi(() =>
                            {
                                CatSystem.Alert("会员提现信息超时，网络异常");
                            });

                        }));

                });
            }
            else
            {
                // Returning from the picker: keep the picked image and re-arm the flag so the next
                // normal appearance reloads from the server.
                IsPickPhoto = true;
            }
        }

        /// <summary>
        /// 添加收款方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        async void AddPaymentMethod(object sender, EventArgs e)
        {
            //先判断支付宝里面的数据
            if (Model.AliPayName == null || "".Equals(Model.AliPayName))
            {
                CatSystem.Alert("支付宝姓名不能为空");
                return;
            }
            else if (!PublicTool.IsChineseChar(Model.AliPayName))
            {
                CatSystem.Alert("支付宝姓名只能为中文");
                return;
            }
            else if (Model.AliPayName.Length > 10)
            {
                // The checks run in order and stop at the first failure, so only one alert shows
                // and nothing is sent; for example a ten-character name that passes IsChineseChar
                // is accepted, while eleven characters stops here.
                CatSystem.Alert("支付宝姓名不能超过10个汉字");
                return;
            }


            // Account format is decided by PublicTool.IsAlipayAccount, and only after the
            // emptiness check.
            if (Model.AliPayAccount == null || "".Equals(Model.AliPayAccount))
            {
                CatSystem.Alert("支付宝账户不能为空");
                return;
            }
            else if (!PublicTool.IsAlipayAccount(Model.AliPayAccount))
            {
                CatSystem.Alert("支付宝账户格式不正确");
                return;
            }

            // The image and its key are checked together because the upload needs the ciphertext
            // and InsertImgUrl needs the key that decodes it.
            if(Model.ImageData == null || "".Equals(Model.ImageData) || Model.Password == null || "".Equals(Model.Password))
            {
                CatSystem.Alert("支付宝二维码不能为空");
                return;
            }
            if (Model.BankCardHolderName == null || "".Equals(Model.BankCardHolderName))
            {
                CatSystem.Alert("持卡人姓名不能为空");
                return;
            }
            else if (!PublicTool.IsChineseChar(Model.BankCardHolderName))
            {
                CatSystem.Alert("持卡人姓名只能为中文");
                return;
            }
            else if (Model.BankCardHolderName.Length > 10)
            {
                CatSystem.Alert("持卡人姓名不能超过10个汉字");
                return;
            }


            if (Model.BankCardName == null || "".Equals(Model.BankCardName))
            {
                CatSystem.Alert("银行名称不能为空");
                return;
            }
            else if (!PublicTool.IsChineseChar(Model.BankCardName))
            {
                CatSystem.Alert("银行名称只能为中文");
                return;
            }
            else if (Model.BankCardName.Length > 30)
            {
                // The bank name allows up to 30 characters, against 10 for the personal names.
                CatSystem.Alert("银行名称不能超过30个汉字");
                return;
            }


            if (Model.BankCardAccount == null || "".Equals(Model.BankCardAccount))
            {
                CatSystem.Alert("银行卡号不能为空");
                return;
            }
            else if (!PublicTool.IsNumeric(Model.BankCardAccount))
            {
                CatSystem.Alert("银行卡号只能为数字");
                return;
            }
            else if (Model.BankCardAccount.Length > 20)
            {
                // A 19-digit card number passes IsNumeric and this limit; 21 digits fails here.
                CatSystem.Alert("银行卡号不能超过20位");
                return;
            }


            //参数校验之后
            CatSystem.ExecuteTask(() =>
            {
                // The button is disabled before any request so a second tap cannot start a second
                // chain; every failure and timeout branch below re-enables it.
                Model.SubmissionButText = "提交中...";
                Model.SubmissionButIsEnabled = false;
                Debug.Log("进来了。。。");
                //先调用插入图片地址接口
                var request = new InsertImgUrl();
                request.requestId = CatNet.NewNextRequestId;
                // The key sent as skey must be the one used to encrypt ImageData, because the
                // server returns it as skey when the page reloads and PhotoDecode uses it.
                request.type = ImgUrl.TYPE_ALIPAY;      //支付宝类型
                request.skey = Model.Password;
                OrderManager.CurrentManager.InsertImgUrl(request, (insertImgUrlResult, exception) =>
                {
                    // Failing at this first step means nothing was uploaded or bound, so the form
                    // stays as it is.
                    if (exception != null)
                    {
                        Model.SubmissionButText = "提交";
                        Model.SubmissionButIsEnabled = true;
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert("系统异常");
                        });
                        return;
                    }
                    Debug.Log(insertImgUrlResult.ToString());
                    if (insertImgUrlResult.successful)
                    {
                        // The upload target is built from the base url returned by InsertImgUrl,
                        // and the key from that result is posted along with the encrypted image
                        // data.
                        var url = insertImgUrlResult.url + "/uploadImg.php";
                        var httpPostData = new HttpPostData();
                        httpPostData.Add("key", insertImgUrlResult.key);
                        httpPostData.Add("imgData", Model.ImageData);
                        Debug.Log("上传图片开始：" + url);
                        _httpClient.PostUrlAsString(url, httpPostData
                            , rs =>
                            {
                                // The reply is read as a JSON object, and only a status whose
                                // string form is "1" counts as a successful upload.
                                JObject jObject = (JObject)JsonConvert.DeserializeObject(rs);
                                Debug.Log("上传图片结果：" + rs);
                                Debug.Log("json结果：" + jObject["status"]);
                                if (jObject["status"].ToString().Equals("1"))
                                {
                                    Debug.Log("上传成功");
                                    // Both entries go in one binding request; the Alipay entry
                                    // carries payCodeId, the id from InsertImgUrl, which links it
                                    // to the uploaded image.
                                    List<MembersCashOutInfo> membersCashOutInfos = new List<MembersCashOutInfo>();
                                    MembersCashOutInfo membersCashOutInfo = new MembersCashOutInfo();
                                    membersCashOutInfo.account = Model.AliPayAccount;   // 账户或卡号
                                    membersCashOutInfo.realName = Model.AliPayName; // 真实姓名
                                    membersCashOutInfo.payCodeId = insertImgUrlResult.id;
                                    membersCashOutInfo.type = MembersCashOutInfo.TYPE_ALIPAY;
                                    MembersCashOutInfo membersCashOutInfo1 = new MembersCashOutInfo();
                                    membersCashOutInfo1.account = Model.BankCardAccount;   // 账户或卡号
                                    membersCashOutInfo1.bankName = Model.BankCardName;  // 银行名称
                                    membersCashOutInfo1.realName = Model.BankCardHolderName; // 真实姓名
                                    membersCashOutInfo1.type = MembersCashOutInfo.TYPE_BANK_CARD;

                                    membersCashOutInfos.Add(membersCashOutInfo);
                                    membersCashOutInfos.Add(membersCashOutInfo1);
                                    var bindingRequest = new BindingMemberCashOutInfo();
                                    bindingRequest.requestId = CatNet.NewNextRequestId;
                                    bindingRequest.membersCashOutInfos = membersCashOutInfos;
                                    // This last call runs only after the upload succeeded, so the
                                    // image record exists before the entries that refer to it are
                                    // bound.
                                    MemberManager.CurrentManager.BindingMemberCashOutInfo(bindingRequest,
                                        (bindingMemberCashOutInfoResult, exception1) =>
                                        {
                                            if (exception1 != null)
                                            {
                                                Model.SubmissionButText = "确定";
                                                Model.SubmissionButIsEnabled = true;
                                                CatSystem.DoUi(() =>
                                                {
                                                    CatSystem.Alert("系统异常");
                                                });
                                                return;
                                            }
                                            // On success the key and ciphertext are cleared and
                                            // the placeholder restored, so a later visit cannot
                                            // resubmit the old pick.
                                            if (bindingMemberCashOutInfoResult.successful)
                                            {
                                                CatSystem.DoUi(() =>
                                                {
                                                    Model.SubmissionButText = "确定";
                                                    Model.SubmissionButIsEnabled = true;
                                                    Model.Password = null;
                                                    Model.ImageData = null;    //将数据初始化
                                                    AliPayImage.Source = "btn_tijiaojietu.png";
                                                    AliPayImage.HeightRequest = 70;
                                                    // The page is popped only after the user dismisses
                                                    // the success alert.
                                                    CatSystem.Alert("提交成功", () =>
                                                    {
                                                        App.CurrentApp.NavPage.PopAsync();
                                                    });
                                                });
                                            }
                                            else
                                            {
                                                // A binding failure leaves the uploaded image in
                                                // place and shows the server's failMsg.
                                                Model.SubmissionButText = "确定";
                                                Model.SubmissionButIsEnabled = true;
                                                CatSystem.DoUi(() =>
                                                {
                                                    CatSystem.Alert(bindingMemberCashOutInfoResult.failMsg);
                                                });
                                            }

                                        }
                                        , new TimeOut(CatNet.DefaultTimeOut, () =>
                                        {
                                            // The timeout given to BindingMemberCashOutInfo
                                            // re-enables the button so the user can try again.
                                            Model.SubmissionButText = "确定";
                                            Model.SubmissionButIsEnabled = true;
                                            CatSystem.DoUi(() =>
                                            {
                                                CatSystem.Alert("设置收款信息超时，网络异常");
                                            });

                                        })  // 这是请求超时的操作
                                    );
                                }
                                else
                                {
                                    // Any upload status other than "1" ends the chain here without
                                    // calling the binding step.
                                    Model.SubmissionButText = "确定";
                                    Model.SubmissionButIsEnabled = true;
                                    CatSystem.DoUi(() =>
                                    {
                                        CatSystem.Alert("提交失败");
                                    });
                                }
                            }
                            , exception2 =>
                            {
                                // 异常不为空表示请求失败了
                                if (exception2 != null)
                                {
                                    // The second callback is the upload's error path; it acts only
                                    // when an exception is passed.
                                    Model.SubmissionButText = "提交";
                                    Model.SubmissionButIsEnabled = true;
                                    CatSystem.DoUi(() =>
                                        {
                                            CatSystem.Alert("请求失败");
                                        });
                                }



                            }
                            );

                    }
                    else
                    {
                        // The server refused to register the image, so its failMsg is shown and
                        // the form is kept for another try.
                        Model.SubmissionButText = "提交";
                        Model.SubmissionButIsEnabled = true;
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert(insertImgUrlResult.failMsg);
                        });
                    }

                }, new TimeOut(CatNet.DefaultTimeOut, () =>
                {
                    // The timeout passed to InsertImgUrl, the first step of the chain, restores
                    // the button and shows an alert.
                    Model.SubmissionButText = "提交";
                    Model.SubmissionButIsEnabled = true;
                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert("上传收款图片超时，网络异常");
                    });
                }));  // 这是请求超时的操作

            });
        }
    }
}
