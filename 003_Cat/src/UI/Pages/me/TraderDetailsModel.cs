/*
 * Holds the bindable state for a trade-details page: a title, a load-more caption and a list of
 * PageItem records. Each setter calls OnPropertyChanged only when the new value differs from the
 * stored one.
 */
using System;
using System.Collections.ObjectModel;
using Cat.UI.models;

namespace Cat.UI.Pages.me
{
    public class TraderDetailsModel : BaseModel
    {
        public string Title
        {
            get => title;
            set
            {
                // Ordinal comparison counts a value that differs only in letter case as a change,
                // so it raises the notification.
                if (string.Equals(title, value, StringComparison.Ordinal)) return;

                title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        private string title = "交易明细";
        

        private string loadMoreText = "加载更多";
        public string LoadMoreText 
        { 
            get=> loadMoreText;
            set
            {
                if (string.Equals(loadMoreText, value, StringComparison.Ordinal)) return;

                loadMoreText = value;
                OnPropertyChanged(nameof(LoadMoreText));
            }
        }

        private ObservableCollection<PageItem> dataRecordList;
        public ObservableCollection<PageItem> DataRecordList
        {
            get => dataRecordList;
            set
            {
                // Only reference equality is checked, so reassigning the same instance is ignored.
                // Item additions and removals are announced by the collection's own change events.
                if (dataRecordList == value) return;

                dataRecordList = value;
                OnPropertyChanged(nameof(DataRecordList));
            }
        }
    }

    /// <summary>
    /// Plain record whose setters raise no notifications, so editing an item already in the list is
    /// not signalled.
    /// </summary>
    public class PageItem 
    {
        public string traderNumber { get; set; }
        public string variety { get; set; }
        public string traderType { get; set; }
        public string income { get; set; }
        public string rightLabelTop { get; set; }
        public string rightLabelMiddle { get; set; }
        public string traderTime { get; set; }
    }
}
