/*
 * Holds the editable state of a page for payment details: Alipay and bank card fields, a password,
 * an image string, and the text and enabled state of a confirm button. Every property keeps its
 * value in a private field, and its setter passes that field by reference, along with the new
 * value, to the inherited SetProperty, so all writes go through the base model. No property here
 * checks or changes its value, and none depends on another, so they can be set in any order.
 */
namespace Cat.UI.Pages
{
    public class PaymentMethodModel : models.BaseModel
    {
        /// <summary>
        /// Starts with a fixed default, so the page has a title before any code assigns one.
        /// </summary>
        private string _Title = "收款方式";
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _Title; }
            set { SetProperty(ref _Title, value); }
        }


        private string _Password;
        /// <summary>
        /// 支付密码
        /// </summary>
        public string Password
        {
            get { return _Password; }
            set { SetProperty(ref _Password, value); }
        }

        /// <summary>
        /// Expected to hold Base64 text, as the summary says; nothing here checks or decodes it.
        /// </summary>
        private string _ImageData;
        /// <summary>
        /// 显示的Base64图
        /// </summary>
        public string ImageData
        {
            get { return _ImageData; }
            set { SetProperty(ref _ImageData, value); }
        }

        private string _AliPayName;
        /// <summary>
        /// 支付宝名字
        /// </summary>
        public string AliPayName
        {
            get { return _AliPayName; }
            set { SetProperty(ref _AliPayName, value); }
        }

        private string _AliPayAccount;
        /// <summary>
        /// 支付宝账户
        /// </summary>
        public string AliPayAccount
        {
            get { return _AliPayAccount; }
            set { SetProperty(ref _AliPayAccount, value); }
        }

        private string _BankCardHolderName;
        /// <summary>
        /// 持卡人
        /// </summary>
        public string BankCardHolderName
        {
            get { return _BankCardHolderName; }
            set { SetProperty(ref _BankCardHolderName, value); }
        }


        private string _BankCardName;
        /// <summary>
        /// 银行名
        /// </summary>
        public string BankCardName
        {
            get { return _BankCardName; }
            set { SetProperty(ref _BankCardName, value); }
        }

        private string _BankCardAccount;
        /// <summary>
        /// 银行账户
        /// </summary>
        public string BankCardAccount
        {
            get { return _BankCardAccount; }
            set { SetProperty(ref _BankCardAccount, value); }
        }


        /// <summary>
        /// Starts with a fixed default label, which other code can replace through the setter.
        /// </summary>
        private string _SubmissionButText = "确定";
        /// <summary>
        /// 确定按钮文本
        /// </summary>
        public string SubmissionButText
        {
            get { return _SubmissionButText; }
            set { SetProperty(ref _SubmissionButText, value); }
        }

        /// <summary>
        /// Starts as true, so the confirm button is enabled until some code sets this to false.
        /// </summary>
        private bool _SubmissionButIsEnabled = true;
        /// <summary>
        /// 确定按钮是否启用
        /// </summary>
        public bool SubmissionButIsEnabled
        {
            get { return _SubmissionButIsEnabled; }
            set { SetProperty(ref _SubmissionButIsEnabled, value); }
        }
    }
}
