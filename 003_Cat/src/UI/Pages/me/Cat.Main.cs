using System;

namespace Cat.UI.Pages.me
{
    /// <summary>
    /// Bindable state for a form: each property setter stores its value and then calls the
    /// inherited OnPropertyChanged with the property's own name, but only when the value actually
    /// changes.
    /// </summary>
    public class BindSuperiorModel : Cat.UI.models.BaseModel
    {
        /// <summary>
        /// Title and ButtomText start with fixed default text; the other strings stay null until
        /// something assigns them.
        /// </summary>
        private string title = "绑定推荐人";
        private string buttomText = "确定";
        /// <summary>
        /// ButtomIsVisible and NoBorderEntryIsVisible start true, while LableIsVisible and
        /// ButtomIsEnabled start false by default.
        /// </summary>
        private bool buttomIsVisible = true;
        private bool lableIsVisible;
        private bool noBorderEntryIsVisible = true;
        private string errorText;
        private string nickName;
        private string phoneNumber;
        private bool buttomIsEnabled;

        public BindSuperiorModel()
        {
        }

        public string Title
        {
            get { return title; }
            set
            {
                // Ordinal comparison is an exact, case-sensitive match, and two nulls count as
                // equal; for example, assigning "A" over "A" returns early with no notification,
                // while "a" over "A" raises one.
                if (string.Equals(title, value, StringComparison.Ordinal))
                {
                    return;
                }
                title = value;
                // Using nameof keeps the raised name matched to the property if it is renamed.
                OnPropertyChanged(nameof(Title));
            }
        }
        public string ButtomText
        {
            get { return buttomText; }
            set
            {
                if (string.Equals(buttomText, value, StringComparison.Ordinal))
                {
                    return;
                }
                buttomText = value;
                OnPropertyChanged(nameof(ButtomText));
            }
        }

        public bool ButtomIsVisible
        {
            get { return buttomIsVisible; }
            set
            {
                // Returning early on an equal value avoids redundant change notifications.
                if (buttomIsVisible == value)
                {
                    return;
                }
                buttomIsVisible = value;
                OnPropertyChanged(nameof(ButtomIsVisible));
            }
        }

        public bool LableIsVisible
        {
            get { return lableIsVisible; }
            set
            {
                if (lableIsVisible == value)
                {
                    return;
                }
                lableIsVisible = value;
                OnPropertyChanged(nameof(LableIsVisible));
            }
        }

        public bool NoBorderEntryIsVisible
        {
            get { return noBorderEntryIsVisible; }
            set
            {
                if (noBorderEntryIsVisible == value)
                {
                    return;
                }
                noBorderEntryIsVisible = value;
                OnPropertyChanged(nameof(NoBorderEntryIsVisible));
            }
        }
        /// <summary>
        /// ErrorText may be null, and assigning null over null raises nothing.
        /// </summary>
        public string ErrorText
        {
            get { return errorText; }
            set
            {
                if (string.Equals(errorText, value, StringComparison.Ordinal))
                {
                    return;
                }
                errorText = value;
                OnPropertyChanged(nameof(ErrorText));
            }
        }
        /// <summary>
        /// NickName and PhoneNumber below follow the same ordinal guard, so whitespace or case
        /// differences count as changes.
        /// </summary>
        public string NickName
        {
            get { return nickName; }
            set
            {
                if (string.Equals(nickName, value, StringComparison.Ordinal))
                {
                    return;
                }
                nickName = value;
                OnPropertyChanged(nameof(NickName));
            }
        }
        public string PhoneNumber
        {
            get { return phoneNumber; }
            set
            {
                if (string.Equals(phoneNumber, value, StringComparison.Ordinal))
                {
                    return;
                }
                phoneNumber = value;
                OnPropertyChanged(nameof(PhoneNumber));
            }
        }
        /// <summary>
        /// ButtomIsEnabled starts false and stays false until it is set true; the model itself
        /// never derives it from NickName or PhoneNumber.
        /// </summary>
        public bool ButtomIsEnabled
        {
            get { return buttomIsEnabled; }
            set
            {
                if (buttomIsEnabled == value)
                {
                    return;
                }
                buttomIsEnabled = value;
                OnPropertyChanged(nameof(ButtomIsEnabled));
            }
        }
    }
}
