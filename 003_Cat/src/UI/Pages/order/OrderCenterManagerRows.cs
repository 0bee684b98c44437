/*
 * Declares the named views of OrderCenterManager and builds the rows of its two ListViews in code.
 * Each template's LoadDataTemplate returns a new ViewCell whose controls bind by path to the row's
 * binding context: name and price labels, plus status controls whose visibility comes from boolean
 * properties. NewLabel and NewTip are the helpers both templates share.
 */
using Xamarin.Forms;

namespace Cat.UI.Pages.order
{
    /// <summary>
    /// The named views that InitializeComponent in OrderCenterManager.2.xaml.cs builds, and the row
    /// templates of its two lists (the rows of OrderCenterManager.xaml).
    /// </summary>
    public partial class OrderCenterManager
    {
        private Button btn_income_detail, btn_appoint_detail;
        private AbsoluteLayout in_transaction_detail_open, in_transaction_detail_close;
        private AbsoluteLayout need_to_pay_detail_open, need_to_pay_detail_close;
        private BoxView in_transaction_line, need_to_pay_line;
        private ListView list_in_transaction, list_need_to_pay;
        private StackLayout TouchAventInTransaction, TouchEventToBePaid;
        private Frame in_transaction_detail, need_to_pay_detail;

        private sealed class InTransactionItemTemplate
        {
            internal OrderCenterManager root;

            /// <summary>
            /// Builds a fresh ViewCell on each call, so no two rows share controls.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var row = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(5) };
                // Only the name label gets a 10-unit left margin; the price sits directly after
                // it.
                row.Children.Add(NewLabel("catName", Color.Gray, new Thickness(10, 0, 0, 0)));
                row.Children.Add(NewLabel("catPrice", Color.Gray, new Thickness(0)));

                // 等待买家确认收货
                var confirm = new Button
                {
                    Text = "确认收货", FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Button)), Padding = new Thickness(0),
                    VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.End,
                    WidthRequest = 50, HeightRequest = 20, TextColor = Color.White, CornerRadius = 10,
                    BackgroundColor = Color.FromHex("#F8581E")
                };
                // The same property drives the button's visibility and, below, its container's
                // IsEnabled.
                confirm.SetBinding(VisualElement.IsVisibleProperty, "ToBeConfirmedButIsVisible");
                var confirmLayout = new StackLayout
                {
                    Margin = new Thickness(0, 2, 0, 0), Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.EndAndExpand,
                    Children = { confirm }
                };
                confirmLayout.SetBinding(VisualElement.IsEnabledProperty, "ToBeConfirmedButIsVisible");
                row.Children.Add(confirmLayout);

                // Each tip shows only while its bound bool is true. Nothing here stops several
                // tips from showing at once if the item sets more than one.
                row.Children.Add(NewTip("待买家打款", "ToBePaidByTheBuyerIsVisible"));
                row.Children.Add(NewTip("冻结中", "ToBeFreezeIsVisible"));
                row.Children.Add(NewTip("待卖家确认", "ToBeConfirmedByTheSellerIsVisible"));
                return new ViewCell { View = row };
            }
        }

        private sealed class NeedToPayItemTemplate
        {
            internal OrderCenterManager root;

            internal object LoadDataTemplate()
            {
                var row = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(5) };
                // Bold with a fixed 140 width, so every price starts at the same offset.
                var name = NewLabel("catName", Color.Gray, new Thickness(0));
                name.FontAttributes = FontAttributes.Bold;
                name.WidthRequest = 140;
                row.Children.Add(name);
                row.Children.Add(NewLabel("catPrice", Color.Gray, new Thickness(0)));

                var pay = new Button
                {
                    TextColor = Color.White, BackgroundColor = Color.FromHex("#F8582E"),
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Button)),
                    WidthRequest = 50, HeightRequest = 20, Padding = new Thickness(0), CornerRadius = 10
                };
                // The text comes from the row's btnText, unlike the fixed text of the confirm
                // button.
                pay.SetBinding(Button.TextProperty, "btnText");
                // This container is created disabled, while the confirm row's container follows a
                // binding.
                row.Children.Add(new StackLayout
                {
                    IsEnabled = false, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.EndAndExpand,
                    Children = { pay }
                });
                return new ViewCell { View = row };
            }
        }

        /// <summary>
        /// Font size is fixed at 12 and the label is vertically centred. The text binds to the
        /// given path on the row item.
        /// </summary>
        private static Label NewLabel(string path, Color color, Thickness margin)
        {
            var label = new Label { TextColor = color, FontSize = 12, Margin = margin, VerticalOptions = LayoutOptions.Center };
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        /// <summary>
        /// The tip's text is fixed, and only its visibility is bound.
        /// </summary>
        private static Label NewTip(string text, string isVisiblePath)
        {
            var tip = new Label
            {
                Text = text, FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                HorizontalOptions = LayoutOptions.EndAndExpand, VerticalOptions = LayoutOptions.Center
            };
            tip.SetBinding(VisualElement.IsVisibleProperty, isVisiblePath);
            return tip;
        }
    }
}
