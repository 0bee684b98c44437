/*
 * A lazily created shared holder for an observable list of Order items, with the list set through
 * BaseModel's SetProperty; it has no network logic.
 */
using System.Collections.ObjectModel;
using Assets.DorvaLia.json;
using Newtonsoft.Json;
using Cat.UI.Pages;
using Cat.Lib;
using Xamarin.Forms;

using _protocol.pojo;
using Cat.UI.Pages.main;
using _protocol.app.order.adopOrder;
namespace Cat.UI.models.order
{
    /// <summary>
    /// 订单
    /// </summary>
    class TransferOrder : BaseModel
    {
        static TransferOrder                                      _staticCurrent               = null;
        /// <summary>
        /// Current creates one instance on first read, but the constructor is public, so other
        /// instances can exist alongside it.
        /// </summary>
        public static TransferOrder                               Current
        {
            get
            {
                if (_staticCurrent == null)
                {
                    _staticCurrent = new TransferOrder();
                }
                return _staticCurrent;
            }
        }
        
        public ObservableCollection<Order> list_transfer_order { get => _list_transfer_order; set => SetProperty(ref _list_transfer_order, value); }

        ObservableCollection<Order> _list_transfer_order = new ObservableCollection<Order>();

        #region data
        #endregion

        /// <summary>
        /// The field initializer already created a list; the constructor replaces it with another
        /// one through the property setter.
        /// </summary>
        public TransferOrder()
        {
            list_transfer_order = new ObservableCollection<Order>();
        }
    }
}
