/*
 * Holds the state of a login and registration page as bindable properties: the typed input, one
 * error message per field, the labels and enabled flags of the login and verification-code
 * buttons, and the newest version data. Each property is a private field plus a setter that stores
 * the new value and passes the property's name to the inherited OnPropertyChanged, but only when
 * the value differs from the stored one. The class does no validation or requests of its own;
 * other code writes inputs, messages and button states into it, and the page reads them back
 * through the getters.
 */
namespace Cat.UI.Pages.login
{
    using System;

    using Cat.UI.models;

    using _protocol.app.edition;

    /// <summary>
    /// Field initializers at the end of the class set the starting state: an enabled login button,
    /// an enabled verification-code button, empty error messages, null for the registration inputs
    /// and null for the version data.
    /// </summary>
    public class LoginModel : BaseModel
    {
        public string Title
        {
            get => this._title;
            set
            {
                // The ordinal comparison is exact and case-sensitive, so changing "Login" to
                // "login" counts as a change and notifies. The static string.Equals also treats
                // two nulls as equal and treats null and "" as different.
                if (!string.Equals(this._title, value, StringComparison.Ordinal))
                {
                    // The field is written before OnPropertyChanged is called, so a listener that
                    // reads Title during the notification sees the new value; swapping the two
                    // lines would hand it the old one.
                    this._title = value;
                    this.OnPropertyChanged(nameof(this.Title));
                }
            }
        }

        /// <summary>
        /// Starts as null, unlike the error messages, so assigning "" to a new instance still
        /// counts as a change and notifies; readers must handle null until something is set.
        /// </summary>
        public string PhoneNums
        {
            get => this._phoneNums;
            set
            {
                if (!string.Equals(this._phoneNums, value, StringComparison.Ordinal))
                {
                    this._phoneNums = value;
                    this.OnPropertyChanged(nameof(this.PhoneNums));
                }
            }
        }

        public string NickName
        {
            get => this._nickName;
            set
            {
                if (!string.Equals(this._nickName, value, StringComparison.Ordinal))
                {
                    this._nickName = value;
                    this.OnPropertyChanged(nameof(this.NickName));
                }
            }
        }

        /// <summary>
        /// Stored as a plain string, like every other input here; nothing in this class checks
        /// length or content.
        /// </summary>
        public string LoginPassword
        {
            get => this._loginPassword;
            set
            {
                if (!string.Equals(this._loginPassword, value, StringComparison.Ordinal))
                {
                    this._loginPassword = value;
                    this.OnPropertyChanged(nameof(this.LoginPassword));
                }
            }
        }

        /// <summary>
        /// Nothing in this class compares this value with LoginPassword. Any match check, and the
        /// message placed in ConfirmLoginPasswordErrorMsg, belongs to the code that sets them.
        /// </summary>
        public string ConfirmLoginPassword
        {
            get => this._confirmLoginPassword;
            set
            {
                if (!string.Equals(this._confirmLoginPassword, value, StringComparison.Ordinal))
                {
                    this._confirmLoginPassword = value;
                    this.OnPropertyChanged(nameof(this.ConfirmLoginPassword));
                }
            }
        }

        public string TransactionPassword
        {
            get => this._transactionPassword;
            set
            {
                if (!string.Equals(this._transactionPassword, value, StringComparison.Ordinal))
                {
                    this._transactionPassword = value;
                    this.OnPropertyChanged(nameof(this.TransactionPassword));
                }
            }
        }

        /// <summary>
        /// Like the login pair, this confirmation is never compared with TransactionPassword here;
        /// the caller decides whether they match and fills ConfirmTransactionPasswordErrorMsg.
        /// </summary>
        public string ConfirmTransactionPassword
        {
            get => this._confirmTransactionPassword;
            set
            {
                if (!string.Equals(this._confirmTransactionPassword, value, StringComparison.Ordinal))
                {
                    this._confirmTransactionPassword = value;
                    this.OnPropertyChanged(nameof(this.ConfirmTransactionPassword));
                }
            }
        }

        /// <summary>
        /// Label of the verification-code button; this class never changes it after its initial
        /// value, so any relabeling comes from outside through this setter.
        /// </summary>
        public string VerificationCodeContent
        {
            get => this._verificationCodeContent;
            set
            {
                if (!string.Equals(this._verificationCodeContent, value, StringComparison.Ordinal))
                {
                    this._verificationCodeContent = value;
                    this.OnPropertyChanged(nameof(this.VerificationCodeContent));
                }
            }
        }

