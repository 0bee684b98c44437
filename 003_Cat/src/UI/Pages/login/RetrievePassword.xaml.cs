/*
 * Password recovery page: the user enters a phone number, requests an SMS code, then submits that
 * code with a new password. Both handlers read a RetrievePasswordModel taken from BindingContext,
 * and sending a code also starts a 60-second countdown that locks the code button. Submission is
 * validated locally first, then sent as a ForgetPassword request whose result, exception or
 * timeout is reported by alert.
 */
using Cat.Lib;
using Cat.Native;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using _protocol.app.verify;
using Cat.UI.models.manager;
using _protocol.app.member;

namespace Cat.UI.Pages.login
{
    // 找回密码界面
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RetrievePassword : ContentPage
    {
        /// <summary>
        /// Every constructor call overwrites this, so CurrentPage returns the most recently built
        /// page.
        /// </summary>
        private static RetrievePassword _staticCurrent;

        private RetrievePasswordModel _model;
        /// <summary>
        /// 当页
        /// </summary>
        public static RetrievePassword CurrentPage
        {
            get { return _staticCurrent ?? (_staticCurrent =new RetrievePassword()); }
        }
        /// <summary>
        /// 当前数据对象
        /// </summary>
        public RetrievePasswordModel Model
        {
            // The cast is cached after the first non-null read; BindingContext must hold a
            // RetrievePasswordModel by then or the cast throws.
            get { return _model ?? (_model = (RetrievePasswordModel)BindingContext); }
        }

        public RetrievePassword()
        {
            _staticCurrent = this;
            InitializeComponent();
        }

        /// <summary>
        /// All four inputs are cleared each time the page is shown, so values from an earlier visit
        /// do not carry over.
        /// </summary>
        protected override void OnAppearing()
        {
            Model.PhoneNum = "";
            Model.VerificationCode = "";
            Model.NewPassword = "";
            Model.ConfirmNewPassword = "";
        }

        /// <summary>
        /// 发送短信验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickSendVerificationCode(object sender, EventArgs e)
        {
            
            if (Model.PhoneNum == null || "".Equals(Model.PhoneNum))
            {
                CatSystem.Alert("手机号码不能为空");
                return;
            }
            CatSystem.ExecuteTask(() =>
            {
                SendPhoneVerifyNum sendPhoneVerifyNum = new SendPhoneVerifyNum();
                sendPhoneVerifyNum.phoneNum = Model.PhoneNum;
                sendPhoneVerifyNum.requestId = CatNet.NewNextRequestId;
                // 发送短信验证码
                SendVerificationCodeManager.CurrentManager.SendPhoneVerifyNum(sendPhoneVerifyNum);
            });
            //开启新的线程倒计时60S
            CatSystem.CountDownSecond(60, (l) =>
            {
                // The callback gets the remaining seconds: a nonzero value such as 5 keeps the
                // button disabled and shows "5秒", while 0 restores the label and re-enables it.
                // The countdown starts as soon as the send task is queued, not when sending
                // finishes.
                Model.VerificationIsEnabled = false;
                if(l == 0)
                {
                    Model.VerificationCodeContent = "获取验证码";
                    Model.VerificationIsEnabled = true;
                }
                else
                {
                    Model.VerificationCodeContent = l + "秒";
                }
            });
        }

        /// <summary>
        /// 点击验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickedSubmissionOfInformation(object sender, EventArgs e)
        {
            if (Model.PhoneNum == null || "".Equals(Model.PhoneNum))
            {
                CatSystem.Alert("手机号码不能为空");
                return;
            }
            if (Model.VerificationCode == null || "".Equals(Model.VerificationCode))
            {
                CatSystem.Alert("验证码不能为空");
                return;
            }
            // Lengths 6 through 16 pass, while 5 or 17 characters are rejected; the null and empty
            // tests come first so Length is never read on null.
            if (Model.NewPassword == null || "".Equals(Model.NewPassword) || Model.NewPassword.Length<6 || Model.NewPassword.Length>16)
            {
                CatSystem.Alert("密码必须6-16位");
                return;
            }
            // String.Equals is ordinal and case-sensitive, so "Abc123" and "abc123" differ; a null
            // confirmation also fails here.
            if (!Model.NewPassword.Equals(Model.ConfirmNewPassword))
            {
                CatSystem.Alert("确认密码不一致");
                return;
            }
            CatSystem.ExecuteTask(() =>
            {
                 ForgetPassword param = new ForgetPassword();
                param.requestId = CatNet.NewNextRequestId;
                param.verifyCode = Model.VerificationCode;
               
                param.newPassword = Model.NewPassword;
                param.phoneNum = Model.PhoneNum;
                // 忘记密码
                MemberManager.CurrentManager.ForgetPassword(param, (forgetPasswordResult, exception) =>
                {
                    // An exception takes precedence, so forgetPasswordResult is read only when
                    // none was passed.
                    if (exception != null)
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert("系统异常");
                        });
                        return;
                    }
                    if (forgetPasswordResult.successful)
                    {
                        CatSystem.DoUi(() =>
                        {
                            // After the alert is dismissed, the member is logged out first, then
                            // navigation switches to the login page.
                            CatSystem.Alert("找回成功,请重新登录",() =>
                            {
                                LoginOut loginOut = new LoginOut();
                                MemberManager.CurrentManager.LoginOut(loginOut);
                                App.CurrentApp.SetNavPage("login");
                            });
                        });
                        return;
                    }
                    else
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert(forgetPasswordResult.failMsg);
                        });
                        return;
                    }
                }, new TimeOut(CatNet.DefaultTimeOut,()=> {
                    // Runs if no answer arrives within CatNet.DefaultTimeOut; like the other
                    // outcomes, its alert goes through DoUi.
                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert("忘记密码超时，网络异常");
                    });
                }));
            });
        }
    }
}
