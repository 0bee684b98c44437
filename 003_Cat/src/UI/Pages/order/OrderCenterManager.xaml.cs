/*
 * Shows an order summary page: on construction and on each appearance it requests the order data,
 * copies the totals and two record lists into the bound model, and sets the collapse state of the
 * two sections. A static accessor hands out one shared instance, which the constructor also
 * registers. Tap recognizers on the two section headers flip a flag per section and show or hide
 * that section's list, line and arrow icons. Tapping a list item copies its id and status into
 * another page's model and pushes that page. The request callback and the header taps both write
 * the same two flags, so the last writer decides the next toggle direction.
 */
using System;
using System.Collections.ObjectModel;
using _protocol;
using _protocol.app.order.adopOrder;
using Cat.Lib;
using Cat.UI.models;
using Cat.UI.models.manager;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.order{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderCenterManager : ContentPage
    {
        /// <summary>
        /// Holds the page returned by CurrentPage; the constructor also assigns it, so the most
        /// recently constructed page replaces any earlier one.
        /// </summary>
        private static OrderCenterManager _staticCurrent;
        public static OrderCenterManager CurrentPage{
            // Creates the page lazily on first access; after that, every caller gets the same
            // instance until another constructor run replaces it.
            get { return _staticCurrent ?? (_staticCurrent = new OrderCenterManager()); }
        }

        /// <summary>
        /// Filled on first access to Model by casting BindingContext; later reads return this
        /// cached object even if BindingContext is replaced.
        /// </summary>
        private OrderCenterManagerModel _model;
        public OrderCenterManagerModel Model{
            get { return _model ?? (_model = (OrderCenterManagerModel) BindingContext); }
        }

        /// <summary>
        /// 交易中折叠打开状态
        /// </summary>
        private bool isOpenInTransactionDetail;
        /// <summary>
        /// 待支付折叠打开状态
        /// </summary>
        private bool isNeedToPayDetail;
        /// <summary>
        /// Both flags start true, meaning expanded; OnAppearing later overwrites them from the
        /// loaded list counts.
        /// </summary>
        public OrderCenterManager()
        {
            isOpenInTransactionDetail = true;
            isNeedToPayDetail = true;

            Debug.Log("点开订单中心了");
            // Registered before InitializeComponent so that CurrentPage returns this instance even
            // while the page is still building.
            _staticCurrent = this;
            InitializeComponent();

            if (Device.RuntimePlatform == Device.iOS)
            {
                btn_income_detail.Opacity = 1;
                btn_appoint_detail.Opacity = 1;
            }

            #region 交易中
            // Toggles the in-transaction section. Example: after a load with two records the flag
            // is true and the list is shown; one tap sets it false, hides the list and line, and
            // shows the open icon instead of the close icon.
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) =>
            {
                // With no records the header tap is ignored, so an empty section cannot be
                // expanded.
                if (Model.TransactionRecordList.Count <= 0)
                {
                    return;
                }

                isOpenInTransactionDetail = !isOpenInTransactionDetail;
                in_transaction_detail_open.IsVisible = !isOpenInTransactionDetail;
                in_transaction_detail_close.IsVisible = isOpenInTransactionDetail;
                
                in_transaction_line.IsVisible = isOpenInTransactionDetail;
                list_in_transaction.IsVisible = isOpenInTransactionDetail;
            };
            TouchAventInTransaction.GestureRecognizers.Add(tap);
            #endregion
            
            #region 待支付
            // Same toggle as above for the to-be-paid section, using its own flag and controls.
            var tap2 = new TapGestureRecognizer();
            tap2.Tapped += (s, e) =>
            {
                // An empty to-be-paid list keeps the section collapsed, because the tap returns
                // before the flag changes.
                if (Model.NeedToPayRecordList.Count <= 0)
                {
                    return;
                }

                isNeedToPayDetail = !isNeedToPayDetail;
                need_to_pay_detail_open.IsVisible = !isNeedToPayDetail;
                need_to_pay_detail_close.IsVisible = isNeedToPayDetail;
                
                need_to_pay_line.IsVisible = isNeedToPayDetail;
                list_need_to_pay.IsVisible = isNeedToPayDetail;
            };
            TouchEventToBePaid.GestureRecognizers.Add(tap2);
            #endregion
            
            // Calls OnAppearing directly, so the order request also runs once at construction, in
            // addition to each time the page appears.
            OnAppearing();
        }

        protected override void OnAppearing()
        {
            // Model is first read here, after InitializeComponent has already run in the
            // constructor.
            User.Current.HomeTitle = Model.Title;
            // The request has four outcomes: an exception, a successful result, an unsuccessful
            // result with failMsg, or the TimeOut callback. Each one that shows an alert or
            // touches the model or controls goes through CatSystem.DoUi.
            CatSystem.ExecuteTask(() =>
            {
                GetOrder getOrderRequest = new GetOrder();
                // Each call takes a fresh id from CatNet.NewNextRequestId.
                getOrderRequest.requestId = CatNet.NewNextRequestId;
                OrderManager.CurrentManager.GetOrder(getOrderRequest, (getOrderResult, exception) =>
                {
                    if (exception != null)
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert("系统异常");
                        });
                        return;
                    }

                    if (getOrderResult.successful)
                    {
                        CatSystem.DoUi(() =>
                        {
                        //累计收益
                        Model.TxtIncomeHaveCatAmount = getOrderResult.profitNum;
                        // Every money field from the result is divided by 100 before display. For
                        // example, 1234 gives 12 if the field is an integer type, or 12.34 if it
                        // is decimal or floating point.
                        Model.TxtIncomeTotalValue = getOrderResult.profitTotalMoney / 100;
                        Model.TxtIncomeWillGetValue = getOrderResult.profitBudgetMoney / 100;
                        //预约收益
                        Model.TxtAppointHaveCatAmount = getOrderResult.preNum;
                        Model.TxtAppointTotalValue = getOrderResult.preTotalMoney / 100;
                        Model.TxtAppointWillGetValue = getOrderResult.preBudgetMoney / 100;
                        //交易中
                        Model.TxtInTransactionHaveCatAmount = getOrderResult.transactionNum;
                        Model.TxtInTransactionTotalValue = getOrderResult.transactionTotalMoney / 100;
                        Model.TxtInTransactionWillGetValue = getOrderResult.transactionBudgetMoney / 100;

                        // A new collection is built and assigned to the model as a whole, instead
                        // of editing the old one. A null transactionList leaves it empty.
                        var transactionRecordList = new ObservableCollection<TransactionItem>();
                        if (getOrderResult.transactionList != null)
                        {
                            foreach (var transactionRecord in getOrderResult.transactionList)
                            {
                                TransactionItem transactionItem = new TransactionItem();
                                transactionItem.id = transactionRecord.id;
                                transactionItem.catName = transactionRecord.sortName;
                                transactionItem.catPrice = transactionRecord.money / 100;
                                transactionItem.status = transactionRecord.status;
                                // Exactly one of the four visibility flags is set true per item.
                                // Status 3 with type 2 selects ToBeConfirmedBut. Status 3 with any
                                // other type selects ToBeConfirmedByTheSeller. Status 7 selects
                                // ToBeFreeze. Any other status selects ToBePaidByTheBuyer.
                                switch (transactionRecord.status)
                                {
                                    case 3:
                                        if (transactionRecord.type == 2)
                                        {
                                            transactionItem.ToBeConfirmedButIsVisible = true;
                                            transactionItem.ToBePaidByTheBuyerIsVisible = false;
                                            transactionItem.ToBeFreezeIsVisible = false;
                                            transactionItem.ToBeConfirmedByTheSellerIsVisible = false;
                                        }
                                        else
                                        {
                                            transactionItem.ToBeConfirmedButIsVisible = false;
                                            transactionItem.ToBeFreezeIsVisible = false;
                                            transactionItem.ToBePaidByTheBuyerIsVisible = false;
                                            transactionItem.ToBeConfirmedByTheSellerIsVisible = true;
                                        }
                                        break;
                                    case 7:
                                        transactionItem.ToBeConfirmedByTheSellerIsVisible = false;
                                        transactionItem.ToBeConfirmedButIsVisible = false;
                                        transactionItem.ToBePaidByTheBuyerIsVisible = false;
                                        transactionItem.ToBeFreezeIsVisible = true;
                                        break;
                                    default:
                                        transactionItem.ToBeConfirmedByTheSellerIsVisible = false;
                                        transactionItem.ToBeConfirmedButIsVisible = false;
                                        transactionItem.ToBePaidByTheBuyerIsVisible = true;
                                        transactionItem.ToBeFreezeIsVisible = false;
                                        break;
                                }
                                
                                transactionRecordList.Add(transactionItem);
                            }
                        }
                        Model.TransactionRecordList = transactionRecordList;
                        
                        
                        //待支付
                        Model.TxtNeedToPayHaveCatAmount = getOrderResult.payNum;
                        Model.TxtNeedToPayTotalValue = getOrderResult.payTotalMoney / 100;
                        Model.TxtNeedToPayWillGetValue = getOrderResult.payBudgetMoney / 100;

                        // Built like the transaction list; a null payList leaves the section
                        // empty.
                        var needToPayRecordList = new ObservableCollection<NeedToPayItem>();
                        if (getOrderResult.payList != null)
                        {
                            foreach (var needToPayRecord in getOrderResult.payList)
                            {
                                NeedToPayItem needToPayItem = new NeedToPayItem();
                                needToPayItem.id = needToPayRecord.id;
                                needToPayItem.catName = needToPayRecord.sortName;
                                needToPayItem.catPrice = needToPayRecord.money / 100;
                                needToPayItem.status = needToPayRecord.status;
                                // Status 7 gets the freeze label. Every other status gets the pay
                                // label.
                                if (needToPayRecord.status == 7)
                                {
                                    needToPayItem.btnText = "冻结";
                                }
                                else
                                {
                                    needToPayItem.btnText = "付款";
                                }

                                needToPayRecordList.Add(needToPayItem);
                            }
                        }
                        Model.NeedToPayRecordList = needToPayRecordList;
                        
                        
                        
                        // Runs after both lists are replaced, so the section is expanded exactly
                        // when it has records. The flag is set to match, so the next header tap
                        // starts from a known state.
                        if (Model.TransactionRecordList.Count > 0)
                        {
                            CatSystem.DoUi(() =>
                            {
                                in_transaction_detail_open.IsVisible = false;
                                in_transaction_detail_close.IsVisible = true;
                                in_transaction_line.IsVisible = true;
                                list_in_transaction.IsVisible = true;
                                
                                isOpenInTransactionDetail = true;
                            });
                        }
                        else
                        {
                            CatSystem.DoUi(() =>
                            {
                                in_transaction_detail_open.IsVisible = true;
                                in_transaction_detail_close.IsVisible = false;
                                in_transaction_line.IsVisible = false;
                                list_in_transaction.IsVisible = false;
                                
                                isOpenInTransactionDetail = false;
                            });
                        }
                        
                        
                        // The to-be-paid section follows the same rule: expanded with records,
                        // collapsed and untappable without.
                        if (Model.NeedToPayRecordList.Count > 0)
                        {
                            CatSystem.DoUi(() =>
                            {
                                need_to_pay_detail_open.IsVisible = false;
                                need_to_pay_detail_close.IsVisible = true;
                                need_to_pay_line.IsVisible = true;
                                list_need_to_pay.IsVisible = true;
                                
                                isNeedToPayDetail = true;
                            });
                        }
                        else
                        {
                            CatSystem.DoUi(() =>
                            {
                                need_to_pay_detail_open.IsVisible = true;
                                need_to_pay_detail_close.IsVisible = false;
                                need_to_pay_line.IsVisible = false;
                                list_need_to_pay.IsVisible = false;
                                
                                isNeedToPayDetail = false;
                            });
                        }
                        });
                    }
                    else
                    {
                        CatSystem.DoUi(() =>
                        {
                            // Shows the server's failMsg text as given.
                            CatSystem.Alert(getOrderResult.failMsg);
                        });
                    }
                }, new TimeOut(CatNet.DefaultTimeOut, () =>
                {
                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert("获取订单中心超时，网络异常");
                    });
                }));
            });
        }

        private void list_in_transaction_ItemTapped(object sender, ItemTappedEventArgs e)
        {

        }

        /// <summary>
        /// Pushes the page object held by MyCat.CurrentPage onto the app's navigation stack.
        /// </summary>
        private async void OnClickIncomeDetail(object sender, EventArgs e)
        {
            await App.CurrentApp.NavPage.PushAsync(MyCat.CurrentPage);
        }

        /// <summary>
        /// Pushes the page object held by AppointCenter.CurrentPage the same way.
        /// </summary>
        private async void OnClickAppointDetail(object sender, EventArgs e)
        {
            await App.CurrentApp.NavPage.PushAsync(AppointCenter.CurrentPage);
        }

        /// <summary>
        /// Reads the tapped row through the ListView's SelectedItem cast to TransactionItem. Its id
        /// and status are written into the target page's model before the push, so that page sees
        /// them when it is shown.
        /// </summary>
        private void OnClickListInTransactionItem(object sender, EventArgs e)
        {
            Debug.Log("点击了交易中确认部分对象id = " + ((TransactionItem) ((ListView) sender).SelectedItem).id);
            ConfirmPay.CurrentPage.Model.AdoptId = ((TransactionItem) ((ListView) sender).SelectedItem).id;
            ConfirmPay.CurrentPage.Model.Status = ((TransactionItem) ((ListView) sender).SelectedItem).status;

            App.CurrentApp.NavPage.PushAsync(ConfirmPay.CurrentPage);
        }

        /// <summary>
        /// Works like the transaction handler, but casts SelectedItem to NeedToPayItem and stores
        /// the id as OrderId on the pending-payment model.
        /// </summary>
        private void OnClickListNeedToPayItem(object sender, EventArgs e)
        {
            PendingPayment.CurrentPage.Model.OrderId = ((NeedToPayItem) ((ListView) sender).SelectedItem).id;
            PendingPayment.CurrentPage.Model.Status = ((NeedToPayItem) ((ListView) sender).SelectedItem).status;

            App.CurrentApp.NavPage.PushAsync(PendingPayment.CurrentPage);
        }
    }
}
