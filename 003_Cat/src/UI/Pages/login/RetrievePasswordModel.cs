/*
 * Holds the bindable state for a password-retrieval page: the page title, the text and enabled
 * flag of the verification-code control, and four strings the user types. Every setter follows one
 * pattern: an unchanged value returns early, while a new value is stored first and then announced
 * through the base class's OnPropertyChanged under the property's own name. The class carries
 * state only.
 */
using System;

namespace Cat.UI.Pages.login
{
    public class RetrievePasswordModel : models.BaseModel
    {
        private string _Title = "找回密码";

        public string Title
        {
            set
            {
                // Ordinal comparison treats "A" and "a" as different, and null equal to null, so
                // only a real change reaches listeners.
                if (String.Equals(_Title, value, StringComparison.Ordinal))
                {
                    return;
                }

                // Storing before notifying means a handler that reads Title during the event sees
                // the new value.
                _Title = value;
                OnPropertyChanged(nameof(Title));
            }
            get => _Title;
        }


        /// <summary>
        /// Starts with its default label; a new value only notifies if it differs ordinally.
        /// </summary>
        private string _VerificationCodeContent = "获取验证码";
        public string VerificationCodeContent
        {
            set
            {
                if (String.Equals(_VerificationCodeContent, value, StringComparison.Ordinal))
                {
                    return;
                }

                _VerificationCodeContent = value;
                OnPropertyChanged(nameof(VerificationCodeContent));
            }
            get => _VerificationCodeContent;
        }

        /// <summary>
        /// Starts true; the equality check means a notification fires only when the flag actually
        /// flips.
        /// </summary>
        private bool _VerificationIsEnabled = true;
        public bool VerificationIsEnabled
        {
            set
            {
                if (_VerificationIsEnabled == value)
                {
                    return;
                }

                _VerificationIsEnabled = value;
                OnPropertyChanged(nameof(VerificationIsEnabled));
            }
            get => _VerificationIsEnabled;
        }

        //手机号
        private string _PhoneNum;
        /// <summary>
        /// Starts null, so the first non-null value always notifies, since String.Equals(null, "x")
        /// is false.
        /// </summary>
        public string PhoneNum
        {
            set
            {
                if (String.Equals(_PhoneNum, value, StringComparison.Ordinal))
                {
                    return;
                }

                _PhoneNum = value;
                OnPropertyChanged(nameof(PhoneNum));
            }
            get => _PhoneNum;
        }

        //验证码
        private string _VerificationCode;
        public string VerificationCode
        {
            set
            {
                if (String.Equals(_VerificationCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                _VerificationCode = value;
                OnPropertyChanged(nameof(VerificationCode));
            }
            get => _VerificationCode;
        }

        //新密码
        private string _NewPassword;
        public string NewPassword
        {
            set
            {
                if (String.Equals(_NewPassword, value, StringComparison.Ordinal))
                {
                    return;
                }

                _NewPassword = value;
                OnPropertyChanged(nameof(NewPassword));
            }
            get => _NewPassword;
        }

        //确认新密码
        private string _ConfirmNewPassword;
        /// <summary>
        /// nameof ties the notification key to the property name, so renaming the property keeps
        /// them in step.
        /// </summary>
        public string ConfirmNewPassword
        {
            set
            {
                if (String.Equals(_ConfirmNewPassword, value, StringComparison.Ordinal))
                {
                    return;
                }

                _ConfirmNewPassword = value;
                OnPropertyChanged(nameof(ConfirmNewPassword));
            }
            get => _ConfirmNewPassword;
        }
    }
}
