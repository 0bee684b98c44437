/*
 * Holds three text properties for a page model: a title with a preset default, a nickname and a
 * phone number. Each setter compares the new value with the stored one, returns early if they are
 * equal, and otherwise stores it and calls the base model's OnPropertyChanged with that property's
 * name.
 */
using System;

namespace Cat.UI.Pages
{
    public class MemberPersonalInformationModel: models.BaseModel
    {
        private string title="个人信息";
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                // The comparison is ordinal, so any difference in letter case counts as a change,
                // while two nulls compare equal.
                if (String.Equals(title, value, StringComparison.Ordinal))
                    return;
                title = value;
                OnPropertyChanged(nameof(this.Title));
            }
        }

        /// <summary>
        /// Starts as null until a value is assigned, as does phoneNum.
        /// </summary>
        private string nickName;
        public string NickName
        {
            get
            {
                return nickName;
            }
            set
            {
                if (String.Equals(nickName, value, StringComparison.Ordinal))
                    return;
                nickName = value;
                OnPropertyChanged(nameof(this.NickName));
            }
        }


        private string phoneNum;
        public string PhoneNum
        {
            get
            {
                return phoneNum;
            }
            set
            {
                if (String.Equals(phoneNum, value, StringComparison.Ordinal))
                    return;
                // The field is written before OnPropertyChanged is called, so anything reacting to
                // the call reads the new value.
                phoneNum = value;
                OnPropertyChanged(nameof(this.PhoneNum));
            }
        }





    }
}
