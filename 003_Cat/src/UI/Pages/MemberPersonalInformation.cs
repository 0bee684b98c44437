/*
 * Shows the signed-in member's nickname and phone number, keeps them linked two-way with the
 * current member, opens the password page on tap, and logs out. The constructor registers the page
 * as the shared instance, seeds the model from the member, then binds. Logout sends a LoginOut
 * message, clears stored login info and switches to the login page.
 */
using _protocol.app.member;
using Cat.Lib;
using Cat.UI.models.manager;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MemberPersonalInformation : ContentPage {
        /// <summary>
        /// Created lazily on first access; because the constructor also assigns the field, any
        /// later-built instance replaces it.
        /// </summary>
        public static MemberPersonalInformation CurrentPage => _staticCurrent ?? (_staticCurrent = new MemberPersonalInformation());

        private static MemberPersonalInformation _staticCurrent;

        /// <summary>
        /// Casts BindingContext once and caches it, so a BindingContext set after the first access
        /// is ignored.
        /// </summary>
        public MemberPersonalInformationModel Model => _model ?? (_model = (MemberPersonalInformationModel)BindingContext);
        private MemberPersonalInformationModel _model;

        public MemberPersonalInformation() {
            _staticCurrent = this;

            InitializeComponent ();

            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += async (s, e) => {
                await App.CurrentApp.NavPage.PushAsync(UpdatePassword.CurrentPage);
            };
            UpdatePasswordClick.GestureRecognizers.Add(tapGestureRecognizer);

            Model.NickName = models.Member.Current.NickName;
            Model.PhoneNum = models.Member.Current.PhoneNum;

            CatSystem.BindingTwoWay(Model, nameof(Model.NickName), models.Member.Current, nameof(models.Member.Current.NickName));
            CatSystem.BindingTwoWay(Model, nameof(Model.PhoneNum), models.Member.Current, nameof(models.Member.Current.PhoneNum));
        }

        void OnClickedLoginOut(object sender, EventArgs e) {
            CatSystem.ExecuteTask(() => {
                LoginOut message = new LoginOut();
                MemberManager.CurrentManager.LoginOut(message);
                MemberManager.CurrentManager.ClearLoginInfo();
            });
            App.CurrentApp.SetNavPage("login");
        }
    }
}
