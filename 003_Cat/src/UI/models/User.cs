/*
 * Holds the account profile and four groups of cat orders behind a lazily created shared instance.
 * Each group has a count, a total value, a total pending profit and an ObservableCollection of
 * Order objects. Current builds the instance on first read and returns that same object
 * afterwards. The constructor fills every list with sample Order entries, while the count and
 * total fields keep their own initial values and are not computed from the lists. Each setter
 * returns early when the new value equals the stored one and otherwise just stores it.
 */
using Cat.UI.models.order;
using System.Collections.ObjectModel;

namespace Cat.UI.models
{
    internal class User:BaseModel
    {
        /// <summary>
        /// Backing field for Current; it stays null until Current is first read.
        /// </summary>
        private static User _staticCurrent;

        #region 单例

        /// <summary>
        /// Creates a User with the public constructor on the first read and returns that same
        /// object on every later read. Because the constructor is public, code that calls new
        /// User() gets a separate object that Current never returns.
        /// </summary>
        public static User Current
        {
            get
            {
                return _staticCurrent ?? (_staticCurrent = new User());
            }
        }
        #endregion

        /// <summary>
        /// Profile defaults that every new User starts with until a setter replaces them.
        /// </summary>
        string _Email = "user@mail.example";
        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {
                // The static string.Equals compares by value and treats two nulls as equal, so
                // assigning the same text, or null twice, changes nothing.
                if (string.Equals(_Email,value))
                {
                    return;
                }

                _Email = value;
            }
        }

        string _NickName = "示例昵称";
        public string NickName
        {
            get
            {
                return _NickName;
            }
            set
            {
                if (string.Equals(_NickName, value))
                {
                    return;
                }

                _NickName = value;
            }
        }

        /// <summary>
        /// Held as a long, so the value carries no leading zeros or formatting characters.
        /// </summary>
        long _PhoneNumber = 10000000000;
        public long PhoneNumber
        {
            get
            {
                return _PhoneNumber;
            }
            set
            {
                if (_PhoneNumber == value)
                {
                    return;
                }

                _PhoneNumber = value;
            }
        }

        string _HeadIcon = "touxiang01.png";
        public string HeadIcon
        {
            get
            {
                return _HeadIcon;
            }
            set
            {
                if (string.Equals(_HeadIcon, value))
                {
                    return;
                }

                _HeadIcon = value;
            }
        }
        /// <summary>
        /// Buy orders in progress: this count and the two totals below start at 1 and change only
        /// through their setters. Adding orders to in_transaction_order_list does not update them.
        /// </summary>
        int _in_transaction_amount = 1;//交易中(买单)数量
        public int in_transaction_amount
        {
            get
            {
                return _in_transaction_amount;
            }
            set
            {
                if (_in_transaction_amount == value)
                {
                    return;
                }

                _in_transaction_amount = value;
            }
        }
        long _total_in_transaction_value = 1;//交易中(买单)价格
        public long total_in_transaction_value
        {
            get
            {
                return _total_in_transaction_value;
            }
            set
            {
                if (_total_in_transaction_value == value)
                {
                    return;
                }

                _total_in_transaction_value = value;
            }
        }
        /// <summary>
        /// Summed pending profit for the buy orders above. It is a plain stored number, not derived
        /// from the orders' growthIncome values.
        /// </summary>
        long _total_in_transaction_about_to_get_profit = 1;//交易中(买单)总待承接利润
        public long total_in_transaction_about_to_get_profit
        {
            get
            {
                return _total_in_transaction_about_to_get_profit;
            }
            set
            {
                if (_total_in_transaction_about_to_get_profit == value)
                {
                    return;
                }

                _total_in_transaction_about_to_get_profit = value;
            }
        }
        ObservableCollection<Order> _in_transaction_order_list = new ObservableCollection<Order>();//交易中(买单)列表
        public ObservableCollection<Order> in_transaction_order_list
        {
            get
            {
                return _in_transaction_order_list;
            }
            set
            {
                // Compares references, not contents. A different collection holding the same
                // orders still replaces this one, and the same collection assigned again is
                // ignored.
                if (_in_transaction_order_list == value)
                {
                    return;
                }
                _in_transaction_order_list = value;
            }
        }


