/*
 * Holds the state of a recharge page as bindable properties: a title, a numeric amount, the text
 * typed into the input box, six quick-pick amounts, and a flag for whether a button can be
 * pressed. Every setter passes its backing field by reference to SetProperty, inherited from
 * BaseModel, instead of assigning the field directly. The class links none of these values to each
 * other, so whoever sets them must keep the typed text, the chosen amount and the enabled flag
 * consistent.
 */
using Cat.UI.models;

namespace Cat.UI.Pages.me
{
    /// <summary>
    /// 充值视图
    /// </summary>
    public class RechargePointModel:BaseModel
    {
        //标题
        private string title= "微分充值";

        //充值金额
        private long rechargeAmount;

        //充值文本框
        private string rechargeTest;

        //快捷金额选择
        /// <summary>
        /// 金额1
        /// </summary>
        private long button_Clicked_Money_1;
        /// <summary>
        /// 金额2
        /// </summary>
        private long button_Clicked_Money_2;
        /// <summary>
        /// 金额3
        /// </summary>
        private long button_Clicked_Money_3;
        /// <summary>
        /// 金额4
        /// </summary>
        private long button_Clicked_Money_4;
        /// <summary>
        /// 金额5
        /// </summary>
        private long button_Clicked_Money_5;
        /// <summary>
        /// 金额6
        /// </summary>
        private long button_Clicked_Money_6;
        /// <summary>
        /// The getter returns the preset string from the field initializer until a setter call
        /// replaces it.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set {
                SetProperty(ref title, value);
            }
        }
        /// <summary>
        /// This is a long with no range check, so zero or negative amounts reach SetProperty
        /// unchanged; it starts at 0.
        /// </summary>
        public long RechargeAmount
        {
            get
            {
                return rechargeAmount;
            }
            set
            {
                SetProperty(ref rechargeAmount, value);
            }
        }
        /// <summary>
        /// This holds the raw input string, which is null until first set; it is never parsed into
        /// RechargeAmount here, so the two can disagree.
        /// </summary>
        public string RechargeTest
        {
            get
            {
                return rechargeTest;
            }
            set
            {
                SetProperty(ref rechargeTest, value);
            }
        }
        /// <summary>
        /// All six quick-pick amounts start at 0 and get no values in this class, so a caller must
        /// fill each one before it means anything.
        /// </summary>
        public long Button_Clicked_Money_1
        {
            get
            {
                return button_Clicked_Money_1;
            }
            set
            {
                SetProperty(ref button_Clicked_Money_1, value);
            }
        }
        public long Button_Clicked_Money_2
        {
            get
            {
                return button_Clicked_Money_2;
            }
            set
            {
                SetProperty(ref button_Clicked_Money_2, value);
            }
        }
        public long Button_Clicked_Money_3
        {
            get
            {
                return button_Clicked_Money_3;
            }
            set
            {
                SetProperty(ref button_Clicked_Money_3, value);
            }
        }
        public long Button_Clicked_Money_4
        {
            get
            {
                return button_Clicked_Money_4;
            }
            set
            {
                SetProperty(ref button_Clicked_Money_4, value);
            }
        }
        public long Button_Clicked_Money_5
        {
            get
            {
                return button_Clicked_Money_5;
            }
            set
            {
                SetProperty(ref button_Clicked_Money_5, value);
            }
        }
        /// <summary>
        /// This is the last of the six quick-pick amounts and follows the same pattern as the
        /// first.
        /// </summary>
        public long Button_Clicked_Money_6
        {
            get
            {
                return button_Clicked_Money_6;
            }
            set
            {
                SetProperty(ref button_Clicked_Money_6, value);
            }
        }
        /// <summary>
        /// 按钮是否可点
        /// </summary>
        private bool buttomIsEnabled=false;
        /// <summary>
        /// 按钮是否可点
        /// </summary>
        public bool ButtomIsEnabled
        {
            // It starts false, so whatever reads it sees a disabled button until a caller sets it
            // true.
            get
            {
                return buttomIsEnabled;
            }
            set
            {
                SetProperty(ref buttomIsEnabled, value);
            }
        }
    }
}
