/*
 * Shows one adoption order to its buyer or its seller and runs the payment steps for it. Each time
 * the page appears it resets its controls, loads the order in a background task and fills the
 * bound OrderDetailsModel. It also downloads and decrypts the seller's Alipay code and any payment
 * screenshot already sent, saving both as local files. The buyer picks a screenshot, which is
 * scaled, saved and encrypted with a new random key; submitting registers that key, posts the
 * encrypted image, then links the stored image to the order with a remark. The seller instead
 * confirms whether payment arrived, and server callbacks reach controls through CatSystem.DoUi.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Security.Cryptography;
using Cat.Native;
using Cat.UI.models.manager;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using _protocol.app.order.adopOrder;
using _protocol.pojo;
using Cat.Lib;
using Cat.Lib.http;
using Cat.UI.models;
using _protocol.pojo.imgUrl;
using Newtonsoft.Json.Linq;

namespace Cat.UI.Pages.order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDetails : ContentPage
    {
        /// <summary>
        /// Holds the most recently constructed page, because the constructor overwrites it on every
        /// new instance; CurrentPage reads it.
        /// </summary>
        private static OrderDetails _staticCurrent;
        /// <summary>
        /// Cache for Model; it stays null until Model is first read.
        /// </summary>
        private OrderDetailsModel _model;
        /// <summary>
        /// One client shared by the Alipay code download, the earlier screenshot download and the
        /// screenshot upload.
        /// </summary>
        private readonly HttpClient _httpClient = new HttpClient();
        public static Random Random;
        public OrderDetails()
        {
            // Registers this instance as the shared page before anything else, so CurrentPage
            // returns it from here on.
            _staticCurrent = this;
            //InitializingComponents     初始化组件
             
            InitializeComponent();
            // The picked screenshot is written to this fixed local path, and the image control
            // then shows that file, so each new pick overwrites the last one.
            var img = CatSystem.GetAbsolutePath("OrderDetailsPaymentScreenshot.jpg");
            var addPaymentScreenshotTap = new TapGestureRecognizer();
            addPaymentScreenshotTap.Tapped += (s, e) =>
            {
                // PickPhoto gives null when nothing was chosen; that case falls through to the
                // alert below.
                CatSystem.PickPhoto(image =>
                {
                    if (image != null)
                    { 
                        Debug.Log("原图尺寸:" + image.GetWidth().ToString() + "," + image.GetHeight().ToString());
                        // Scales the photo down to at most 450 pixels wide before its bytes are
                        // taken, so the saved file and the encrypted upload both use the reduced
                        // image.
                        image.ScaleByMaxWidth(450, image1 =>
                        {
                            image1.CallBytes((bytes) =>
                            {
                                // The file has to exist before the UI step below sets Source to
                                // this path.
                                File.WriteAllBytes(img, bytes);
                                // A new key is made for every pick, and the submit handler needs
                                // both Password and ImageData to be set, so picking an image is
                                // what makes submission possible.
                                Model.Password = NextPassword();
                                Model.ImageData = PasswordDevice.EncryptBytesToBase64Str(bytes, Model.Password);
                                CatSystem.DoUi(() =>
                                {
                                    // Control properties change only inside DoUi, because this
                                    // callback runs after the asynchronous image work.
                                    AddPaymentScreenshot.Source = img;
                                    AddPaymentScreenshot.HeightRequest = 150;
                                });
                            });
                        });
                        // Returning here keeps the no-image alert below from showing after a
                        // successful pick.
                        return;
                    }
                    Debug.Log("没有选择任何图片");
                    CatSystem.Alert("没有选择任何图片!");
                });
            };
            AddPaymentScreenshot.GestureRecognizers.Add(addPaymentScreenshotTap);

            // The second screenshot control works like the first one but saves to its own file.
            var TwoimgImg = CatSystem.GetAbsolutePath("TwoOrderDetailsPaymentScreenshot.jpg");
            var twoAddPaymentScreenshotTap = new TapGestureRecognizer();
            twoAddPaymentScreenshotTap.Tapped += (s, e) =>
            {
                CatSystem.PickPhoto(image =>
                {
                    if (image != null)
                    {
                        Debug.Log("原图尺寸:" + image.GetWidth().ToString() + "," + image.GetHeight().ToString());
                        image.ScaleByMaxWidth(450, image1 =>
                        {
                            image1.CallBytes((bytes) =>
                            {
                                File.WriteAllBytes(TwoimgImg, bytes);
                                // Both pickers write the same Model.Password and Model.ImageData,
                                // so the image picked last is the one the submit handler uploads.
                                Model.Password = NextPassword();
                                Model.ImageData = PasswordDevice.EncryptBytesToBase64Str(bytes, Model.Password);
                                CatSystem.DoUi(() =>
                                {
                                    TwoAddPaymentScreenshot.Source = TwoimgImg;
                                    TwoAddPaymentScreenshot.HeightRequest = 150;
                                });
                            });
                        });
                        return;
                    }
                    Debug.Log("没有选择任何图片");
                    CatSystem.Alert("没有选择任何图片!");
                });
            };
            TwoAddPaymentScreenshot.GestureRecognizers.Add(twoAddPaymentScreenshotTap);

        }
        /// <summary>
        /// Returns the shared page and creates one on first use when no page has been built yet.
        /// </summary>
        public static OrderDetails CurrentPage
        {
            get
            {
                if (_staticCurrent == null) _staticCurrent = new OrderDetails();
                return _staticCurrent;
            }
        }
        /// <summary>
        /// Casts BindingContext on first read and then keeps that object, so BindingContext must be
        /// an OrderDetailsModel before the first read, and a later change of BindingContext is not
        /// seen here.
        /// </summary>
        public OrderDetailsModel Model => _model ?? (_model = (OrderDetailsModel)BindingContext);

        /// <summary>
        /// Makes the per-image key for PasswordDevice encryption; BitConverter writes pairs such as
        /// "0A-FF", and removing the dashes leaves 32 hex characters.
        /// </summary>
        private static string NextPassword()
        {
            var buffer = new byte[16];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(buffer);
            }
            // Sixteen random bytes as 32 hex digits, so the key can't be found by trying them all.
            return BitConverter.ToString(buffer).Replace("-", "");
        }

        /// <summary>
        /// Runs on every visit to the page; it puts everything back to the state of an order with
        /// no screenshot before the server answer arrives.
        /// </summary>
        protected override void OnAppearing()
        {
            Model.UserTypeBuyerIsVisible = false;
            Model.UserTypeSellerIsVisible= false; 
            Model.UserTypeSellerIsVisible= false;
            // Sellers (VENDOR) can't edit the remark; they only read the remark the buyer sent.
            RemarksName.IsReadOnly = Model.Type == GetDetailsByOrderId.VENDOR;
            // Clearing the key and the data means a screenshot picked on an earlier visit can't be
            // submitted for this order.
            Model.Password = null;
            Model.ImageData = null;
            Model.TwoSubmissionIsVisible = false;
            Model.OneSubmissionIsVisible = true;
            RemarksName.Placeholder = Model.Type == GetDetailsByOrderId.VENDOR ? "" : RemarksName.Placeholder;
            Model.TwoRemarks = "";
            // Restores the placeholder image at its small height; picking a screenshot or loading
            // a stored one later sets the height to 150.
            AddPaymentScreenshot.Source = "btn_tijiaojietu.png";
            AddPaymentScreenshot.HeightRequest = 100;
            TwoAddPaymentScreenshot.Source = "btn_tijiaojietu.png";
            TwoAddPaymentScreenshot.HeightRequest = 100;

            // The request and its callback run through ExecuteTask, so every change to a control
            // below goes through DoUi.
            CatSystem.ExecuteTask(() =>
            {
                // The request carries the viewer role and order id already placed on the model, so
                // both must be set before the page is shown.
                GetDetailsByOrderId getDetailsByOrderId = new GetDetailsByOrderId()
                {
                    requestId = CatNet.NewNextRequestId,
                    type = Model.Type,
                    orderdId = Model.OrderId
                };

                OrderManager.CurrentManager.GetDetailsByOrderId(getDetailsByOrderId, (getDetailsByOrderIdResult, exception) =>
                {
                    // A transport exception ends the callback after an alert; the timeout object
                    // below handles the case where no reply comes.
                    if (exception != null)
                    {
                        Debug.Log(" ----> " + exception.Message);
                        CatSystem.DoUi(() => { CatSystem.Alert("系统异常"); });
                        return;
                    }
                    if (getDetailsByOrderIdResult.successful)
                    {
                        Model.NickName = getDetailsByOrderIdResult.member.nickName;
                        Model.AdoptionOrderNumber = getDetailsByOrderIdResult.myCat.adoptCode;
                        Model.CatName = getDetailsByOrderIdResult.myCat.sortName;
                        // Money fields are scaled down by 100; the WIA values are divided by
                        // 100.00, so a stored 12345 shows as 123.45.
                        Model.CatValueMoney = (getDetailsByOrderIdResult.myCat.money / 100);
                        Model.CatValueWIA = (getDetailsByOrderIdResult.myCat.wiaNum / 100.00);
                        Model.EarningsDay = getDetailsByOrderIdResult.myCat.yieldDay;
                        Model.EarningsRatio = getDetailsByOrderIdResult.myCat.yieldRate;
                        Model.WIA = (getDetailsByOrderIdResult.myCat.wiaCoin / 100.00);
                        // addTime goes to StampToDateTime as text, which reads it as milliseconds
                        // since 1970.
                        Model.AdoptTime = StampToDateTime(getDetailsByOrderIdResult.myCat.addTime.ToString() ?? "").ToString("yyyy-MM-dd HH:mm:ss");
                        // The null test in the loop condition skips the loop when the list is
                        // missing; when several entries share a type, the last one's values stay
                        // on the model.
                        for (int i = 0; getDetailsByOrderIdResult.membersCashOutInfos != null && i < getDetailsByOrderIdResult.membersCashOutInfos.Count; i++)
                        {
                            // Any entry that is not a bank card is treated as Alipay.
                            if (getDetailsByOrderIdResult.membersCashOutInfos[i].type == MembersCashOutInfoVo.TYPE_BANK_CARD)
                            {
                                Model.BankName = getDetailsByOrderIdResult.membersCashOutInfos[i].bankName;
                                Model.BankCardNumber = getDetailsByOrderIdResult.membersCashOutInfos[i].account;
                                Model.BankCardName = getDetailsByOrderIdResult.membersCashOutInfos[i].realName;
                            }
                            else
                            {
                                Model.AliPayName = getDetailsByOrderIdResult.membersCashOutInfos[i].realName;
                                Model.AliPayAccount = getDetailsByOrderIdResult.membersCashOutInfos[i].account;
                                var img = CatSystem.GetAbsolutePath("OrderDetailsAliPayCode.jpg");
                                var skey = getDetailsByOrderIdResult.membersCashOutInfos[i].skey;
                                // The Alipay code is fetched as encrypted text from webPath and
                                // decoded with that entry's skey before it is saved.
                                _httpClient.GetUrlAsString(getDetailsByOrderIdResult.membersCashOutInfos[i].webPath, imgData =>
                                {
                                    CatSystem.PhotoDecode(imgData, skey, stream =>
                                    {
                                        Debug.Log(" -------------------------->>>>>读取成功 ");
                                        File.WriteAllBytes(img, StreamToBytes(stream));
                                        // The model is updated inside DoUi so the bound image
                                        // changes on the UI thread.
                                        CatSystem.DoUi(() => { Model.AliPayCodeUrl = img; });
                                    });
                                });
 
                            }
                        }

                            // This block runs once, after all cash-out entries have been read,
                            // whether there are none, one or several.
                            if (getDetailsByOrderIdResult != null)
                            {
                                // Local file for a payment screenshot that was already submitted
                                // for this order.
                                var img = CatSystem.GetAbsolutePath("EchoPaymentScreenshot.jpg");
                                // Only for UserType 2 is a role label set: a result type of 1
                                // gives the "卖家" label, and any other type gives "买家".
                                if (Model.UserType == 2)
                                    Model.UserTypeName = getDetailsByOrderIdResult.type != 1 ? "买家" : "卖家";

                                // A non-empty web_path means a screenshot was already uploaded, so
                                // it is downloaded and shown; an empty or null path leads to the
                                // submit state in the else branch.
                                if (getDetailsByOrderIdResult.web_path != null && !"".Equals(getDetailsByOrderIdResult.web_path))
                                {
                                    _httpClient.GetUrlAsString(getDetailsByOrderIdResult.web_path, imgData =>
                                    {
                                        CatSystem.PhotoDecode(imgData, getDetailsByOrderIdResult.skey, stream =>
                                        {
                                            Debug.Log(" -------------------------->>>>>读取成功 ");
                                            File.WriteAllBytes(img, StreamToBytes(stream));
                                            CatSystem.DoUi(() =>
                                            {
                                                AddPaymentScreenshot.Source = img;
                                                AddPaymentScreenshot.IsVisible = true;
                                                UnpaidText.IsVisible = false;
                                                // For the buyer this switches to resubmit mode: both
                                                // submission areas show, and the button text
                                                // "重新支付提交" is what the submit handler checks to pick
                                                // its remark field.
                                                if (Model.Type == GetDetailsByOrderId.PURCHASER)
                                                {
                                                    Model.UserTypeSellerIsEnabled = false;
                                                    Model.TwoSubmissionIsVisible = true;
                                                    AddPaymentScreenshot.HeightRequest = 150;
                                                    // Copies the value just set, so
                                                    // OneSubmissionIsVisible is also true here.
                                                    Model.OneSubmissionIsVisible = Model.TwoSubmissionIsVisible;
                                                    OrderDetailsBtnSubmission.BackgroundColor = Color.FromRgb(3, 197, 40);
                                                    OrderDetailsBtnSubmission.Text = "重新支付提交";
                                                }
                                            });
                                        });
                                    });
                                }
                                else
                                {//提交
                                    // No screenshot yet: the seller sees the unpaid text in place
                                    // of the upload image, and the buyer sees the upload image.
                                    CatSystem.DoUi(() =>
                                    {
                                        AddPaymentScreenshot.IsVisible = Model.Type == GetDetailsByOrderId.VENDOR ? false : true;
                                        UnpaidText.IsVisible = !AddPaymentScreenshot.IsVisible;
                                        if (Model.Type == GetDetailsByOrderId.PURCHASER)
                                        {
                                            // Resets the buyer's button to plain submit mode,
                                            // which sends Model.Remarks.
                                            OrderDetailsBtnSubmission.BackgroundColor = Color.FromRgb(99, 145, 160);
                                            OrderDetailsBtnSubmission.Text = "提交";
                                            Model.UserTypeSellerIsEnabled = true;
                                            Model.TwoSubmissionIsVisible = false;
                                            Model.OneSubmissionIsVisible = !Model.TwoSubmissionIsVisible;
                                        }
                                    });
                                }
                                // For a result type other than 1 and order status 3, the seller
                                // panel shows only for the VENDOR role, and the buyer panel shows
                                // exactly when the seller panel does not.
                                if (getDetailsByOrderIdResult.type != 1 && Model.Status == 3)
                                {
                                    Model.UserTypeSellerIsVisible = Model.Type != GetDetailsByOrderId.VENDOR ? false : true;
                                    Model.UserTypeBuyerIsVisible = !Model.UserTypeSellerIsVisible;
                                }
                                // Fills the remark box with the remark the member already sent.
                                Model.Remarks = getDetailsByOrderIdResult.memberRemark;
                            }
                        return;
                    }
                    // Reached only when the result is not successful; the server's failure message
                    // is shown.
                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert(getDetailsByOrderIdResult.failMsg);
                    });
                }, new TimeOut(CatNet.DefaultTimeOut, () =>
                {
                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert("获取单个订单超时，网络异常");
                    });
                }));
            });
        }
        //提交按钮
        private void OnClickOrderDetailsBtnSubmission(object sender, EventArgs e)
        {
            // The button text set in OnAppearing decides the mode: resubmission checks TwoRemarks,
            // any other text checks Remarks.
            if ("重新支付提交".Equals(OrderDetailsBtnSubmission.Text))
            {
                // Remarks are limited to 30 characters; a null or empty remark passes both checks.
                if (Model.TwoRemarks != null && Model.TwoRemarks.Length > 30)
                {
                    CatSystem.Alert("备注请输入30个字符以内");
                    return;
                }

                // The remark is rejected when PublicTool.IsContainsIllegalCharacters returns
                // false.
                if (Model.TwoRemarks != null && Model.TwoRemarks.Length > 0 && !PublicTool.IsContainsIllegalCharacters(Model.TwoRemarks))
                {
                    CatSystem.Alert("备注不能含有非法字符");
                    return;
                }
                // Copies the checked resubmission remark into Remarks, because the upload below
                // always sends Model.Remarks.
                Model.Remarks = Model.TwoRemarks;
            }
            else
            {
                if (Model.Remarks != null && Model.Remarks.Length > 30)
                {
                    CatSystem.Alert("备注请输入30个字符以内");
                    return;
                }

                if (Model.Remarks != null && Model.Remarks.Length > 0 && !PublicTool.IsContainsIllegalCharacters(Model.Remarks))
                {
                    CatSystem.Alert("备注不能含有非法字符");
                    return;
                }
            }

            // The upload chain has three steps: InsertImgUrl registers the key, the encrypted
            // image is posted to the returned server, and UploadPayImg links the stored image to
            // the order.
            CatSystem.ExecuteTask(() =>
            {

                // Both values are set only by picking a screenshot after the page appeared;
                // without them the user is asked to pick again.
                if (Model.Password != null && Model.ImageData != null)
                {
                    // The button is disabled for the whole chain, and every failure, timeout or
                    // success path below sets it back to "提交" and enabled.
                    Model.BtnSubmissionText = "提交中...";
                    Model.SubmissionButIsEnabled = false;
                    
                    Debug.Log("进来了。。。");
                    InsertImgUrl insertImgUrl = new InsertImgUrl();
                    insertImgUrl.requestId = CatNet.NewNextRequestId;
                    insertImgUrl.type = ImgUrl.TYPE_ADOPT_ORDER;
                    // The server receives the decryption key here; the image itself goes in the
                    // later POST.
                    insertImgUrl.skey = Model.Password;

                    OrderManager.CurrentManager.InsertImgUrl(insertImgUrl, (insertImgUrlResult, exception) =>
                    {
                        if (exception != null)
                        {
                            Model.BtnSubmissionText = "提交";
                            Model.SubmissionButIsEnabled = true;
                            CatSystem.DoUi(() => { CatSystem.Alert("系统异常"); });
                            return;
                        }
                        Debug.Log(insertImgUrlResult.ToString());
                        if (insertImgUrlResult.successful)
                        {
                            // The upload goes to the host in the reply, with "/uploadImg.php"
                            // added to its url.
                            string url = insertImgUrlResult.url + "/uploadImg.php";
                            HttpPostData httpPostData = new HttpPostData();
                            // The reply's key and the Base64 ciphertext made at pick time are the
                            // two form fields of the POST.
                            httpPostData.Add("key", insertImgUrlResult.key);
                            httpPostData.Add("imgData", Model.ImageData);
                            Debug.Log("上传图片开始：" + url);
                            _httpClient.PostUrlAsString(url, httpPostData, rs =>
                            {
                                // The reply is read as a JSON object, and only a status whose text
                                // is exactly "1" counts as stored.
                                var jsonResult = (JObject) JsonConvert.DeserializeObject(rs);
                                Debug.Log("json结果：" + jsonResult["status"].ToString());
                                if (jsonResult["status"].ToString().Equals("1"))
                                {
                                    Debug.Log("上传成功");
                                    UploadPayImg uploadPayImg = new UploadPayImg();
                                    uploadPayImg.requestId = CatNet.NewNextRequestId;
                                    uploadPayImg.id = Model.OrderId;
                                    // Uses the image id from the InsertImgUrl reply, tying the
                                    // uploaded file to this order.
                                    uploadPayImg.imgId = insertImgUrlResult.id;
                                    uploadPayImg.memberRemark = Model.Remarks;
                                    Debug.Log(uploadPayImg.ToString());
                                    OrderManager.CurrentManager.UploadPayImg(uploadPayImg, (uploadPayImgResult, exception1) =>
                                    {
                                        if (exception1 != null)
                                        {
                                            Model.BtnSubmissionText = "提交";
                                            Model.SubmissionButIsEnabled = true;
                                            CatSystem.DoUi(() => { CatSystem.Alert("系统异常"); });
                                            return;
                                        }
                                        if (uploadPayImgResult.successful)
                                        {
                                            CatSystem.DoUi(() =>
                                            {
                                                CatSystem.Alert("提交成功");
                                                Model.BtnSubmissionText = "提交";
                                                Model.SubmissionButIsEnabled = true;
                                                // After a successful submit, the order id and image
                                                // data are cleared and the page is closed.
                                                Model.OrderId = 0;
                                                Model.Password = null;
                                                Model.ImageData = null;
                                                AddPaymentScreenshot.Source = "btn_tijiaojietu.png";
                                                AddPaymentScreenshot.HeightRequest = 100;
                                                App.CurrentApp.NavPage.PopAsync();

                                            });
                                            return;
                                        }
                                        Model.BtnSubmissionText = "提交";
                                        Model.SubmissionButIsEnabled = true;
                                        CatSystem.DoUi(() =>
                                        {
                                            CatSystem.Alert(uploadPayImgResult.failMsg);
                                        });
                                    }, new TimeOut(CatNet.DefaultTimeOut, () =>
                                    {
                                        Model.BtnSubmissionText = "提交";
                                        Model.SubmissionButIsEnabled = true;
                                        CatSystem.DoUi(() =>
                                        {
                                            CatSystem.Alert("上传付款图片超时，网络异常");
                                        });
                                    }));
                                }
                                else
                                {
                                    Model.BtnSubmissionText = "提交";
                                    Model.SubmissionButIsEnabled = true;
                                    CatSystem.DoUi(() =>
                                    {
                                        CatSystem.Alert("提交失败");
                                    });
                                }
                            }, exception2 =>
                            {
                                // The error callback acts only when it carries an exception, and
                                // then re-enables the button.
                                if (exception2 != null)
                                {
                                    Model.BtnSubmissionText = "提交";
                                    Model.SubmissionButIsEnabled = true;
                                    CatSystem.DoUi(() => { CatSystem.Alert("请求失败"); });
                                }
                            });
                            return;
                        }
                        Model.BtnSubmissionText = "提交";
                        Model.SubmissionButIsEnabled = true;
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert(insertImgUrlResult.failMsg);
                        });
                    }, new TimeOut(CatNet.DefaultTimeOut, () =>
                    {
                        Model.BtnSubmissionText = "提交";
                        Model.SubmissionButIsEnabled = true;
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert("买家付款超时，网络异常");
                        });
                    }));
                    // Returning here keeps the "pick again" alert from also showing.
                    return;
                }
                CatSystem.DoUi(() =>
                {
                    CatSystem.Alert("请重新选择图片");
                });
            });
        }

        //已经收到款
        private void OnClickHaveReceived(object sender, EventArgs e)
        {
            // Nothing is sent unless the seller accepts the dialog.
            CatSystem.Confirm( "请确认是否收到款，一经确认猫猫成功交易到买家手中",  b =>
            {
                if (b)
                {
                    CatSystem.ExecuteTask(() =>
                    {
                        SellerConfirm sellerConfirmHaveReceive = new SellerConfirm();
                        sellerConfirmHaveReceive.requestId = CatNet.NewNextRequestId;
                        // isPay 1 reports payment received; the handler below sends 2 for payment
                        // not received, and both use the same SellerConfirm request.
                        sellerConfirmHaveReceive.isPay = 1;
                        sellerConfirmHaveReceive.id = Model.OrderId;

                        OrderManager.CurrentManager.SellerConfirm(sellerConfirmHaveReceive,
                            (sellerConfirmResult, exception) =>
                            {
                                if (exception != null)
                                {
                                    CatSystem.DoUi(() => { CatSystem.Alert("系统异常"); });
                                    return;
                                }
                                if (sellerConfirmResult.successful)
                                {
                                    CatSystem.DoUi(() =>
                                    {
                                        CatSystem.Alert("操作成功");
                                        // On success the page closes, so the order is reloaded the
                                        // next time it is opened.
                                        App.CurrentApp.NavPage.PopAsync();
                                    });
                                    return;
                                }
                                CatSystem.DoUi(() => { CatSystem.Alert(sellerConfirmResult.failMsg); });
                            }, new TimeOut(CatNet.DefaultTimeOut, () =>
                            {
                                CatSystem.DoUi(() => { CatSystem.Alert("收到款项，卖家确认超时，网络异常"); });
                            }));
                    });
                }
            });
        }

        //未收到款
        private void OnClickNotHaveReceived(object sender, EventArgs e)
        {
            CatSystem.Confirm("请确认是否未收到款", b =>
            {
                if (b)
                {
                    CatSystem.ExecuteTask(() =>
                    {
                        SellerConfirm sellerConfirmNotHaveReceive = new SellerConfirm();
                        sellerConfirmNotHaveReceive.requestId = CatNet.NewNextRequestId;
                        // isPay 2 marks the payment as not received.
                        sellerConfirmNotHaveReceive.isPay = 2;
                        sellerConfirmNotHaveReceive.id = Model.OrderId;
                        OrderManager.CurrentManager.SellerConfirm(sellerConfirmNotHaveReceive,
                            (sellerConfirmResult, exception) =>
                            {
                                if (exception != null)
                                {
                                    CatSystem.DoUi(() => { CatSystem.Alert("系统异常"); });
                                    return;
                                }
                                if (sellerConfirmResult.successful)
                                {
                                    CatSystem.DoUi(() =>
                                    {
                                        CatSystem.Alert("操作成功");
                                        // On success the page closes, the same as for a received
                                        // payment.
                                        App.CurrentApp.NavPage.PopAsync();
                                    });
                                    return;
                                }
                                CatSystem.DoUi(() => { CatSystem.Alert(sellerConfirmResult.failMsg); });
                            }, new TimeOut(CatNet.DefaultTimeOut, () =>
                            {
                                CatSystem.DoUi(() => { CatSystem.Alert("未收到款项，确认超时，网络异常"); });
                            }));
                    });
                }
            });
        }

        /// <summary>
        /// 字符串时间戳转换成本地时间
        /// </summary>
        public DateTime StampToDateTime(string timeStamp)  
        {
            // Counting starts at 1970-01-01, converted to local time.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Adding four zeros multiplies the milliseconds by 10000, giving 100-nanosecond ticks:
            // "86400000" becomes 864000000000 ticks, which is one day after the start point. Text
            // that is empty or not digits makes long.Parse throw.
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }
        /// <summary>
        /// Reads the whole stream in one Read call into a buffer sized from stream.Length, so the
        /// stream must support Length and Seek.
        /// </summary>
        public static byte[] StreamToBytes(Stream stream)
        {
            // The buffer size is taken from the total length, not from the current position.
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);
            // 设置当前流的位置为流的开始
            stream.Seek(0, SeekOrigin.Begin);
            return bytes;
        }
    }
}
