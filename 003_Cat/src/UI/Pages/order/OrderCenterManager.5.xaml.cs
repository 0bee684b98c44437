using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Cat.UI.models;
using Cat.Native;

namespace Cat.UI.Pages.order
{
#if PIECE_KEPT_OUT
    [XamlCompilation(XamlCompilationOptions.Compile)]
#endif
    public partial class OrderCenterManager : ContentPage
    {
    }

    #region 数据绑定

    /// <summary>
    /// View model for the order center. For each of the four lists (income, purchases, in-trade,
    /// unpaid) it holds a settled total, a pending total and a cat count, plus the two row
    /// collections.
    /// </summary>
    public class OrderCenterManagerModel : BaseModel
    {
        private string title = "订单中心";
        public string Title
        {
            get => title;
            set
            {
                // Ordinal, culture-independent comparison. An equal value returns early so
                // bindings are not refreshed needlessly.
                if (string.Equals(title, value, StringComparison.Ordinal))
                    return;
                title = value;
                OnPropertyChanged(nameof(Title));
            }
        }
        /// <summary>
        /// 列表 收益记录 已售猫价格
        /// </summary>
        private long txtIncomeTotalValue;
        public long TxtIncomeTotalValue
        {
            get => txtIncomeTotalValue;
            set
            {
                // Same early return as Title. Each setter must raise its own PropertyKey entry, or
                // the bound label will not update.
                if (txtIncomeTotalValue == value)
                    return;
                txtIncomeTotalValue = value;
                OnPropertyChanged(nameof(TxtIncomeTotalValue));
            }
        }
        /// <summary>
        /// 列表 收益记录 正在拍卖的猫价格
        /// </summary>
        private long txtIncomeWillGetValue;
        public long TxtIncomeWillGetValue
        {
            get => txtIncomeWillGetValue;
            set
            {
                if (txtIncomeWillGetValue == value)
                    return;
                txtIncomeWillGetValue = value;
                OnPropertyChanged(nameof(TxtIncomeWillGetValue));
            }
        }

        /// <summary>
        /// 列表 收益记录 在售猫数量
        /// </summary>
        private int txtIncomeHaveCatAmount;
        public int TxtIncomeHaveCatAmount
        {
            get => txtIncomeHaveCatAmount;
            set
            {
                if (txtIncomeHaveCatAmount == value)
                    return;
                txtIncomeHaveCatAmount = value;
                OnPropertyChanged(nameof(TxtIncomeHaveCatAmount));
            }
        }

        /// <summary>
        /// 列表 买入记录 已买猫价格
        /// </summary>
        private long txtAppointTotalValue;
        public long TxtAppointTotalValue
        {
            get => txtAppointTotalValue;
            set
            {
                if (txtAppointTotalValue == value)
                    return;
                txtAppointTotalValue = value;
                OnPropertyChanged(nameof(TxtAppointTotalValue));
            }
        }
        /// <summary>
        /// 列表 买入记录 竞拍中的猫价格
        /// </summary>
        private long txtAppointWillGetValue;
        public long TxtAppointWillGetValue
        {
            get => txtAppointWillGetValue;
            set
            {
                if (txtAppointWillGetValue == value)
                    return;
                txtAppointWillGetValue = value;
                OnPropertyChanged(nameof(TxtAppointWillGetValue));
            }
        }

        /// <summary>
        /// 列表 买入记录 已买到猫数量
        /// </summary>
        private int txtAppointHaveCatAmount;
        public int TxtAppointHaveCatAmount
        {
            get => txtAppointHaveCatAmount;
            set
            {
                if (txtAppointHaveCatAmount == value)
                    return;
                txtAppointHaveCatAmount = value;
                OnPropertyChanged(nameof(TxtAppointHaveCatAmount));
            }
        }



        /// <summary>
        /// 列表 交易中 已结束的交易价格
        /// </summary>
        private long txtInTransactionTotalValue;
        public long TxtInTransactionTotalValue
        {
            get => txtInTransactionTotalValue;
            set
            {
                if (txtInTransactionTotalValue == value)
                    return;
                txtInTransactionTotalValue = value;
                OnPropertyChanged(nameof(TxtInTransactionTotalValue));
            }
        }
        /// <summary>
        /// 列表 交易中 进行中的交易价格
        /// </summary>
        private long txtInTransactionWillGetValue;
        public long TxtInTransactionWillGetValue
        {
            get => txtInTransactionWillGetValue;
            set
            {
                if (txtInTransactionWillGetValue == value)
                    return;
                txtInTransactionWillGetValue = value;
                OnPropertyChanged(nameof(TxtInTransactionWillGetValue));
            }
        }

