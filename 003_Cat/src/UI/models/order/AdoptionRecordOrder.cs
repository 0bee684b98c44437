/*
 * Keeps the adoption record list as an ObservableCollection of Order objects behind a shared
 * instance that Current creates on first read. The constructor seeds the list with three sample
 * orders, each built with its display strings already set.
 */
using System.Collections.ObjectModel;

namespace Cat.UI.models.order
{
    class AdoptionRecordOrder:BaseModel
    {

        private static AdoptionRecordOrder _staticCurrent;

        #region 单例

        public static AdoptionRecordOrder Current
        {
            get
            {
                return _staticCurrent ?? (_staticCurrent = new AdoptionRecordOrder());
            }
        }
        #endregion

        ObservableCollection<Order> _list_adoption_record_order = new ObservableCollection<Order>();//已认养记录列表
        public ObservableCollection<Order> list_adoption_record_order
        {
            get
            {
                return _list_adoption_record_order;
            }
            set
            {
                if (_list_adoption_record_order== value)
                {
                    return;
                }

                _list_adoption_record_order = value;
            }
        }

        /// <summary>
        /// Holds a reference to another AdoptionRecordOrder. It starts null and nothing here
        /// assigns it, and the setter skips the assignment only when the same reference is passed.
        /// </summary>
        AdoptionRecordOrder _Instance;
        public AdoptionRecordOrder Instance 
        {
            get
            {
                return _Instance;
            }
            set
            {
                if (_Instance == value)
                {
                    return;
                }
                _Instance = value;
            }
        }

        public AdoptionRecordOrder()
        {
            // Replaces the field-initializer collection before the samples are added.
            list_adoption_record_order = new ObservableCollection<Order>();
            list_adoption_record_order.Add(new Order("波斯猫","卓越"));
            list_adoption_record_order.Add(new Order("蓝猫", "卓越"));
            list_adoption_record_order.Add(new Order("短尾", "卓越"));
        }

    }
}
