/*
 * Shows the user registration agreement. The model starts with a default heading, agreement title
 * and placeholder text. Each time the page appears, it hands its model to
 * MemberManager.GetUserAgreementInfo inside CatSystem.ExecuteTask, and it raises an alert only
 * when that call reports failure. The page keeps one shared instance, the same way the picture
 * page does.
 */
using System;
using Cat.UI.models.manager;
using Cat.Lib;
using Cat.UI.models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.login
{
    public class UserAgreementModel : BaseModel
    {

        private string _title = "用户注册协议";
        public string Title
        {
            get => _title;
            set
            {
                if (!string.Equals(_title, value, StringComparison.Ordinal))
                {
                    _title = value;
                    OnPropertyChanged();
                }
            }
        }

        private string _agreementTitle = "《宠猫社区用户协议》";
        public string AgreementTitle
        {
            get => _agreementTitle;
            set
            {
                if (!string.Equals(_agreementTitle, value, StringComparison.Ordinal))
                {
                    _agreementTitle = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// This filler text is what the page shows for as long as nothing has replaced
        /// AgreementContent.
        /// </summary>
        private string _agreementContent = "宠猫社区宠猫社区宠猫社区宠猫社区宠猫社区宠猫社区宠猫社区宠猫社区宠猫社区宠猫社区宠猫社区";
        public string AgreementContent
        {
            get => _agreementContent;
            set
            {
                if (!string.Equals(_agreementContent, value, StringComparison.Ordinal))
                {
                    _agreementContent = value;
                    OnPropertyChanged();
                }
            }
        }

    }

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserAgreement
    {
        private static UserAgreement _staticCurrent;
        public static UserAgreement CurrentPage => _staticCurrent ?? (_staticCurrent = new UserAgreement());

        private UserAgreementModel _model;
        public UserAgreementModel Model
        {
            // The model is cast from BindingContext on first use and then cached, so later
            // appearances reuse the same instance.
            get => _model ?? (_model = (UserAgreementModel)BindingContext);
        }

        public UserAgreement()
        {
            _staticCurrent = this;
            InitializeComponent();
        }


        /// <summary>
        /// This runs on every appearance, not just the first, so the agreement info is requested
        /// again each time the page is shown.
        /// </summary>
        protected override void OnAppearing()
        {
            CatSystem.ExecuteTask(() =>
            {
                // The model itself is passed in, so any values the manager sets on it reach the
                // view through the model's change notifications.
                MemberManager.CurrentManager.GetUserAgreementInfo(Model, (successful, msg) =>
                {
                    // A successful call shows nothing here. Only a failure message reaches the
                    // user, and the alert goes through DoUi rather than being called straight from
                    // the callback.
                    if(!successful)
                    {
                        CatSystem.DoUi(() => CatSystem.Alert(msg));
                    }
                });
            });
        }


    }
}
