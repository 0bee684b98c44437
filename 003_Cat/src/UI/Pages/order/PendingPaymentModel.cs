using System;
using Cat.UI.models;

namespace Cat.UI.Pages.order
{
    /// <summary>
    /// A bindable view model for the pending-payment order page. Every property uses the same
    /// setter pattern: compare the incoming value with the backing field, return early if they are
    /// equal, otherwise store it and then call the inherited OnPropertyChanged with the property's
    /// own name. Listeners are therefore notified only on a real change, and never when the same
    /// value is assigned twice in a row.
    /// </summary>
    public class PendingPaymentModel : BaseModel
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get => title;
            set
            {
                // An ordinal comparison is case-sensitive and culture-insensitive, so "Abc"
                // replacing "abc" counts as a change. Two nulls compare equal, so assigning null
                // to a null field raises no event.
                if (string.Equals(title, value, StringComparison.Ordinal))
                    return;

                // The field is stored before notifying, so a handler that reads Title during the
                // event already sees the new text.
                title = value;
                // nameof ties the event name to the property, so a rename keeps the name a binding
                // listens for in step.
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// 订单ID
        /// </summary>
        public int OrderId { get => orderId;
            set
            {
                // A plain integer check; for example, setting OrderId to 0 on a fresh instance
                // raises nothing, because int fields start at 0.
                if (orderId == value)
                    return;

                orderId = value;
                OnPropertyChanged(nameof(OrderId));
            }
        }

        /// <summary>
        /// 付款码
        /// </summary>
        public string PaymentCodeImage { get => paymentCodeImage;
            set
            {
                // The whole string is compared character by character, so an image reference that
                // differs only in case still notifies.
                if (string.Equals(paymentCodeImage, value, StringComparison.Ordinal))
                    return;

                paymentCodeImage = value;
                OnPropertyChanged(nameof(PaymentCodeImage));
            }
        }

        /// <summary>
        /// 银行卡是否显示
        /// </summary>
        public bool BankCardIsVisible { get => bankCardIsVisible;
            set
            {
                // The visibility flags for the bank card and Alipay blocks are independent;
                // nothing here keeps them mutually exclusive, so both can be true or both false at
                // once.
                if (bankCardIsVisible == value)
                    return;

                bankCardIsVisible = value;
                OnPropertyChanged(nameof(BankCardIsVisible));
            }
        }

        /// <summary>
        /// 支付宝是否显示
        /// </summary>
        public bool AlipayIsVisible { get => alipayIsVisible;
            set
            {
                if (alipayIsVisible == value)
                    return;

                alipayIsVisible = value;
                OnPropertyChanged(nameof(AlipayIsVisible));
            }
        }

        /// <summary>
        /// 会员昵称
        /// </summary>
        public string NickName { get => nickName;
            set
            {
                if (string.Equals(nickName, value, StringComparison.Ordinal))
                    return;

                nickName = value;
                OnPropertyChanged(nameof(NickName));
            }
        }

        /// <summary>
        /// 领养订单编号
        /// </summary>
        public string AdoptionOrderNumber { get => adoptionOrderNumber;
            set
            {
                if (string.Equals(adoptionOrderNumber, value, StringComparison.Ordinal))
                    return;

                adoptionOrderNumber = value;
                OnPropertyChanged(nameof(AdoptionOrderNumber));
            }
        }

        /// <summary>
        /// Cat名称
        /// </summary>
        public string CatName { get => catName;
            set
            {
                if (string.Equals(catName, value, StringComparison.Ordinal))
                    return;

                catName = value;
                OnPropertyChanged(nameof(CatName));
            }
        }

        /// <summary>
        /// Cat价值(钱)
        /// </summary>
        public long CatValueMoney { get => catValueMoney;
            set
            {
                // CatValueMoney is a whole-number long with no unit conversion; it is stored
                // exactly as given.
                if (catValueMoney == value)
                    return;

                catValueMoney = value;
                OnPropertyChanged(nameof(CatValueMoney));
            }
        }

        /// <summary>
        /// Cat 价值(WIA)
        /// </summary>
        public double CatValueWIA { get => catValueWIA;
            set
            {
                // Double equality has edge cases. NaN never equals itself, so assigning NaN again
                // raises the event every time. Also 0.0 == -0.0, so switching the sign of zero
                // raises nothing.
                if (catValueWIA == value)
                    return;

                catValueWIA = value;
                OnPropertyChanged(nameof(CatValueWIA));
            }
        }


        /// <summary>
        /// 收益天数
        /// </summary>
        public int EarningsDay { get => earningsDay;
            set
            {
                if (earningsDay == value)
                    return;

                earningsDay = value;
                OnPropertyChanged(nameof(EarningsDay));
            }
        }

        /// <summary>
        /// 收益比
        /// </summary>
        public double EarningsRatio { get => earningsRatio;
            set
            {
                // EarningsRatio and EarningsDay are held separately; this class derives nothing
                // from them, and any earnings figure must be computed elsewhere.
                if (earningsRatio == value)
                    return;

                earningsRatio = value;
                OnPropertyChanged(nameof(EarningsRatio));
            }
        }
        /// <summary>
        /// 自有WIA数
        /// </summary>
        public double WIA { get => wIA;
            set
            {
                // Like the other double properties, an assignment that differs only by rounding
                // noise, such as 0.1 + 0.2 against 0.3, still counts as a change and notifies.
                if (wIA == value)
                    return;

                wIA = value;
                OnPropertyChanged(nameof(WIA));
            }
        }

        /// <summary>
        /// 提交领养时间yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string AdoptTime { get => adoptTime;
            set
            {
                // AdoptTime is kept as text and is not parsed here, so a value that does not match
                // the documented pattern is stored and published unchanged.
                if (string.Equals(adoptTime, value, StringComparison.Ordinal))
                    return;

                adoptTime = value;
                OnPropertyChanged(nameof(AdoptTime));
            }
        }

