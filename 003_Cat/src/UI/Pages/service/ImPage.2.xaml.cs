/*
 * Holds the bindable state for a customer-service chat page: a title and an observable list of
 * RecordPage entries, one per message. Each entry stores raw fields, and only its display time is
 * derived.
 */
using Cat.Lib;
using Cat.UI.models;
using Xamarin.Forms;

namespace Cat.UI.Pages.service
{
    public class ImPageModel : BaseModel
    {
        private string _Title = "客服";

        public string Title
        {
            get { return _Title; }
            set { SetProperty(ref _Title, value); }
        }

        private System.Collections.ObjectModel.ObservableCollection<RecordPage> _DataRecordList;

        public System.Collections.ObjectModel.ObservableCollection<RecordPage> DataRecordList
        {
            get { return _DataRecordList; }
            set { SetProperty(ref _DataRecordList, value); }
        }
    }

    public class RecordPage
    {
        public int Id { get; set; }

        public string Msg { get; set; }

        public long Time { get; set; }

        /// <summary>
        /// Defaults to true, so a new record shows its time unless a caller clears it.
        /// </summary>
        public bool IsTime { get; set; } = true;

        /// <summary>
        /// Formats Time after conversion by UnixTimeStampToDate, to the minute in year-month-day
        /// hours:minutes form.
        /// </summary>
        public string TimeStr => $"{Lib.CatSystem.UnixTimeStampToDate(Time):yyyy-MM-dd HH:mm}";

        public bool IsSelf { get; set; }

        /// <summary>
        /// Set separately from IsSelf; nothing here keeps the two opposite.
        /// </summary>
        public bool IsNotSelf { get; set; }

        public bool IsSystem { get; set; }

        public string LiveChatName { get; set; }
    }
}
