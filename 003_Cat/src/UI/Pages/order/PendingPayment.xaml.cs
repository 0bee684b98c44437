/*
 * Drives the page where a buyer pays for an adoption order. It loads the order and the cash-out
 * details returned with it (bank card fields or a payment code image), lets the buyer pick a
 * payment screenshot and submits that screenshot as proof. Picking a photo scales it, caches it to
 * a file for the preview, encrypts its bytes with a fresh random key and keeps both key and
 * ciphertext on the bound model, where submission reads them back. Submission is a three-step
 * chain: register the key, post the encrypted data to the returned address, then attach the image
 * id and the remark to the order. The static IsPickPhoto flag couples the picker with OnAppearing.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Cat.Lib;
using Cat.Lib.http;
using Cat.Native;
using Cat.UI.models.manager;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using _protocol;
using _protocol.app.order.adopOrder;
using _protocol.pojo;
using _protocol.pojo.imgUrl;
using HttpClient = Cat.Lib.http.HttpClient;

namespace Cat.UI.Pages.order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PendingPayment : ContentPage
    {
        //设置缓存，使页面只加载一次
        
        private static PendingPayment _staticCurrent;

        /// <summary>
        /// Returns the cached page and creates one on first use. Because the constructor also
        /// assigns _staticCurrent, whichever instance was built last is the one returned here.
        /// </summary>
        public static PendingPayment CurrentPage
        {
            get
            {
                return _staticCurrent ??= new PendingPayment();
            }
        }

        public PendingPaymentModel Model
        {
            // Casts BindingContext once and caches it, so a BindingContext replaced after the
            // first read is not seen. A BindingContext of another type throws
            // InvalidCastException, and a null one leaves the cache empty, so the next read tries
            // again.
            get => _model ??= (PendingPaymentModel) BindingContext;
        }

        private PendingPaymentModel _model;

        /// <summary>
        /// One client serves both the payment code download in OnAppearing and the screenshot
        /// upload in the submit handler.
        /// </summary>
        private readonly HttpClient _httpClient = new HttpClient();
        public static System.Random Random = new System.Random();
        /// <summary>
        /// The screenshot tap clears this before the picker opens, and every OnAppearing sets it
        /// back to true at its end. While it is false, OnAppearing skips the form reset and the
        /// reload, so a picked screenshot and its key are kept.
        /// </summary>
        public static bool IsPickPhoto = true;

        /// <summary>
        /// InitializeComponent must run before anything else here, because the named views used
        /// below (Freeze, ButAlipayImage, ButBankCardImage, AddPaymentScreenshot) are only created
        /// by it.
        /// </summary>
        public PendingPayment()
        {
            _staticCurrent = this;
            InitializeComponent();//初始化组建
            
            //给冻结状态布局还原初始化状态
            Freeze.Height = 1;
        
            //支付宝支付图片切换
            TapGestureRecognizer tapAlipay = new TapGestureRecognizer();
            // Acts only when the AlipayIsVisible panel is hidden, so tapping the option that is
            // already selected does nothing. It swaps both button images and keeps the two
            // visibility flags mutually exclusive.
            tapAlipay.Tapped += (s, e) =>
            {
                
                //如果是关闭状态
                if (!Model.AlipayIsVisible)
                {
                    ButAlipayImage.Source = "but_alipay_a.png";//支付方式按钮切换
                    ButBankCardImage.Source = "but_bank_card_b.png";//支付方式按钮切换
                    Model.BankCardIsVisible = false;//关闭银行卡
                    Model.AlipayIsVisible = true;//开启支付宝
                }
            };
            //给支付宝绑定触摸事件
            ButAlipayImage.GestureRecognizers.Add(tapAlipay);
            
            
            TapGestureRecognizer tapBankCard = new TapGestureRecognizer();
            // Mirrors the handler above: it shows the bank card panel, hides the other one and
            // flips the two button images the opposite way.
            tapBankCard.Tapped += (s, e) =>
            {
                
                //如果是关闭状态
                if (!Model.BankCardIsVisible)
                {
                    ButAlipayImage.Source = "but_alipay_b.png";//支付方式按钮切换
                    ButBankCardImage.Source = "but_bank_card_a.png";//支付方式按钮切换
                    Model.BankCardIsVisible = true;//开启银行卡
                    Model.AlipayIsVisible = false;//关闭支付宝
                }
            };
            
            //设置文件储存地，用于截图读取
            string img = CatSystem.GetAbsolutePath("OrderDetailsPaymentScreenshot.jpg");
            
            // Every later step runs in nested callbacks, so Model.Password and Model.ImageData are
            // only replaced after scaling and byte extraction finish. Until then, the submit check
            // still sees the previous values, or empty ones.
            TapGestureRecognizer addPayScreenshot = new TapGestureRecognizer();
            addPayScreenshot.Tapped += (s, e) =>
            {
                // Cleared before the picker opens, so that an OnAppearing which runs while picking
                // leaves the page state alone.
                IsPickPhoto = false;
                CatSystem.PickPhoto(image =>
                {
                    if (image != null)
                    {
                        Debug.Log("原图尺寸:" + image.GetWidth() + "," + image.GetHeight());
                        // The image is scaled to at most 450 wide before anything is stored or
                        // encrypted, so the preview file and the uploaded data are both the scaled
                        // version.
                        image.ScaleByMaxWidth(450, image1 =>
                            {
                                // The plain bytes go to the cache file for the preview. A new
                                // random key is made for each pick and used to encrypt the same
                                // bytes to Base64, so the key and ciphertext stored together
                                // always belong to the same image.
                                image1.CallBytes(bytes =>
                                    {
                                        //设置回缓存中
                                        File.WriteAllBytes(img, bytes);
                                        //设置随机密钥
                                        Model.Password = NextSecureKey();
                                        //密钥加密图片base64数据
                                        Model.ImageData = PasswordDevice.EncryptBytesToBase64Str(bytes, Model.Password);
                                        // View properties are changed only inside DoUi, since this
                                        // callback chain comes from the picker and scaler rather
                                        // than from a UI event.
                                        CatSystem.DoUi(() =>
                                        {
                                            //切换截图背景
                                            AddPaymentScreenshot.Source = img;
                                            //把高度改动到合适的大小
                                            AddPaymentScreenshot.HeightRequest = 100;
                                        });
                                    }
                                );
                            }
                        );
                    }
                    else
                    {
                        // A null image only logs and alerts, and it leaves the previous key and
                        // data on the model untouched.
                        Debug.Log("没有选择任何图片");
                        CatSystem.Alert("没有选择任何图片!");
                    }
                });
            };
            
            //给截图绑定触摸事件
            AddPaymentScreenshot.GestureRecognizers.Add(addPayScreenshot);
            //给银行卡绑定触摸事件
            ButBankCardImage.GestureRecognizers.Add(tapBankCard);
        }

        /// <summary>
        /// Runs each time the page is shown. It first sets the frozen layout from Model.Status.
        /// Then, unless a photo pick has just happened, it resets the form and reloads the order in
        /// the background.
        /// </summary>
        protected override void OnAppearing()
        {
            //=================判断是否已被冻结================
            if (Model.Status == 7)
            {
                ///开启冻结状态布局
                Freeze.Height = 60;
                // Status 7 shows the Freeze row at height 60 and hides the button row. Any other
                // status collapses Freeze to height 1 and shows the buttons.
                Model.ToBeFreezeIsVisible = true;
                //===关闭获取选择值布局
                Model.ToBeFreezeBtnIsVisible = false;
            }
            else
            {
                ///关闭冻结状态布局
                Freeze.Height = 1;
                Model.ToBeFreezeIsVisible = false;
                //===开启获取选择值布局
                Model.ToBeFreezeBtnIsVisible = true;
            }
            
            // Skipped when IsPickPhoto is false, so the screenshot, its key and the payment option
            // chosen before picking are not overwritten.
            if (IsPickPhoto)
            { 
                ButAlipayImage.Source = "but_alipay_a.png";//支付方式按钮切换
                ButBankCardImage.Source = "but_bank_card_b.png";//支付方式按钮切换

                Model.BankCardIsVisible = false;//关闭银行卡

                // Returns the form to its defaults: the first payment option is selected, the
                // remark is empty, the submit button is enabled with its default text, and the
                // upload placeholder is set to height 80.
                Model.Remarks = "";//每次进来备注都置为""

                Model.AlipayIsVisible = true;//开启支付宝
                Model.OnClickedPendingPaymentSubmissionText = "提交";//提交按钮文本重新编辑
                Model.OnClickedPendingPaymentSubmissionIsEnabled = true;//提交按钮可操作
                AddPaymentScreenshot.Source = "btn_tijiaojietu.png";//上传图片背景切换
                AddPaymentScreenshot.HeightRequest = 80;//上传图片框把高度置换回去
                //异步线程获取待支付订单数据
                CatSystem.ExecuteTask(() =>
                {
                    //根据订单主键id查询订单详情
                    GetDetailsByOrderId getDetailsByOrderId = new GetDetailsByOrderId
                    {
                        requestId = CatNet.NewNextRequestId,
                        type = 1,//1:领养订单查询
                        orderdId = Model.OrderId//订单主键id
                    };
                    // Asks for order type 1 by Model.OrderId. The result callback receives either
                    // an exception or a result, and the TimeOut object carries the alert used when
                    // the request times out.
                    OrderManager.CurrentManager.GetDetailsByOrderId(getDetailsByOrderId, (getDetailsByOrderIdResult, exception) =>
                    {
                        // On an exception, only a generic alert is shown, and the model keeps
                        // whatever the previous load put in it.
                        if (exception != null)
                        {
                            Debug.Log(" ----> " + exception.Message);
                            CatSystem.DoUi(() =>
                            {
                                CatSystem.Alert("系统异常");
                            });
                            return;
                        }

                        if (getDetailsByOrderIdResult.successful)
                        {
                            // A non-empty skey on the order switches the button to the resubmit
                            // wording. A null or empty skey leaves the default text set during the
                            // reset.
                            if (getDetailsByOrderIdResult.skey!=null&&!("".Equals(getDetailsByOrderIdResult.skey)))
                            {
                                Model.OnClickedPendingPaymentSubmissionText = "重新提交";//提交按钮文本重新编辑
                            }
                            
                            Model.NickName = getDetailsByOrderIdResult.member.nickName;//用户昵称
                            Model.AdoptionOrderNumber = getDetailsByOrderIdResult.myCat.adoptCode;//编号
                            Model.CatName = getDetailsByOrderIdResult.myCat.sortName;//猫名字
                            Model.CatValueMoney = getDetailsByOrderIdResult.myCat.money/100;//猫价值金额
                            // These counts arrive scaled by 100. Dividing by 100.0 keeps the
                            // fraction, so a wiaNum of 12345 shows as 123.45.
                            Model.CatValueWIA = getDetailsByOrderIdResult.myCat.wiaNum/100.0;//猫价值WIA数量
                            Model.EarningsDay = getDetailsByOrderIdResult.myCat.yieldDay;//预期天数
                            Model.EarningsRatio = getDetailsByOrderIdResult.myCat.yieldRate;//预期比例
                            Model.WIA = getDetailsByOrderIdResult.myCat.wiaCoin/100.0;//wia
                            // addTime is turned into a string only so that StampToDateTime can
                            // append digits to it; see that method for the unit.
                            Model.AdoptTime = StampToDateTime(getDetailsByOrderIdResult.myCat.addTime+"").ToString("yyyy-MM-dd HH:mm:ss");
                            // The null check sits in the loop condition, so a missing list skips
                            // the loop. If several entries share a type, the later entry
                            // overwrites the earlier one's fields or cached image file.
                            for (int i = 0; getDetailsByOrderIdResult.membersCashOutInfos != null && i < getDetailsByOrderIdResult.membersCashOutInfos.Count; i++)
                            {
                                //--1为银行卡
                                if (getDetailsByOrderIdResult.membersCashOutInfos[i].type==MembersCashOutInfoVo.TYPE_BANK_CARD)
                                {
                                    Model.BankName = getDetailsByOrderIdResult.membersCashOutInfos[i].bankName;
                                    Model.BankCardNumber = getDetailsByOrderIdResult.membersCashOutInfos[i].account;
                                    Model.BankCardName = getDetailsByOrderIdResult.membersCashOutInfos[i].realName;
                                }
                                else//获取对方支付宝图片
                                {
                                    // Copies i for the callbacks below, which run after the loop
                                    // has moved on. Reading i there would give a later, possibly
                                    // out-of-range index.
                                    int index = i;
                                    //设置文件储存地，用于截图读取
                                    string img = CatSystem.GetAbsolutePath("OrderDetailsAliPayCode.jpg");
                                    // The code image is downloaded from webPath and decoded with
                                    // that entry's own skey. It is then written to a fixed cache
                                    // file and shown through PaymentCodeImage on the UI thread.
                                    _httpClient.GetUrlAsString(getDetailsByOrderIdResult.membersCashOutInfos[i].webPath, imgData =>
                                    {
                                        CatSystem.PhotoDecode(imgData, getDetailsByOrderIdResult.membersCashOutInfos[index].skey, stream =>
                                        {
                                            Debug.Log(" -------------------------->>>>>读取成功 ");
                                            File.WriteAllBytes(img, StreamToBytes(stream));
                                            CatSystem.DoUi(() =>
                                            {
                                                //对方支付宝支付二维码
                                                Model.PaymentCodeImage = img;
                                            });
                                        });
                                    });
                                }
                            }
                        }
                        else
                        {
                            CatSystem.DoUi(() => {
                                // An unsuccessful result shows the server's failMsg as it is.
                                CatSystem.Alert(getDetailsByOrderIdResult.failMsg);
                            });
                        }
                    }, new TimeOut(CatNet.DefaultTimeOut, () =>
                    {
                        CatSystem.DoUi(() => {
                            CatSystem.Alert("获取单个订单超时，网络异常");
                        });
                    }));
                });
            }
            // Reset every time, so only the one OnAppearing that follows a pick is skipped and the
            // next showing reloads as normal.
            IsPickPhoto = true;
        }
        
        //提交按钮点击事件
        private void OnClickedPendingPaymentSubmission(object sender, EventArgs e)
        {
            //--------------备注验证-------start
            if (Model.Remarks != null && Model.Remarks.Length > 30)
            {
                // Remarks are optional: a null or empty remark passes both checks. Only lengths
                // above 30 characters are refused; for example, 31 is refused and 30 passes.
                CatSystem.Alert("备注请输入30个字符以内");
                return;
            }
            // The refusal happens when IsContainsIllegalCharacters returns false for a non-empty
            // remark. A true result from that helper is what lets a remark through.
            if (Model.Remarks != null && Model.Remarks.Length > 0 && !PublicTool.IsContainsIllegalCharacters(Model.Remarks))
            {
                CatSystem.Alert("备注不能含有非法字符");
                return;
            }
            //--------------备注验证--------end

            if (Model.Password == null || Model.ImageData == null || Model.Password.Length < 1 || Model.ImageData.Length < 1)
            {
                // The key and the encrypted data both come from the screenshot picker. Without
                // them there is nothing to register or upload, so submission stops before any
                // request is sent.
                CatSystem.Alert("请上传支付证据截图，再提交订单");
                return;
            }
            
            //异步后台执行操作
            CatSystem.ExecuteTask(() =>
            {
                //提交按钮文本重新编辑
                Model.OnClickedPendingPaymentSubmissionText = "提交中...";
                //提交按钮不可操作
                Model.OnClickedPendingPaymentSubmissionIsEnabled = false;
                
                // Step one registers the key under the adoption-order image type. Its result
                // supplies the upload base url, an upload key and the image record id used in the
                // later steps. The button was set to its busy text and disabled just above, and
                // each failure path below restores the default text and enables it again.
                InsertImgUrl insertImgUrl = new InsertImgUrl();
                insertImgUrl.requestId = CatNet.NewNextRequestId;//请求Id
                insertImgUrl.type = ImgUrl.TYPE_ADOPT_ORDER;//类型，买家付款图片
                insertImgUrl.skey = Model.Password;//密钥
                OrderManager.CurrentManager.InsertImgUrl(insertImgUrl, (insertImgUrlResult, exception) => {
                    // A transport exception ends the chain at this step with a generic alert.
                    if (exception != null)
                    {
                        Debug.Log(" ----> " + exception.Message);
                        Model.OnClickedPendingPaymentSubmissionText = "提交";
                        Model.OnClickedPendingPaymentSubmissionIsEnabled = true;
                        CatSystem.DoUi(() => { CatSystem.Alert("请求失败"); });
                        return;
                    }
                    if (insertImgUrlResult.successful)
                    {
                        //获取上传图片接口地址
                        string url = insertImgUrlResult.url + "/uploadImg.php";
                        // The encrypted Base64 string is posted, not the raw image, together with
                        // the key returned by step one.
                        HttpPostData p = new HttpPostData();
                        p.Add("key", insertImgUrlResult.key);
                        p.Add("imgData", Model.ImageData);

                        Debug.Log("上传图片开始：" + url);
                        // The first callback receives the response text. The second is the error
                        // callback, and it acts only when it gets a non-null exception.
                        _httpClient.PostUrlAsString(url, p, (rs) =>
                        {
                            // Success depends only on the JSON status field equalling the string
                            // 1. Any other value falls through to the failure alert further down.
                            JObject jsonObject = (JObject)JsonConvert.DeserializeObject(rs);
                            Debug.Log("json结果：" + jsonObject["status"]);
                            if (jsonObject["status"].ToString().Equals("1")){
                                Debug.Log("上传成功");
                                // Step three links the order to the uploaded image through
                                // insertImgUrlResult.id and sends the remark. It starts only after
                                // the upload has reported success.
                                UploadPayImg uploadPayImg = new UploadPayImg();
                                uploadPayImg.requestId = CatNet.NewNextRequestId;//请求Id
                                uploadPayImg.id = Model.OrderId;//领养订单主键Id
                                uploadPayImg.imgId = insertImgUrlResult.id;//图片表的主键 
                                uploadPayImg.memberRemark = Model.Remarks;//备注
                                Debug.Log(uploadPayImg+"");
                                OrderManager.CurrentManager.UploadPayImg(uploadPayImg, (uploadPayImgResult, exception1) => {
                                    if (exception1 != null)
                                    {
                                        Debug.Log(" ----> " + exception1.Message);
                                        Model.OnClickedPendingPaymentSubmissionText = "提交";
                                        Model.OnClickedPendingPaymentSubmissionIsEnabled = true;
                                        CatSystem.DoUi(() => { CatSystem.Alert("请求失败"); });
                                        return;
                                    }
                                    // On success, all UI and model resets run in one DoUi block.
                                    // The page is popped only after the user dismisses the success
                                    // alert.
                                    if (uploadPayImgResult.successful)
                                    {
                                        //成功后执行的操作点
                                        CatSystem.DoUi(() => {
                                            Model.OnClickedPendingPaymentSubmissionText = "提交";//提交按钮文本重新编辑
                                            Model.OnClickedPendingPaymentSubmissionIsEnabled = true;//提交按钮可操作
                                            // Because OrderId, Password and ImageData are cleared,
                                            // a second submit on this page is refused by the
                                            // screenshot check until a new screenshot is picked.
                                            Model.OrderId = 0;//订单Id置为0
                                            Model.Password = null;//随机密钥
                                            Model.ImageData = null;//图片数据密钥加密之后的字符串
                                            AddPaymentScreenshot.Source = "btn_tijiaojietu.png";//上传图片背景切换
                                            AddPaymentScreenshot.HeightRequest = 100;//上传图片框把高度置换回去
                                            
                                            //成功后提示动作操作
                                            CatSystem.Alert("提交成功",() =>
                                            {
                                                App.CurrentApp.NavPage.PopAsync();//成功后返回上级主界面
                                            });
                                        });
                                        return;
                                    }
                                    //提交按钮文本重新编辑
                                    Model.OnClickedPendingPaymentSubmissionText = "提交";
                                    //提交按钮可操作
                                    Model.OnClickedPendingPaymentSubmissionIsEnabled = true;
                                    CatSystem.DoUi(() => {
                                        CatSystem.Alert(uploadPayImgResult.failMsg);
                                    });
                                    return;
                                }, new TimeOut(CatNet.DefaultTimeOut, () =>
                                {
                                    //提交按钮文本重新编辑
                                    Model.OnClickedPendingPaymentSubmissionText = "提交";
                                    //提交按钮可操作
                                    Model.OnClickedPendingPaymentSubmissionIsEnabled = true;
                                    CatSystem.DoUi(() => {
                                        CatSystem.Alert("上传付款图片超时，网络异常");
                                    });
                                    return;
                                }));
                                // Returns here so the upload-failure reset below runs only when
                                // the status was not 1.
                                return;
                            
                            }
                            //提交按钮文本重新编辑
                            Model.OnClickedPendingPaymentSubmissionText = "提交";
                            //提交按钮可操作
                            Model.OnClickedPendingPaymentSubmissionIsEnabled = true;
                            CatSystem.DoUi(() => {
                                CatSystem.Alert("提交失败");
                            });
                            return;
                        }, (ex) => {
                            // Only a non-null error restores the button and shows the alert.
                            if (ex != null)
                            {
                                //提交按钮文本重新编辑
                                Model.OnClickedPendingPaymentSubmissionText = "提交";
                                //提交按钮可操作
                                Model.OnClickedPendingPaymentSubmissionIsEnabled = true;

                                CatSystem.DoUi(() => {
                                    CatSystem.Alert("请求失败");
                                });
                            }
                        });
                        // Step one has succeeded and the upload is now in flight, so the failure
                        // handling below is skipped.
                        return;//成功返回入口
                    }
                    //提交按钮文本重新编辑
                    Model.OnClickedPendingPaymentSubmissionText = "提交";
                    //提交按钮可操作
                    Model.OnClickedPendingPaymentSubmissionIsEnabled = true;
                    // Reached when step one returns an unsuccessful result, whose failMsg is shown
                    // as it is.
                    CatSystem.DoUi(() => {
                        CatSystem.Alert(insertImgUrlResult.failMsg);
                    });
                    return;
                }, new TimeOut(CatNet.DefaultTimeOut, () =>
                {
                    //提交按钮文本重新编辑
                    Model.OnClickedPendingPaymentSubmissionText = "提交";
                    //提交按钮可操作
                    Model.OnClickedPendingPaymentSubmissionIsEnabled = true;

                    CatSystem.DoUi(() => {
                        CatSystem.Alert("买家付款超时，网络异常");
                    });
                    return;
                }));
            });
        }

        /// <summary>
        /// 时间戳转为C#格式时间
        /// </summary>
        /// <param name="timeStamp">Unix时间戳格式</param>
        /// <returns>C#格式时间</returns>
        public DateTime StampToDateTime(string timeStamp)
        {
            // Converts the 1970 epoch to local time once, so the offset in effect at the epoch is
            // applied to every stamp passed in.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
            // Appending four zeros multiplies the stamp by 10,000, which turns milliseconds into
            // 100-nanosecond ticks; for example, 1500 becomes 15000000 ticks, or 1.5 seconds. A
            // non-numeric stamp makes long.Parse throw.
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }
        
        /// <summary>
        /// Sizes the array from stream.Length, so the stream passed in must support both Length and
        /// Seek.
        /// </summary>
        public static byte[] StreamToBytes(Stream stream)
        {
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);
 
            // 设置当前流的位置为流的开始
            stream.Seek(0, SeekOrigin.Begin);
            // The stream has been rewound before this return, so its owner can read it again from
            // the start.
            return bytes;
        }

        //生成安全随机数，用作图片密钥
        private static string NextSecureKey()
        {
            // The cryptographic generator fills 16 bytes, which gives 128 random bits.
            byte[] buffer = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                // BitConverter.ToString yields pairs such as 0A-1F, and removing the dashes leaves
                // uppercase hex. That string becomes the encryption key in the picker and is sent
                // as skey in step one of submission.
                rng.GetBytes(buffer);
            }
            // Sixteen random bytes as 32 hex digits, so the key can't be found by trying them all.
            return BitConverter.ToString(buffer).Replace("-", "");
        }
    }
}
