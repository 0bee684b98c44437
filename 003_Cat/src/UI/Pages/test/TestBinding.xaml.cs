/*
 * Demo page that links a local model's Title and InputText to ModeTest.Current.Title, one with a
 * two-way call and one with a one-way call. The buttons change the title either through the model
 * or on the shared object, so a maintainer can compare how each link reacts.
 */
using System;
using Cat.Lib;
using Cat.UI.models;
using Cat.UI.models.test;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.test
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestBinding
    {
        public TestBindingModel Model { get; }
        public TestBinding()
        {
            InitializeComponent();
            // Uses "as", so a BindingContext that is not a TestBindingModel leaves Model null;
            // that null is then passed to both binding calls and used by the click handler.
            Model = BindingContext as TestBindingModel;
            CatSystem.BindingTwoWay(Model, nameof(TestBindingModel.Title), ModeTest.Current, nameof(ModeTest.Title));
            // Both properties are tied to the same source property, so a title change that reaches
            // ModeTest.Current can also show up in InputText.
            CatSystem.BindingOneWay(Model, nameof(TestBindingModel.InputText), ModeTest.Current, nameof(ModeTest.Title));
        }
        void OnClickedChangeTitle(object sender, EventArgs e)
        {
            // Whole seconds only: two clicks within the same second build the same string, and the
            // setter's ordinal check drops the second one without a notification.
            Model.Title ="绑定测试"+(CatSystem.CurrentTimeSeconds()).ToString();
        }
        void OnClickedShow(object sender, EventArgs e)
        {
           
        }

        private void Button1_Clicked(object sender, EventArgs e)
        {
        }

        //使用了双向的数据，这里请好不要直接按照事件函数来，
        // 最简单才是最好的
        private void Button_OnClicked(object sender, EventArgs e)
        {
            // Writes the shared object directly instead of the model, leaving any update of the
            // page to the links made in the constructor.
            ModeTest.Current.Title = "绑定测试" + (CatSystem.CurrentTimeSeconds()).ToString();
        }
    }

    public class TestBindingModel : BaseModel
    {
        private string _title = "绑定测试";
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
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
    }
}
