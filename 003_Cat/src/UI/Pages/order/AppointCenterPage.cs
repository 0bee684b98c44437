/*
 * Holds bindable state for a page: a page-level model with a title, a load-more label and a
 * collection of entry models, each entry carrying six text fields. Every setter compares the new
 * value with the stored one and returns early when they match. Otherwise it stores the value and
 * calls OnPropertyChanged from BaseModel, so bound views refresh only on real changes.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Cat.UI.models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.order
{
    public class AppointCenterModel: BaseModel
    {
        /// <summary>
        /// The default title stays in place until a caller assigns another value.
        /// </summary>
        private string title = @"预约中心";
        private string loadMoreText = @"加载更多";
        private ObservableCollection<Adopt> adopts;

        public string Title
        {
            get => title;
            set
            {
                // The comparison is ordinal, so a value that differs only in letter case still
                // counts as a change and raises a notification.
                if (string.Equals(title, value, StringComparison.Ordinal)) return;
                title = value;
                OnPropertyChanged();
            }
        }

        public string LoadMoreText
        {
            get => loadMoreText;
            set
            {
                if (string.Equals(loadMoreText, value, StringComparison.Ordinal)) return;
                loadMoreText = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<Adopt> Adopts
        {
            get => adopts;
            set
            {
                // ObservableCollection does not override Equals, so this compares references.
                // Assigning a new collection with the same items still notifies. Adding or
                // removing items in place bypasses this setter and is reported by the collection's
                // own change events.
                if (Equals(adopts, value)) return;
                adopts = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// Every field is a plain string, price, money, time and colour included, so whoever fills an
    /// entry must format or convert those values first.
    /// </summary>
    public class Adopt:BaseModel
    {
        private string name;
        private string price;
        private string money;
        private string time;
        private string statusText;
        private string statusColor;

        public string Name
        {
            get => name;
            set
            {
                if (string.Equals(name, value, StringComparison.Ordinal)) return;
                name = value;
                OnPropertyChanged();
            }
        }

        public string Price
        {
            get => price;
            set
            {
                if (string.Equals(price, value, StringComparison.Ordinal)) return;
                price = value;
                OnPropertyChanged();
            }
        }

        public string Money
        {
            get => money;
            set
            {
                if (string.Equals(money, value, StringComparison.Ordinal)) return;
                money = value;
                OnPropertyChanged();
            }
        }

        public string Time
        {
            get => time;
            set
            {
                if (string.Equals(time, value, StringComparison.Ordinal)) return;
                time = value;
                OnPropertyChanged();
            }
        }

        public string StatusText
        {
            get => statusText;
            set
            {
                if (string.Equals(statusText, value, StringComparison.Ordinal)) return;
                statusText = value;
                OnPropertyChanged();
            }
        }

        public string StatusColor
        {
            get => statusColor;
            set
            {
                // Like the other setters, re-assigning the same colour string raises no
                // notification.
                if (string.Equals(statusColor, value, StringComparison.Ordinal)) return;
                statusColor = value;
                OnPropertyChanged();
            }
        }
    }
}
