/*
 * Runs a page where the signed-in member changes their two-level password. Each time the page
 * appears, its form fields are cleared. One button asks for a phone verification code and starts a
 * button countdown. The other button checks the inputs locally, then submits the code and the new
 * password. Network calls run inside CatSystem.ExecuteTask, and their callbacks wrap every alert
 * in CatSystem.DoUi. The Model property reads the view model lazily from BindingContext.
 */
using Cat.Lib;
using Cat.UI.models;
using Cat.UI.models.manager;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using _protocol.app.verify;
using _protocol.app.member;

namespace Cat.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateTwoLevelPassword : ContentPage
    {
        /// <summary>
        /// The constructor overwrites this field, so CurrentPage returns the most recently built
        /// page and only creates one when none exists yet.
        /// </summary>
        private static UpdateTwoLevelPassword _staticCurrent = null;
        public static UpdateTwoLevelPassword CurrentPage
        {
            get
            {
                return null == _staticCurrent ? _staticCurrent = new UpdateTwoLevelPassword() : _staticCurrent;
            }
        }

        private UpdateTwoLevelPasswordModel _model = null;
        public UpdateTwoLevelPasswordModel Model
        {
            get
            {
                // Once a model is cached, a later BindingContext change is not seen. A null
                // BindingContext is not cached, so the next access tries again.
                return null == _model ? _model = (UpdateTwoLevelPasswordModel)this.BindingContext : _model;
            }
        }

        public UpdateTwoLevelPassword()
        {
            _staticCurrent = this;
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // A page reused through CurrentPage would otherwise still show the previous codes and
            // passwords.
            Model.VerificationCode = "";
            Model.ConfirmNewTwoLevelPaaaword = "";
            Model.NewTwoLevelPaaaword = ""; 
        }

        void OnClickSendVerificationCode(object sender, EventArgs e)
        {
            //发送验证码
            CatSystem.ExecuteTask(() =>
            {
                SendPhoneVerifyNum sendPhoneVerifyNum = new SendPhoneVerifyNum();
                sendPhoneVerifyNum.phoneNum = Member.Current.PhoneNum;
                sendPhoneVerifyNum.requestId = CatNet.NewNextRequestId;
                SendVerificationCodeManager.CurrentManager.SendPhoneVerifyNum(sendPhoneVerifyNum);
            });

            // The countdown starts at once and does not wait for the send to succeed. Every tick
            // disables the button, and only tick 0 re-enables it and restores the label. For
            // example, at 45 the label reads "45秒".
            CatSystem.CountDownSecond(60, (second) =>
            {
                Model.VerificationIsEnabled = false;
                if (0 == second)
                {
                    Model.VerificationCodeContent = "获取验证码";
                    Model.VerificationIsEnabled = true;
                }
                else
                {
                    Model.VerificationCodeContent = second + "秒";
                }
            });
        }

        void OnClickedUpdateTwoLevelPassword(object sender, EventArgs e)
        {
            // The checks run in order, and the first failure alerts and returns. The new password
            // is non-null before Equals is called, so an empty or null confirmation fails the
            // match.
            if (Model.VerificationCode == null || "".Equals(Model.VerificationCode))
            {
                CatSystem.Alert("验证码不能为空");
                return;
            }
            if (Model.NewTwoLevelPaaaword == null || "".Equals(Model.NewTwoLevelPaaaword))
            {
                CatSystem.Alert("新交易密码不能为空");
                return;
            }
            if (!Model.NewTwoLevelPaaaword.Equals(Model.ConfirmNewTwoLevelPaaaword))
            {
                CatSystem.Alert("确认交易密码不一致");
                return;
            }

            CatSystem.ExecuteTask(() =>
            {
                EditMemberInfoTwoLevelPassword editMemberInfoTwoLevelPassword = new EditMemberInfoTwoLevelPassword();
                editMemberInfoTwoLevelPassword.requestId = CatNet.NewNextRequestId;
                editMemberInfoTwoLevelPassword.verifyCode = Model.VerificationCode;
                editMemberInfoTwoLevelPassword.twoLevelPassword = Model.NewTwoLevelPaaaword;
                // The exception is checked first, so the result is only read when the call did not
                // throw.
                MemberManager.CurrentManager.EditMemberInfoTwoLevelPassword(editMemberInfoTwoLevelPassword, (editMemberInfoTwoLevelPasswordResult, exception) => {
                    if (exception != null)
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert("系统异常");
                        });
                        return;
                    }
                    if (editMemberInfoTwoLevelPasswordResult.successful)
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert("修改成功", ()=> {
                                                                // The page is popped only after the success alert is
                                                                // dismissed.
                                                                App.CurrentApp.NavPage.PopAsync();
                                                            });
                        });
                    }
                    else
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert(editMemberInfoTwoLevelPasswordResult.failMsg);
                        });
                    }
                }, new TimeOut(CatNet.DefaultTimeOut,()=> {
                    // This runs if no reply arrives within CatNet.DefaultTimeOut, and it shows its
                    // own network alert.
                    CatSystem.DoUi(()=>{
                        CatSystem.Alert("修改会员操作密码超时，网络异常");
                    });
                }));
            });
        }
    }
}
