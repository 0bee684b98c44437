#if PIECE_KEPT_OUT
using Cat.Entity.order.request;
using Cat.Entity.upload.request;
#endif
using Cat.Native;
#if PIECE_KEPT_OUT
using Cat.UI.api;
#endif
using Cat.UI.models;
#if PIECE_KEPT_OUT
using Cat.UI.service;
using CatProtocol.UI;
using CatProtocol.UI.upload;
#endif
using Newtonsoft.Json;
#if PIECE_KEPT_OUT
using Shared;
#endif
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
#if PIECE_KEPT_OUT
using static Cat.UI.api.OrderApi;
using static Cat.UI.api.UploadApi;
#endif

namespace Cat.UI.Pages.order
{
#if PIECE_KEPT_OUT
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDetails : ContentPage
    {
        /// <summary>
        /// One generator is shared by every OrderDetails page. Separate Random instances created in
        /// quick succession can start from the same time-based seed and repeat the same values.
        /// </summary>
        public static Random Random = new Random();

        public OrderDetails()
        {
            // Builds the XAML tree, so it must run before any named element on the page is used.
            InitializeComponent();
        }
    }
#endif

    /// <summary>
    /// Bindable state for the order details screen. Each setter passes the mf member named like the
    /// property itself, so keep that pairing when adding a property.
    /// </summary>
    public class OrderDetailsModel : BaseModel
    {
        private int orderId;

        public int OrderId
        {
            get => orderId;
            set => SetProperty(ref orderId, value, nameof(OrderId));
        }

        private string userTypeName;

        public string UserTypeName
        {
            get => userTypeName;
            set => SetProperty(ref userTypeName, value, nameof(UserTypeName));
        }

        private int userType;

        public int UserType
        {
            get => userType;
            set => SetProperty(ref userType, value, nameof(UserType));
        }

        private string nickName;

        public string NickName
        {
            get => nickName;
            set => SetProperty(ref nickName, value, nameof(NickName));
        }

        private string adoptionOrderNumber;

        public string AdoptionOrderNumber
        {
            get => adoptionOrderNumber;
            set => SetProperty(ref adoptionOrderNumber, value, nameof(AdoptionOrderNumber));
        }

        private string catName;

        public string CatName
        {
            get => catName;
            set => SetProperty(ref catName, value, nameof(CatName));
        }

        /// <summary>
        /// This is a whole-number long, unlike the double WIA figures. Assigning a fractional
        /// amount here needs an explicit cast, and that cast truncates: 12.9 becomes 12.
        /// </summary>
        private long catValueMoney;


        public long CatValueMoney
        {
            get => catValueMoney;
            set => SetProperty(ref catValueMoney, value, nameof(CatValueMoney));
        }

        private double catValueWIA;
        public double CatValueWIA
        {
            get => catValueWIA;
            set => SetProperty(ref catValueWIA, value, nameof(CatValueWIA));
        }

        private int earningsDay;

        public int EarningsDay
        {
            get => earningsDay;
            set => SetProperty(ref earningsDay, value, nameof(EarningsDay));
        }

        private double earningsRatio;
        public double EarningsRatio
        {
            get => earningsRatio;
            set => SetProperty(ref earningsRatio, value, nameof(EarningsRatio));
        }

        private double wia;
        public double WIA
        {
            get => wia;
            set => SetProperty(ref wia, value, nameof(WIA));
        }

        /// <summary>
        /// Kept as display text, so this model does no date parsing or time zone handling.
        /// </summary>
        private string adoptTime;
        public string AdoptTime
        {
            get => adoptTime;
            set => SetProperty(ref adoptTime, value, nameof(AdoptTime));
        }

        private string bankCardName;
        public string BankCardName
        {
            get => bankCardName;
            set => SetProperty(ref bankCardName, value, nameof(BankCardName));
        }

        private string bankName;
        public string BankName
        {
            get => bankName;
            set => SetProperty(ref bankName, value, nameof(BankName));
        }

