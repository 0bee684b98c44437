/*
 * Exposes the views built by OrderCellTemplate and dc as ViewCell subclasses in Cat.Native that
 * list markup can name. Each constructor builds a fresh view, and the adoption and transfer cells
 * share one layout.
 */
using Cat.UI.Pages.order;
using Xamarin.Forms;

namespace Cat.UI.Pages.order
{
    public partial class ToOrderManagerCenter
    {
        /// <summary>
        /// Only the template cell's View is kept, so it can be placed into another ViewCell. The
        /// cast throws InvalidCastException if the template returns anything but a ViewCell.
        /// </summary>
        internal static View NewAdoptionCellView() => ((ViewCell) new OrderCellTemplate().LoadDataTemplate()).View;

        internal static View NewAppointmentCellView() => ((ViewCell) new dc().LoadDataTemplate()).View;
    }
}

namespace Cat.Native
{
    /// <summary>
    /// The list cells ToOrderManagerCenter.xaml names: the adoption card of
    /// ToOrderManagerCenter.2.xaml.cs (also used for transfers) and the card of .6.
    /// </summary>
    public class cell_my_oder_record_adoption : ViewCell
    {
        public cell_my_oder_record_adoption()
        {
            View = ToOrderManagerCenter.NewAdoptionCellView();
        }
    }

    public class cell_my_oder_record_transfer : ViewCell
    {
        public cell_my_oder_record_transfer()
        {
            View = ToOrderManagerCenter.NewAdoptionCellView();
        }
    }

    public class cell_my_oder_record_appointment : ViewCell
    {
        public cell_my_oder_record_appointment()
        {
            View = ToOrderManagerCenter.NewAppointmentCellView();
        }
    }
}
