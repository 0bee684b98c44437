/*
 * Test page whose buttons drive a bound CountDownModel. One runs a five-second countdown via
 * CatSystem, another swaps the title for fifteen seconds before restoring it, and a third passes
 * an iterator to Association.Start.
 */
using System;
using System.Collections;
using Cat.Lib;
using Cat.UI.models.test;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.test
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CountDown : ContentPage
	{
		public CountDownModel Model { get; }
		
		public CountDown()
		{
			InitializeComponent();
			// Model comes from the BindingContext set in XAML; if that is not a CountDownModel,
			// Model stays null and the button setup below is skipped.
			Model = BindingContext as CountDownModel;
			if(Model == null)
			{
				return;
			}
			Model.Bt2Text = "开始倒计时";
			Model.Bt2Enabled = true;
		}

		private void OnClickedBt2(object sender, EventArgs e)
		{
			if(Model == null)
			{
				return;
			}
			// The button stays disabled until the callback receives a value of zero or less, so a
			// second countdown cannot start while one is running.
			Model.Bt2Enabled = false;
			CatSystem.CountDownSecond(5,l =>
			{
				if(l>0)
				{
					Model.Bt2Text = "倒计时" + l;
				}
				else
				{
					Model.Bt2Text = "开始倒计时";
					Model.Bt2Enabled = true;
				}
			});
		}

		private void OnClickedDoLater(object sender, EventArgs e)
		{
			var button = sender as Button;
			if(button == null)
			{
				return;
			}

			button.IsEnabled = false;
			// Captured so the delayed callback can put the original title back.
			string titleNow = Model.Title;
			Model.Title = "当前标题临时改变";
			CatSystem.DoSecondsLater(15,() =>
			{
				Model.Title = titleNow; 
				CatSystem.DoUi(()=>button.IsEnabled=true );
			});
		}

		private void OnClicked1(object sender, EventArgs e)
		{
			Association.Start(Test());
		}

		private IEnumerator Test()
		{
			yield return null;
		}
	}
}
