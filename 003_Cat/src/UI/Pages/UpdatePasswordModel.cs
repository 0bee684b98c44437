/*
 * Holds the editable text for a password-change page: a title and three password fields. Each
 * setter follows one pattern: an ordinal comparison ignores an unchanged value, and otherwise the
 * field is stored and OnPropertyChanged, inherited from BaseModel, is called with the property's
 * name.
 */
using System;

namespace Cat.UI.Pages
{
    public class UpdatePasswordModel : models.BaseModel
    {
        private string title = "修改密码";
        public string Title
        {
            set
            {
                // Ordinal comparison treats a change of letter case alone, such as "abc" to "ABC",
                // as a new value that raises a notification.
                if (string.Equals(this.title, value, StringComparison.Ordinal)) return;
                this.title = value;
                this.OnPropertyChanged(nameof(Title));
            }
            get
            {
                return this.title;
            }
        }

        /// <summary>
        /// Starts as an empty string, so the getter returns "" rather than null until a value is
        /// set.
        /// </summary>
        private string oldPassword = "";
        public string OldPassword
        {
            set
            {
                if (string.Equals(this.oldPassword, value, StringComparison.Ordinal)) return;
                // The field is assigned before notifying, so a handler that reads OldPassword gets
                // the new value.
                this.oldPassword = value;
                this.OnPropertyChanged(nameof(OldPassword));
            }
            get
            {
                return this.oldPassword;
            }
        }

        private string newPassword = "";
        public string NewPassword
        {
            set
            {
                if (string.Equals(this.newPassword, value, StringComparison.Ordinal)) return;
                this.newPassword = value;
                this.OnPropertyChanged(nameof(NewPassword));
            }
            get
            {
                return this.newPassword;
            }
        }

        private string confirmPassword = "";
        public string ConfirmPassword
        {
            set
            {
                if (string.Equals(this.confirmPassword, value, StringComparison.Ordinal)) return;
                this.confirmPassword = value;
                this.OnPropertyChanged(nameof(ConfirmPassword));
            }
            get
            {
                return this.confirmPassword;
            }
        }
    }
}