        public bool VerificationIsEnabled
        {
            get => this._verificationIsEnabled;
            set
            {
                // Flags compare with !=, so setting false on a flag that is already false sends no
                // notification.
                if (this._verificationIsEnabled != value)
                {
                    this._verificationIsEnabled = value;
                    this.OnPropertyChanged(nameof(this.VerificationIsEnabled));
                }
            }
        }

        /// <summary>
        /// Starts as "", so clearing it to "" on a new instance sends nothing, while setting null
        /// does notify because null differs from "".
        /// </summary>
        public string VerificationCode
        {
            get => this._verificationCode;
            set
            {
                if (!string.Equals(this._verificationCode, value, StringComparison.Ordinal))
                {
                    this._verificationCode = value;
                    this.OnPropertyChanged(nameof(this.VerificationCode));
                }
            }
        }

        public bool IsProtocolReading
        {
            get => this._isProtocolReading;
            set
            {
                if (this._isProtocolReading != value)
                {
                    this._isProtocolReading = value;
                    this.OnPropertyChanged(nameof(this.IsProtocolReading));
                }
            }
        }

        /// <summary>
        /// Account and Password are separate from PhoneNums and LoginPassword, each with its own
        /// error message property, so the two sets of input do not share state.
        /// </summary>
        public string Account
        {
            get => this._account;
            set
            {
                if (!string.Equals(this._account, value, StringComparison.Ordinal))
                {
                    this._account = value;
                    this.OnPropertyChanged(nameof(this.Account));
                }
            }
        }

        public string Password
        {
            get => this._password;
            set
            {
                if (!string.Equals(this._password, value, StringComparison.Ordinal))
                {
                    this._password = value;
                    this.OnPropertyChanged(nameof(this.Password));
                }
            }
        }

        /// <summary>
        /// Every error message starts as "", so clearing one with "" notifies only if a message was
        /// set before; clearing with null always notifies, even on a fresh instance, because null
        /// and "" differ.
        /// </summary>
        public string PhoneNumsErrorMsg
        {
            get => this._phoneNumsErrorMsg;
            set
            {
                if (!string.Equals(this._phoneNumsErrorMsg, value, StringComparison.Ordinal))
                {
                    this._phoneNumsErrorMsg = value;
                    this.OnPropertyChanged(nameof(this.PhoneNumsErrorMsg));
                }
            }
        }

        public string VerificationCodeErrorMsg
        {
            get => this._verificationCodeErrorMsg;
            set
            {
                if (!string.Equals(this._verificationCodeErrorMsg, value, StringComparison.Ordinal))
                {
                    this._verificationCodeErrorMsg = value;
                    this.OnPropertyChanged(nameof(this.VerificationCodeErrorMsg));
                }
            }
        }

        public string NickNameErrorMsg
        {
            get => this._nickNameErrorMsg;
            set
            {
                if (!string.Equals(this._nickNameErrorMsg, value, StringComparison.Ordinal))
                {
                    this._nickNameErrorMsg = value;
                    this.OnPropertyChanged(nameof(this.NickNameErrorMsg));
                }
            }
        }

        public string LoginPasswordErrorMsg
        {
            get => this._loginPasswordErrorMsg;
            set
            {
                if (!string.Equals(this._loginPasswordErrorMsg, value, StringComparison.Ordinal))
                {
                    this._loginPasswordErrorMsg = value;
                    this.OnPropertyChanged(nameof(this.LoginPasswordErrorMsg));
                }
            }
        }

        public string ConfirmLoginPasswordErrorMsg
        {
            get => this._confirmLoginPasswordErrorMsg;
            set
            {
                if (!string.Equals(this._confirmLoginPasswordErrorMsg, value, StringComparison.Ordinal))
                {
                    this._confirmLoginPasswordErrorMsg = value;
                    this.OnPropertyChanged(nameof(this.ConfirmLoginPasswordErrorMsg));
                }
            }
        }

        public string TransactionPasswordErrorMsg
        {
            get => this._transactionPasswordErrorMsg;
            set
            {
                if (!string.Equals(this._transactionPasswordErrorMsg, value, StringComparison.Ordinal))
                {
                    this._transactionPasswordErrorMsg = value;
                    this.OnPropertyChanged(nameof(this.TransactionPasswordErrorMsg));
                }
            }
        }

