/*
 * Holds the state a real-name details page binds to: a title, personal fields, contact fields and
 * audit flags. Every setter passes its value through the inherited SetProperty with a reference to
 * its own backing field, so all writes follow one path.
 */
using Cat.UI.models;
using System.Runtime.CompilerServices;

namespace Cat.UI.Pages.me
{
    public class RealNameModel : BaseModel
    {
        /// <summary>
        /// Title starts with a fixed default, so the page has a heading before anything is
        /// assigned.
        /// </summary>
        private string _title = "实名信息";
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        /// <summary>
        /// The four text fields start as null until set, so bound views must handle null.
        /// </summary>
        private string _fullName;
        public string FullName
        {
            get => _fullName;
            set => SetProperty(ref _fullName, value);
        }

        private string _idCard;
        public string IdCard
        {
            get => _idCard;
            set => SetProperty(ref _idCard, value);
        }

        private string _wxNumber;
        public string WxNumber
        {
            get => _wxNumber;
            set => SetProperty(ref _wxNumber, value);
        }

        private string _otherContact;
        public string OtherContact
        {
            get => _otherContact;
            set => SetProperty(ref _otherContact, value);
        }

        /// <summary>
        /// The two flags are independent. Nothing here keeps them consistent with each other or
        /// with the status text, so callers must set them together.
        /// </summary>
        private bool _isUnRealName;
        public bool IsUnRealName
        {
            get => _isUnRealName;
            set => SetProperty(ref _isUnRealName, value);
        }

        private bool _isRealNameAuditStatus;
        public bool IsRealNameAuditStatus
        {
            get => _isRealNameAuditStatus;
            set => SetProperty(ref _isRealNameAuditStatus, value);
        }

        /// <summary>
        /// Holds display text, not a flag, and changes only when assigned directly.
        /// </summary>
        private string _isRealNameAuditStatusText;
        public string IsRealNameAuditStatusText
        {
            get => _isRealNameAuditStatusText;
            set => SetProperty(ref _isRealNameAuditStatusText, value);
        }
    }
}
