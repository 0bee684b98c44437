namespace Cat.Native
{
	public class BottomTabPage : Xamarin.Forms.TabbedPage
	{
		/// <summary>
		/// Place the tabs at the bottom on Android.
		/// </summary>

		public BottomTabPage()
		{
			// This is an Android-only setting, so other platforms keep their own tab placement.
			Xamarin.Forms.PlatformConfiguration.AndroidSpecific.TabbedPage.SetToolbarPlacement(
				On<Xamarin.Forms.PlatformConfiguration.Android>(),
				Xamarin.Forms.PlatformConfiguration.AndroidSpecific.ToolbarPlacement.Bottom);
		}
	}
}