        public string ConfirmTransactionPasswordErrorMsg
        {
            get => this._confirmTransactionPasswordErrorMsg;
            set
            {
                if (!string.Equals(this._confirmTransactionPasswordErrorMsg, value, StringComparison.Ordinal))
                {
                    this._confirmTransactionPasswordErrorMsg = value;
                    this.OnPropertyChanged(nameof(this.ConfirmTransactionPasswordErrorMsg));
                }
            }
        }

        public string AccountErrorMsg
        {
            get => this._accountErrorMsg;
            set
            {
                if (!string.Equals(this._accountErrorMsg, value, StringComparison.Ordinal))
                {
                    this._accountErrorMsg = value;
                    this.OnPropertyChanged(nameof(this.AccountErrorMsg));
                }
            }
        }

        public string PasswordErrorMsg
        {
            get => this._passwordErrorMsg;
            set
            {
                if (!string.Equals(this._passwordErrorMsg, value, StringComparison.Ordinal))
                {
                    this._passwordErrorMsg = value;
                    this.OnPropertyChanged(nameof(this.PasswordErrorMsg));
                }
            }
        }

        /// <summary>
        /// Changing the login button's text and its enabled flag takes two assignments and sends
        /// two separate notifications, one per property.
        /// </summary>
        public string BtnLoginText
        {
            get => this._btnLoginText;
            set
            {
                if (!string.Equals(this._btnLoginText, value, StringComparison.Ordinal))
                {
                    this._btnLoginText = value;
                    this.OnPropertyChanged(nameof(this.BtnLoginText));
                }
            }
        }

        /// <summary>
        /// Starts true, so the login button can be used as soon as the page binds; disabling it is
        /// left to the caller.
        /// </summary>
        public bool BtnLoginIsEnabled
        {
            get => this._btnLoginIsEnabled;
            set
            {
                if (this._btnLoginIsEnabled != value)
                {
                    this._btnLoginIsEnabled = value;
                    this.OnPropertyChanged(nameof(this.BtnLoginIsEnabled));
                }
            }
        }

        /// <summary>
        /// Holds the newest version data; it starts as null, so readers must check for null before
        /// using it.
        /// </summary>
        public NewestDataResult NewestDataResult
        {
            get => this._newestDataResult;
            set
            {
                // object.Equals returns true when both sides are null or the same reference, and
                // otherwise uses the first argument's Equals. Unless NewestDataResult overrides
                // Equals, a new object with the same content counts as a change and notifies.
                if (!Equals(this._newestDataResult, value))
                {
                    this._newestDataResult = value;
                    this.OnPropertyChanged(nameof(this.NewestDataResult));
                }
            }
        }

        /// <summary>
        /// Title starts with the same text as _btnLoginText, so the page heading and the button
        /// label match until a caller changes one of them.
        /// </summary>
        private string _title = "登录";

        /// <summary>
        /// The registration inputs from here through _confirmTransactionPassword have no
        /// initializer and start as null.
        /// </summary>
        private string _phoneNums;

        private string _nickName;

        private string _loginPassword;

        private string _confirmLoginPassword;

        private string _transactionPassword;

        private string _confirmTransactionPassword;

        /// <summary>
        /// Default label of the verification-code button; _verificationIsEnabled below starts true,
        /// so the button is usable at once.
        /// </summary>
        private string _verificationCodeContent = "获取验证码";

        private bool _verificationIsEnabled = true;

        private string _verificationCode = "";

        private string _account = "";

        private string _password = "";

        private string _phoneNumsErrorMsg = "";

        private string _verificationCodeErrorMsg = "";

        private string _nickNameErrorMsg = "";

        private string _loginPasswordErrorMsg = "";

        private string _confirmLoginPasswordErrorMsg = "";

        private string _transactionPasswordErrorMsg = "";

        private string _confirmTransactionPasswordErrorMsg = "";

        private string _accountErrorMsg = "";

        private string _passwordErrorMsg = "";

        private string _btnLoginText = "登录";

        private bool _btnLoginIsEnabled = true;

        /// <summary>
        /// Starts false; setting it to true is the first assignment that notifies.
        /// </summary>
        private bool _isProtocolReading = false;

        // 标记最新版本内容
        private NewestDataResult _newestDataResult = null;
    }
}
