/*
 * Builds the cat adoption order page and the pieces that show each order. `AddToShopCar_Click`
 * reads the `CatActivityModel` bound to the tapped button, shows an alert with its names, then
 * calls `SetVisitWindows`. `CreateOrderItemCell` builds, in code, a list cell: a framed two-column
 * grid with a bound order-number header, six caption/value rows made by `CreateInfoRow`, and an
 * image button that shrinks while pressed. Every bound value is resolved by property path against
 * whatever item becomes the cell's `BindingContext`.
 */
using Cat.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ToOrderManagerCenter : ContentPage
    {
        public ToOrderManagerCenter()
        {
            InitializeComponent();
        }

        private void AddToShopCar_Click(object sender, System.EventArgs e)
        {
            // Only a `Button` whose `BindingContext` is a `CatActivityModel` triggers the alert;
            // any other sender or context is ignored silently.
            if (sender is Button)
            {
                Button Commodity = (Button)sender;
                if (Commodity.BindingContext is CatActivityModel cat)
                {
                    // `DisplayAlert` returns a task that is not awaited, so `SetVisitWindows` runs
                    // at once rather than after the user taps "ok".
                    this.DisplayAlert("added", "cat " + cat.nickName + " , name : " + cat.basicCat.nickName, "ok");
                    SetVisitWindows();
                }
            }
        }

        /// <summary>
        /// The cell holds no data itself; all values come from bindings, so one template can serve
        /// every order item it is given.
        /// </summary>
        private static ViewCell CreateOrderItemCell()
        {
            var grid = new Grid
            {
                RowSpacing = 1,
                ColumnSpacing = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(2, 2, 2, 2)
            };
            // Column 0 sizes to its widest content and holds the header and all info rows; column
            // 1 is a fixed 30 units wide for the pay button.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
            // Seven equal star rows: row 0 is the header and rows 1 to 6 are the info rows.
            for (int row = 0; row < 7; row++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            }

            // Order number header
            var header = new StackLayout { Orientation = StackOrientation.Horizontal };
            Grid.SetRow(header, 0);
            Grid.SetColumn(header, 0);
            header.Children.Add(new Image { Source = "icon_dingdan.png" });

            var orderIdSpan = new Span { FontAttributes = FontAttributes.Bold };
            // The path is resolved against the cell's `BindingContext`, so the span fills in only
            // once an item is assigned.
            orderIdSpan.SetBinding(Span.TextProperty, "recordOrderID");
            var formatted = new FormattedString();
            // The fixed bold caption span comes before the bound span, so the label reads caption
            // first, then order id.
            formatted.Spans.Add(new Span { Text = "领养编号：", FontAttributes = FontAttributes.Bold });
            formatted.Spans.Add(orderIdSpan);
            header.Children.Add(new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                FormattedText = formatted
            });
            grid.Children.Add(header);

            // Each call places its row at the given grid row. The caption width, such as 45 here,
            // keeps values lined up after captions of different lengths.
            grid.Children.Add(CreateInfoRow(1, "宠物猫：", 45, "nickName", Color.DeepPink));
            grid.Children.Add(CreateInfoRow(2, "价值：", 35, "stringMinAndMaxMoney"));
            grid.Children.Add(CreateInfoRow(3, "预约/既抢领养微分：", 100, "stringReservationAndRobExpenditure"));
            grid.Children.Add(CreateInfoRow(4, "预期收益：", 55, "stringGrowthIncome"));
            grid.Children.Add(CreateInfoRow(5, "预期额外获得BYC币：", 110, "stringWIA"));
            grid.Children.Add(CreateInfoRow(6, "领养时间：", 55, "buyTime"));

            // Payment complete button
            var payButton = new ImageButton
            {
                Source = "btn_zhifuwancheng.png",
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 30
            };
            // Rows 5 and 6 in column 1 put the button beside the last two info rows.
            Grid.SetRow(payButton, 5);
            Grid.SetRowSpan(payButton, 2);
            Grid.SetColumn(payButton, 1);
            Grid.SetColumnSpan(payButton, 1);

            // Pressed scales the button to 0.9 and Normal restores it to 1, so it visibly shrinks
            // while held. "CommonStates" is the group name the visual state manager uses for these
            // states.
            var normalState = new VisualState { Name = "Normal" };
            normalState.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 1d });
            var pressedState = new VisualState { Name = "Pressed" };
            pressedState.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 0.9 });
            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            commonStates.States.Add(normalState);
            commonStates.States.Add(pressedState);
            VisualStateManager.GetVisualStateGroups(payButton).Add(commonStates);
            grid.Children.Add(payButton);

            var frame = new Frame
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 4, 4, 4),
                Margin = new Thickness(2),
                Content = grid
            };

            return new ViewCell { View = frame };
        }

        /// <summary>
        /// Returns a horizontal caption/value pair already assigned to grid row `row`, column 0.
        /// For example, row 4 with width 55 gives a bold caption 55 units wide, followed by a label
        /// bound to `stringGrowthIncome`.
        /// </summary>
        private static StackLayout CreateInfoRow(int row, string caption, double captionWidth, string bindingPath, Color? valueColor = null)
        {
            var layout = new StackLayout { Orientation = StackOrientation.Horizontal };
            Grid.SetRow(layout, row);
            Grid.SetColumn(layout, 0);

            layout.Children.Add(new Label
            {
                Text = caption,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = captionWidth
            });

            var valueLabel = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            // With no color given, the label keeps its default text color; only the row 1 call
            // passes one (`DeepPink`).
            if (valueColor.HasValue)
            {
                valueLabel.TextColor = valueColor.Value;
            }
            valueLabel.SetBinding(Label.TextProperty, bindingPath);
            layout.Children.Add(valueLabel);

            return layout;
        }
    }
}