        /// <summary>
        /// 列表 交易中 已交易猫数量
        /// </summary>
        private int txtInTransactionHaveCatAmount;
        public int TxtInTransactionHaveCatAmount
        {
            get => txtInTransactionHaveCatAmount;
            set
            {
                if (txtInTransactionHaveCatAmount == value)
                    return;
                txtInTransactionHaveCatAmount = value;
                OnPropertyChanged(nameof(TxtInTransactionHaveCatAmount));
            }
        }
        /// <summary>
        /// 列表 待支付 已持有猫价格
        /// </summary>
        private long txtNeedToPayTotalValue;
        public long TxtNeedToPayTotalValue
        {
            get => txtNeedToPayTotalValue;
            set
            {
                if (txtNeedToPayTotalValue == value)
                    return;
                txtNeedToPayTotalValue = value;
                OnPropertyChanged(nameof(TxtNeedToPayTotalValue));
            }
        }
        /// <summary>
        /// 列表 待支付 竞拍中的猫价格
        /// </summary>
        private long txtNeedToPayWillGetValue;
        public long TxtNeedToPayWillGetValue
        {
            get => txtNeedToPayWillGetValue;
            set
            {
                if (txtNeedToPayWillGetValue == value)
                    return;
                txtNeedToPayWillGetValue = value;
                OnPropertyChanged(nameof(TxtNeedToPayWillGetValue));
            }
        }

        /// <summary>
        /// 列表 待支付 已买到猫数量
        /// </summary>
        private int txtNeedToPayHaveCatAmount;
        public int TxtNeedToPayHaveCatAmount
        {
            get => txtNeedToPayHaveCatAmount;
            set
            {
                if (txtNeedToPayHaveCatAmount == value)
                    return;
                txtNeedToPayHaveCatAmount = value;
                OnPropertyChanged(nameof(TxtNeedToPayHaveCatAmount));
            }
        }

        /// <summary>
        /// 列表 进行中的数据
        /// </summary>
        private ObservableCollection<TransactionItem> transactionRecordList;
        public ObservableCollection<TransactionItem> TransactionRecordList
        {
            get => transactionRecordList;
            set
            {
                // Equals compares references here, so only assigning a different collection
                // notifies the view. Adds and removes on the current collection are reported by
                // the collection itself, not by this setter.
                if (Equals(transactionRecordList, value))
                    return;
                transactionRecordList = value;
                OnPropertyChanged(nameof(TransactionRecordList));
            }
        }

        /// <summary>
        /// 待支付数据
        /// </summary>
        private ObservableCollection<NeedToPayItem> needToPayRecordList;
        public ObservableCollection<NeedToPayItem> NeedToPayRecordList
        {
            get => needToPayRecordList;
            set
            {
                // Same reference check as TransactionRecordList.
                if (Equals(needToPayRecordList, value))
                    return;
                needToPayRecordList = value;
                OnPropertyChanged(nameof(NeedToPayRecordList));
            }
        }
    }

    /// <summary>
    /// One row of the ongoing-trades list. The property names are the XAML binding paths, and
    /// renaming one silently breaks that binding.
    /// </summary>
    public class TransactionItem
    {
        public int id { get; set; }
        public string catName { get; set; }
        public long catPrice { get; set; }
        public int status { get; set; }
        public string statusString { get; set; }
        /// <summary>
        /// Also drives IsEnabled of the layout around the confirm button, so when false that button
        /// is both hidden and disabled. The four flags feed one status widget each, and they are
        /// read only when a cell is built. This class raises no change notifications, so changing a
        /// flag on an item already shown does not redraw it; replace the item or the list instead.
        /// </summary>
        public bool ToBeConfirmedButIsVisible { get; set; }
        public bool ToBePaidByTheBuyerIsVisible { get; set; }
        public bool ToBeFreezeIsVisible { get; set; }
        public bool ToBeConfirmedByTheSellerIsVisible { get; set; }
    }

    /// <summary>
    /// One row of the unpaid list. Its names are binding paths too, so the same renaming rule
    /// applies.
    /// </summary>
    public class NeedToPayItem
    {
        public int id { get; set; }
        public string catName { get; set; }
        public long catPrice { get; set; }
        public int status { get; set; }
        public string statusString { get; set; }
        /// <summary>
        /// Default label for the row's button, so rows built without setting it still show the pay
        /// text.
        /// </summary>
        public string btnText { get; set; } = "付款";
    }

    #endregion
}
