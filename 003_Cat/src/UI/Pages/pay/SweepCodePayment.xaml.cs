/*
 * Collects proof of a payment as a screenshot and submits it against an order. Tapping the
 * screenshot image picks a photo, scales it, saves it to a temporary file and stores a Base64
 * string made from it with a fresh random key in the model. Each time the page appears it resets
 * that state and loads a receivables image decoded with the model's receivables password.
 * Submitting checks the remarks and the picked image, then makes three chained calls:
 * InsertImgUrl, a form post to uploadImg.php, then UploadPaymentImg. The button is disabled at the
 * start of a submit, and each failure or timeout path turns it back on.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Security.Cryptography;
using Cat.Lib;
using Cat.UI.Pages.me;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.pay
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SweepCodePayment
	{
		public static Random Random = new Random();
		/// <summary>
		/// Set by the constructor as well as the getter, so CurrentPage returns the most recently
		/// constructed page.
		/// </summary>
		private static SweepCodePayment _staticCurrent;
		public static SweepCodePayment CurrentPage
		{
			get { return _staticCurrent ?? (_staticCurrent = new SweepCodePayment()); }
		}

		private SweepCodePaymentModel _model;
		public SweepCodePaymentModel Model
		{
			// Reads and caches BindingContext on first use, so a later BindingContext change is
			// not seen; if it is still null, the next call reads it again.
			get { return _model ?? (_model = (SweepCodePaymentModel)BindingContext); }
		}

		/// <summary>
		/// One client serves both the receivables image download and the screenshot upload.
		/// </summary>
		readonly Lib.http.HttpClient _httpClient = new Lib.http.HttpClient();

		public SweepCodePayment()
		{
			_staticCurrent = this;
            
			InitializeComponent();
			// Each pick overwrites this same file, and the screenshot image control points at it.
			string img = CatSystem.GetAbsolutePath("temporary.jpg");

            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();

            tapGestureRecognizer.Tapped += (sender, e) =>
            {
                CatSystem.PickPhoto(image =>
                {
                    if (image != null)
                    {
                        Debug.Log("原图尺寸:" + image.GetWidth().ToString() + "," + image.GetHeight().ToString());
                        image.ScaleByMaxWidth(450, image1 =>
                        {
                            image1.CallBytes(bytes =>
                            {
                                File.WriteAllBytes(img, bytes);
                                 // A new key for every pick, so each picked image gets its own
                                 // key; submit later sends this key as skey.
                                 Model.Password = NextSecureKey();
                                Model.ImageData = PasswordDevice.EncryptBytesToBase64Str(bytes,
                                    Model.Password);
                                // The image control is updated through CatSystem.DoUi instead of
                                // directly inside the callback.
                                CatSystem.DoUi(() =>
                                {
                                    AddPaymentScreenshot.Source = img;
                                    AddPaymentScreenshot.HeightRequest = 100;
                                });
                            });
                        });
                    }
                    else
                    {
                        Debug.Log("没有选择任何图片");
                        CatSystem.Alert("没有选择任何图片!");
                    }
                });
            };

            AddPaymentScreenshot.GestureRecognizers.Add(tapGestureRecognizer);
		}

        private static string NextSecureKey()
        {
            // BitConverter writes the bytes as dash-separated hex, such as 0F-A0; removing the
            // dashes gives 0FA0.
            byte[] buffer = new byte[16];
            using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(buffer);
            }
            // Sixteen random bytes as 32 hex digits, so the key can't be found by trying them all.
            return BitConverter.ToString(buffer).Replace("-", "");
        }

        protected  override void OnAppearing()
		{
			// Clears the picked image and key on every appearance, so a screenshot from an earlier
			// visit must be picked again.
			Model.ButtomIsEnabled =true;
			Model.ImageData = null;
			Model.Password = null;
			// The amount from the recharge page is divided by 100; for example, 50000 becomes 500.
			Model.RechargeAmount = RechargePoint.CurrentPage.Model.RechargeAmount/100;
			Model.Remarks = "";
            Model.SubmissionButText = "提交";
            string img = CatSystem.GetAbsolutePath("temporaryReceivables.jpg");

			// Downloads the image data as a string, decodes it with ReceivablesPassword, and
			// writes it to a separate file so it never overwrites the screenshot file.
			_httpClient.GetUrlAsString(Model.ReceivablesImageUrl, imgData =>
            {
                CatSystem.PhotoDecode(imgData, Model.ReceivablesPassword, stream =>
                {
                    Debug.Log(" -------------------------->>>>>读取成功 ");
                    File.WriteAllBytes(img, StreamToBytes((Stream)stream));
                    ImageService.Source = img;
                });
            });

            // Restores the placeholder at height 80; a picked screenshot is shown at 100.
            AddPaymentScreenshot.Source = "btn_tijiaojietu.png";
            AddPaymentScreenshot.HeightRequest = 80;
		}

      
        /// <summary>
        /// Sizes the buffer from stream.Length, so the stream must report its length, and rewinds
        /// afterwards so the caller can read it again.
        /// </summary>
        public static byte[] StreamToBytes(Stream stream)
        {
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);

            // 设置当前流的位置为流的开始
            stream.Seek(0, SeekOrigin.Begin);
            return bytes;
        }

		void OnClickedSubmission(object sender, EventArgs e)
		{
			// Disabled first so repeated taps can't start a second submit; each early return
			// re-enables it from the alert's callback.
			Model.ButtomIsEnabled = false;
			if (Model.Remarks != null)
			{
				// Remarks of 31 or more characters are rejected; null remarks skip these checks.
				if (Model.Remarks.Length > 30)
				{
					CatSystem.Alert("备注请输入30个字符以内", () =>
					{
						Model.ButtomIsEnabled = true;
					});
					return;
				}
				if (!PublicTool.IsContainsIllegalCharacters(Model.Remarks))
				{
					CatSystem.Alert("备注不能含有非法字符", () =>
					{
						Model.ButtomIsEnabled = true;
					});
					return;
				}
			}
			// Only the tap handler sets the key and image data, so a screenshot must have been
			// picked since the page appeared.
			if (Model.Password == null || Model.ImageData == null || Model.Password.Length <1 || Model.ImageData.Length <1)
			{
				CatSystem.Alert("请上传支付证据截图，再提交订单", () =>
				{
					Model.ButtomIsEnabled = true;
				});
				return;
			}

			CatSystem.ExecuteTask(() =>
			{
				Model.SubmissionButText = "提交中...";

				// Step one sends the same key that was used on the image data.
				_protocol.pojo.imgUrl.InsertImgUrl insertImgUrl = new _protocol.pojo.imgUrl.InsertImgUrl();
				insertImgUrl.requestId = CatNet.NewNextRequestId;
				insertImgUrl.type = _protocol.pojo.ImgUrl.TYPE_SMALL_ORDER;
				insertImgUrl.skey = Model.Password;

				UI.models.manager.OrderManager.CurrentManager.InsertImgUrl(insertImgUrl, (insertImgUrlResult, exception) => {

					if (exception != null)
					{
						Model.ButtomIsEnabled = true;
						Model.SubmissionButText = "提交";
						CatSystem.DoUi(() => { CatSystem.Alert("请求失败"); });
						return;
					}
					Debug.Log(insertImgUrlResult.ToString());
					if (insertImgUrlResult.successful)
					{
						// Step two posts the image data to the URL returned by step one, using the
						// key from that result.
						string url = insertImgUrlResult.url + "/uploadImg.php";
						Lib.http.HttpPostData httpData = new Lib.http.HttpPostData();
						httpData.Add("key", insertImgUrlResult.key);
						httpData.Add("imgData", Model.ImageData);
						Debug.Log("上传图片开始：" + url);

						_httpClient.PostUrlAsString(url, httpData, rs =>
						{
							JObject jsonObject = (JObject)JsonConvert.DeserializeObject(rs);
							Debug.Log("上传图片结果：" + rs);
							Debug.Log("json结果：" + jsonObject["status"].ToString());

							// The upload counts as successful only when the response's status
							// field reads "1".
							if (jsonObject["status"].ToString().Equals("1"))
							{
                                Debug.Log("上传成功");
								// Step three links the order to the image record id from step one,
								// with the remarks as the payment note.
								_protocol.app.order.smallMoneyOrder.UploadPaymentImg UploadPaymentImg = new _protocol.app.order.smallMoneyOrder.UploadPaymentImg();
								UploadPaymentImg.requestId = CatNet.NewNextRequestId;
								UploadPaymentImg.id = Model.OrderId;
								UploadPaymentImg.imgUrlId = insertImgUrlResult.id;
								UploadPaymentImg.paymentNote = Model.Remarks;

                                Debug.Log(UploadPaymentImg.ToString());

								UI.models.manager.OrderManager.CurrentManager.UploadPaymentImg(UploadPaymentImg, (uploadPaymentImgResult, exception1) =>
								{
									// These fields are cleared before the result is checked, so
									// after a failure here the user must pick the screenshot
									// again.
									Model.ImgUrlId = 0;
									Model.OrderId = 0;
									Model.Password = null;
									Model.ImageData = null;
									Model.Remarks = "";
									if (exception1 != null)
									{
										Model.SubmissionButText = "提交";
										Model.ButtomIsEnabled = true;
										CatSystem.DoUi(() => { CatSystem.Alert("请求失败"); });
										return;
									}
									if (uploadPaymentImgResult.successful)
									{
										CatSystem.DoUi(() =>
										{
											CatSystem.Alert("提交成功", () =>
											{
												// Pops twice, going back two pages.
												App.CurrentApp.NavPage.PopAsync();
												App.CurrentApp.NavPage.PopAsync();
											});
										});
									}
									else
									{
										Model.SubmissionButText = "提交";
										Model.ButtomIsEnabled = true;
										CatSystem.DoUi(() =>
										{
											CatSystem.Alert(uploadPaymentImgResult.failMsg);
										});
									}
								}, new TimeOut(CatNet.DefaultTimeOut, () => 
								{
									Model.SubmissionButText = "提交";
									Model.ButtomIsEnabled = true;
									CatSystem.DoUi(() =>
									{
										CatSystem.Alert("充值微分上传图片超时，网络异常");
									});
								}));
							}
							else
							{
								Model.SubmissionButText = "提交";
								Model.ButtomIsEnabled = true;
								CatSystem.DoUi(() =>
								{
									CatSystem.Alert("提交失败");
								});
							}
						}, exception2 =>
						{
							// Acts only when a non-null exception arrives.
							if (exception2 != null)
							{
								Model.ButtomIsEnabled = true;
								Model.SubmissionButText = "提交";
								CatSystem.DoUi(() =>
								{
									CatSystem.Alert("请求失败");
								});
							}
						});
					}
					else
					{
						Model.ButtomIsEnabled = true;
						Model.SubmissionButText = "提交";
						CatSystem.DoUi(() =>
						{
							CatSystem.Alert(insertImgUrlResult.failMsg);
						});
					}
				}, new TimeOut(CatNet.DefaultTimeOut, () => 
				{
					Model.ButtomIsEnabled = true;
					Model.SubmissionButText = "提交";
					CatSystem.DoUi(() =>
					{
						CatSystem.Alert("充值微分超时，网络异常");
					});
				}));
			});
		}
	}
}