        private string bankCardNumber;
        public string BankCardNumber
        {
            get => bankCardNumber;
            set => SetProperty(ref bankCardNumber, value, nameof(BankCardNumber));
        }

        private string aliPayName;
        public string AliPayName
        {
            get => aliPayName;
            set => SetProperty(ref aliPayName, value, nameof(AliPayName));
        }

        private string aliPayAccount;
        public string AliPayAccount
        {
            get => aliPayAccount;
            set => SetProperty(ref aliPayAccount, value, nameof(AliPayAccount));
        }

        private string aliPayCodeUrl;
        public string AliPayCodeUrl
        {
            get => aliPayCodeUrl;
            set => SetProperty(ref aliPayCodeUrl, value, nameof(AliPayCodeUrl));
        }

        private string remarks;
        public string Remarks
        {
            get => remarks;
            set => SetProperty(ref remarks, value, nameof(Remarks));
        }

        /// <summary>
        /// The button shows this caption until a new value is assigned.
        /// </summary>
        private string btnSubmissionText = "提交";
        public string BtnSubmissionText
        {
            get => btnSubmissionText;
            set => SetProperty(ref btnSubmissionText, value, nameof(BtnSubmissionText));
        }

        /// <summary>
        /// Starts true so the submit button can be pressed before any order state is assigned. The
        /// buyer and seller flags below default to false, so both sections stay hidden and disabled
        /// until they are set.
        /// </summary>
        private bool submissionButIsEnabled = true;
        public bool SubmissionButIsEnabled
        {
            get => submissionButIsEnabled;
            set => SetProperty(ref submissionButIsEnabled, value, nameof(SubmissionButIsEnabled));
        }

        private int type;
        public int Type
        {
            get => type;
            set => SetProperty(ref type, value, nameof(Type));
        }

        private bool userTypeSellerIsEnabled;
        public bool UserTypeSellerIsEnabled
        {
            get => userTypeSellerIsEnabled;
            set => SetProperty(ref userTypeSellerIsEnabled, value, nameof(UserTypeSellerIsEnabled));
        }

        private bool userTypeBuyerIsEnabled;
        public bool UserTypeBuyerIsEnabled
        {
            get => userTypeBuyerIsEnabled;
            set => SetProperty(ref userTypeBuyerIsEnabled, value, nameof(UserTypeBuyerIsEnabled));
        }

        private bool userTypeSellerIsVisible;
        public bool UserTypeSellerIsVisible
        {
            get => userTypeSellerIsVisible;
            set => SetProperty(ref userTypeSellerIsVisible, value, nameof(UserTypeSellerIsVisible));
        }

        private bool userTypeBuyerIsVisible;
        public bool UserTypeBuyerIsVisible
        {
            get => userTypeBuyerIsVisible;
            set => SetProperty(ref userTypeBuyerIsVisible, value, nameof(UserTypeBuyerIsVisible));
        }

        private bool oneSubmissionIsVisible;
        public bool OneSubmissionIsVisible
        {
            get => oneSubmissionIsVisible;
            set => SetProperty(ref oneSubmissionIsVisible, value, nameof(OneSubmissionIsVisible));
        }

        private bool twoSubmissionIsVisible;
        public bool TwoSubmissionIsVisible
        {
            get => twoSubmissionIsVisible;
            set => SetProperty(ref twoSubmissionIsVisible, value, nameof(TwoSubmissionIsVisible));
        }

        private string twoRemarks;
        public string TwoRemarks
        {
            get => twoRemarks;
            set => SetProperty(ref twoRemarks, value, nameof(TwoRemarks));
        }

        private string password;
        public string Password
        {
            get => password;
            set => SetProperty(ref password, value, nameof(Password));
        }

        private string imageData;
        public string ImageData
        {
            get => imageData;
            set => SetProperty(ref imageData, value, nameof(ImageData));
        }

        private int status;
        public int Status
        {
            get => status;
            set => SetProperty(ref status, value, nameof(Status));
        }
    }
}
