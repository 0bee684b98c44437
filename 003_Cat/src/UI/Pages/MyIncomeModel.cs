/*
 * Holds bindable state for an income page that shows a left and a right side, each with its own
 * image, visibility flag, load-more text and item list, plus a title, two agent counts and three
 * profit totals. Every setter compares the new value with the stored one and returns early, so
 * OnPropertyChanged runs only on a real change and always with the property's own name.
 */
using System.Collections.ObjectModel;

namespace Cat.UI.Pages
{
    /// <summary>
    /// OnPropertyChanged is inherited from models.BaseModel. Each property below follows the same
    /// compare, assign, notify pattern.
    /// </summary>
    public class MyIncomeModel: models.BaseModel
    {
        private string title = "团队收益";
        public string Title
        {
            get => title;
            set
            {
                if (title == value)
                    return;
                title = value;
                // nameof(MyIncomeModel.Title) evaluates to the plain string "Title" at compile
                // time, so renaming the property keeps the notification name in step.
                OnPropertyChanged(nameof(MyIncomeModel.Title));
            }
        }

        private string leftImage = "btn_wdtuandui_press.png";
        public string LeftImage
        {
            get => leftImage;
            set
            {
                if (leftImage == value)
                    return;
                leftImage = value;
                OnPropertyChanged(nameof(MyIncomeModel.LeftImage));
            }
        }

        private string rightImage = "btn_wdshouyi.png";
        public string RightImage
        {
            get => rightImage;
            set
            {
                if (rightImage == value)
                    return;
                rightImage = value;
                OnPropertyChanged(nameof(MyIncomeModel.RightImage));
            }
        }
        /// <summary>
        /// The left side starts visible and the right side starts hidden. No setter ties the two
        /// flags together, so a caller switching sides must set both; otherwise both or neither can
        /// be shown.
        /// </summary>
        private bool leftIsVisible = true;
        public bool LeftIsVisible
        {
            get => leftIsVisible;
            set
            {
                if (leftIsVisible == value)
                    return;
                leftIsVisible = value;
                OnPropertyChanged(nameof(MyIncomeModel.LeftIsVisible));
            }
        }
        private bool rightIsVisible;
        public bool RightIsVisible
        {
            get => rightIsVisible;
            set
            {
                if (rightIsVisible == value)
                    return;
                rightIsVisible = value;
                OnPropertyChanged(nameof(MyIncomeModel.RightIsVisible));
            }
        }


        /// <summary>
        /// Both counts start at 0, and the first assignment of 0 raises no notification.
        /// </summary>
        private int oneLevelAgentNum;
        public int OneLevelAgentNum
        {
            get => oneLevelAgentNum;
            set
            {
                if (oneLevelAgentNum == value)
                    return;
                oneLevelAgentNum = value;
                OnPropertyChanged(nameof(MyIncomeModel.OneLevelAgentNum));
            }
        }
        private int twoLevelAgentNum;
        public int TwoLevelAgentNum
        {
            get => twoLevelAgentNum;
            set
            {
                if (twoLevelAgentNum == value)
                    return;
                twoLevelAgentNum = value;
                OnPropertyChanged(nameof(MyIncomeModel.TwoLevelAgentNum));
            }
        }
        /// <summary>
        /// Each side keeps its own load-more text, so one list's state can change without touching
        /// the other's. Both start with the same string.
        /// </summary>
        private string leftLoadMoreText = "加载更多";
        public string LeftLoadMoreText
        {
            get => leftLoadMoreText;
            set
            {
                if (leftLoadMoreText == value)
                    return;
                leftLoadMoreText = value;
                OnPropertyChanged(nameof(MyIncomeModel.LeftLoadMoreText));
            }
        }
        private string rightLoadMoreText = "加载更多";
        public string RightLoadMoreText
        {
            get => rightLoadMoreText;
            set
            {
                if (rightLoadMoreText == value)
                    return;
                rightLoadMoreText = value;
                OnPropertyChanged(nameof(MyIncomeModel.RightLoadMoreText));
            }
        }

        private double todayProfit;
        public double TodayProfit
        {
            get => todayProfit;
            set
            {
                // This is an exact double comparison. For example, 0.1 + 0.2 is not equal to 0.3,
                // so assigning one after the other still notifies.
                if (todayProfit == value)
                    return;
                todayProfit = value;
                OnPropertyChanged(nameof(MyIncomeModel.TodayProfit));
            }
        }

        private double weekProfit;
        public double WeekProfit
        {
            get => weekProfit;
            set
            {
                if (weekProfit == value)
                    return;
                weekProfit = value;
                OnPropertyChanged(nameof(MyIncomeModel.WeekProfit));
            }
        }

        private double totalProfit;
        public double TotalProfit
        {
            get => totalProfit;
            set
            {
                if (totalProfit == value)
                    return;
                totalProfit = value;
                OnPropertyChanged(nameof(MyIncomeModel.TotalProfit));
            }
        }

        /// <summary>
        /// The collection starts empty rather than null, so a binding has a list from the start.
        /// Equals here is reference equality, so only assigning a different collection instance
        /// raises PropertyChanged. Adding or removing items raises the collection's own change
        /// events instead. The setter also accepts null.
        /// </summary>
        private ObservableCollection<MyIncomeTeamPageItem> teamProfitItem = new ObservableCollection<MyIncomeTeamPageItem>();
        public ObservableCollection<MyIncomeTeamPageItem> TeamProfitItem
        {
            get => teamProfitItem;
            set
            {
                if (Equals(teamProfitItem, value))
                    return;
                teamProfitItem = value;
                OnPropertyChanged(nameof(MyIncomeModel.TeamProfitItem));
            }
        }

        /// <summary>
        /// This list behaves like TeamProfitItem: it starts empty and notifies only when a
        /// different instance is assigned.
        /// </summary>
        private ObservableCollection<MyIncomePageItem> myIncomeItem = new ObservableCollection<MyIncomePageItem>();
        public ObservableCollection<MyIncomePageItem> MyIncomeItem
        {
            get => myIncomeItem;
            set
            {
                if (Equals(myIncomeItem, value))
                    return;
                myIncomeItem = value;
                OnPropertyChanged(nameof(MyIncomeModel.MyIncomeItem));
            }
        }
    }
}
