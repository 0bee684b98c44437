/*
 * Shows one adoption order and lets the seller confirm or reject the buyer's payment. Each time
 * the page appears, it fetches the order by the model's AdoptId on a background task and fills the
 * bound ConfirmPayModel. When the order's type and status allow, it also downloads and decodes the
 * payment proof, saves it to a local file and shows it; tapping it opens it enlarged. Both answer
 * buttons go through ToSellerConfirm, which sends a SellerConfirm request and pops the page once
 * the success alert is dismissed.
 */
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Cat.Lib;
using Cat.Lib.http;
using Cat.UI.models.manager;
using Cat.UI.Pages.image;
using _protocol.app.order.adopOrder;
using Xamarin.Essentials;


namespace Cat.UI.Pages.order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmPay : ContentPage
    {

        /// <summary>
        /// Filled on first read of Model and kept from then on.
        /// </summary>
        private ConfirmPayModel _model;

        private readonly HttpClient _httpClient = new HttpClient();


        /// <summary>
        /// One shared page; the constructor overwrites it, so CurrentPage returns the most recently
        /// constructed ConfirmPay.
        /// </summary>
        private static ConfirmPay _staticCurrent;

        public static ConfirmPay CurrentPage
        {
            get
            {
                return _staticCurrent ?? (_staticCurrent = new ConfirmPay());
            }
        }



        public ConfirmPayModel Model
        {
            // Casts BindingContext on first use and caches it. If BindingContext is still null,
            // null is stored and the next read tries again. A BindingContext set after a model was
            // cached is not picked up.
            get { return _model ?? (_model = (ConfirmPayModel)BindingContext); }
        }

        public ConfirmPay()
        {
            _staticCurrent = this;
            InitializeComponent();

            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            // Hands the current PayImg path to the shared enlargement page and pushes that page
            // onto the app's navigation stack.
            tapGestureRecognizer.Tapped += (s, e) => {
                PictureEnlargement.CurrentPage.Model.Source = this.Model.PayImg;
                App.CurrentApp.NavPage.PushAsync(PictureEnlargement.CurrentPage);
            };
            ProofOfPayment.GestureRecognizers.Add(tapGestureRecognizer);
        }

        protected override void OnAppearing()
        {
            // Re-enabled on each appearance because a successful ToSellerConfirm leaves the
            // buttons disabled.
            Model.ButtomIsEnabled = true;

            Model.Title = "";
            // Status 7 gives Freeze a height of 50; any other status collapses it to 1.
            Freeze.Height = Model.Status == 7 ? 50 : 1;
            CatSystem.ExecuteTask(() =>
              {
                  // An id of 0 means no order is set, so the user is alerted and nothing is
                  // requested.
                  if (Model.AdoptId == 0)
                  {
                      CatSystem.DoUi(() =>
                      {
                          CatSystem.Alert("订单id不能为空");
                      });
                      return;
                  }
                var getDetailsByOrderIdArgs = new GetDetailsByOrderId();

                  // Asks for the order from the vendor's side; the reply's own type then picks
                  // whether the seller or the buyer is shown.
                  getDetailsByOrderIdArgs.type = GetDetailsByOrderId.VENDOR;
                  getDetailsByOrderIdArgs.orderdId = Model.AdoptId;
                  getDetailsByOrderIdArgs.requestId = CatNet.NewNextRequestId;
                  OrderManager.CurrentManager.GetDetailsByOrderId(getDetailsByOrderIdArgs, (getDetailsByOrderIdResult, exception) =>
                      {
                          if (exception != null)
                          {
                              CatSystem.DoUi(() =>
                              {
                                  CatSystem.Alert(exception.ToString());
                              });
                            
                              return;
                          }
                          if (!getDetailsByOrderIdResult.successful)
                          {
                              CatSystem.DoUi(() =>
                              {
                                  CatSystem.Alert(getDetailsByOrderIdResult.failMsg);
                              });
                              return;
                          }
                        //订单详情
                        Model.OrderCode = getDetailsByOrderIdResult.myCat.adoptCode;
                        Model.CatName = getDetailsByOrderIdResult.myCat.sortName;
                        // Both amounts are divided by 100: money 12345 and wiaNum 5000 give
                        // "123.45=50.00BYC". Only the second amount is forced to two decimals.
                        Model.Price = Convert.ToDouble(getDetailsByOrderIdResult.myCat.money) / 100 + "=" + (Convert.ToDouble(getDetailsByOrderIdResult.myCat.wiaNum) / 100).ToString("0.00") + "BYC";
                        Model.ProspectiveRate = getDetailsByOrderIdResult.myCat.yieldDay + "天/" + getDetailsByOrderIdResult.myCat.yieldRate + "%";
                        Model.WiaNums = (getDetailsByOrderIdResult.myCat.wiaCoin / 100) + "枚";
                        // addTime is turned into a string and treated as milliseconds since 1970
                        // by StampToDateTime.
                        Model.AddTime = StampToDateTime(getDetailsByOrderIdResult.myCat.addTime + "").ToString("yyyy-MM-dd HH:mm");
                        Model.Remark = "备注:" + getDetailsByOrderIdResult.memberRemark;
                        
                        String img = CatSystem.GetAbsolutePath("PayImg.jpg");
                        // Cleared so the previous order's proof is not shown while the new one is
                        // fetched.
                        Model.PayImg = null;
                        Model.ToBeFreezeIsVisible = Model.Status == 7 ? true : false;
                        

                        // Type 1 shows the seller and hides the answer buttons.
                        if (getDetailsByOrderIdResult.type == 1)
                        {
                            Model.Title = "待卖家确认";
                            Model.UserName = "卖家:" + getDetailsByOrderIdResult.member.nickName;
                            Model.ButtomIsVisible = false;
                        }
                        else if(getDetailsByOrderIdResult.type == 2)
                        {
                            Model.Title = "确认买家付款是否到账";
                            Model.UserName = "买家:" + getDetailsByOrderIdResult.member.nickName;
                            // Only status 3 lets the seller answer. Any other status hides the
                            // buttons and image, shows the label instead, and skips the image
                            // fetch below.
                            if (Model.Status == 3)
                            {
                                Model.ButtomIsVisible = true;
                            }
                            else
                            {
                                Model.Remark = "备注:";
                                Model.PayImg = null;
                                Model.ButtomIsVisible = false;
                                Model.LableIsVisible = true;
                                Model.ImgIsVisible = false;
                            }
                        }
                        // 获取图片
                        if (getDetailsByOrderIdResult.type != 2 || Model.Status == 3)
                        _httpClient.GetUrlAsString(getDetailsByOrderIdResult.web_path ,

                            imgData => {
                                // 写入图片
                                CatSystem.PhotoDecode(imgData, getDetailsByOrderIdResult.skey, delegate (Stream stream) { 
                                    // Every order overwrites the same PayImg.jpg. The path goes to
                                    // the model only after the write, so the image control never
                                    // reads a half-written file.
                                    File.WriteAllBytes(img, StreamToBytes( stream));
                                    // 更新图片
                                    CatSystem.DoUi(() =>
                                    {
                                        Model.PayImg = img;
                                    });
                                });
                                // This visibility swap runs in the download callback itself,
                                // outside the decode delegate. It happens only when a non-empty
                                // web path was given.
                                if (getDetailsByOrderIdResult.web_path != null && !"".Equals(getDetailsByOrderIdResult.web_path))
                                    {
                                        Model.LableIsVisible = false;
                                        Model.ImgIsVisible = true;
                                    }
                            }
                             );



                     }, new TimeOut(CatNet.DefaultTimeOut, () =>
                      {
                          // Runs when the details request hits CatNet.DefaultTimeOut; only an
                          // alert is shown, and the model keeps its earlier values.
                          CatSystem.DoUi(() =>
                          {
                              CatSystem.Alert("请求超时，网络异常");
                          });
                       }));
                });
        }


        /// <summary>
        /// Sizes the array from stream.Length, so the stream must support Length and Seek. It is
        /// rewound afterwards so the caller can read it again.
        /// </summary>
        public static byte[] StreamToBytes(System.IO.Stream stream)
        {
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            return bytes;
        }

        //时间戳转日期
        public DateTime StampToDateTime(String timeStamp)
        {
            // The 1970 epoch is shifted to local time, so the returned date is local too.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Appending four zeros multiplies milliseconds by 10,000 to get 100-nanosecond ticks.
            // For example, "1500" becomes 15,000,000 ticks, which is 1.5 seconds after the epoch.
            // A non-numeric string makes long.Parse throw.
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }

        private void Button_Clicked_No(object sender, EventArgs e)
        {
            SellerConfirm sellerConfirm = new SellerConfirm();
            // isPay 0 sends a rejection; Button_Clicked_Yes sends 1 instead.
            sellerConfirm.isPay = 0;
            ToSellerConfirm(sellerConfirm);
        }

        private void Button_Clicked_Yes(object sender, EventArgs e)
        {
            SellerConfirm sellerConfirm = new SellerConfirm();
            sellerConfirm.isPay = 1;
            ToSellerConfirm(sellerConfirm);
        }


        public void ToSellerConfirm(SellerConfirm sellerConfirm)
        {
            // Disabled to stop a second submission while this request runs. They are re-enabled
            // here when the id is missing or the request fails, is refused or times out.
            Model.ButtomIsEnabled = false;
            CatSystem.ExecuteTask(() =>
            {
                if (Model.AdoptId == 0)
                {
                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert("订单id不能为空",()=> {
                            Model.ButtomIsEnabled = true;
                        });
                    });
                    return;
                }

                // Each submission gets a fresh request id. The order id always comes from the
                // model, overwriting anything the caller set.
                sellerConfirm.requestId = CatNet.NewNextRequestId;
                sellerConfirm.id = Model.AdoptId;

                OrderManager.CurrentManager.SellerConfirm(sellerConfirm, (sellerConfirmResult, exception) =>
                {
                    if (exception != null)
                    {
                        CatSystem.DoUi(() =>
                        {
                            Model.ButtomIsEnabled = true;
                            CatSystem.Alert(exception.ToString());
                        });
                        return;
                    }
                    if (!sellerConfirmResult.successful)
                    {
                        CatSystem.DoUi(() =>
                        {
                            Model.ButtomIsEnabled = true;
                            CatSystem.Alert(sellerConfirmResult.failMsg);
                        });
                        return;
                    }
                    CatSystem.DoUi(() =>
                    {
                        // On success the buttons stay disabled, and the page is popped only after
                        // the user dismisses the alert.
                        CatSystem.Alert("成功",()=> {
                            App.CurrentApp.NavPage.PopAsync();
                        });
                    });


                }, new TimeOut(CatNet.DefaultTimeOut, () =>
                 {
                     CatSystem.DoUi(() =>
                     {
                         Model.ButtomIsEnabled = true;
                         CatSystem.Alert("获取我的猫超时，网络异常");
                     });
                 }));
            });
        }
    }
}
