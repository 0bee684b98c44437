/*
 * Describes one cat order: ID, name and level, price range and current price, food costs, growth
 * time and income, plus four preformatted strings meant for list binding. The formatted strings
 * are not kept in step with the numbers, so SetDataString must run again after any of those
 * numbers change. The two-argument constructor sets name and level and then calls SetDataString.
 * The parameterless constructor, which Current also uses, leaves the four strings null. Every
 * setter ignores an equal value and otherwise just stores it.
 */
using System;

namespace Cat.UI.models.order
{
    public class Order : BaseModel
    {

        /// <summary>
        /// Backing field for Current, which is created lazily on first read. It is unrelated to the
        /// many Order objects that the record lists and the User lists build with the public
        /// constructors.
        /// </summary>
        private static Order _staticCurrent;

        #region 单例

        public static Order Current
        {
            get
            {
                return _staticCurrent ?? (_staticCurrent = new Order());
            }
        }
        #endregion

        /// <summary>
        /// Every Order gets this same starting ID unless recordOrderID is set afterwards.
        /// </summary>
        long _recordOrderID = 291563315215454;
        /// <summary>
        /// 订单ID
        /// </summary>
        public long recordOrderID
        {
            get
            {
                return _recordOrderID;
            }
            set
            {
                if (_recordOrderID == value)
                {
                    return;
                }
                _recordOrderID = value;
            }
        }

        string _nickName = "波斯猫";
        /// <summary>
        /// 猫猫昵称
        /// </summary>
        public string nickName
        {
            get
            {
                return _nickName;
            }
            set
            {
                if (string.Equals(_nickName, value))
                {
                    return;
                }

                _nickName = value;
            }
        }

        /// <summary>
        /// Name and level default to the same values as the first sample entries, so an Order()
        /// matches them in these two fields.
        /// </summary>
        string _levelName = "卓越";

        /// <summary>
        /// 猫猫档次
        /// </summary>
        public string levelName
        {
            get
            {
                return _levelName;
            }
            set
            {
                if (string.Equals(_levelName, value))
                {
                    return;
                }

                _levelName = value;
            }
        }

        /// <summary>
        /// The defaults give a range of 900 to 2500 with a current price of 1500 inside it. The
        /// setters do not check that minMoney stays at or below maxMoney or that curMoney lies
        /// between them.
        /// </summary>
        int _minMoney = 900;
        /// <summary>
        /// 猫猫搜单最低价格，单位 cny
        /// </summary>
        public int minMoney
        {
            get
            {
                return _minMoney;
            }
            set
            {
                if (_minMoney == value)
                {
                    return;
                }

                _minMoney = value;
            }
        }

        int _maxMoney = 2500;
        /// <summary>
        /// 猫猫搜单最高价格，单位 cny
        /// </summary>
        public int maxMoney
        {
            get
            {
                return _maxMoney;
            }
            set
            {
                if (_maxMoney == value)
                {
                    return;
                }

                _maxMoney = value;
            }
        }

        int _curMoney = 1500;
        /// <summary>
        /// 猫猫目前价格，单位 cny
        /// </summary>
        public int curMoney
        {
            get
            {
                return _curMoney;
            }
            set
            {
                if (_curMoney == value)
                {
                    return;
                }

                _curMoney = value;
            }
        }

        /// <summary>
        /// Kept as text rather than a DateTime, so the value is shown as stored and is neither
        /// parsed nor validated.
        /// </summary>
        string _buyTime = "2019-11-18 15:00";
        /// <summary>
        /// 猫猫被认领的时间
        /// </summary>
        public string buyTime
        {
            get
            {
                return _buyTime;
            }
            set
            {
                if (string.Equals(_buyTime, value))
                {
                    return;
                }

                _buyTime = value;
            }
        }

        /// <summary>
        /// reservationCost and robExpenditure feed stringReservationAndRobExpenditure; with the
        /// defaults 10 and 20 it reads 10/20.
        /// </summary>
        int _reservationCost = 10;
        /// <summary>
        /// 搜索猫猫花费的喵粮数量
        /// </summary>
        public int reservationCost
        {
            get
            {
                return _reservationCost;
            }
            set
            {
                if (_reservationCost == value)
                {
                    return;
                }

                _reservationCost = value;
            }
        }

        int _robExpenditure = 20;
        /// <summary>
        /// 抢夺猫猫花费的喵粮数量
        /// </summary>
        public int robExpenditure
        {
            get
            {
                return _robExpenditure;
            }
            set
            {
                if (_robExpenditure == value)
                {
                    return;
                }

                _robExpenditure = value;
            }
        }

        int _growthTakesTime = 5;
        /// <summary>
        /// 成长往好的方向 消耗的时间，单位 天
        /// 原则上是 1 - 8 天
        /// </summary>
        public int growthTakesTime
        {
            get
            {
                return _growthTakesTime;
            }
            set
            {
                if (_growthTakesTime == value)
                {
                    return;
                }

                _growthTakesTime = value;
            }
        }

