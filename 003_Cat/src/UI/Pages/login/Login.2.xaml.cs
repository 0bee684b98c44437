using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System.Data;
using System.Text.RegularExpressions;
#if PIECE_KEPT_OUT
using Cat.Utils;
using Cat.Events;
#endif
using Cat.Native;
#pragma warning disable
namespace Cat.UI.Pages.login
{
#if PIECE_KEPT_OUT
    [XamlCompilation(XamlCompilationOptions.Compile)]
#endif
    public partial class Login : ContentPage
    {
#if PIECE_KEPT_OUT
        /// <summary>
        /// Passed unchanged to both LoginTask and SendCodeTask.
        /// </summary>
        string LoginType;

        public Login()
        {
            InitializeComponent();
            string UIStatus = UIConfigUtils.GetData(UIConfigUtils.ChangeStatus);
            // The default style is applied only when the ChangeStatus setting is empty or
            // whitespace.
            if (string.IsNullOrWhiteSpace(UIStatus))
            {
                Style = (Style)Resources[UIConfigUtils.DefaultStyle];
            }
        }
#endif

        private Label BtnLogin, BtnRegister, txt_user_protocol;
        private Span ForgetPasswordBtn, RegisterBtn;
        private StackLayout LoginPage, RegisterPage;

        private void InitializeComponent()
        {
            Color themeColor = Color.FromHex("#6391A0");
            Color loginFrameBorderColor = Color.FromHex("#D8D8D8");
            Color registerLineColor = Color.FromHex("#EBEBEB");

            Style leftLabelStyle = new Style(typeof(Label));
            leftLabelStyle.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start });
            leftLabelStyle.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
            leftLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            leftLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = "苹方" });
            leftLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#404040") });
            leftLabelStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(30, 0, 0, 0) });

            Style entryStyle = new Style(typeof(Entry));
            entryStyle.Setters.Add(new Setter { Property = Entry.FontSizeProperty, Value = 14d });
            entryStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            entryStyle.Setters.Add(new Setter { Property = Entry.FontFamilyProperty, Value = "苹方" });
            entryStyle.Setters.Add(new Setter { Property = Entry.TextColorProperty, Value = Color.FromHex("#404040") });
            entryStyle.Setters.Add(new Setter { Property = Entry.PlaceholderColorProperty, Value = Color.FromHex("#a0a0a0") });

            Resources = new ResourceDictionary();
            Resources.Add("LeftLabel", leftLabelStyle);
            Resources.Add("entryStyle", entryStyle);

            BackgroundColor = Color.White;
            this.SetBinding(Page.TitleProperty, "Title");
            BindingContext = new LoginModel();

            Frame CreateInputFrame(Color borderColor, float cornerRadius, double rowHeight, double leftWidth, StackLayout leftLayout, View input)
            {
                var grid = new Grid
                {
                    Padding = new Thickness(0),
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    RowDefinitions = { new RowDefinition { Height = rowHeight } },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = leftWidth },
                        new ColumnDefinition { Width = GridLength.Star }
                    }
                };
                grid.Children.Add(leftLayout, 0, 0);
                grid.Children.Add(new StackLayout
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Padding = new Thickness(0, 0, 20, 0),
                    Children = { input }
                }, 1, 0);
                return new Frame
                {
                    Padding = new Thickness(0),
                    BorderColor = borderColor,
                    CornerRadius = cornerRadius,
                    HasShadow = false,
                    Content = grid
                };
            }

            StackLayout CreateIconLayout(string source)
            {
                var icon = new Image { Source = source, Scale = 0.5, VerticalOptions = LayoutOptions.Center };
                AbsoluteLayout.SetLayoutBounds(icon, new Rectangle(-35, 3, 34, 36));
                return new StackLayout
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Children = { icon }
                };
            }

            StackLayout CreateCaptionLayout(string text)
            {
                return new StackLayout
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Children = { new Label { Text = text, Style = leftLabelStyle } }
                };
            }

            StackLayout CreateErrorLayout(string path, Thickness padding, double fontSize)
            {
                var errorLabel = new Label { TextColor = Color.Red, FontSize = fontSize };
                errorLabel.SetBinding(Label.TextProperty, path);
                return new StackLayout
                {
                    Padding = padding,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Children = { errorLabel }
                };
            }

            // header
            var headerGrid = new Grid
            {
                Padding = new Thickness(0),
                RowSpacing = 0,
                ColumnSpacing = 0,
                BackgroundColor = Color.FromHex("#FFFFFF"),
                RowDefinitions =
                {
                    new RowDefinition { Height = 250 },
                    new RowDefinition { Height = GridLength.Star }
                },
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } }
            };
            headerGrid.Children.Add(new StackLayout
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children = { new Image { Source = "bg_maoM.png", Aspect = Aspect.Fill, HeightRequest = 250 } }
            }, 0, 0);
            headerGrid.Children.Add(new StackLayout
            {
                Padding = new Thickness(0, -240, 0, 0),
                Children = { new Image { Source = "bg_touxiang1.png" } }
            }, 0, 1);
            headerGrid.Children.Add(new StackLayout
            {
                Padding = new Thickness(0, -240, 0, 0),
                Children = { new Image { Source = "touxiang01.png" } }
            }, 0, 1);
            var headerLayout = new StackLayout { Children = { headerGrid } };

            // tabs
            BtnLogin = new Label
            {
                Text = "登录",
                TextColor = themeColor,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                WidthRequest = 50
            };
            BtnRegister = new Label
            {
                Text = "注册",
                TextColor = themeColor,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                WidthRequest = 50
            };
            var tabLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HeightRequest = 25,
                Padding = new Thickness(5),
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children =
                {
                    new BoxView { WidthRequest = 30 },
                    BtnLogin,
                    new BoxView { WidthRequest = 30 },
                    BtnRegister
                }
            };

            // login
            var loginGrid = new Grid
            {
                Padding = new Thickness(0),
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = 50 },
                    new RowDefinition { Height = 30 },
                    new RowDefinition { Height = 50 },
                    new RowDefinition { Height = 30 },
                    new RowDefinition { Height = 60 },
                    new RowDefinition { Height = GridLength.Star }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            var accountEntry = new NoBorderEntry { Placeholder = "请输入手机号码", Keyboard = Keyboard.Telephone };
            accountEntry.SetBinding(Entry.TextProperty, "Account", BindingMode.TwoWay);
            loginGrid.Children.Add(CreateInputFrame(loginFrameBorderColor, 25f, 50, 70, CreateIconLayout("icon_zhanghao.png"), accountEntry), 0, 2, 0, 1);
            loginGrid.Children.Add(CreateErrorLayout("AccountErrorMsg", new Thickness(0, 3, 10, 0), 15), 0, 2, 1, 2);

            var passwordEntry = new NoBorderEntry { Placeholder = "请输入密码", IsPassword = true };
            passwordEntry.SetBinding(Entry.TextProperty, "Password");
            loginGrid.Children.Add(CreateInputFrame(loginFrameBorderColor, 25f, 50, 70, CreateIconLayout("icon_mima.png"), passwordEntry), 0, 2, 2, 3);
            loginGrid.Children.Add(CreateErrorLayout("PasswordErrorMsg", new Thickness(0, 3, 10, 0), 15), 0, 2, 3, 4);

            var loginButton = new Button { BackgroundColor = themeColor };
            loginButton.Clicked += OnClickBtnLogin;
            loginButton.SetBinding(Button.TextProperty, "BtnLoginText");
            loginButton.PropertyChanged += OnJumpHomePage;
            loginButton.TextColor = Color.White;
            loginButton.BorderRadius = 25;
            loginGrid.Children.Add(new StackLayout
            {
                Padding = new Thickness(60, 0, 60, 0),
                Children = { loginButton }
            }, 0, 2, 4, 5);

            ForgetPasswordBtn = new Span { Text = "忘记密码", TextColor = Color.Red };
            RegisterBtn = new Span { Text = "注册账号" };
            var linksLabel = new Label
            {
                FormattedText = new FormattedString
                {
                    Spans = { ForgetPasswordBtn, new Span { Text = "    |    " }, RegisterBtn }
                }
            };
            loginGrid.Children.Add(new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Children = { linksLabel }
            }, 0, 2, 5, 6);

            LoginPage = new StackLayout
            {
                IsVisible = true,
                Padding = new Thickness(20, 20, 20, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { loginGrid }
            };

            // register
            var registerGrid = new Grid
            {
                Padding = new Thickness(0),
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = 45 },
                    new RowDefinition { Height = 25 },
                    new RowDefinition { Height = 40 },
                    new RowDefinition { Height = 1 },
                    new RowDefinition { Height = 25 },
                    new RowDefinition { Height = 45 },
                    new RowDefinition { Height = 25 },
                    new RowDefinition { Height = 45 },
                    new RowDefinition { Height = 25 },
                    new RowDefinition { Height = 45 },
                    new RowDefinition { Height = 25 },
                    new RowDefinition { Height = 30 },
                    new RowDefinition { Height = 50 },
                    new RowDefinition { Height = 50 }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = 100 }
                }
            };

            var phoneEntry = new NoBorderEntry { Placeholder = "请输入手机号码", Style = entryStyle, Keyboard = Keyboard.Telephone };
            phoneEntry.SetBinding(Entry.TextProperty, "PhoneNums", BindingMode.TwoWay);
            registerGrid.Children.Add(CreateInputFrame(registerLineColor, 22f, 45, 140, CreateCaptionLayout("手机号码"), phoneEntry), 0, 2, 0, 1);
            registerGrid.Children.Add(CreateErrorLayout("PhoneNumsErrorMsg", new Thickness(0, 2, 20, 0), 12), 0, 2, 1, 2);

            var verificationCodeEntry = new NoBorderEntry { Placeholder = "请输入验证码", Style = entryStyle, Margin = new Thickness(25, 0) };
            verificationCodeEntry.SetBinding(Entry.TextProperty, "VerificationCode", BindingMode.TwoWay);
            registerGrid.Children.Add(verificationCodeEntry, 0, 2);

            var sendCodeButton = new Button { BackgroundColor = themeColor };
            sendCodeButton.Clicked += OnClickSendVerificationCode;
            sendCodeButton.SetBinding(Button.TextProperty, "VerificationCodeContent");
            sendCodeButton.TextColor = Color.White;
            sendCodeButton.Padding = new Thickness(0);
            sendCodeButton.BorderRadius = 15;
            sendCodeButton.HeightRequest = 30;
            var sendCodeLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                Children = { sendCodeButton }
            };
            sendCodeLayout.SetBinding(VisualElement.IsEnabledProperty, "VerificationIsEnabled");
            registerGrid.Children.Add(sendCodeLayout, 1, 2);

            registerGrid.Children.Add(new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = registerLineColor,
                Margin = new Thickness(25, 0, 25, 0)
            }, 0, 3);
            registerGrid.Children.Add(CreateErrorLayout("VerificationCodeErrorMsg", new Thickness(0, 2, 120, 0), 12), 0, 2, 4, 5);

            var nickNameEntry = new NoBorderEntry { Placeholder = "请输入昵称", Style = entryStyle };
            nickNameEntry.SetBinding(Entry.TextProperty, "NickName", BindingMode.TwoWay);
            registerGrid.Children.Add(CreateInputFrame(registerLineColor, 22f, 45, 140, CreateCaptionLayout("昵称"), nickNameEntry), 0, 2, 5, 6);
            registerGrid.Children.Add(CreateErrorLayout("NickNameErrorMsg", new Thickness(0, 2, 20, 0), 12), 0, 2, 6, 7);

            var loginPasswordEntry = new NoBorderEntry { Placeholder = "请输入登录密码", Style = entryStyle, Keyboard = Keyboard.Chat, IsPassword = true };
            loginPasswordEntry.SetBinding(Entry.TextProperty, "LoginPassword", BindingMode.TwoWay);
            registerGrid.Children.Add(CreateInputFrame(registerLineColor, 22f, 45, 140, CreateCaptionLayout("登录密码"), loginPasswordEntry), 0, 2, 7, 8);
            registerGrid.Children.Add(CreateErrorLayout("LoginPasswordErrorMsg", new Thickness(0, 2, 20, 0), 12), 0, 2, 8, 9);

            var confirmPasswordEntry = new NoBorderEntry { Placeholder = "请确认登录密码", Style = entryStyle, Keyboard = Keyboard.Chat, IsPassword = true };
            confirmPasswordEntry.SetBinding(Entry.TextProperty, "ConfirmLoginPassword", BindingMode.TwoWay);
            registerGrid.Children.Add(CreateInputFrame(registerLineColor, 22f, 45, 140, CreateCaptionLayout("确认密码"), confirmPasswordEntry), 0, 2, 9, 10);
            registerGrid.Children.Add(CreateErrorLayout("ConfirmLoginPasswordErrorMsg", new Thickness(0, 2, 20, 0), 12), 0, 2, 10, 11);

            var protocolCheckBox = new CheckBox { Color = Color.DarkGray, WidthRequest = 30 };
            protocolCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsProtocolReading", BindingMode.TwoWay);
            txt_user_protocol = new Label
            {
                Text = "《用户协议》",
                TextColor = Color.FromHex("#02B9F8"),
                FontSize = 12,
                Margin = new Thickness(-5, 0),
                VerticalOptions = LayoutOptions.Center
            };
            registerGrid.Children.Add(new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    protocolCheckBox,
                    new Label { Text = "同意", FontSize = 12, VerticalOptions = LayoutOptions.Center },
                    txt_user_protocol
                }
            }, 0, 2, 11, 12);

            var registerButton = new Button { BackgroundColor = themeColor };
            registerButton.Clicked += OnClickBtnRegister;
            registerButton.Text = "注册";
            registerButton.TextColor = Color.White;
            registerButton.BorderRadius = 25;
            registerGrid.Children.Add(new StackLayout
            {
                Margin = new Thickness(40, 10, 40, 0),
                Children = { registerButton }
            }, 0, 2, 12, 13);

            RegisterPage = new StackLayout
            {
                IsVisible = false,
                Padding = new Thickness(20, 20, 20, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { registerGrid }
            };

            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    Children = { headerLayout, tabLayout, LoginPage, RegisterPage }
                }
            };
        }

