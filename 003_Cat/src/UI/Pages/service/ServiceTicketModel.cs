/*
 * Holds display data for a service ticket page. TicketPageItem carries the plain strings for one
 * ticket, while ServiceTicketModel exposes a title and an image URI whose setters call
 * OnPropertyChanged from BaseModel.
 */
using System;
using Cat.UI.models;

namespace Cat.UI.Pages.service
{
    /// <summary>
    /// Plain property bag with no change notification, so edits made after binding raise no events.
    /// </summary>
    public class TicketPageItem
    {
        public string Title { get; set; }
        public string DateTime { get; set; }
        public string StatusColor { get; set; }
        public string StatusString { get; set; }
        public string Contents { get; set; }
        public string ServiceReply { get; set; }
    }


    public class ServiceTicketModel : BaseModel
    {
        string title = "服务中心--提交工单";
        public String Title
        {
            get
            {
                return title;
            }
            set
            {
                // Ordinal comparison returns early when the value is unchanged, so
                // OnPropertyChanged fires only on a real change.
                if (String.Equals(title, value, StringComparison.Ordinal))
                {
                    return;
                }
                title = value;

                OnPropertyChanged(nameof(Title));
            }
        }

        public ServiceTicketModel()
        {
        }

        private string updateImgUri;
        public string UpdateImgUri
        {
            get
            {
                return updateImgUri;
            }
            set
            {
                // Same guard as Title: an equal string, including null replaced by null, returns
                // without notifying.
                if (String.Equals( updateImgUri, value, StringComparison.Ordinal)) {
                    return;
                }
                updateImgUri = value;
                OnPropertyChanged(nameof(UpdateImgUri));
            }
        }
    }
}
