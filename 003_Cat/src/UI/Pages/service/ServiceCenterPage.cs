/*
 * Shows the service center as a list of expandable entries held in a ServiceCenterPageModel taken
 * from BindingContext. On each appearance it copies the model title to User.Current.HomeTitle and
 * refreshes. A refresh asks ServiceManager for the service list inside CatSystem.ExecuteTask and
 * either alerts the failure message or replaces DataRecordList. A tap toggles one entry, and the
 * ticket button pushes ImPage.
 */
using System;

using Cat.Lib;
using Cat.UI.models;
using Cat.UI.models.manager;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.service
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServiceCenterPage : ContentPage
    {
        public ServiceCenterPageModel Model
        {
            get
            {
                // The cast happens on first access and is cached, so a later BindingContext change
                // is not picked up; a context of another type makes the cast throw.
                if (_model == null)
                    _model = (ServiceCenterPageModel)BindingContext;
                return _model;
            }
        }
        private ServiceCenterPageModel _model;

        public static ServiceCenterPage CurrentPage
        {
            get
            {
                // The constructor also stores itself here, so this returns the most recently
                // constructed page.
                if (_staticCurrent == null)
                    _staticCurrent = new ServiceCenterPage();
                return _staticCurrent;
            }
        }
        private static ServiceCenterPage _staticCurrent;

        public ServiceCenterPage ()
		{
            _staticCurrent = this;

            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            User.Current.HomeTitle = Model.Title;

            //下拉刷新
            OnRefreshing(null, null);

            Debug.Log("点开服务中心了");
        }

        

        /// <summary>
        /// Arrow image names that PageItem picks for collapsed and expanded entries.
        /// </summary>
        public static readonly String IMAGE_HIDE = "btn_sanjiao.png";
        public static readonly String IMAGE_SHOW = "btn_sanjiao2.png";
        //选中cell
        void OnClickSelect(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;
            int index = e.ItemIndex;
            // PageItem raises no change events, so the entry is replaced with a toggled copy to
            // make the collection notify the list, e.g. IsShow false becomes true with IMAGE_SHOW
            // and "Black".
            PageItem pageItem = Model.DataRecordList[index];
            Model.DataRecordList[index] = new PageItem(pageItem.Title, pageItem.Content, !pageItem.IsShow);

            ((ListView)sender).SelectedItem = null; //去掉点击高亮效果
        }

        //下拉刷新
        void OnRefreshing(object sender, EventArgs e)
        {
            Debug.Log("下拉刷新数据");

            CatSystem.ExecuteTask(() =>
            {
                //获取客服列表
                ServiceManager.CurrentManager.GetServiceInfoList(false, (isSuccess , msg , data)=>{
                    if (!isSuccess)
                    {
                        CatSystem.Alert(msg);
                        return;
                    }

                    // Replaces the whole list, which raises DataRecordList change through the
                    // model setter.
                    Model.DataRecordList = data;
                });
            });
            // Clears the pull-to-refresh indicator once the request has been handed to
            // CatSystem.ExecuteTask.
            ListViewServiceCenter.IsRefreshing = false;
        }

        void OnClickTicket(object sender, EventArgs e)
        {
            //启动客服界面
            App.CurrentApp.NavPage.PushAsync(ImPage.CurrentPage);

        }
	}
}
