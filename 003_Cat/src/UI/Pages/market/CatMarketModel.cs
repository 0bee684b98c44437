/*
 * Holds a market page's title and its list of team items, and calls OnPropertyChanged for either
 * property only when it is assigned a different value.
 */
using System;
using Cat.UI.models;
using System.Collections.ObjectModel;

namespace Cat.UI.Pages.market
{
    public class CatMarketModel : BaseModel
    {
        private string _title = "猫猫集市";

        public string Title
        {
            get => _title;
            set
            {
                // Ordinal comparison counts a change in case alone as a change, while assigning
                // identical text raises nothing.
                if (!string.Equals(_title, value, StringComparison.Ordinal))
                {
                    _title = value;
                    OnPropertyChanged(nameof(Title));
                }
            }
        }

        private ObservableCollection<CatMarketTeamPageItem> _dataRecordList;

        public ObservableCollection<CatMarketTeamPageItem> DataRecordList
        {
            get => _dataRecordList;
            set
            {
                // This compares collection references, so assigning a new instance notifies, but
                // adding items to the current one never goes through this setter.
                if (!Equals(_dataRecordList, value))
                {
                    _dataRecordList = value;
                    OnPropertyChanged(nameof(DataRecordList));
                }
            }
        }
    }
}
