/*
 * Bindable view-models for a page that lists cat records: MyCatModel holds a title, a load-more
 * label and a collection of Cat items, and each Cat holds one record's display fields as text.
 * Every setter compares the new value with the stored one, returns early when they match, and
 * otherwise stores it and calls BaseModel's OnPropertyChanged with the property name. Items added
 * to or removed from CatList are reported by ObservableCollection itself, not by these setters.
 */
using System;
using Cat.UI.models;
using System.Collections.ObjectModel;

namespace Cat.UI.Pages.order
{
    public class MyCatModel :BaseModel
    {
        /// <summary>
        /// Default title text, kept until something assigns Title.
        /// </summary>
        string title = "我的宠物猫";
        public string Title
        {
            get { return title; }
            set
            {
                // Ordinal comparison means only an exact character match skips the event. Two
                // nulls also count as equal, while "Abc" to "abc" raises a change.
                if (string.Equals(title, value, StringComparison.Ordinal))
                    return;
                title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Default label for the load-more control; its setter uses the same skip-if-equal rule.
        /// </summary>
        private string loadMoreText = "加载更多";

        public string LoadMoreText
        {
            get { return loadMoreText; }
            set
            {
                if (string.Equals(loadMoreText, value, StringComparison.Ordinal))
                    return;
                loadMoreText = value;
                OnPropertyChanged(nameof(LoadMoreText));
            }
        }

        /// <summary>
        /// Starts null, so CatList returns null until a collection is assigned.
        /// </summary>
        private ObservableCollection<Cat> catList;

        public ObservableCollection<Cat> CatList
        {
            get { return catList; }
            set
            {
                // ObservableCollection does not override Equals, so this is a reference check.
                // Reassigning the same instance raises nothing, but a new collection with
                // identical items does raise CatList.
                if (Equals(catList, value))
                    return;
                catList = value;
                OnPropertyChanged(nameof(CatList));
            }
        }
    }

    /// <summary>
    /// One record in the list; each field raises its own change notification, so a binding on one
    /// property refreshes alone.
    /// </summary>
    public class Cat:BaseModel
    {
        private string orderCode;

        public string OrderCode
        {
            get { return orderCode; }
            set
            {
                if (string.Equals(orderCode, value, StringComparison.Ordinal))
                    return;
                orderCode = value;
                OnPropertyChanged(nameof(OrderCode));
            }
        }

        private string catName;

        public string CatName
        {
            get { return catName; }
            set
            {
                if (string.Equals(catName, value, StringComparison.Ordinal))
                    return;
                catName = value;
                OnPropertyChanged(nameof(CatName));
            }
        }

        private string price;

        public string Price
        {
            get { return price; }
            set
            {
                // Price is kept as text with no parsing, so "12.50" replacing "12.5" counts as a
                // change and raises Price.
                if (string.Equals(price, value, StringComparison.Ordinal))
                    return;
                price = value;
                OnPropertyChanged(nameof(Price));
            }
        }

        private string prospectiveRate;

        public string ProspectiveRate
        {
            get { return prospectiveRate; }
            set
            {
                if (string.Equals(prospectiveRate, value, StringComparison.Ordinal))
                    return;
                prospectiveRate = value;
                OnPropertyChanged(nameof(ProspectiveRate));
            }
        }

        private string prospectiveMoney;

        public string ProspectiveMoney
        {
            get { return prospectiveMoney; }
            set
            {
                if (string.Equals(prospectiveMoney, value, StringComparison.Ordinal))
                    return;
                prospectiveMoney = value;
                OnPropertyChanged(nameof(ProspectiveMoney));
            }
        }

        private string hasBeenMoney;

        public string HasBeenMoney
        {
            get { return hasBeenMoney; }
            set
            {
                // Setting this to null from a value raises the event, because null and a string
                // are not ordinally equal.
                if (string.Equals(hasBeenMoney, value, StringComparison.Ordinal))
                    return;
                hasBeenMoney = value;
                OnPropertyChanged(nameof(HasBeenMoney));
            }
        }

        private string wiaNums;

        public string WiaNums
        {
            get { return wiaNums; }
            set
            {
                if (string.Equals(wiaNums, value, StringComparison.Ordinal))
                    return;
                wiaNums = value;
                OnPropertyChanged(nameof(WiaNums));
            }
        }

        private string orderTime;

        public string OrderTime
        {
            get { return orderTime; }
            set
            {
                if (string.Equals(orderTime, value, StringComparison.Ordinal))
                    return;
                orderTime = value;
                OnPropertyChanged(nameof(OrderTime));
            }
        }

        private string status;

        public string Status
        {
            get { return status; }
            set
            {
                // Any string is accepted as Status; no set of allowed values is enforced here.
                if (string.Equals(status, value, StringComparison.Ordinal))
                    return;
                status = value;
                OnPropertyChanged(nameof(Status));
            }
        }
    }

}
