// The layout and view ids of Resources/layout, beside the generated Resource.Designer.cs, which
// lacks them.
namespace Cat.Droid {
	
	public partial class Resource {
		
		public partial class Id {
			
			// aapt resource value: 0x7F080000
			public const int alert_content = 2131230720;
			
			// aapt resource value: 0x7F080001
			public const int alert_title = 2131230721;
			
			// aapt resource value: 0x7F080002
			public const int confirm_content = 2131230722;
			
			// aapt resource value: 0x7F080003
			public const int confirm_title = 2131230723;
			
			// aapt resource value: 0x7F080004
			public const int tvBtnCancel = 2131230724;
			
			// aapt resource value: 0x7F080005
			public const int tvBtnConfirm = 2131230725;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7F0B0000
			public const int AlertDialog = 2131427328;
			
			// aapt resource value: 0x7F0B0001
			public const int ConfirmDialog = 2131427329;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
	}
}
