/*
 * Holds the display state for an earnings and withdrawal page as bindable properties: a title and
 * a load-more label with preset text, three amount figures kept as strings, an integer amount, a
 * button-enabled flag and a list of history entries. Each setter returns early when the new value
 * equals the stored one, and otherwise stores it and calls OnPropertyChanged with that property's
 * name, so repeated assignments of the same value cause no notification.
 */
using System;
using System.Collections.ObjectModel;

namespace Cat.UI.Pages.me
{
    public class EarnMoneyModel : models.BaseModel
    {
        private string title = "收益提现";
        private string loadMoreText = "加载更多";

        public string Title
        {
            get { return this.title; }
            set
            {
                // The comparison is ordinal, so values that differ only in case, such as "a" and
                // "A", count as a change. Two nulls compare equal, so assigning null over null is
                // skipped.
                if (String.Equals(this.title, value, StringComparison.Ordinal)) return;
                this.title = value;
                this.OnPropertyChanged(nameof(Title));
            }
        }

        public string LoadMoreText
        {
            get { return this.loadMoreText; }
            set
            {
                if (String.Equals(this.loadMoreText, value, StringComparison.Ordinal)) return;
                this.loadMoreText = value;
                this.OnPropertyChanged(nameof(LoadMoreText));
            }
        }

        /// <summary>
        /// 总收益
        /// </summary>
        private string totalAmount;
        /// <summary>
        /// 已提现
        /// </summary>
        private string hadTixian;
        /// <summary>
        /// 可提现
        /// </summary>
        private string canTixian;
        /// <summary>
        /// 总收益
        /// </summary>
        public string TotalAmount
        {
            get { return this.totalAmount; }
            set
            {
                // The amount is kept as text and never parsed, so "10" and "10.00" count as
                // different and the second assignment still notifies.
                if (String.Equals(this.totalAmount, value, StringComparison.Ordinal)) return;
                this.totalAmount = value;
                this.OnPropertyChanged(nameof(TotalAmount));
            }
        }
        /// <summary>
        /// 已提现
        /// </summary>
        public string HadTixian
        {
            get { return this.hadTixian; }
            set
            {
                if (String.Equals(this.hadTixian, value, StringComparison.Ordinal)) return;
                this.hadTixian = value;
                this.OnPropertyChanged(nameof(HadTixian));
            }
        }

        /// <summary>
        /// 可提现
        /// </summary>
        public string CanTixian
        {
            get { return this.canTixian; }
            set
            {
                if (String.Equals(this.canTixian, value, StringComparison.Ordinal)) return;
                this.canTixian = value;
                this.OnPropertyChanged(nameof(CanTixian));
            }
        }

        /// <summary>
        /// 历史记录列表
        /// </summary>
        private ObservableCollection<TixianHistoryPageItem> tixianHistoryPageItems;
        /// <summary>
        /// 历史记录列表
        /// </summary>
        public ObservableCollection<TixianHistoryPageItem> TixianHistoryPageItems
        {
            get { return this.tixianHistoryPageItems; }
            set
            {
                // Object.Equals compares these collections by reference, so a new collection with
                // identical items still notifies. Edits to the current instance do not pass
                // through this setter and surface only through the collection's own change events.
                if (Object.Equals(this.tixianHistoryPageItems, value)) return;
                this.tixianHistoryPageItems = value;
                this.OnPropertyChanged(nameof(TixianHistoryPageItems));
            }
        }

        /// <summary>
        /// 金额
        /// </summary>
        private int money;
        /// <summary>
        /// 按钮
        /// </summary>
        private bool buttomIsEnabled;
        /// <summary>
        /// 金额
        /// </summary>
        public int Money
        {
            get { return this.money; }
            set
            {
                // Money starts at 0, so assigning 0 before any other value raises nothing.
                if (this.money == value) return;
                this.money = value;
                this.OnPropertyChanged(nameof(Money));
            }
        }

        /// <summary>
        /// 按钮
        /// </summary>
        public bool ButtomIsEnabled
        {
            get { return this.buttomIsEnabled; }
            set
            {
                // The flag starts false, so a first assignment of false is skipped.
                if (this.buttomIsEnabled == value) return;
                this.buttomIsEnabled = value;
                this.OnPropertyChanged(nameof(ButtomIsEnabled));
            }
        }

    }
}
