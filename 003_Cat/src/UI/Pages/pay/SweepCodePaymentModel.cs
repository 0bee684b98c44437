/*
 * Holds a payment page's state as bindable properties: text fields, two integer IDs, an amount and
 * a button flag. Every setter compares the new value with the stored one and returns early when
 * they match. Otherwise it stores the value and calls the inherited OnPropertyChanged with the
 * property's name. No property reads or changes another, so they can be set in any order.
 */
using Cat.UI.models ; 
using System ; 

namespace Cat.UI.Pages.pay { 
	public class SweepCodePaymentModel : BaseModel { 
		
		/// <summary> 
		/// 标题 
		/// </summary> 
		private string title = "微分充值" ; 
		public string Title { 
			get => title ; 
			set { 
				// The ordinal comparison counts case-only differences as changes, so "Abc" to
				// "abc" notifies, while null over null does not.
				if ( string.Equals ( title , value , StringComparison.Ordinal ) ) {
					return ; 
				}
				
				title = value ; 
				// The notification comes after the field is written, so a listener reading Title
				// at that point already sees the new value.
				OnPropertyChanged ( nameof(Title) ) ; 
			} 
		} 
		
		/// <summary> 
		/// 提交按钮显示文本 
		/// </summary> 
		private string submissionButText = "提交" ; 
		public string SubmissionButText { 
			get => submissionButText ; 
			set { 
				if ( string.Equals ( submissionButText , value , StringComparison.Ordinal ) ) {
					return ; 
				}
				
				submissionButText = value ; 
				OnPropertyChanged ( nameof(SubmissionButText) ) ; 
			} 
		} 
		
		
		/// <summary> 
		/// 图片数据 
		/// </summary> 
		private string imageData ; 
		public string ImageData { 
			get => imageData ; 
			set { 
				if ( string.Equals ( imageData , value , StringComparison.Ordinal ) ) {
					return ; 
				}
				
				imageData = value ; 
				OnPropertyChanged ( nameof(ImageData) ) ; 
			} 
		} 
		
		/// <summary> 
		/// 支付密码 
		/// </summary> 
		private string password ; 
		public string Password { 
			get => password ; 
			set { 
				if ( string.Equals ( password , value , StringComparison.Ordinal ) ) {
					return ; 
				}
				
				password = value ; 
				OnPropertyChanged ( nameof(Password) ) ; 
			} 
		} 
		
		
		/// <summary> 
		/// 备注 
		/// </summary> 
		private string remarks ; 
		public string Remarks { 
			get => remarks ; 
			set { 
				if ( string.Equals ( remarks , value , StringComparison.Ordinal ) ) {
					return ; 
				}
				
				remarks = value ; 
				OnPropertyChanged ( nameof(Remarks) ) ; 
			} 
		} 
		
		
		/// <summary> 
		/// 订单ID 
		/// </summary> 
		private int orderId ; 
		public int OrderId { 
			get => orderId ; 
			set { 
				// Integer properties compare with ==, so setting 0 on a new model raises nothing
				// because the field already defaults to 0.
				if ( orderId == value ) {
					return ; 
				}
				
				orderId = value ; 
				OnPropertyChanged ( nameof(OrderId) ) ; 
			} 
		} 
		
		/// <summary> 
		/// 图片链接ID 
		/// </summary> 
		private int imgUrlId ; 
		public int ImgUrlId { 
			get => imgUrlId ; 
			set { 
				if ( imgUrlId == value ) {
					return ; 
				}
				
				imgUrlId = value ; 
				OnPropertyChanged ( nameof(ImgUrlId) ) ; 
			} 
		} 
		
		/// <summary> 
		/// 收款码密码 
		/// </summary> 
		private string receivablesPassword ; 
		public string ReceivablesPassword { 
			get => receivablesPassword ; 
			set { 
				if ( string.Equals ( receivablesPassword , value , StringComparison.Ordinal ) ) {
					return ; 
				}
				
				receivablesPassword = value ; 
				OnPropertyChanged ( nameof(ReceivablesPassword) ) ; 
			} 
		} 
		
		/// <summary> 
		/// 收款码图片链接 
		/// </summary> 
		private string receivablesImageUrl ; 
		public string ReceivablesImageUrl { 
			get => receivablesImageUrl ; 
			set { 
				if ( string.Equals ( receivablesImageUrl , value , StringComparison.Ordinal ) ) {
					return ; 
				}
				
				receivablesImageUrl = value ; 
				OnPropertyChanged ( nameof(ReceivablesImageUrl) ) ; 
			} 
		} 
		
		/// <summary> 
		/// 充值金额 
		/// </summary> 
		private long rechargeAmount ; 
		/// <summary>
		/// There is no range check, so zero or negative amounts are stored and notified like any
		/// other value.
		/// </summary>
		public long RechargeAmount { 
			get => rechargeAmount ; 
			set { 
				if ( rechargeAmount == value ) {
					return ; 
				}
				
				rechargeAmount = value ; 
				OnPropertyChanged ( nameof(RechargeAmount) ) ; 
			} 
		} 
		
		/// <summary> 
		/// 提交按钮启用状态 
		/// </summary> 
		private bool buttomIsEnabled ; 
		
		/// <summary>
		/// The flag starts false, so a bound control sees false until something sets it to true.
		/// </summary>
		public bool ButtomIsEnabled { 
			get => buttomIsEnabled ; 
			
			set { 
				if ( buttomIsEnabled == value ) {
					return ; 
				}
				
				buttomIsEnabled = value ; 
				OnPropertyChanged ( nameof(ButtomIsEnabled) ) ; 
			} 
		} 
	} 
} 
