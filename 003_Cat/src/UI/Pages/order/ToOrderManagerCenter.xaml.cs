/*
 * Shows a tabbed order screen where three labels act as tabs, each switching to its own list view:
 * adoption records, transfers or reservation records. Each list is bound to its own model object
 * when the page is built. Every tap calls InitConponent to clear all tabs, lists and underline
 * bars, then calls SetTopBtnState to highlight the tapped label and show its list. The constructor
 * runs the same pair once so the adoption tab is selected first.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Cat.UI.models.order;
using System.Runtime.CompilerServices;
using Cat.UI.models;
using Newtonsoft.Json;

namespace Cat.UI.Pages.order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ToOrderManagerCenter : ContentPage
    {
        /// <summary>
        /// The three list views each get one of these model instances as their BindingContext in
        /// the constructor, and the shown code never replaces them.
        /// </summary>
        AdoptionRecordOrder adoptionRecordOrderData = new AdoptionRecordOrder();
        TransferOrder transferOrderData = new TransferOrder();
        ReservationRecordOrder reservationRecordOrder = new ReservationRecordOrder();

        public ToOrderManagerCenter()
        {

            InitializeComponent();

            list_view_adoption_record_order.BindingContext = adoptionRecordOrderData;

            list_view_transfer_order.BindingContext = transferOrderData;

            list_view_reservation_record_order.BindingContext = reservationRecordOrder;

            TapGestureRecognizer tapGestureRecognizerAdoption = new TapGestureRecognizer();
            // The reset has to run before SetTopBtnState, or the previously chosen tab would keep
            // its colour, underline and visible list next to the new one.
            tapGestureRecognizerAdoption.Tapped += (s, e) =>
            {
                InitConponent();
                SetTopBtnState(btn_adoption);
            };
            btn_adoption.GestureRecognizers.Add(tapGestureRecognizerAdoption);


            TapGestureRecognizer tapGestureRecognizerTransfer = new TapGestureRecognizer();
            tapGestureRecognizerTransfer.Tapped += (s, e) =>
            {
                InitConponent();
                SetTopBtnState(btn_transfer);

            };
            btn_transfer.GestureRecognizers.Add(tapGestureRecognizerTransfer);

            TapGestureRecognizer tapGestureRecognizerAppointment = new TapGestureRecognizer();
            tapGestureRecognizerAppointment.Tapped += (s, e) =>
            {
                InitConponent();
                SetTopBtnState(btn_appointment);
            };
            btn_appointment.GestureRecognizers.Add(tapGestureRecognizerAppointment);


            // Opens on the adoption tab, so after this pair of calls exactly one list is visible.
            InitConponent();
            SetTopBtnState(btn_adoption);
        }

        // 还原
        public void InitConponent()
        {
            btn_adoption.TextColor = Color.Gray;
            btn_adoption.FontAttributes = FontAttributes.None;

            btn_transfer.TextColor = Color.Gray;
            btn_transfer.FontAttributes = FontAttributes.None;

            btn_appointment.TextColor = Color.Gray;
            btn_appointment.FontAttributes = FontAttributes.None;


            // Hiding all three lists here leaves nothing shown until SetTopBtnState makes one
            // visible again.
            list_view_adoption_record_order.IsVisible = false;
            list_view_transfer_order.IsVisible = false;
            list_view_reservation_record_order.IsVisible = false;


            bg_line_1.BackgroundColor = Color.White;
            bg_line_2.BackgroundColor = Color.White;
            bg_line_3.BackgroundColor = Color.White;

        }

        public void SetTopBtnState(Label obj)
        {
            obj.TextColor = Color.FromHex("#6391A0");
            obj.FontAttributes = FontAttributes.Bold;

            // A label that is not one of the three tabs only gets the highlighted text style, so
            // after a reset no list would be visible.
            if (obj == btn_adoption)
            {
                bg_line_1.BackgroundColor = Color.FromHex("#6391A0");
                list_view_adoption_record_order.IsVisible = true;
            }
            else if (obj == btn_transfer)
            {
                bg_line_2.BackgroundColor = Color.FromHex("#6391A0");
                list_view_transfer_order.IsVisible = true;
            }
            else if (obj == btn_appointment)
            {
                bg_line_3.BackgroundColor = Color.FromHex("#6391A0");
                list_view_reservation_record_order.IsVisible = true;
            }
        }

    }
}
