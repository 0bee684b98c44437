/*
 * Shows a page whose model text is linked to the current user's email, with buttons that change
 * either side so the link can be watched. The constructor registers the page as the shared
 * instance, builds the XAML, seeds the model from the user and then links the two properties. The
 * handlers either write to the model, write to the user, or pop an alert that prints the entry
 * text, the model text and the email side by side.
 */
using System;
using Cat.Lib;
using Cat.UI.models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.test
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowBinding : ContentPage
    {

        private static ShowBinding _staticCurrent;
        /// <summary>
        /// Lazily creates a page only if none exists yet; since every constructor overwrites the
        /// field, the most recently constructed page is the one returned.
        /// </summary>
        public static ShowBinding CurrentPage => _staticCurrent ??= new ShowBinding();
        
        private ShowBindingModel _model;
        /// <summary>
        /// Cached on first read, so it must not be read before InitializeComponent has set
        /// BindingContext; a null context leaves the cache empty and is read again next time.
        /// </summary>
        public ShowBindingModel Model => _model ??= (ShowBindingModel) BindingContext;
        
        public ShowBinding()
        {
            // Assigned before InitializeComponent, so CurrentPage already returns this instance
            // while the XAML is still being built.
            _staticCurrent = this;
            InitializeComponent();
            // Copies the email into the model before the link is made, so both sides start with
            // the same value.
            Model.InputText = User.Current.Email;
            CatSystem.BindingTwoWay(Model, nameof(ShowBindingModel.InputText), User.Current, nameof(User.Email));
        }

        private void OnClickedShow(object sender, EventArgs e)
        {
            CatSystem.Alert(Input1.Text + "--->" + Model.InputText+"--->"+User.Current.Email);
        }

        private void OnClickedChangeInputText(object sender, EventArgs e)
        {
            Model.InputText = (CatSystem.CurrentTimeMillis()).ToString();
        }

        private void OnClickedCountDown(object sender, EventArgs e)
        {
            CatSystem.CountDownSecond(10, l => { Model.InputText=l.ToString();});
        }

        private void OnClickedEmail(object sender, EventArgs e)
        {
            // The millisecond suffix makes each click produce a new string, so the equality check
            // in the model setter never drops it as a repeat.
            User.Current.Email = "tester@mail.example"+CatSystem.CurrentTimeMillis().ToString();
        }
    }

    public class ShowBindingModel : BaseModel
    {
        #region 需要绑定的属性或函数

        private string _title = "绑定最终演示";
        public string Title
        {
            get => _title;
            set
            {
                // An ordinal comparison is case-sensitive: "A" and "a" count as different and
                // still raise a change notification, while an identical value returns with none.
                if (string.Equals(_title, value, StringComparison.Ordinal)) return;
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        private string _inputText;
        public string InputText
        {
            get => _inputText;
            set
            {
                if (string.Equals(_inputText, value, StringComparison.Ordinal)) return;
                _inputText = value;
                OnPropertyChanged(nameof(InputText));
            }
        }
        
        #endregion
    }    
}
