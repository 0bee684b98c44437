/*
 * Two tap handlers expand and collapse the in-transaction and need-to-pay detail sections. Each
 * flips its own flag and sets the visibility of the icons, divider line and list from that flag.
 */
using System;
using Cat.UI.Components;
using Cat.UI.Dispatcher;
using DataCore;
using DataCore.currency;
using DataCore.helper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DataCore.wechatpay;
using Newtonsoft.Json;

namespace Cat.UI.Pages.order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderCenterManager : ContentPage
    {
        private void OnInTransactionDetailTapped(object s, EventArgs e)
        {
            // With an empty record list the tap does nothing, so the flag and the visibility stay
            // as they were.
            if (Model.TransactionRecordList.Count > 0)
            {
                isOpenInTransactionDetail = !isOpenInTransactionDetail;
                // The open icon shows the inverse of the flag: false shows it, and true shows the
                // close icon, line and list.
                in_transaction_detail_open.IsVisible = !isOpenInTransactionDetail;
                in_transaction_detail_close.IsVisible = isOpenInTransactionDetail;
                in_transaction_line.IsVisible = isOpenInTransactionDetail;
                list_in_transaction.IsVisible = isOpenInTransactionDetail;
            }
        }

        private void OnNeedToPayDetailTapped(object s, EventArgs e)
        {
            // Same toggle as the in-transaction section, guarded by the need-to-pay record count.
            if (Model.NeedToPayRecordList.Count > 0)
            {
                isNeedToPayDetail = !isNeedToPayDetail;
                need_to_pay_detail_open.IsVisible = !isNeedToPayDetail;
                need_to_pay_detail_close.IsVisible = isNeedToPayDetail;
                need_to_pay_line.IsVisible = isNeedToPayDetail;
                list_need_to_pay.IsVisible = isNeedToPayDetail;
            }
        }
    }
}
