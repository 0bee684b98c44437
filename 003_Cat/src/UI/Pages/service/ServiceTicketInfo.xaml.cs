/*
 * Shows a service ticket's title, contents and support reply in three labels, filled once at
 * construction from a TicketPageItem or, without one, from fixed text. A static accessor keeps one
 * shared instance.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.service
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServiceTicketInfo : ContentPage
    {
        private static ServiceTicketInfo _staticCurrent;
        /// <summary>
        /// Returns the page most recently built by the parameterless constructor, creating one if
        /// none exists; pages built from a ticket never replace it.
        /// </summary>
        public static ServiceTicketInfo CurrentPage => _staticCurrent ?? (_staticCurrent = new ServiceTicketInfo());

        private ServiceTicketInfoModel _model;
        /// <summary>
        /// Casts BindingContext on first access and caches it, so later context changes are not
        /// seen.
        /// </summary>
        public ServiceTicketInfoModel Model => _model ?? (_model = (ServiceTicketInfoModel) BindingContext);
        
        
        public ServiceTicketInfo()
        {
            _staticCurrent = this;
            InitializeComponent();
            initData();
        }

        public ServiceTicketInfo(TicketPageItem ticketPageItem)
        {
            // Must run before initData, which writes to the labels it creates.
            InitializeComponent();
            TicketPageItem = ticketPageItem;
            initData();
        }

        private TicketPageItem TicketPageItem { get; }

        private void initData()
        {
            // A null item, as with the parameterless constructor, falls back to fixed text.
            if (TicketPageItem != null)
            {
                TicketTitle.Text = TicketPageItem.Title;
                TicketContents.Text = TicketPageItem.Contents;
                ServiceReply.Text = TicketPageItem.ServiceReply;
            }
            else
            {
                TicketTitle.Text = "工单默认标题";
                TicketContents.Text = "工单默认内容工单默认内容工单默认内容";
                ServiceReply.Text = "工单客服默认答复工单客服默认答复工单客服默认答复工单客服默认答复工单客服默认答复工单客服默认答复工单客服默认答复工单客服默认答复工单客服默认答复";
            }
        }
    }
}
