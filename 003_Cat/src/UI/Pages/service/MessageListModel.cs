/*
 * Holds the bindable state for a message list view: a title, a load-more label and a collection of
 * MessagePageItem entries. Each setter compares the new value with the stored one and calls
 * OnPropertyChanged only when they differ, so assigning an equal value raises no notification.
 */
using System;
using System.Collections.ObjectModel;

using Cat.UI.models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.service
{
    public class MessageListModel : BaseModel
    {
        public String Title
        {
            get => _title;
            set
            {
                // Ordinal comparison, so a change in letter case alone counts as a change.
                if (!String.Equals(_title, value, StringComparison.Ordinal))
                {
                    _title = value;
                    OnPropertyChanged(nameof(Title));
                }
            }
        }
        private String _title = "消息列表";

        public String LoadMoreText
        {
            get => _loadMoreText;
            set
            {
                if (!String.Equals(_loadMoreText, value, StringComparison.Ordinal))
                {
                    _loadMoreText = value;
                    OnPropertyChanged(nameof(LoadMoreText));
                }
            }
        }
        private String _loadMoreText = "加载更多";

        public ObservableCollection<MessagePageItem> MessagePageItems
        {
            get => _messagePageItems;
            set
            {
                // The collection is compared by reference, so only assigning a different instance
                // notifies here; adding or removing items is reported by the ObservableCollection
                // itself.
                if(!Object.Equals(_messagePageItems, value))
                {
                    _messagePageItems = value;
                    OnPropertyChanged(nameof(MessagePageItems));
                }
            }
        }

        /// <summary>
        /// Starts empty rather than null, so items can be added before any assignment.
        /// </summary>
        private ObservableCollection<MessagePageItem> _messagePageItems = new ObservableCollection<MessagePageItem>();
    }
}