        /// <summary>
        /// 持卡人姓名
        /// </summary>
        public string BankCardName { get => bankCardName;
            set
            {
                if (string.Equals(bankCardName, value, StringComparison.Ordinal))
                    return;

                bankCardName = value;
                OnPropertyChanged(nameof(BankCardName));
            }
        }

        /// <summary>
        /// 银行名称
        /// </summary>
        public string BankName { get => bankName;
            set
            {
                if (string.Equals(bankName, value, StringComparison.Ordinal))
                    return;

                bankName = value;
                OnPropertyChanged(nameof(BankName));
            }
        }

        /// <summary>
        /// 银行卡号
        /// </summary>
        public string BankCardNumber { get => bankCardNumber;
            set
            {
                // The card number is treated as an opaque string. Spacing or formatting
                // differences are seen as a change because the comparison is ordinal.
                if (string.Equals(bankCardNumber, value, StringComparison.Ordinal))
                    return;

                bankCardNumber = value;
                OnPropertyChanged(nameof(BankCardNumber));
            }
        }

        /// <summary>
        /// 支付密码
        /// </summary>
        public string Password { get => password;
            set
            {
                if (string.Equals(password, value, StringComparison.Ordinal))
                    return;

                password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        /// <summary>
        /// 图片的Base64字符串
        /// </summary>
        public string ImageData { get => imageData;
            set
            {
                // ImageData can be a long Base64 payload. When the old and new strings have the
                // same length, the ordinal check walks them in full before deciding.
                if (string.Equals(imageData, value, StringComparison.Ordinal))
                    return;

                imageData = value;
                OnPropertyChanged(nameof(ImageData));
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks { get => remarks;
            set
            {
                if (string.Equals(remarks, value, StringComparison.Ordinal))
                    return;

                remarks = value;
                OnPropertyChanged(nameof(Remarks));
            }
        }

        /// <summary>
        /// 对应状态的按钮里面的文字
        /// </summary>
        public string OnClickedPendingPaymentSubmissionText { get => onClickedPendingPaymentSubmissionText;
            set
            {
                // Changing this text does not affect OnClickedPendingPaymentSubmissionIsEnabled;
                // the label and the enabled flag are updated independently.
                if (string.Equals(onClickedPendingPaymentSubmissionText, value, StringComparison.Ordinal))
                    return;

                onClickedPendingPaymentSubmissionText = value;
                OnPropertyChanged(nameof(OnClickedPendingPaymentSubmissionText));
            }
        }


        /// <summary>
        /// 对应状态的按钮的可点击状态
        /// </summary>
        public bool OnClickedPendingPaymentSubmissionIsEnabled { get => onClickedPendingPaymentSubmissionIsEnabled;
            set
            {
                if (onClickedPendingPaymentSubmissionIsEnabled == value)
                    return;

                onClickedPendingPaymentSubmissionIsEnabled = value;
                OnPropertyChanged(nameof(OnClickedPendingPaymentSubmissionIsEnabled));
            }
        }

        /// <summary>
        /// 当前状态
        /// </summary>
        public int Status { get => status;
            set
            {
                // Setting Status changes only this number. It does not update the button text, the
                // enabled flag or any visibility flag, so those must be assigned alongside it.
                if (status == value)
                    return;

                status = value;
                OnPropertyChanged(nameof(Status));
            }
        }


        /// <summary>
        /// 有WIA冻结各显示
        /// </summary>
        public bool ToBeFreezeIsVisible { get => toBeFreezeIsVisible;
            set
            {
                // ToBeFreezeIsVisible and ToBeFreezeBtnIsVisible are separate flags, and neither
                // setter changes the other.
                if (toBeFreezeIsVisible == value)
                    return;

                toBeFreezeIsVisible = value;
                OnPropertyChanged(nameof(ToBeFreezeIsVisible));
            }
        }


        /// <summary>
        /// Wia冻结叉号样式是否显示
        /// </summary>
        public bool ToBeFreezeBtnIsVisible { get => this.toBeFreezeBtnIsVisible;
            set
            {
                // The this. qualifier refers to the same backing field the other setters use; the
                // behaviour matches theirs.
                if (this.toBeFreezeBtnIsVisible == value)
                    return;

                this.toBeFreezeBtnIsVisible = value;
                OnPropertyChanged(nameof(ToBeFreezeBtnIsVisible));
            }
        }

        /// <summary>
        /// Backing fields without an initializer start at the CLR defaults: 0 for numbers, false
        /// for flags and null for strings. A freshly built model therefore shows empty text and
        /// hidden bank and Alipay sections until its properties are assigned.
        /// </summary>
        int orderId;
        string paymentCodeImage;
        bool bankCardIsVisible;
        bool alipayIsVisible;
        string nickName;
        string adoptionOrderNumber;
        string catName;
        long catValueMoney;
        double catValueWIA;
        int earningsDay;
        double earningsRatio;
        double wIA;
        string adoptTime;
        string bankCardName;
        string bankName;
        string bankCardNumber;
        string password;
        string imageData;
        string remarks;
        /// <summary>
        /// A field initializer raises no change event, so the first binding simply reads this
        /// starting title. Assigning the same text later also raises nothing.
        /// </summary>
        string title = "等待您的付款";

        /// <summary>
        /// The button starts out labelled with this text and, through the next field, enabled,
        /// before any status has been applied.
        /// </summary>
        string onClickedPendingPaymentSubmissionText = "提交";
        bool onClickedPendingPaymentSubmissionIsEnabled = true;
        int status;
        bool toBeFreezeIsVisible;

        /// <summary>
        /// This flag starts true while toBeFreezeIsVisible starts false, so the two freeze-related
        /// visibilities begin in different states.
        /// </summary>
        bool toBeFreezeBtnIsVisible = true;
    }
}
