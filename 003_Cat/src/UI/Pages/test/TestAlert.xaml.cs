/*
 * Demo page for platform dialogs and device features. The dialog handlers pass lambdas to
 * CatSystem that log or show a follow-up alert. Settings and flashlight calls go straight to
 * Xamarin.Essentials. The flashlight handlers are async void, so they catch every exception
 * themselves and only log it.
 */
using System;
using Cat.Lib;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.test
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestAlert
    {
        public TestAlert()
        {
            InitializeComponent();
        }
        
        //显示单一的提示
        private void ClickedAlert(object sender, EventArgs e)
        {
            CatSystem.Alert("注意", "弹个窗口出来给你看看!", "我知道了",
                () => { Debug.Log("弹窗已关闭!"); });
        }

        //显示一个选择框，根据YES和NO做各自的处理
        private void ClickedConfirm(object sender, EventArgs e)
        {
            // The callback receives true for the "是的" choice and false for "算了", and each branch
            // logs and then shows its own follow-up alert.
            CatSystem.Confirm("请选择", "您真的要继续吗?", "是的", "算了",
                b =>
                {
                    if (b)
                    {
                        Debug.Log("您选择了继续!");
                        CatSystem.Alert("操作将继续！");
                    }
                    else
                    {
                        Debug.Log("您选择了算了!");
                        CatSystem.Alert("操作被取消！");
                    }
                });
        }
        
        //打开本应用的设置窗口，这样可以设置权限开关
        private void ClickedSet(object sender, EventArgs e)
        {
            AppInfo.ShowSettingsUI();
        }

        //打开手电筒，需要权限
        private async void ClickedLightOn(object sender, EventArgs e)
        {
            // Without this catch, an exception from an async void handler would reach the UI
            // synchronization context and could end the app; Essentials throws here when the
            // device has no flashlight or permission is missing.
            try
            {
                await Flashlight.TurnOnAsync();
            }
            catch (Exception )
            {
                Debug.Log("手电筒打开异常!");
            }
        }

        //关闭手电筒，需要权限
        private async void ClickedLightOff(object sender, EventArgs e)
        {
            try
            {
                await Flashlight.TurnOffAsync();
            }
            catch (Exception )
            {
                Debug.Log("手电筒关闭异常!");
            }
        }
    }
}
