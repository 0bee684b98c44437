/*
 * Bindable state for one market record row. Some setters derive display values instead of storing
 * input as-is: Status picks a button image, CatGrade builds a cat image file name, the write-only
 * BuyTimeStart and BuyTimeEnd turn millisecond values into hour:minute text for the adoption
 * window, and WiaCoin and SubscribeSmallMoney keep the input divided by 100. The remaining setters
 * store the value and call OnPropertyChanged only when it changes.
 */
namespace Cat.UI.Pages.market
{
    using Cat.UI.models;

    public class PageRecord : BaseModel
    {
        private int _status;
        private int id;
        private int rank;
        private string sortName;
        private int _catGrade;
        /// <summary>
        /// Starts as the status-0 image because _status starts at 0, and setting Status to 0
        /// returns early without assigning ButtonImage.
        /// </summary>
        private string buttonImage = "btn_fanzhizhong.png";
        private string gradeName;
        /// <summary>
        /// Price bounds are stored as given, with no check that PriceLow is at most PriceHigh.
        /// </summary>
        private long priceLow;
        private long priceHigh;
        /// <summary>
        /// Holds the incoming value already divided by 100, not the raw amount.
        /// </summary>
        private long _wiaCoin;
        private int yieldDay;
        private long yieldRate;
        private int _subscribeSmallMoney;
        private bool isEnabled;
        private long addTime;
        private string adoptionTimeStart;
        private string adoptionTimeEnd;
        private string catImage;
        /// <summary>
        /// The button starts clickable while isEnabled starts false; the two flags are stored and
        /// notified independently.
        /// </summary>
        private bool butIsEnabled = true;

        public int Status
        {
            get => this._status;

            set
            {
                // Re-assigning the current status does nothing, so it won't restore ButtonImage if
                // ButtonImage was changed directly.
                if (this._status == value)
                {
                    return;
                }

                const string spanText = "btn_fanzhizhong.png";
                const string keyText = "btn_yuyue.png";
                const string rushBuyStr = "btn_qianggou.png";
                // Values other than 0, 1 and 2 match no case: the status is still stored, but
                // ButtonImage keeps its previous image, e.g. going from 1 to 5 leaves
                // btn_yuyue.png.
                switch (value)
                {
                    case 0:
                        this.ButtonImage = spanText;
                        break;
                    case 1:
                        this.ButtonImage = keyText;
                        break;
                    case 2:
                        this.ButtonImage = rushBuyStr;
                        break;
                }

                // Stored after ButtonImage is set, so the ButtonImage notification fires before
                // the Status one.
                this._status = value;
                this.OnPropertyChanged(nameof(Status));
            }
        }

        public int Id
        {
            get => this.id;

            set
            {
                if (this.id == value)
                {
                    return;
                }

                this.id = value;
                this.OnPropertyChanged(nameof(Id));
            }
        }

        public int Rank
        {
            get => this.rank;

            set
            {
                if (this.rank == value)
                {
                    return;
                }

                this.rank = value;
                this.OnPropertyChanged(nameof(Rank));
            }
        }

        public string SortName
        {
            get => this.sortName;

            set
            {
                // Ordinal, case-sensitive comparison; null to null counts as unchanged and skips
                // the notification.
                if (string.Equals(this.sortName, value,
                    System.StringComparison.Ordinal))
                {
                    return;
                }

                this.sortName = value;
                this.OnPropertyChanged(nameof(SortName));
            }
        }

        public string GradeName
        {
            get => this.gradeName;

            set
            {
                if (string.Equals(this.gradeName, value,
                    System.StringComparison.Ordinal))
                {
                    return;
                }

                this.gradeName = value;
                this.OnPropertyChanged(nameof(GradeName));
            }
        }

        public long PriceLow
        {
            get => this.priceLow;

            set
            {
                if (this.priceLow == value)
                {
                    return;
                }

                this.priceLow = value;
                this.OnPropertyChanged(nameof(PriceLow));
            }
        }

        public long PriceHigh
        {
            get => this.priceHigh;

            set
            {
                if (this.priceHigh == value)
                {
                    return;
                }

                this.priceHigh = value;
                this.OnPropertyChanged(nameof(PriceHigh));
            }
        }

        /// <summary>
        /// 认捐窗口时间总含
        /// </summary>
        public long BuyTimeStart
        {
            // No getter or backing field: the value is only formatted and passed to
            // AdoptionTimeStart, whose setter decides whether to notify.
            set
            {
                this.AdoptionTimeStart = GetHhAndSecond(value);
            }
        }

        /// <summary>
        /// 认捐窗口时间总含
        /// </summary>
        public long BuyTimeEnd
        {
            set
            {
                // Same as BuyTimeStart, feeding AdoptionTimeEnd.
                this.AdoptionTimeEnd = GetHhAndSecond(value);
            }
        }

