/*
 * Defines a details page for one message and a view model holding the message's title, date and
 * contents as strings. The page keeps a shared instance in a static field, and reads its model
 * from BindingContext when first asked.
 */
using Cat.UI.models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.service
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageInfo : ContentPage
    {
        private static MessageInfo _staticCurrent;

        public static MessageInfo CurrentPage
        {
            // Builds a page only if none has been constructed yet; because the constructor also
            // records itself, this returns the most recently built page.
            get { return _staticCurrent ?? (_staticCurrent = new MessageInfo()); }
        }

        private MessageInfoModel _model;

        public MessageInfoModel Model
        {
            // Casts BindingContext on the first non-null read and caches it, so a later
            // BindingContext change is not seen; a null result is not cached and is read again
            // next time.
            get { return _model ?? (_model = (MessageInfoModel) BindingContext); }
        }

        public MessageInfo()
        {
            _staticCurrent = this;
            InitializeComponent();
        }
    }

    public class MessageInfoModel : BaseModel
    {
        private string _Title = "消息详情";

        public string Title
        {
            get { return _Title; }
            set { SetProperty(ref _Title, value); }
        }

        private string _MessageTitle;

        public string MessageTitle
        {
            get { return _MessageTitle; }
            set { SetProperty(ref _MessageTitle, value); }
        }

        private string _MessageDateTime;

        public string MessageDateTime
        {
            get { return _MessageDateTime; }
            set { SetProperty(ref _MessageDateTime, value); }
        }

        private string _MessageContents;

        public string MessageContents
        {
            get { return _MessageContents; }
            set { SetProperty(ref _MessageContents, value); }
        }
    }
}
