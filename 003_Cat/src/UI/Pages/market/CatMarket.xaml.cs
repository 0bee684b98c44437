/*
 * A Xamarin.Forms page for the cat market list. Each time it appears, it copies its bound model's
 * title to the user's home title and reloads the list. The market request runs through
 * CatSystem.ExecuteTask, and its callback goes through CatSystem.DoUi to stop the refresh spinner
 * and alert on failure.
 */
using Cat.Lib;
using Cat.UI.models;
using Cat.UI.models.manager;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.market
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CatMarket : ContentPage
    {
        private static CatMarket _staticCurrent;

        public static CatMarket CurrentPage
        {
            get
            {
                // Builds a page only if none exists yet; the constructor also overwrites this
                // field, so the most recently constructed page is returned.
                return _staticCurrent ?? (_staticCurrent = new CatMarket());
            }
        }


        private CatMarketModel _model;
        public CatMarketModel Model
        {
            get
            {
                // Casts BindingContext once and caches it, so a later BindingContext change is not
                // picked up.
                return _model ?? (_model = (CatMarketModel)this.BindingContext);
            }
        }

        public CatMarket()
        {
            _staticCurrent = this;
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            User.Current.HomeTitle = Model.Title;
            // Called directly with null sender and args; the handler uses neither.
            OnRefreshing(null, null);
        }
        void OnRefreshing(object sender, System.EventArgs e)
        {
            Debug.Log("点开猫猫集市啦");
            CatSystem.ExecuteTask(() =>
            {
                // The callback's b is treated as success, and s is shown as an alert only when b
                // is false.
                MarketManager.CurrentManager.GetGetCatMarketList(Model, (b, s) =>
                {
                    Debug.Log("数据请求完毕");
                    CatSystem.DoUi(() =>
                    {
                        AllCatMarketTeam.IsRefreshing = false;
                        if (!b)
                        {
                            CatSystem.Alert(s);
                        }
                    });
                });
            });
        }
    }
}
