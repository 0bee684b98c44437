/*
 * Builds in code the visual for one order entry in a list: a ViewCell whose Frame holds a
 * two-column grid. The first column stacks a header (an icon plus the bound order ID) and then six
 * caption/value rows made by CreateDetailRow. Each value is bound by property path to the cell's
 * binding context. The fixed second column holds an image button that spans the last two rows and
 * shrinks while pressed.
 */
using Xamarin.Forms;

namespace Cat.UI.Pages.order
{
    public partial class ToOrderManagerCenter
    {
        private sealed partial class OrderCellTemplate
        {
            internal object LoadDataTemplate()
            {
                var grid = new Grid
                {
                    RowSpacing = 1,
                    ColumnSpacing = 1,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(2, 2, 2, 2)
                };
                // Column 0 sizes to its widest content; column 1 is fixed at 30 units and holds
                // only the button.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
                // Seven equal star rows: row 0 holds the header, rows 1 to 6 hold the detail rows,
                // and the button overlaps rows 5 and 6.
                for (int row = 0; row < 7; row++)
                {
                    grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                }

                var orderNumberText = new FormattedString();
                orderNumberText.Spans.Add(new Span { Text = "领养编号：", FontAttributes = FontAttributes.Bold });
                var orderIdSpan = new Span { FontAttributes = FontAttributes.Bold };
                // The span's text binds to recordOrderID on the cell's BindingContext, so one
                // template shows each item's own ID after the bold caption.
                orderIdSpan.SetBinding(Span.TextProperty, "recordOrderID");
                orderNumberText.Spans.Add(orderIdSpan);

                var header = new StackLayout { Orientation = StackOrientation.Horizontal };
                header.Children.Add(new Image { Source = ImageSource.FromFile("icon_dingdan.png") });
                header.Children.Add(new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    FormattedText = orderNumberText
                });
                // Add(view, left, top) sets the column and row, here column 0, row 0.
                grid.Children.Add(header, 0, 0);

                // Each caption gets a fixed width passed in per call, so every value starts just
                // after its caption; only this row overrides the value colour.
                grid.Children.Add(CreateDetailRow("宠物猫：", 45, "nickName", Color.DeepPink), 0, 1);
                grid.Children.Add(CreateDetailRow("价值：", 35, "stringMinAndMaxMoney"), 0, 2);
                grid.Children.Add(CreateDetailRow("预约/既抢领养微分：", 100, "stringReservationAndRobExpenditure"), 0, 3);
                grid.Children.Add(CreateDetailRow("智能合约收益：", 80, "stringGrowthIncome"), 0, 4);
                grid.Children.Add(CreateDetailRow("预期额外获得BYC币：", 110, "stringWIA"), 0, 5);
                grid.Children.Add(CreateDetailRow("领养时间：", 55, "buyTime"), 0, 6);

                var completeButton = new ImageButton
                {
                    Source = ImageSource.FromFile("btn_zhifuwancheng.png"),
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 30
                };
                // Row, span and column are set as attached properties before the plain Add below,
                // which keeps them. This places the button in column 1 across rows 5 and 6, beside
                // the last two detail rows.
                Grid.SetRow(completeButton, 5);
                Grid.SetRowSpan(completeButton, 2);
                Grid.SetColumn(completeButton, 1);
                Grid.SetColumnSpan(completeButton, 1);

                // The button scales to 0.9 in the Pressed state and back to 1 in Normal. The group
                // is named CommonStates so that Xamarin.Forms switches these states itself.
                var normalState = new VisualState { Name = "Normal" };
                normalState.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 1d });
                var pressedState = new VisualState { Name = "Pressed" };
                pressedState.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 0.9 });
                var commonStates = new VisualStateGroup { Name = "CommonStates" };
                commonStates.States.Add(normalState);
                commonStates.States.Add(pressedState);
                VisualStateManager.GetVisualStateGroups(completeButton).Add(commonStates);
                grid.Children.Add(completeButton);

                var frame = new Frame
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(10, 4, 4, 4),
                    Margin = new Thickness(2),
                    Content = grid
                };

                // The Frame pads and margins the grid; the ViewCell is the per-item cell a
                // ListView displays.
                return new ViewCell { View = frame };
            }

            /// <summary>
            /// Builds one horizontal pair: a bold caption sized to captionWidth and a label whose
            /// Text binds to bindingPath. A null valueColor leaves the default text colour.
            /// </summary>
            private static StackLayout CreateDetailRow(string caption, double captionWidth, string bindingPath, Color? valueColor = null)
            {
                // The Micro size is looked up once and shared by both labels in the row.
                double microSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));

                var row = new StackLayout { Orientation = StackOrientation.Horizontal };
                row.Children.Add(new Label
                {
                    Text = caption,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = microSize,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = captionWidth
                });

                var value = new Label
                {
                    FontSize = microSize,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center
                };
                value.SetBinding(Label.TextProperty, bindingPath);
                if (valueColor.HasValue)
                {
                    value.TextColor = valueColor.Value;
                }
                row.Children.Add(value);

                return row;
            }
        }
    }
}
