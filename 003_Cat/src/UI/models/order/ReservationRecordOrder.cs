/*
 * Keeps the reservation record list, an ObservableCollection of Order objects, on a shared
 * instance that Current creates on first read and reuses afterwards. The constructor swaps in a
 * fresh collection and seeds it with three sample orders whose display strings are already built.
 */
using System.Collections.ObjectModel;

namespace Cat.UI.models.order
{
    class ReservationRecordOrder:BaseModel
    {
        private static ReservationRecordOrder _staticCurrent;

        #region 单例

        public static ReservationRecordOrder Current
        {
            get
            {
                return _staticCurrent ?? (_staticCurrent = new ReservationRecordOrder());
            }
        }
        #endregion


        ObservableCollection<Order> _list_Reservation_record_order = new ObservableCollection<Order>();//已认养记录列表
        public ObservableCollection<Order> list_Reservation_record_order
        {
            get
            {
                return _list_Reservation_record_order;
            }
            set
            {
                // Reference comparison: assigning the same collection again is ignored, and any
                // other collection replaces it.
                if (_list_Reservation_record_order == value)
                {
                    return;
                }

                _list_Reservation_record_order = value;
            }
        }

        public ReservationRecordOrder()
        {
            list_Reservation_record_order = new ObservableCollection<Order>();
            list_Reservation_record_order.Add(new Order("波斯猫", "卓越"));
            list_Reservation_record_order.Add(new Order("蓝猫", "卓越"));
            list_Reservation_record_order.Add(new Order("短尾", "卓越"));

        }

    }
}
