/*
 * Holds the values a nest page binds to: profile text, point and money totals, team figures,
 * listing progress and status flags. Each property wraps a private field and raises
 * OnPropertyChanged from BaseModel with its own name, but only when the new value differs, so
 * bindings refresh once per real change and assigning an equal value is silent. Strings are
 * compared ordinally, and longs, bools and doubles with ==. The class loads no data itself; other
 * code sets the properties and the view reads them back.
 */
using System;
using Cat.UI.models;
using _protocol;
using Cat.UI.models.manager;
using Cat.Lib;


namespace Cat.UI.Pages.me
{
    /// <summary>
    /// BaseModel supplies OnPropertyChanged; this class adds no methods, only bindable state.
    /// </summary>
    public class CatNestPageModel : BaseModel
    {
        #region 全部置顶区域

        /// <summary>
        /// 
        /// 主标题
        /// 数据类型：字符串
        /// </summary>
        string title = "猫窝";
        /// <summary>
        /// Title starts with a fixed page title. Because the check is ordinal, a value that differs
        /// only in letter case still counts as a change and raises a notification.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set{
                // An ordinal String.Equals treats two nulls as equal, so setting null over null
                // raises nothing, while going from null to an empty string does raise a
                // notification.
                if (String.Equals(title, value, StringComparison.Ordinal))
                {
                    return;
                }
                title = value;
                OnPropertyChanged(nameof(Title));
            }

        }
        /// <summary>
        /// 
        /// 用户的头像
        /// 数据类型：字符串
        /// </summary>
        string headIco = "touxiang01.png";
        /// <summary>
        /// HeadIco defaults to an image file name, so the avatar has a source before any profile
        /// data is assigned.
        /// </summary>
        public string HeadIco
        {
            get
            {
                return headIco;
            }
            set{
            	if (String.Equals(headIco, value, StringComparison.Ordinal))
                {
                    return;
                }
                headIco = value;
                OnPropertyChanged(nameof(HeadIco));
            }

        }
        /// <summary>
        /// 
        /// 用户的昵称
        /// 数据类型：字符串
        /// </summary>
        string nickName;
        /// <summary>
        /// NickName starts null, unlike Title and HeadIco, so the first non-null assignment always
        /// counts as a change and raises a notification.
        /// </summary>
        public string NickName
        {
            get
            {
                return nickName;
            }
            set{
                if (String.Equals(nickName, value, StringComparison.Ordinal))
                {
                    return;
                }
                nickName = value;
                OnPropertyChanged(nameof(NickName));
            }

        }
        /// <summary>
        /// 
        /// 积分
        /// 数据类型：64位整数
        /// </summary>
        long smallMoney;
        /// <summary>
        /// This value is a whole number. For example, setting 100 when it already holds 100 returns
        /// early, while setting 101 stores it and raises one SmallMoney notification.
        /// </summary>
        public long SmallMoney
        {
            get
            {
                return smallMoney;
            }
            set{
                if (smallMoney == value)
                {
                    return;
                }
                smallMoney = value;
            	OnPropertyChanged(nameof(SmallMoney));
            }

        }
        /// <summary>
        /// 
        /// 猫宠物的个数
        /// 数据类型：64位整数
        /// </summary>
        long petsNumber;
        public long PetsNumber
        {
            get
            {
                return petsNumber;
            }
            set{
                if (petsNumber == value)
                {
                    return;
                }
                petsNumber = value;
            	OnPropertyChanged(nameof(PetsNumber));
            }

        }
        /// <summary>
        /// 
        /// 预计收益
        /// 数据类型：64位整数
        /// </summary>
        long expectedProfitMoney;
        /// <summary>
        /// This is a long, while TeamExpectedProfitMoney is a double. Moving a double into this
        /// property needs an explicit cast, which drops the fraction, so 12.9 becomes 12.
        /// </summary>
        public long ExpectedProfitMoney
        {
            get
            {
                return expectedProfitMoney;
            }
            set{
                if (expectedProfitMoney == value)
                {
                    return;
                }
                expectedProfitMoney = value;
            	OnPropertyChanged(nameof(ExpectedProfitMoney));
            }

        }
        /// <summary>
        /// 
        /// 总资产
        /// 数据类型：64位整数
        /// </summary>
        long totalAssetsMoney;
        public long TotalAssetsMoney
        {
            get
            {
                return totalAssetsMoney;
            }
            set{
                if (totalAssetsMoney == value)
                {
                    return;
                }
                totalAssetsMoney = value;
            	OnPropertyChanged(nameof(TotalAssetsMoney));
            }

        }
        /// <summary>
        /// 
        /// 历史收益金额
        /// 数据类型：64位整数
        /// </summary>
        long historyProfitMoney;
        public long HistoryProfitMoney
        {
            get
            {
                return historyProfitMoney;
            }
            set{
                if (historyProfitMoney == value)
                {
                    return;
                }
                historyProfitMoney = value;
            	OnPropertyChanged(nameof(HistoryProfitMoney));
            }

        }
        /// <summary>
        /// 
        /// WIA金额
        /// 数据类型：double
        /// </summary>
        double wiaMoney;
        /// <summary>
        /// Doubles are compared for exact equality. For example, 0.1 + 0.2 assigned after 0.3
        /// counts as a change because the two differ in the last bits. NaN never equals itself, so
        /// assigning NaN raises a notification every time.
        /// </summary>
        public double WiaMoney
        {
            get
            {
                return wiaMoney;
            }
            set{
                if (wiaMoney == value)
                {
                    return;
                }
                wiaMoney = value;
            	OnPropertyChanged(nameof(WiaMoney));
            }

        }
        /// <summary>
        /// 
        /// WIA推荐金额
        /// 数据类型：double
        /// </summary>
        double wiaReferenceMoney;
        /// <summary>
        /// This uses the same exact double comparison as WiaMoney, so values that print alike can
        /// still raise a notification.
        /// </summary>
        public double WiaReferenceMoney
        {
            get
            {
                return wiaReferenceMoney;
            }
            set{
                if (wiaReferenceMoney == value)
                {
                    return;
                }
                wiaReferenceMoney = value;
            	OnPropertyChanged(nameof(WiaReferenceMoney));
            }

        }
        /// <summary>
        /// 
        /// 团队人数
        /// 数据类型：64位整数
        /// </summary>
        long teamNum;
        /// <summary>
        /// TeamNum is a whole-number count stored as a long, and its setter follows the same
        /// skip-if-equal rule as the other long properties.
        /// </summary>
        public long TeamNum
        {
            get
            {
                return teamNum;
            }
            set{
                if (teamNum == value)
                {
                    return;
                }
                teamNum = value;
            	OnPropertyChanged(nameof(TeamNum));
            }

        }
        /// <summary>
        /// 
        /// 团队预计收益
        /// 数据类型：double
        /// </summary>
        double teamExpectedProfitMoney;
        public double TeamExpectedProfitMoney
        {
            get
            {
                return teamExpectedProfitMoney;
            }
            set{
                if (teamExpectedProfitMoney == value)
                {
                    return;
                }
                teamExpectedProfitMoney = value;
            	OnPropertyChanged(nameof(TeamExpectedProfitMoney));
            }

        }
        /// <summary>
        /// 
        /// 挂单进度
        /// 数据类型：double
        /// </summary>
        double marketProgress;
        /// <summary>
        /// MarketProgress is kept apart from ListingProgressName, which is a string. Setting one
        /// never updates the other, so both must be assigned to keep them in step.
        /// </summary>
        public double MarketProgress
        {
            get
            {
                return marketProgress;
            }
            set{
                if (marketProgress == value)
                {
                    return;
                }
                marketProgress = value;
            	OnPropertyChanged(nameof(MarketProgress));
            }

        }
        /// <summary>
        /// 
        /// 是否未实名认证
        /// 数据类型：布尔型
        /// </summary>
        bool isUnRealName = false;
        /// <summary>
        /// Both negatively named flags start false, so a view bound to them shows the unflagged
        /// state until some code sets them to true.
        /// </summary>
        public bool IsUnRealName
        {
            get
            {
                return isUnRealName;
            }
            set{
                if (isUnRealName == value)
                {
                    return;
                }
                isUnRealName = value;
            	OnPropertyChanged(nameof(IsUnRealName));
            }

        }
        /// <summary>
        /// 
        /// 是否未绑定支付方式
        /// 数据类型：布尔型
        /// </summary>
        bool isUnBindingPayment = false;
        public bool IsUnBindingPayment
        {
            get
            {
                return isUnBindingPayment;
            }
            set
            {
                if (isUnBindingPayment == value)
                {
                    return;
                }
                isUnBindingPayment = value;
                OnPropertyChanged(nameof(IsUnBindingPayment));
            }
        }
        /// <summary>
        /// ShareUrl has no initializer, so it stays null until it is set, and the ordinal
        /// comparison is used as for the other strings.
        /// </summary>
        string shareUrl;
        public string ShareUrl
        {
            get { return shareUrl; }
            set
            {
                if (string.Equals(shareUrl,value,StringComparison.Ordinal))
                {
                    return;
                }
                shareUrl = value;
                OnPropertyChanged(nameof(ShareUrl));
            }
        }
        /// <summary>
        /// NotActivationContent also starts null; assigning an empty string raises a notification,
        /// because null and empty are not equal under an ordinal comparison.
        /// </summary>
        string notActivationContent;
        public string NotActivationContent
        {
            get { return notActivationContent; }
            set
            {
                if (string.Equals(notActivationContent, value, StringComparison.Ordinal))
                {
                    return;
                }
                notActivationContent = value;
                OnPropertyChanged(nameof(NotActivationContent));
            }
        }
        /// <summary>
        /// This flag starts false by the bool default. nameof raises the change under the name
        /// exactly as it is spelled, so a binding path must match AactivationStatusIsVisible letter
        /// for letter.
        /// </summary>
        bool aactivationStatusIsVisible;
        public bool AactivationStatusIsVisible
        {
            get { return aactivationStatusIsVisible; }
            set
            {
                if (aactivationStatusIsVisible == value)
                {
                    return;
                }
                aactivationStatusIsVisible = value;
                OnPropertyChanged(nameof(AactivationStatusIsVisible));
            }
        }
        /// <summary>
        /// ListingProgressName starts as "0%" so a label has text before any progress is assigned.
        /// It is text only and is never computed from MarketProgress here.
        /// </summary>
        string listingProgressName = "0%";
        public string ListingProgressName
        {
            get { return listingProgressName; }
            set
            {
                if (string.Equals(listingProgressName,value,StringComparison.Ordinal))
                {
                    return;
                }
                listingProgressName = value;
                OnPropertyChanged(nameof(ListingProgressName));
            }
        }
        /// <summary>
        /// A notification is raised only when the flag flips, so setting false while it is already
        /// false is silent and clearing it twice does no harm.
        /// </summary>
        bool isRefreshing = false;
        public bool IsRefreshing
        {
            get
            {
                return isRefreshing;
            }
            set
            {
                if (isRefreshing == value)
                {
                    return;
                }
                isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }

        /// <summary>
        /// This flag starts false by the bool default, and the notification uses the name as
        /// spelled, so bindings must refer to ButtomIsEnabled.
        /// </summary>
        bool buttomIsEnabled;
        public bool ButtomIsEnabled
        {
            get
            {
                return buttomIsEnabled;
            }
            set
            {
                if (buttomIsEnabled == value)
                {
                    return;
                }
                buttomIsEnabled = value;
                OnPropertyChanged(nameof(ButtomIsEnabled));
            }
        }
        #endregion
    }
}
