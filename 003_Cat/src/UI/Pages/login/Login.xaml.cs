/*
 * Drives the combined login/register screen: the constructor wires tab-style gestures, shows the
 * login form and immediately asks the server for the newest app version. If the server's version
 * matches the local one, stored credentials trigger an automatic login; otherwise an update page
 * is filled in and pushed. Validation writes per-field error messages into the LoginModel bound to
 * the page, and network work runs through CatSystem.ExecuteTask with replies and timeouts coming
 * back as callbacks, where alerts and navigation are marshalled through CatSystem.DoUi. A
 * successful login stores the credentials and member info on models.Member.Current and sets the
 * button text to the success string, which OnJumpHomePage checks before switching to the home
 * page.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using _protocol.app.edition;
using _protocol.app.member;
using _protocol.app.verify;
using Cat.Lib;
using Cat.Lib.task;
using Cat.UI.models.manager;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Debug = Cat.Lib.Debug;

namespace Cat.UI.Pages.login
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class Login : ContentPage
   {
      private static Login _staticCurrent;

      /// <summary>
      /// Creates a page lazily on first access; because the constructor also assigns
      /// _staticCurrent, the most recently constructed Login instance is the one returned here.
      /// </summary>
      public static Login CurrentPage
      {
         get { return _staticCurrent ?? (_staticCurrent = new Login()); }
      }

      private readonly ITaskQueue _taskQueue = CatSystem.NewTaskQueue( );
      private LoginModel _model;
      private Action _stopCountDown;
      
      public Login( )
      {
         _staticCurrent = this;
         InitializeComponent( );
         // The login/register switching and the Register link reuse the same two tap handlers, so
         // the tab buttons' highlight and the two panels' visibility stay in step however the user
         // switches.
         NavigationPage.SetHasNavigationBar( this, false );

         var gestureRecognizerBtnLogin = new TapGestureRecognizer( );
         gestureRecognizerBtnLogin.Tapped += ( s, e ) =>
         {
            BtnLogin.TextColor = Color.FromHex( "#6391A0" );
            BtnLogin.FontAttributes = FontAttributes.Bold;

            BtnRegister.TextColor = Color.Gray;
            BtnRegister.FontAttributes = FontAttributes.None;
            LoginPage.IsVisible = true;
            RegisterPage.IsVisible = false;
         };
         BtnLogin.GestureRecognizers.Add( gestureRecognizerBtnLogin );

         var gestureRecognizerBtnRegister = new TapGestureRecognizer( );
         gestureRecognizerBtnRegister.Tapped += ( s, e ) =>
         {
            BtnRegister.TextColor = Color.FromHex( "#6391A0" );
            BtnRegister.FontAttributes = FontAttributes.Bold;

            BtnLogin.TextColor = Color.Gray;
            BtnLogin.FontAttributes = FontAttributes.None;
            RegisterPage.IsVisible = true;
            LoginPage.IsVisible = false;
         };
         BtnRegister.GestureRecognizers.Add( gestureRecognizerBtnRegister );


         // RegisterBtn shares the register tab's recognizer, so tapping it behaves exactly like
         // tapping the register tab.
         RegisterBtn.GestureRecognizers.Add( gestureRecognizerBtnRegister );


         var gestureRecognizerForgetPasswordBtn = new TapGestureRecognizer( );
         gestureRecognizerForgetPasswordBtn.Tapped += ( s, e ) =>
         {
            App.CurrentApp.NavPage.PushAsync( RetrievePassword.CurrentPage );
         };
         ForgetPasswordBtn.GestureRecognizers.Add( gestureRecognizerForgetPasswordBtn );


         var gestureRecognizerUserAgreement = new TapGestureRecognizer( );
         gestureRecognizerUserAgreement.Tapped += async ( s, e ) =>
         {
            await App.CurrentApp.NavPage.PushAsync( UserAgreement.CurrentPage );
         };
         txt_user_protocol.GestureRecognizers.Add( gestureRecognizerUserAgreement );
         // GetNewestVersion runs here, so every construction of the page sends a version check and
         // may start an automatic login.
         InitConponent( );
         GetNewestVersion( );
      }


      /// <summary>
      /// Casts BindingContext to LoginModel on first access and caches it; a BindingContext of
      /// another type throws here, and a null one is not cached, so the cast is retried on the next
      /// access.
      /// </summary>
      public LoginModel Model
      {
         get { return _model ?? (_model = (LoginModel) BindingContext); }
      }


      /// <summary>
      /// Logs in with the credentials kept on models.Member.Current, which either a previous
      /// successful login or a successful registration stored there; if either value is null or
      /// only whitespace nothing happens.
      /// </summary>
      private void AutoLogin( )
      {
         Model.Account = models.Member.Current.AutoPhoneNum;
         Model.Password = models.Member.Current.AutoPassword;
         if ( Model.Account != null && !"".Equals( Model.Account.Trim( ) ) && Model.Password != null && !"".Equals( Model.Password.Trim( ) ) )
         {
            // Animates the button text while the request runs: time 9 gives three dots, 8 gives
            // two, 7 gives one, and the pattern repeats; the returned action is kept so
            // StopAutoLoginCountDown can end it.
            _stopCountDown = CatSystem.CountDownSecond( 10, ( time ) =>
            {
               Model.BtnLoginText = "登录中" + ( time % 3 == 0 ? "..." : ( time % 3 == 1 ? ".." : ( time % 3 == 2 ? "." : "" ) ) );
            } );
            OnClickBtnLogin( null, null );
         }
      }

      /// <summary>
      /// Only acts while an animation is running, and clears the stored action so a second call is
      /// a no-op instead of resetting the text again.
      /// </summary>
      private void StopAutoLoginCountDown( )
      {
         if ( _stopCountDown != null )
         {
            _stopCountDown( );
            _stopCountDown = null;
            Model.BtnLoginText = "登录";
         }
      }


      /// <summary>
      /// Compares the server's edition code with the local version: an exact match goes on to
      /// AutoLogin, any difference pushes the update page instead, so no automatic login happens
      /// when an update is offered.
      /// </summary>
      public void GetNewestVersion( )
      {
         var newestData = new NewestData
         {
            requestId = CatNet.NewNextRequestId
         };

         ServiceManager.CurrentManager.NewestData( newestData, delegate( NewestDataResult newestDataResult )
         {
            Debug.Log( "=========================>" + newestDataResult );
            Model.NewestDataResult = newestDataResult;
            if ( newestDataResult.edition.editionCode.Equals( models.Member.Current.Version ) )
            {
               AutoLogin( );

               return;
            }
            
            ToUpdate.CurrentPage.Model.Url = newestDataResult.edition.downloadUrl;
            // Both version strings need at least two dot-separated parts; only the first two are
            // compared to choose how severe the update is.
            var split = newestDataResult.edition.editionCode.Split( '.' );
            var split1 = models.Member.Current.Version.Split( '.' );
            // A changed first or second part means a forced update, for example server 3.0.0
            // against local 2.3.1; a change only after that, such as 2.3.5 against 2.3.1, falls to
            // the else branch and lets the user close the page.
            if ( !split[0].Equals( split1[0] ) || !split[1].Equals( split1[1] ) )
            {
               ToUpdate.CurrentPage.Model.Title = "版本过期";
               ToUpdate.CurrentPage.Model.TitleColor = "#e13863";
               ToUpdate.CurrentPage.Model.ContentOne = "该版本过于老旧，将不再提供维护";
               ToUpdate.CurrentPage.Model.ContentTwo = "请即下载最新版本";
               ToUpdate.CurrentPage.Model.ButtomColor = "#e13863";
               ToUpdate.CurrentPage.Model.LogImgUrl = "to_update_red.jpg";
               // IsClose false leaves the user no way to dismiss the update page for the outdated
               // version.
               ToUpdate.CurrentPage.Model.IsClose = false;
            }
            else
            {
               ToUpdate.CurrentPage.Model.Title = "发现新版本";
               ToUpdate.CurrentPage.Model.TitleColor = "#4ea9a4";
               ToUpdate.CurrentPage.Model.ContentOne = "系统发现新版本,版本号:" + newestDataResult.edition.editionCode;
               ToUpdate.CurrentPage.Model.ContentTwo = "推荐你立即更新,获取最新的支持";
               ToUpdate.CurrentPage.Model.ButtomColor = "#4ea9a4";
               ToUpdate.CurrentPage.Model.LogImgUrl = "to_update_green.jpg";
               ToUpdate.CurrentPage.Model.IsClose = true;
            }

            CatSystem.DoUi( delegate
            {
               App.CurrentApp.NavPage.PushAsync( ToUpdate.CurrentPage );
            } );
         }, new TimeOut( CatNet.DefaultTimeOut, delegate
         {
            CatSystem.DoUi( delegate
            {
               CatSystem.Alert( "检测版本超时，网络异常" );
            } );
         } ) );
      }


      /// <summary>
      /// Resets the button text each time the page appears, so a leftover success text does not
      /// remain shown when the user returns.
      /// </summary>
      protected override void OnAppearing( )
      {
         Model.BtnLoginText = "登录";
      }

      public void InitConponent( )
      {
         BtnLogin.TextColor = Color.FromHex( "#6391A0" );
         BtnLogin.FontAttributes = FontAttributes.Bold;

         BtnRegister.TextColor = Color.Gray;
         BtnRegister.FontAttributes = FontAttributes.None;
         LoginPage.IsVisible = true;
         RegisterPage.IsVisible = false;
      }
      /// <summary>
      /// Checks the phone number, sends the code request in the background without waiting for a
      /// reply, then starts a 60-second cooldown whatever the send's outcome.
      /// </summary>
      void OnClickSendVerificationCode(object sender, EventArgs e)
      {
         
         if ( Model.PhoneNums == null || "".Equals( Model.PhoneNums ) )
         {
            Model.PhoneNumsErrorMsg = "手机号码不能为空";
            return;
         }

         if ( !PublicTool.IsTelephone( Model.PhoneNums ) )
         {
            Model.PhoneNumsErrorMsg = "手机号码格式错误";
            return;
         }
         CatSystem.ExecuteTask( delegate
         {
            var sendPhoneVerifyNum = new SendPhoneVerifyNum
            {
               phoneNum = Model.PhoneNums, requestId = CatNet.NewNextRequestId
            };
            SendVerificationCodeManager.CurrentManager.SendPhoneVerifyNum( sendPhoneVerifyNum );
         } );


         // Each tick keeps the send button disabled and shows the remaining seconds, for example
         // 45 shows the 45-second label; at 0 the original label returns and the button is enabled
         // again.
         CatSystem.CountDownSecond( 60, ( _60s ) =>
         {
            Model.VerificationIsEnabled = false;
            if ( _60s == 0 )
            {
               Model.VerificationCodeContent = "获取验证码";
               Model.VerificationIsEnabled = true;
               return;
            }
            else
            {
               Model.VerificationCodeContent = _60s.ToString( ) + "秒";
            }
         } );
      }


      /// <summary>
      /// All error fields are cleared first, then checks run in a fixed order and stop at the first
      /// failure, so only one message shows at a time: phone, nickname, password length,
      /// confirmation, agreement, verification code.
      /// </summary>
      void OnClickBtnRegister(object sender, EventArgs e)
      {

         Model.PhoneNumsErrorMsg = "";
         Model.VerificationCodeErrorMsg = "";
         Model.NickNameErrorMsg = "";
         Model.TransactionPasswordErrorMsg = "";
         Model.LoginPasswordErrorMsg = "";
         Model.ConfirmLoginPasswordErrorMsg = "";
         Model.TransactionPasswordErrorMsg = "";
         Model.ConfirmTransactionPasswordErrorMsg = "";
         if ( Model.PhoneNums == null || "".Equals( Model.PhoneNums ) )
         {
            Model.PhoneNumsErrorMsg = "手机号码不能为空";
            return;
         }

         if ( !PublicTool.IsTelephone( Model.PhoneNums ) )
         {
            Model.PhoneNumsErrorMsg = "手机号码格式错误";
            return;
         }

         if ( Model.NickName == null || "".Equals( Model.NickName ) )
         {
            Model.NickNameErrorMsg = "昵称不能为空";
            return;
         }

         // The nickname must be Chinese characters only and at most 10 characters; a 12-character
         // nickname passes this check and fails the length check below.
         if ( !PublicTool.IsChineseChar( Model.NickName ) )
         {
            Model.NickNameErrorMsg = "昵称必须为汉字";
            return;
         }

         if ( Model.NickName.Length > 10 )
         {
            Model.NickNameErrorMsg = "昵称长度不能超出10位";
            return;
         }


         // Length must be between 6 and 16 inclusive; a 5-character password sets only the login
         // password error and stops.
         if ( Model.LoginPassword == null || "".Equals( Model.LoginPassword ) || Model.LoginPassword.Length < 6  ||
              Model.LoginPassword.Length > 16 )
         {
            Model.LoginPasswordErrorMsg = "密码必须6-16位";
            return;
         }

         if ( !Model.LoginPassword.Equals( Model.ConfirmLoginPassword ) )
         {
            Model.ConfirmLoginPasswordErrorMsg = "2次输入密码不一致";
            return;
         }
         
         
         
         // The agreement check raises an alert rather than a field message because there is no
         // error label for it.
         if ( !Model.IsProtocolReading )
         {
            CatSystem.Alert( "请勾选阅读协议" );
            return;
         }

         if ( Model.VerificationCode == null || "".Equals( Model.VerificationCode ) )
         {
            Model.VerificationCodeErrorMsg = "验证码不能为空";
            return;
         }

         if ( !PublicTool.IsNumeric( Model.VerificationCode ) )
         {
            Model.VerificationCodeErrorMsg = "验证码必须为数字";
            return;
         }
         CatSystem.ExecuteTask( delegate
         {
            var registerMemberInfo = new RegisterMemberInfo
            {
                requestId = CatNet.NewNextRequestId,
                phoneNum = Model.PhoneNums,
                verifyCode = Model.VerificationCode,
                nickName = Model.NickName,
                password = Model.LoginPassword,
                transactionPassword = Model.LoginPassword,
            };
            
            // Known server failure texts are mapped onto the matching field after clearing every
            // error, so only that field shows a message; unrecognised failures are shown as an
            // alert with the server's text.
            MemberManager.CurrentManager.RegisterMemberInfo( registerMemberInfo, delegate( RegisterMemberInfoResult registerMemberInfoResult, Exception exception )
            {
               if ( exception != null )
               {
                  CatSystem.DoUi( delegate
                  {
                     CatSystem.Alert( "系统异常" );
                  } );
                  return;
               }

               if ( "验证码错误!".Equals( registerMemberInfoResult.failMsg ) )
               {
                  Model.PhoneNumsErrorMsg = "";
                  Model.VerificationCodeErrorMsg = "";
                  Model.NickNameErrorMsg = "";
                  Model.LoginPasswordErrorMsg = "";
                  Model.ConfirmLoginPasswordErrorMsg = "";
                  Model.TransactionPasswordErrorMsg = "";
                  Model.ConfirmTransactionPasswordErrorMsg = "";
                  Model.VerificationCodeErrorMsg = "验证码错误";
                  return;
               }

               if ( "该手机号已被注册".Equals( registerMemberInfoResult.failMsg ) )
               {
                  Model.PhoneNumsErrorMsg = "";
                  Model.VerificationCodeErrorMsg = "";
                  Model.NickNameErrorMsg = "";
                  Model.LoginPasswordErrorMsg = "";
                  Model.ConfirmLoginPasswordErrorMsg = "";
                  Model.TransactionPasswordErrorMsg = "";
                  Model.ConfirmTransactionPasswordErrorMsg = "";
                  Model.PhoneNumsErrorMsg = "该手机号已被注册";
                  return;
               }

               if ( "该昵已存在注册".Equals( registerMemberInfoResult.failMsg ) )
               {
                  Model.PhoneNumsErrorMsg = "";
                  Model.VerificationCodeErrorMsg = "";
                  Model.NickNameErrorMsg = "";
                  Model.LoginPasswordErrorMsg = "";
                  Model.ConfirmLoginPasswordErrorMsg = "";
                  Model.TransactionPasswordErrorMsg = "";
                  Model.ConfirmTransactionPasswordErrorMsg = "";
                  Model.NickNameErrorMsg = "该昵已存在注册";
                  return;
               }

               // A successful registration stores the new phone and password as the automatic
               // credentials, and AutoLogin then reads them back, so registering leads straight
               // into a login.
               if ( registerMemberInfoResult.successful )
               {
                  models.Member.Current.AutoPhoneNum = Model.PhoneNums;
                  models.Member.Current.AutoPassword = Model.LoginPassword;
                  CatSystem.DoUi( delegate
                  {
                     AutoLogin( );
                  } );

                  return;
               }

               CatSystem.DoUi( delegate
               {
                  CatSystem.Alert( registerMemberInfoResult.failMsg );
               } );
            }, new TimeOut( CatNet.DefaultTimeOut, delegate
            {
               CatSystem.DoUi( delegate
               {
                  CatSystem.Alert( "注册会员超时，网络异常" );
               } );
            } ) );
         } );
      }

      /// <summary>
      /// The button starts enabled on each attempt and is disabled again on empty fields and on
      /// each failed reply; a badly formatted account sets its message but leaves the button
      /// enabled.
      /// </summary>
      void OnClickBtnLogin(object sender, EventArgs e)
      {
         Model.BtnLoginIsEnabled = true;
         Model.AccountErrorMsg = "";
         Model.PasswordErrorMsg = "";
         if ( Model.Account == null || "".Equals( Model.Account ) )
         {
            Model.BtnLoginIsEnabled = false;
            Model.AccountErrorMsg = "账户不能为空";
            return;
         }

         if ( !PublicTool.IsTelephone( Model.Account ) )
         {
            Model.AccountErrorMsg = "手机号码格式错误";
            return;
         }

         if ( Model.Password == null || "".Equals( Model.Password ) )
         {
            Model.BtnLoginIsEnabled = false;
            Model.PasswordErrorMsg = "密码不能为空";
            return;
         }

         CatSystem.ExecuteTask( delegate
         {
            var loginMemberInfo = new LoginMemberInfo
            {
               requestId = CatNet.NewNextRequestId,
               phoneNum = Model.Account,
               password = Model.Password
            };
            MemberManager.CurrentManager.LoginMemberInfo( loginMemberInfo, delegate( LoginMemberInfoResult loginMemberInfoResult, Exception exception )
            {
               // Every failure path stops the login animation so the button text returns to its
               // normal label.
               if ( exception != null )
               {
                  Model.BtnLoginIsEnabled = false;
                  Debug.Log( " ----> " + exception.Message );
                  StopAutoLoginCountDown( );
                  CatSystem.DoUi( delegate
                  {
                     CatSystem.Alert( "系统异常" );
                  } );

                  return;
               }

               // The three server messages about a wrong phone, wrong password or unregistered
               // number are collapsed into one generic alert that does not say which part was
               // wrong.
               if ( "手机号码不正确！".Equals( loginMemberInfoResult.failMsg ) || "密码不正确!".Equals( loginMemberInfoResult.failMsg ) || "该号码未注册!".Equals( loginMemberInfoResult.failMsg ) )
               {
                  Model.BtnLoginIsEnabled = false;
                  StopAutoLoginCountDown( );
                  CatSystem.DoUi( delegate
                  {
                     CatSystem.Alert( "手机号码或密码不正确" );
                  } );
                  return;
               }

               if ( loginMemberInfoResult.successful )
               {
                  Debug.Log( "====================登录" + loginMemberInfoResult.memberInfo.markeSetting );
                  // The countdown action is invoked but left set, and the text is then set to the
                  // success value rather than reset by StopAutoLoginCountDown.
                  if ( _stopCountDown != null )
                  {
                     _stopCountDown( );
                  }
                  // The credentials and member info are kept on models.Member.Current, which
                  // AutoLogin reads on later visits; the member info copy also gets the plain
                  // password the user typed.
                  models.Member.Current.AutoPhoneNum = Model.Account;
                  models.Member.Current.AutoPassword = Model.Password;
                  models.Member.Current.AutoMemberInfo = loginMemberInfoResult.memberInfo;
                  models.Member.Current.AutoMemberInfo.password = Model.Password;
                  models.Member.Current.MarkeSetting = loginMemberInfoResult.memberInfo.markeSetting;
                  // This exact text is what OnJumpHomePage tests before navigating to the home
                  // page.
                  Model.BtnLoginText = "登录成功";
                  // Clears both forms and every error message so neither the registration nor the
                  // login form keeps the user's data after success.
                  Model.PhoneNums = "";
                  Model.NickName = "";
                  Model.LoginPassword = "";
                  Model.ConfirmLoginPassword = "";
                  Model.TransactionPassword = "";
                  Model.ConfirmTransactionPassword = "";
                  Model.IsProtocolReading = false;
                  Model.PhoneNumsErrorMsg = "";
                  Model.VerificationCodeErrorMsg = "";
                  Model.NickNameErrorMsg = "";
                  Model.LoginPasswordErrorMsg = "";
                  Model.ConfirmLoginPasswordErrorMsg = "";
                  Model.TransactionPasswordErrorMsg = "";
                  Model.ConfirmTransactionPasswordErrorMsg = "";
                  Model.VerificationCode = "";
                  Model.Account = "";
                  Model.AccountErrorMsg = "";
                  Model.Password = "";
                  Model.PasswordErrorMsg = "";
                  return;
               }
               Model.BtnLoginIsEnabled = false;
               StopAutoLoginCountDown( );
               CatSystem.DoUi( delegate
               {
                  CatSystem.Alert( loginMemberInfoResult.failMsg );
               } );
            }, new TimeOut( CatNet.DefaultTimeOut, delegate
            {
               Model.BtnLoginIsEnabled = false;
               StopAutoLoginCountDown( );
               CatSystem.DoUi( delegate
               {
                  CatSystem.Alert( "登录会员超时，网络异常" );
               } );
            } ) );
         } );
      }

      //正则判断手机号码
      public static bool IsMobilePhone(string input)
      {
         // Accepts exactly 11 digits starting with 1 followed by 3, 4, 5, 7 or 8, for example
         // 13812345678; anything longer or shorter fails because of the anchors.
         var regex = new Regex(@"^1[34578]\d{9}$");
         return regex.IsMatch(input);
      }

      //登录成功
      void OnJumpHomePage(object sender, PropertyChangedEventArgs e)
      {

         if("登录成功".Equals(Model.BtnLoginText))
         {
            Model.BtnLoginText = "登录";
            Debug.Log("登录成功跳转主页");
            // 跳转home
            App.CurrentApp.SetNavPage("home");
         }
      }

    }
}
