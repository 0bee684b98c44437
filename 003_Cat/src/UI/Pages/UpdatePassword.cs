/*
 * Page where a member changes their login password. Each time it appears, the three bound password
 * fields are cleared; tapping the button checks them locally, then a task sends the change request
 * through the member manager. Replies arrive in callbacks, so every alert is routed through
 * CatSystem.DoUi. On success, dismissing the alert logs out, clears the shared Member.Current
 * fields and switches navigation to the login page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using _protocol.app.order;
using Cat.Lib;
using Cat.Lib.task;
using _protocol.app.member;
using Cat.UI.models;
using Cat.UI.models.manager;

namespace Cat.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdatePassword : ContentPage
    {
        /// <summary>
        /// Holds the most recently constructed page; CurrentPage reuses it and builds one only when
        /// none exists yet.
        /// </summary>
        private static UpdatePassword _staticCurrent;
        private UpdatePasswordModel _model;
        public UpdatePassword()
        {
            _staticCurrent = this;
            InitializeComponent();

        }
        public static UpdatePassword CurrentPage
        {
            get
            {
                return (_staticCurrent == null ? _staticCurrent = new UpdatePassword() : _staticCurrent);
            }
        }
        public UpdatePasswordModel Model
        {
            get
            {
                // The model is the page's BindingContext, cast and cached on first read; a
                // BindingContext of another type makes the cast throw.
                return _model == null ? _model = (UpdatePasswordModel)this.BindingContext : _model;
            }
        }
        readonly ITaskQueue _taskQueue = CatSystem.NewTaskQueue();
        
        /// <summary>
        /// 当前页面显示时调用
        /// </summary>
        protected override void OnAppearing()
        {
            // Clearing on every appearance means values typed on an earlier visit never reappear;
            // the BindingContext must be set before the page shows.
            Model.OldPassword = "";
            Model.NewPassword = "";
            Model.ConfirmPassword = "";

        }
        public void OnClickUpdatePassword(object sender, EventArgs e)
        {

            if (Model.OldPassword == null || "".Equals(Model.OldPassword))
            {

                CatSystem.Alert("原密码不能为空");
                return;
            }
            // Null and empty are tested first so Length is never read on null; the bounds are
            // inclusive, so 6 and 16 characters pass while 5 or 17 are rejected.
            if (Model.NewPassword == null || "".Equals(Model.NewPassword) || Model.NewPassword.Length < 6 || Model.NewPassword.Length>16)
            {
                CatSystem.Alert("新密码必须为6-16位");
                return;
            }
            // NewPassword is known non-null here, so a null ConfirmPassword simply fails the
            // comparison instead of throwing.
            if (!Model.NewPassword.Equals(Model.ConfirmPassword))
            {
                CatSystem.Alert("确认密码不一致");
                return;
            }

            // The model is read inside the task, so the passwords sent are the values present when
            // the task runs.
            CatSystem.ExecuteTask(() =>
            {
                EditMemberInfoLoginPassword request = new EditMemberInfoLoginPassword();
                request.requestId = CatNet.NewNextRequestId;
               
                request.oldPassword =   Model.OldPassword;
                request.newPassword = Model.NewPassword;
                MemberManager.CurrentManager.EditMemberInfoLoginPassword(request, (editMemberInfoLoginPasswordResult, exception) =>
                {
                    // Any exception ends the handling here, and the result object is not
                    // inspected.
                    if (exception != null)
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert("系统异常");
                        });
                        return;
                    }
                    if (editMemberInfoLoginPasswordResult.successful)
                    {
                        CatSystem.DoUi(() =>
                        {
                            // Session teardown runs only after the user dismisses the success
                            // alert.
                            CatSystem.Alert("修改成功,请重新登录", () =>
                            {
                                LoginOut loginOutRequest = new LoginOut();
                                MemberManager.CurrentManager.LoginOut(loginOutRequest);
                                // Resets the cached member identity so nothing from the old
                                // session remains before the login page shows.
                                Member.Current.Id = 0;
                                Member.Current.PhoneNum = null;
                                Member.Current.HeadIco = 0;
                                Member.Current.SmallMoney = 0;
                                Member.Current.RealnameStatus = 0;
                                Member.Current.ShareCode = null;
                                Member.Current.ShareUrl = null;
                                App.CurrentApp.SetNavPage("login");

                            });
                        });
                        return;
                    }

                    // The server's failMsg is shown unchanged.
                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert(editMemberInfoLoginPasswordResult.failMsg);
                    });
                }, new TimeOut(CatNet.DefaultTimeOut, () =>
                {
                    // Called when no reply arrives within CatNet.DefaultTimeOut; it is separate
                    // from the exception path.
                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert("修改会员登录密码超时，网络异常");
                    });
                }));
            });

        }

    }
}
