/*
 * Backs an enlarged-picture page: a bindable model holding a title and an image source, and a page
 * that keeps one shared instance and reads its model from whatever its BindingContext holds.
 */
using Cat.UI.models;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.image
{
    public class PictureEnlargementModel : BaseModel
    {

        private string _title ="";
        public string Title { get => _title; set { if (!string.Equals(_title, value, System.StringComparison.Ordinal)) { _title = value; OnPropertyChanged (); } } }

        private string _source;
        public string Source { get => _source; set { if (!string.Equals(_source, value, System.StringComparison.Ordinal)) { _source = value; OnPropertyChanged (); } } }

    }

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PictureEnlargement
    {

        private static PictureEnlargement _staticCurrent;
        /// <summary>
        /// Gives back the most recently constructed page, or builds one on first access; the
        /// constructor also writes this field, so each new page replaces the shared one.
        /// </summary>
        public static PictureEnlargement CurrentPage => _staticCurrent ?? (_staticCurrent = new PictureEnlargement());

        private PictureEnlargementModel _model;
        public PictureEnlargementModel Model
        {
            // The cast throws if BindingContext holds another type; if it is null, nothing is
            // cached and the next access tries again.
            get => _model ?? (_model = (PictureEnlargementModel)BindingContext);
        }


        public PictureEnlargement()
        {
            _staticCurrent = this;
            InitializeComponent();
        }

    }
}
