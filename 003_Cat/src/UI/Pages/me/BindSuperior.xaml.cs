/*
 * Lets a member view or bind a recommender. When the page appears, a background task asks for the
 * current recommender. If one with a nickname comes back, the view model switches to a read-only
 * display; otherwise the inputs are cleared. Submitting checks the nickname and phone number
 * locally, then sends a binding request and pops the page after a success alert. The submit button
 * is disabled while a check or request is in progress and is re-enabled on every failure path.
 */
using System;

using Cat.Lib;
using Cat.UI.models.manager;

using _protocol.app.member;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.me
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BindSuperior : ContentPage
    {
        /// <summary>
        /// Holds the most recently constructed page. The constructor overwrites it, so CurrentPage
        /// returns the latest instance and only constructs one when none exists yet.
        /// </summary>
        static BindSuperior _staticCurrent;
        BindSuperiorModel _model;

        public static BindSuperior CurrentPage
        {
            get
            {
                return _staticCurrent ?? (_staticCurrent = new BindSuperior());
            }
        }

        public BindSuperiorModel Model
        {
            // Casts BindingContext once and caches it. A later change to BindingContext is not
            // picked up, and a context of another type throws InvalidCastException here.
            get { return _model ?? (_model = (BindSuperiorModel)BindingContext); }
        }

        public BindSuperior()
        {
            _staticCurrent = this;
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // Resets the button and error text on each appearance so that state from an earlier
            // visit does not carry over.
            Model.ButtomIsEnabled = true;
            Model.ErrorText = "";
            CatSystem.ExecuteTask(delegate
            {
                GetRecommender getRecommender = new GetRecommender();
                getRecommender.requestId = CatNet.NewNextRequestId;
                MemberCatProfitManager.CurrentManager.GetRecommender(getRecommender, delegate (GetRecommenderResult getRecommenderResult, Exception exception)
                {
                    if (exception != null)
                    {
                        CatSystem.DoUi(delegate
                        {
                            CatSystem.Alert("系统异常");
                        });
                        return;
                    }
                    if (!getRecommenderResult.successful)
                    {
                        CatSystem.DoUi(delegate
                        {
                            CatSystem.Alert(getRecommenderResult.failMsg);
                        });
                        return;
                    }
                    // A non-empty nickname means a recommender is already bound. The label shows
                    // its details, and the entry and submit button are hidden so it cannot be
                    // rebound from this view.
                    if (getRecommenderResult.nickName != null && !"".Equals(getRecommenderResult.nickName))
                    {
                        Model.LableIsVisible = true;
                        Model.NoBorderEntryIsVisible = false;
                        Model.ButtomIsVisible = false;
                        Model.NickName = getRecommenderResult.nickName;
                        Model.PhoneNumber = getRecommenderResult.phoneNum;
                    }
                    else
                    {
                        // No recommender is bound, so the fields are blanked for the user to enter
                        // new ones.
                        Model.NickName = "";
                        Model.PhoneNumber = "";
                    }
                }, new TimeOut(CatNet.DefaultTimeOut, delegate
                {
                    // The timeout callback only alerts; the view model is left as it was before
                    // the request.
                    CatSystem.DoUi(delegate
                    {
                        CatSystem.Alert("获得推荐人超时，网络异常");
                    });
                }));
            });
        }

        void OnClickBtnSubmit(object sender, EventArgs e)
        {
            // Disabled first to stop repeated taps. Each rejection below re-enables it only once
            // its alert is dismissed, through the alert's callback.
            Model.ButtomIsEnabled = false;
            if (Model.NickName == null || "".Equals(Model.NickName) || Model.PhoneNumber == null || "".Equals(Model.PhoneNumber))
            {
                CatSystem.Alert("昵称或手机号码不能为空", delegate
                {
                    Model.ButtomIsEnabled = true;
                });
                return;
            }
            // Nicknames longer than 20 characters are rejected before the Chinese-only check runs.
            if (Model.NickName.Length > 20)
            {
                CatSystem.Alert("推荐人昵称不能超过20个汉字", delegate
                {
                    Model.ButtomIsEnabled = true;
                });
                return;
            }
            if (!PublicTool.IsChineseChar(Model.NickName))
            {
                CatSystem.Alert("推荐人昵称只能为中文", delegate
                {
                    Model.ButtomIsEnabled = true;
                });
                return;
            }
            // The phone format is checked last, so when both fields are invalid the user sees the
            // nickname error first.
            if (!PublicTool.IsTelephone(Model.PhoneNumber))
            {
                CatSystem.Alert("推荐人手机号码格式错误", delegate
                {
                    Model.ButtomIsEnabled = true;
                });
                return;
            }
            CatSystem.ExecuteTask(delegate
            {
                // Cleared before the request so that a previous server message is not shown next
                // to the new result.
                Model.ErrorText = "";
                BindingRecommender bindingRecommender = new BindingRecommender();
                bindingRecommender.nickName = Model.NickName;
                bindingRecommender.phoneNum = Model.PhoneNumber;
                MemberCatProfitManager.CurrentManager.BindingRecommender(bindingRecommender, delegate (BindingRecommenderResult bindingRecommenderResult, Exception exception)
                {
                    if (exception != null)
                    {
                        CatSystem.DoUi(delegate
                        {
                            Model.ButtomIsEnabled = true;
                            CatSystem.Alert("系统异常");
                        });
                        return;
                    }
                    if (!bindingRecommenderResult.successful)
                    {
                        // A server rejection is shown inline through ErrorText rather than as an
                        // alert, and the button is re-enabled for another attempt.
                        Model.ErrorText = bindingRecommenderResult.failMsg;
                        Model.ButtomIsEnabled = true;
                        return;
                    }
                    // The inputs are cleared before the success alert. The page is popped only
                    // when the user dismisses that alert.
                    Model.PhoneNumber = "";
                    Model.NickName = "";
                    CatSystem.DoUi(delegate
                    {
                        CatSystem.Alert("绑定成功", delegate
                        {
                            App.CurrentApp.NavPage.PopAsync();
                        });
                    });
                }, new TimeOut(CatNet.DefaultTimeOut, delegate
                {
                    CatSystem.DoUi(delegate
                    {
                        // A timeout re-enables the button so the user can retry the binding.
                        Model.ButtomIsEnabled = true;
                        CatSystem.Alert("绑定推荐人超时，网络异常");
                    });
                }));
            });
        }
    }
}