#if PIECE_KEPT_OUT
        private async void OnClickBtnLogin(object sender, EventArgs e)
        {
            LoginModel model = this.BindingContext as LoginModel;
            // With a blank phone field, account and password come from Username and
            // loginPasswordEntry, otherwise from PhoneNums and Password.
            string account = string.IsNullOrWhiteSpace(PhoneNums.Text) ? Username.Text : PhoneNums.Text;
            string password= string.IsNullOrWhiteSpace(PhoneNums.Text) ?loginPasswordEntry.Text:Password.Text;
            await model.LoginTask(account, password, LoginType);
        }

        /// <summary>
        /// Fires on any button property change, including BtnLoginText updates, and navigates once
        /// MyInfo() is zero or above.
        /// </summary>
        private void OnJumpHomePage(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string myInfoStr = UserHelper.instance.GetMyInfo();

            var myInfo = Cat.UserHelper.instance.MyInfo();

            if (myInfo >=0)
            {
                AppController.instance.GoMainTab();
            }
        }

        private async void OnClickSendVerificationCode(object sender, EventArgs e)
        {
            LoginModel model = this.BindingContext as LoginModel;
            // Blocks repeat sends while a request is in flight or the countdown runs.
            if (doingVerificationCode || model.VerificationIsEnabled == false)
                return;

            string phoneNums = PhoneNums.Text;
            // Eleven digits, starting with 1 and then 3–9.
            Boolean phoneRegRet = Regex.IsMatch(phoneNums, @"^1[3456789]\d{9}$");
            if (!phoneRegRet)
            {
                model.PhoneNumsErrorMsg = "手机号有误";
                await Task.Delay(3000);
                model.PhoneNumsErrorMsg = "";
                return;
            }

            model.PhoneNumsErrorMsg = "";

            doingVerificationCode = true;
            var ret = await model.SendCodeTask(phoneNums, LoginType, vericationType, countryCode);
            // Cleared before the result check, so a failed send can be retried at once.
            doingVerificationCode = false;
            if (ret == false)
                return;

            model.VerificationIsEnabled = false;
            // Setting is in seconds; 60 waits 60000 ms.
            await Task.Delay(UIConfigUtils.GetDataInt(UIConfigUtils.SmsCountDown)*1000);
            model.VerificationIsEnabled = true;

        }

        private async void OnClickBtnRegister(object sender, EventArgs e)
        {
            RegisterModel model = this.BindingContext as RegisterModel;
            await model.RegisterTask();
        }
#endif
    }
}
