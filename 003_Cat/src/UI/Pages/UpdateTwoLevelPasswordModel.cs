/*
 * View model for a page that updates the two-level password. It holds the page title, the
 * verification-code text and enabled state, the entered code, and the new password with its
 * confirmation. Every setter returns early when the new value equals the stored one. Otherwise it
 * stores the value and calls OnPropertyChanged with the property's name, so assigning an equal
 * value raises no notification.
 */
using Cat.UI.models;
using System;

namespace Cat.UI.Pages
{
    public class UpdateTwoLevelPasswordModel : BaseModel
    {
        private string _title = "修改交易密码";
        public string Title
        {
            get => _title;
            set
            {
                // The comparison is ordinal, so values that differ only in case still count as a
                // change, and two nulls count as equal.
                if (String.Equals(_title, value, StringComparison.Ordinal))
                {
                    return;
                }

                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        private string _verificationCodeContent = "获取验证码";
        public string VerificationCodeContent
        {
            get => _verificationCodeContent;
            set
            {
                if (String.Equals(_verificationCodeContent, value, StringComparison.Ordinal))
                {
                    return;
                }

                _verificationCodeContent = value;
                OnPropertyChanged(nameof(VerificationCodeContent));
            }
        }
        
        /// <summary>
        /// Starts as true; being a bool, it is compared with == rather than String.Equals.
        /// </summary>
        private Boolean _verificationIsEnabled = true;
        public Boolean VerificationIsEnabled
        {
            get => _verificationIsEnabled;
            set
            {
                if (_verificationIsEnabled == value)
                {
                    return;
                }

                _verificationIsEnabled = value;
                OnPropertyChanged(nameof(VerificationIsEnabled));
            }
        }

        /// <summary>
        /// Null until it is first set, so assigning null at that point raises no notification.
        /// </summary>
        private String _verificationCode;
        public String VerificationCode
        {
            get => _verificationCode;
            set
            {
                if (String.Equals(_verificationCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                _verificationCode = value;
                OnPropertyChanged(nameof(VerificationCode));
            }
        }

        /// <summary>
        /// The new password and ConfirmNewTwoLevelPaaaword are stored separately, and nothing in
        /// this class compares them.
        /// </summary>
        private String _newTwoLevelPaaaword;
        public String NewTwoLevelPaaaword
        {
            get => _newTwoLevelPaaaword;
            set
            {
                if (String.Equals(_newTwoLevelPaaaword, value, StringComparison.Ordinal))
                {
                    return;
                }

                _newTwoLevelPaaaword = value;
                OnPropertyChanged(nameof(NewTwoLevelPaaaword));
            }
        }

        private String _confirmNewTwoLevelPaaaword;
        public String ConfirmNewTwoLevelPaaaword
        {
            get => _confirmNewTwoLevelPaaaword;
            set
            {
                if (String.Equals(_confirmNewTwoLevelPaaaword, value, StringComparison.Ordinal))
                {
                    return;
                }

                _confirmNewTwoLevelPaaaword = value;
                OnPropertyChanged(nameof(ConfirmNewTwoLevelPaaaword));
            }
        }
    }
}