        /// <summary>
        /// Pending-payment buy orders; as in the group above, the count and totals are independent
        /// of need_to_pay_order_list.
        /// </summary>
        int _need_to_pay_amount = 1;//待付款(买单)数量
        public int need_to_pay_amount
        {
            get
            {
                return _need_to_pay_amount;
            }
            set
            {
                if (_need_to_pay_amount == value)
                {
                    return;
                }

                _need_to_pay_amount = value;
            }
        }
        long _total_need_to_pay_value = 1;//待付款(买单)价格
        public long total_need_to_pay_value
        {
            get
            {
                return _total_need_to_pay_value;
            }
            set
            {
                if (_total_need_to_pay_value == value)
                {
                    return;
                }

                _total_need_to_pay_value = value;
            }
        }
        long _total_need_to_pay_about_to_get_profit = 1;//待付款(买单)总待承接利润
        public long total_need_to_pay_about_to_get_profit
        {
            get
            {
                return _total_need_to_pay_about_to_get_profit;
            }
            set
            {
                if (_total_need_to_pay_about_to_get_profit == value)
                {
                    return;
                }

                _total_need_to_pay_about_to_get_profit = value;
            }
        }
        ObservableCollection<Order> _need_to_pay_order_list = new ObservableCollection<Order>();//待付款(买单)列表
        public ObservableCollection<Order> need_to_pay_order_list
        {
            get
            {
                return _need_to_pay_order_list;
            }
            set
            {
                if (_need_to_pay_order_list == value)
                {
                    return;
                }
                _need_to_pay_order_list = value;
            }
        }
        /// <summary>
        /// Fills the four lists with sample orders: seven in in_transaction_order_list and three
        /// each in need_to_pay_order_list, my_cat_list and appoint_cat_list. Each Order(name,
        /// level) call also builds that order's display strings, so the entries are ready for
        /// binding.
        /// </summary>
        public User()
        {
            // The assignment goes through the setter. Because the new reference differs from the
            // collection made by the field initializer, that earlier collection is dropped.
            in_transaction_order_list = new ObservableCollection<Order>();
            in_transaction_order_list.Add(new Order("波斯猫", "卓越"));
            in_transaction_order_list.Add(new Order("蓝猫", "卓越"));
            // Repeated names create separate Order objects, so the list holds five distinct
            // entries with this same name and level.
            in_transaction_order_list.Add(new Order("短尾", "卓越"));
            in_transaction_order_list.Add(new Order("短尾", "卓越"));
            in_transaction_order_list.Add(new Order("短尾", "卓越"));
            in_transaction_order_list.Add(new Order("短尾", "卓越"));
            in_transaction_order_list.Add(new Order("短尾", "卓越"));

            need_to_pay_order_list = new ObservableCollection<Order>();
            need_to_pay_order_list.Add(new Order("波斯猫", "卓越"));
            need_to_pay_order_list.Add(new Order("蓝猫", "卓越"));
            need_to_pay_order_list.Add(new Order("短尾", "卓越"));


            my_cat_list = new ObservableCollection<Order>();
            my_cat_list.Add(new Order("波斯猫", "卓越"));
            my_cat_list.Add(new Order("蓝猫", "卓越"));
            my_cat_list.Add(new Order("短尾", "卓越"));

            appoint_cat_list = new ObservableCollection<Order>();
            appoint_cat_list.Add(new Order("波斯猫", "卓越"));
            appoint_cat_list.Add(new Order("蓝猫", "卓越"));
            appoint_cat_list.Add(new Order("短尾", "卓越"));

        }

        /// <summary>
        /// Sell orders for the user's own cats. The count and totals start at 1 and stay separate
        /// from my_cat_list.
        /// </summary>
        int _my_cat_amount = 1;//我的猫召唤(卖单)数量
        public int my_cat_amount
        {
            get
            {
                return _my_cat_amount;
            }
            set
            {
                if (_my_cat_amount == value)
                {
                    return;
                }

                _my_cat_amount = value;
            }
        }
        long _total_my_cat_value = 1;//我的猫召唤(卖单)价格
        public long total_my_cat_value
        {
            get
            {
                return _total_my_cat_value;
            }
            set
            {
                if (_total_my_cat_value == value)
                {
                    return;
                }

                _total_my_cat_value = value;
            }
        }
        long _total_my_cat_about_to_get_profit = 1;//我的猫召唤(卖单)总待承接利润
        public long total_my_cat_about_to_get_profit
        {
            get
            {
                return _total_my_cat_about_to_get_profit;
            }
            set
            {
                if (_total_my_cat_about_to_get_profit == value)
                {
                    return;
                }

                _total_my_cat_about_to_get_profit = value;
            }
        }
        ObservableCollection<Order> _my_cat_list = new ObservableCollection<Order>();//我的猫召唤(卖单)列表
        public ObservableCollection<Order> my_cat_list
        {
            get
            {
                return _my_cat_list;
            }
            set
            {
                if (_my_cat_list == value)
                {
                    return;
                }

                _my_cat_list = value;
            }
        }

        /// <summary>
        /// Appointed sell orders. Unlike the other three groups, these fields have no initializer,
        /// so the count and totals start at 0 even though the constructor puts three orders in
        /// appoint_cat_list.
        /// </summary>
        int _appoint_amount;//指定召唤(卖单)数量
        public int appoint_amount
        {
            get
            {
                return _appoint_amount;
            }
            set
            {
                if (_appoint_amount == value)
                {
                    return;
                }

                _appoint_amount = value;
            }
        }
        long _total_appoint_value;//指定召唤(卖单)价格
        public long total_appoint_value
        {
            get
            {
                return _total_appoint_value;
            }
            set
            {
                if (_total_appoint_value == value)
                {
                    return;
                }

                _total_appoint_value = value;
            }
        }
        long _total_appoint_about_to_get_profit;//指定召唤(卖单)总待承接利润
        public long total_appoint_about_to_get_profit
        {
            get
            {
                return _total_appoint_about_to_get_profit;
            }
            set
            {
                if (_total_appoint_about_to_get_profit == value)
                {
                    return;
                }

                _total_appoint_about_to_get_profit = value;
            }
        }


        ObservableCollection<Order> _appoint_cat_list = new ObservableCollection<Order>();//指定召唤(卖单)列表
        public ObservableCollection<Order> appoint_cat_list
        {
            get
            {
                return _appoint_cat_list;
            }
            set
            {
                if (_appoint_cat_list == value)
                {
                    return;
                }

                _appoint_cat_list = value;
            }
        }

        /// <summary>
        /// There is no default, so HomeTitle is null until something assigns it.
        /// </summary>
        string _HomeTitle;
        public string HomeTitle
        {
            get
            {
                return _HomeTitle;
            }
            set
            {
                if (string.Equals(_HomeTitle, value))
                {
                    return;
                }

                _HomeTitle = value;
            }
        }

    }
}
