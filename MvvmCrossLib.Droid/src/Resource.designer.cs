#pragma warning disable 1591

namespace MvvmCrossLib.Droid {
	
	
	/// <summary>
	///  The library's own resources (Resources/ of this project). The values equal the app's
	///  designer values for the same names, as the app build merges library resources.
	/// </summary>
	public partial class Resource {
		public partial class Drawable {
			
			// aapt resource value: 2130837516
			public const int roundBlackBorder = 2130837516;
		}
		
		public partial class Id {
			
			// aapt resource value: 2131558581
			public const int checkBox = 2131558581;
			
			// aapt resource value: 2131558579
			public const int messageTextView = 2131558579;
			
			// aapt resource value: 2131558580
			public const int messageTextViewWithLink = 2131558580;
			
			// aapt resource value: 2131558435
			public const int title = 2131558435;
		}
		
		public partial class Layout {
			
			// aapt resource value: 2130968607
			public const int custom_alert_dialog = 2130968607;
		}
	}
}
#pragma warning restore 1591
