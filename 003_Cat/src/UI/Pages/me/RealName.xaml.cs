/*
 * Validates and submits a member's real-name verification form and shows the member's verification
 * state on the page. OnAppearing derives the page model's flags and status text from the current
 * member's RealnameStatus. OnClickedRealName checks each form field in order and stops at the
 * first failure with an alert. If every check passes, it builds a VerifiedMember request inside
 * CatSystem.ExecuteTask and sends it through MemberManager. On success it sets the status to 2 and
 * reruns OnAppearing so the page shows the pending state.
 */
using System;
using _protocol.app.member;
using Cat.Lib;
using Cat.UI.models;
using Cat.UI.models.manager;
using Debug = Cat.Lib.Debug;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.me
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RealName : ContentPage
    {
        private static RealName _staticCurrent;
        /// <summary>
        /// Returns the most recently constructed page, creating one only if none exists yet.
        /// </summary>
        public static RealName CurrentPage => _staticCurrent ?? (_staticCurrent = new RealName());

        private RealNameModel _model;
        /// <summary>
        /// Casts BindingContext on first access and caches it, so a BindingContext replaced later
        /// is not picked up.
        /// </summary>
        public RealNameModel Model => _model ?? (_model = (RealNameModel) BindingContext);
        
        public RealName()
        {
            // Registers this instance as CurrentPage; each new construction replaces the previous
            // one.
            _staticCurrent = this;

            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // Status 0 means nothing has been submitted yet; any other value counts as submitted.
            Model.IsUnRealName = models.Member.Current.RealnameStatus != 0 ? false : true;
            Model.IsRealNameAuditStatus = models.Member.Current.RealnameStatus == 0 ? false : true;
            Debug.Log(models.Member.Current.RealnameStatus + "");
            // Only status 1 selects the verified text; any other nonzero value, such as the 2 set
            // after submission, selects the pending-review text.
            Model.IsRealNameAuditStatusText = models.Member.Current.RealnameStatus == 1 && models.Member.Current.RealnameStatus != 0
                ? "您已通过实名认证。"
                : $"您已提交实名信息，待系统审核。";
        }

        private void OnClickedRealName(object sender, EventArgs e)
        {
            // The checks run in a fixed order and return on the first failure, so the user sees
            // one alert at a time.
            if (Model.FullName == null || "".Equals(Model.FullName))
            {
                CatSystem.Alert("姓名必填不能为空");
                return;
            }

            if (!PublicTool.IsChineseChar(Model.FullName))
            {
                CatSystem.Alert("姓名必须为汉字");
                return;
            }

            // The length limit is checked only after the Chinese-character check has passed.
            if (Model.FullName.Length > 10)
            {
                CatSystem.Alert($"姓名长度不能超出10位");
                return;
            }

            if (Model.IdCard == null || "".Equals(Model.IdCard))
            {
                CatSystem.Alert("身份证号码必填不能为空");
                return;
            }

            if (!PublicTool.IsChineseID(Model.IdCard))
            {
                CatSystem.Alert("身份证号码格式错误");
                return;
            }

            // WeChat ID is optional: null or empty skips both of its checks.
            if (Model.WxNumber != null && !"".Equals(Model.WxNumber))
            {
                if (Model.WxNumber.Length > 30)
                {
                    CatSystem.Alert("微信号长度不允许超过30位");
                    return;
                }

                if (!PublicTool.IsLetterOrNumber(Model.WxNumber))
                {
                    CatSystem.Alert("微信号只允许字母和数字");
                    return;
                }
            }

            // Other contact is skipped only when null; an empty string still reaches the length
            // and character checks.
            if (Model.OtherContact != null)
            {
                if (Model.OtherContact.Length > 30)
                {
                    CatSystem.Alert("其他联系方式长度不允许超过30位");
                    return;
                }

                if (!PublicTool.IsLetterOrNumber(Model.OtherContact))
                {
                    CatSystem.Alert("其他联系方式只允许字母和数字");
                    return;
                }
            }
            
            CatSystem.ExecuteTask(() =>
            {
                var verifiedMember = new VerifiedMember();
                verifiedMember.requestId = CatNet.NewNextRequestId;
                verifiedMember.verifiedName = Model.FullName;
                verifiedMember.identityNumber = Model.IdCard;
                verifiedMember.wechatAccount = Model.WxNumber;
                verifiedMember.otherContact = Model.OtherContact;

                // Success, failure and timeout each show their alert through CatSystem.DoUi.
                MemberManager.CurrentManager.VerifiedMember(verifiedMember, verifiedMemberResult =>
                {
                    if (verifiedMemberResult.successful)
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert("提交成功，待审核");
                            // Setting status 2 makes the OnAppearing call below clear
                            // IsUnRealName, set IsRealNameAuditStatus and choose the pending text.
                            models.Member.Current.RealnameStatus = 2;
                            OnAppearing();
                        });
                    }
                    else
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert("提交失败");
                        });
                    }
                }, new TimeOut(CatNet.DefaultTimeOut, () =>
                {
                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert("提交实名信息超时，网络异常");
                    });
                }));
            });
        }
    }
}
