using Cat.UI.models;

namespace Cat.UI.Pages.service
{
    /// <summary>
    /// Page model of ServiceTicketInfo; the page binds nothing to it and shows its ticket through
    /// TicketPageItem.
    /// </summary>
    public class ServiceTicketInfoModel : BaseModel
    {
    }
}
