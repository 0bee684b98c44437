/*
 * Bindable state for the market page: a title, the list of record rows, a day count and two
 * visibility flags. The not-opened panel starts visible and the market starts hidden, and each
 * setter notifies only when its value actually changes.
 */
namespace Cat.UI.Pages.market
{
    using System.Collections.ObjectModel;
    using Cat.UI.models;

    public class MarketPageModel : BaseModel
    {
        private string title;
        private bool notOpenedIsVisible = true;
        private ObservableCollection<PageRecord> dataRecordList;
        private bool marketIsVisible;
        /// <summary>
        /// Defaults to 0 until set; the setter skips notification when the new count equals the old
        /// one.
        /// </summary>
        private int notOpenedDayNum;

            public string Title
            {
                get => this.title;

                set
                {
                    if (string.Equals(this.title, value,
                        System.StringComparison.Ordinal))
                    {
                        return;
                    }

                    this.title = value;
                    this.OnPropertyChanged(nameof(Title));
                }
            }

        public ObservableCollection<PageRecord> DataRecordList
        {
            get => this.dataRecordList;

            set
            {
                // Equals on an ObservableCollection compares references, so assigning the same
                // instance raises nothing; adds and removes inside the list are reported by the
                // collection's own events, not by this property.
                if (Equals(this.dataRecordList, value))
                {
                    return;
                }

                this.dataRecordList = value;
                this.OnPropertyChanged(nameof(DataRecordList));
            }
        }

            public bool NotOpenedIsVisible
            {
                get => this.notOpenedIsVisible;

                set
                {
                    if (this.notOpenedIsVisible == value)
                    {
                        return;
                    }

                    this.notOpenedIsVisible = value;
                    this.OnPropertyChanged(nameof(NotOpenedIsVisible));
                }
            }

            /// <summary>
            /// Nothing here keeps this flag and NotOpenedIsVisible opposite; each is set and
            /// notified on its own.
            /// </summary>
            public bool MarketIsVisible
            {
                get => this.marketIsVisible;

                set
                {
                    if (this.marketIsVisible == value)
                    {
                        return;
                    }

                    this.marketIsVisible = value;
                    this.OnPropertyChanged(nameof(MarketIsVisible));
                }
            }

            public int NotOpenedDayNum
            {
                get => this.notOpenedDayNum;

                set
                {
                    if (this.notOpenedDayNum == value)
                    {
                        return;
                    }

                    this.notOpenedDayNum = value;
                    this.OnPropertyChanged(nameof(NotOpenedDayNum));
                }
            }
    }
}