        /// <summary>
        /// The setter uses an exact float comparison and skips only a value equal to the stored
        /// one; for example, assigning 12.5f again does nothing.
        /// </summary>
        float _growthIncome = 12.5f;
        /// <summary>
        /// 成长往好的方向 获得的掠夺
        /// 12.5/5 就是1.3-1.5%
        /// 原则上是 1.3 - 1.5%之间
        /// </summary>
        public float growthIncome
        {
            get
            {
                return _growthIncome;
            }
            set
            {
                if (_growthIncome == value)
                {
                    return;
                }

                _growthIncome = value;
            }
        }

        /// <summary>
        /// SetDataString turns this value into stringWIA by appending 枚 to float.ToString(). With a
        /// dot decimal separator in the current culture, 1.2f gives 1.2枚.
        /// </summary>
        float _WIA = 1.2f;
        /// <summary>
        /// 卖出猫猫的数量（件）
        /// 如果被卖出了只剩下30个 那就是需要1.2*30 价值的猫猫
        /// </summary>
        public float mWIA
        {
            get
            {
                return _WIA;
            }
            set
            {
                if (_WIA == value)
                {
                    return;
                }

                _WIA = value;
            }
        }

        /// <summary>
        /// Sets name and level through their setters, then builds the display strings. The numeric
        /// fields these strings read are already set by the field initializers before this body
        /// runs.
        /// </summary>
        public Order(string nickName, string levelName)
        {
            this.nickName = nickName;
            this.levelName = levelName;

            SetDataString();
        }

        /// <summary>
        /// Leaves every formatted string null, so call SetDataString before binding an order made
        /// this way.
        /// </summary>
        public Order()
        {
        }

        /// <summary>
        /// 列表绑定数据
        /// stringMinAndMaxMoney
        /// stringReservationAndRobExpenditure
        /// stringGrowthIncome
        /// stringWIA
        /// </summary>
        public void SetDataString()
        {
            // With the defaults this produces "900 - 2500"; string.Format uses the current culture
            // for the numbers.
            stringMinAndMaxMoney = string.Format("{0} - {1}", minMoney, maxMoney);
            stringReservationAndRobExpenditure = string.Format("{0}/{1}", reservationCost, robExpenditure);
            // growthTakesTime 5 and growthIncome 12.5 give 5天/12.5%, with the float written in its
            // default formatting.
            stringGrowthIncome = string.Format("{0}天/{1}%", growthTakesTime, growthIncome);
            stringWIA = mWIA.ToString() + "枚";
        }

        /// <summary>
        /// A caller may also assign these strings directly, but SetDataString overwrites all four
        /// on its next call.
        /// </summary>
        string _stringMinAndMaxMoney;
        /// <summary>
        /// 搜单金额 minMoney - maxMoney
        /// </summary>
        public string stringMinAndMaxMoney
        {
            get
            {
                return _stringMinAndMaxMoney;
            }
            set
            {
                if (string.Equals(_stringMinAndMaxMoney, value))
                {
                    return;
                }
                _stringMinAndMaxMoney = value;
            }
        }

        string _stringReservationAndRobExpenditure;
        /// <summary>
        /// 抢夺金额  reservationCost/robExpenditure
        /// </summary>
        public string stringReservationAndRobExpenditure
        {
            get
            {
                return _stringReservationAndRobExpenditure;
            }
            set
            {
                if (string.Equals(_stringReservationAndRobExpenditure, value))
                {
                    return;
                }
                _stringReservationAndRobExpenditure = value;
            }
        }
        string _stringGrowthIncome;

        /// <summary>
        /// 成长消耗时间和获得利润 growthTakesTime/growthIncome
        /// </summary>
        public string stringGrowthIncome
        {
            get
            {
                return _stringGrowthIncome;
            }
            set
            {
                if (string.Equals(_stringGrowthIncome, value))
                {
                    return;
                }
                _stringGrowthIncome = value;
            }
        }

        string _stringWIA;
        /// <summary>
        ///WIA价格 mWIA + '枚';
        /// </summary>
        public string stringWIA
        {
            get
            {
                return _stringWIA;
            }
            set
            {
                if (string.Equals(_stringWIA, value))
                {
                    return;
                }
                _stringWIA = value;
            }
        }

        /// <summary>
        /// Neither constructor nor SetDataString sets this, so it stays null until assigned.
        /// </summary>
        string _pathBtnStates;
        public string pathBtnStates
        {
            get
            {
                return _pathBtnStates;
            }
            set
            {
                if (string.Equals(_pathBtnStates, value))
                {
                    return;
                }
                _pathBtnStates = value;
            }
        }

    }
}
