/*
 * Holds the display state of an order payment confirmation page as bindable properties, each
 * backed by a private field. Every setter follows one pattern: it returns early when the new value
 * equals the stored one, and otherwise stores the value and calls OnPropertyChanged from BaseModel
 * with the property's name, so listeners hear only about real changes. The properties are
 * independent: whatever fills the model sets data and flags one by one, and the order of those
 * assignments is the order of the notifications.
 */
using Cat.UI.models;
using System;

namespace Cat.UI.Pages.order
{
    public class ConfirmPayModel : BaseModel
    {
        /// <summary>
        /// Unlike the other string fields, this one starts as an empty string rather than null, so
        /// assigning null later counts as a change and raises a notification.
        /// </summary>
        private string _title = "";
        public string Title
        {
            get => _title;
            set
            {
                // The ordinal comparison works character by character and is case-sensitive, so
                // changing "pay" to "Pay" notifies, while assigning the same text again does not.
                // string.Equals accepts null on either side, so assigning null over null does
                // nothing.
                if (string.Equals(_title, value, StringComparison.Ordinal))
                    return;

                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        private int _adoptId;
        /// <summary>
        /// 领养编号
        /// </summary>
        public int AdoptId
        {
            get => _adoptId;
            set
            {
                // This is a plain integer check, and the field starts at 0, so assigning 0 to a
                // fresh model raises no notification.
                if (_adoptId == value)
                    return;

                _adoptId = value;
                OnPropertyChanged(nameof(AdoptId));
            }
        }
        private string _orderCode;
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderCode
        {
            get => _orderCode;
            set
            {
                // The field starts as null, so assigning an empty string counts as a change,
                // because string.Equals(null, "") is false.
                if (string.Equals(_orderCode, value, StringComparison.Ordinal))
                    return;

                _orderCode = value;
                OnPropertyChanged(nameof(OrderCode));
            }
        }
        private string _catName;
        /// <summary>
        /// 领养猫名
        /// </summary>
        public string CatName
        {
            get => _catName;
            set
            {
                if (string.Equals(_catName, value, StringComparison.Ordinal))
                    return;

                _catName = value;
                OnPropertyChanged(nameof(CatName));
            }
        }

        /// <summary>
        /// The price is kept as a string, so the model does no numeric parsing or formatting. "10"
        /// and "10.00" are different values here, and switching between them notifies.
        /// </summary>
        private string _price;
        /// <summary>
        /// 领养金额
        /// </summary>
        public string Price
        {
            get => _price;
            set
            {
                if (string.Equals(_price, value, StringComparison.Ordinal))
                    return;

                _price = value;
                OnPropertyChanged(nameof(Price));
            }
        }
        /// <summary>
        /// The rate gets the same treatment as Price: it is stored and compared exactly as the text
        /// it is given.
        /// </summary>
        private string _prospectiveRate;
        /// <summary>
        /// 预期年收益率
        /// </summary>
        public string ProspectiveRate
        {
            get => _prospectiveRate;
            set
            {
                if (string.Equals(_prospectiveRate, value, StringComparison.Ordinal))
                    return;

                _prospectiveRate = value;
                OnPropertyChanged(nameof(ProspectiveRate));
            }
        }
        private string _wiaNums;
        /// <summary>
        /// 微安数量
        /// </summary>
        public string WiaNums
        {
            get => _wiaNums;
            set
            {
                if (string.Equals(_wiaNums, value, StringComparison.Ordinal))
                    return;

                _wiaNums = value;
                OnPropertyChanged(nameof(WiaNums));
            }
        }
        private string _addTime;
        /// <summary>
        /// 领养时间
        /// </summary>
        public string AddTime
        {
            // The getter and setter share one line but work like the others. The time is stored as
            // text, so equality depends on its exact formatting.
            get => _addTime; set
            {
                if (string.Equals(_addTime, value, StringComparison.Ordinal))
                    return;

                _addTime = value;
                OnPropertyChanged(nameof(AddTime));
            }
        }
        /// <summary>
        /// This is a plain string, and the model neither loads nor checks whatever it refers to.
        /// </summary>
        private string _payImg;
        /// <summary>
        /// 支付凭证
        /// </summary>
        public string PayImg
        {
            get => _payImg;
            set
            {
                if (string.Equals(_payImg, value, StringComparison.Ordinal))
                    return;

                _payImg = value;
                OnPropertyChanged(nameof(PayImg));
            }
        }

        private string _userName;
        /// <summary>
        /// 领养猫主
        /// </summary>
        public string UserName
        {
            get => _userName;
            set
            {
                if (string.Equals(_userName, value, StringComparison.Ordinal))
                    return;

                _userName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }

        /// <summary>
        /// The bool flags start false, so setting false on a new model raises nothing, and only the
        /// first true triggers a notification.
        /// </summary>
        private bool _buttomIsVisible;
        public bool ButtomIsVisible
        {
            get => _buttomIsVisible;
            set
            {
                if (_buttomIsVisible == value)
                    return;

                _buttomIsVisible = value;
                OnPropertyChanged(nameof(ButtomIsVisible));
            }
        }
        private int _status;
        public int Status
        {
            get => _status;
            set
            {
                // Status is compared as a plain int. The model gives its values no meaning and
                // notifies on any different number.
                if (_status == value)
                    return;

                _status = value;
                OnPropertyChanged(nameof(Status));
            }
        }
        private string _remark;
        public string Remark
        {
            get => _remark;
            set
            {
                if (string.Equals(_remark, value, StringComparison.Ordinal))
                    return;

                _remark = value;
                OnPropertyChanged(nameof(Remark));
            }
        }

        /// <summary>
        /// LableIsVisible, ImgIsVisible and ToBeFreezeIsVisible are separate flags, and the model
        /// does not keep them exclusive, so callers must set each one themselves.
        /// </summary>
        private bool _lableIsVisible;
        public bool LableIsVisible
        {
            get => _lableIsVisible;
            set
            {
                if (_lableIsVisible == value)
                    return;

                _lableIsVisible = value;
                OnPropertyChanged(nameof(LableIsVisible));
            }
        }
        private bool _imgIsVisible;
        public bool ImgIsVisible
        {
            get => _imgIsVisible;
            set
            {
                if (_imgIsVisible == value)
                    return;

                _imgIsVisible = value;
                OnPropertyChanged(nameof(ImgIsVisible));
            }
        }

        private bool _toBeFreezeIsVisible;
        public bool ToBeFreezeIsVisible
        {
            get => _toBeFreezeIsVisible;
            set
            {
                if (_toBeFreezeIsVisible == value)
                    return;

                _toBeFreezeIsVisible = value;
                OnPropertyChanged(nameof(ToBeFreezeIsVisible));
            }
        }

        private bool _buttomIsEnabled;
        public bool ButtomIsEnabled
        {
            get => _buttomIsEnabled;
            set
            {
                // ButtomIsEnabled is not linked to ButtomIsVisible, so either can be true while
                // the other is false.
                if (_buttomIsEnabled == value)
                    return;

                _buttomIsEnabled = value;
                OnPropertyChanged(nameof(ButtomIsEnabled));
            }
        }
    }
}