        public int CatGrade
        {
            get => this._catGrade;

            set
            {
                if (this._catGrade == value)
                {
                    return;
                }

                // The image name is built from the raw grade, e.g. grade 3 gives cats_3.png, and
                // is set before the grade is stored, so CatImage notifies first.
                this.CatImage = "cats_" + value.ToString() + ".png";
                this._catGrade = value;
                this.OnPropertyChanged(nameof(CatGrade));
            }
        }

        public long WiaCoin
        {
            get => this._wiaCoin;

            set
            {
                if (this._wiaCoin == value)
                {
                    return;
                }

                // Integer division truncates toward zero, so 250 stores 2. The check above
                // compares the stored, already divided value with the raw input, so assigning 500
                // twice compares 5 with 500 and notifies again.
                this._wiaCoin = value /100;
                this.OnPropertyChanged(nameof(WiaCoin));
            }
        }

        public int YieldDay
        {
            get => this.yieldDay;

            set
            {
                if (this.yieldDay == value)
                {
                    return;
                }

                this.yieldDay = value;
                this.OnPropertyChanged(nameof(YieldDay));
            }
        }

        public long YieldRate
        {
            get => this.yieldRate;

            set
            {
                if (this.yieldRate == value)
                {
                    return;
                }

                this.yieldRate = value;
                this.OnPropertyChanged(nameof(YieldRate));
            }
        }

        public int SubscribeSmallMoney
        {
            get => this._subscribeSmallMoney;

            set
            {
                if (this._subscribeSmallMoney == value)
                {
                    return;
                }

                // Same divide-by-100 rule as WiaCoin, in int: 199 stores 1.
                this._subscribeSmallMoney = value / 100;
                this.OnPropertyChanged(nameof(SubscribeSmallMoney));
            }
        }

        public long AddTime
        {
            get => this.addTime;

            set
            {
                if (this.addTime == value)
                {
                    return;
                }

                this.addTime = value;
                this.OnPropertyChanged(nameof(AddTime));
            }
        }

        /// <summary>
        /// Filled with hour:minute text by BuyTimeStart, or set directly.
        /// </summary>
        public string AdoptionTimeStart
        {
            get => this.adoptionTimeStart;
            set
            {
                if (string.Equals(this.adoptionTimeStart, value,
                    System.StringComparison.Ordinal))
                {
                    return;
                }

                this.adoptionTimeStart = value;
                this.OnPropertyChanged(nameof(AdoptionTimeStart));
            }
        }

        public string AdoptionTimeEnd
        {
            get => this.adoptionTimeEnd;
            set
            {
                if (string.Equals(this.adoptionTimeEnd, value,
                    System.StringComparison.Ordinal))
                {
                    return;
                }

                this.adoptionTimeEnd = value;
                this.OnPropertyChanged(nameof(AdoptionTimeEnd));
            }
        }

        public string CatImage
        {
            get => this.catImage;
            set
            {
                if (string.Equals(this.catImage, value,
                    System.StringComparison.Ordinal))
                {
                    return;
                }

                this.catImage = value;
                this.OnPropertyChanged(nameof(CatImage));
            }
        }

        public string ButtonImage
        {
            get => this.buttonImage;
            set
            {
                if (string.Equals(this.buttonImage, value,
                    System.StringComparison.Ordinal))
                {
                    return;
                }

                // Also set by the Status setter, which routes through this check, so an unchanged
                // image raises nothing.
                this.buttonImage = value;
                this.OnPropertyChanged(nameof(ButtonImage));
            }
        }

        /// <summary>
        /// Converts milliseconds to whole minutes, then splits them into hours and a minute part
        /// padded to two digits; hours are neither padded nor wrapped at 24.
        /// </summary>
        private static string GetHhAndSecond(long time)
        {
            // Truncates leftover seconds, e.g. 34,259,999 ms is 570 whole minutes.
            var i = time / 60000;
            // Pads single-digit minutes: 545 minutes gives 9:05, while 570 gives 9:30 and 1500
            // gives 25:00.
            if (i % 60 < 10)
            {
                return $"{i / 60}:0{i % 60}";
            }

            return $"{i / 60}:{i % 60}";
        }


        /// <summary>
        /// 可打开报名状态
        /// </summary>
        public bool IsEnabled
        {
            get => this.isEnabled;
            set
            {
                // IsEnabled is stored and notified alone; nothing here changes ButIsEnabled or
                // ButtonImage with it.
                if (this.isEnabled == value)
                {
                    return;
                }

                this.isEnabled = value;
                this.OnPropertyChanged(nameof(IsEnabled));
            }
        }



        /// <summary>
        /// 按钮可点击状态
        /// </summary>
        public bool ButIsEnabled
        {
            get => this.butIsEnabled;
            set
            {
                // Stored and notified on its own; the Status setter does not touch it.
                if (this.butIsEnabled == value)
                {
                    return;
                }

                this.butIsEnabled = value;
                this.OnPropertyChanged(nameof(ButIsEnabled));
            }
        }
    }
}
