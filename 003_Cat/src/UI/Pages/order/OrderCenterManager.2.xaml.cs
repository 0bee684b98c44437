using System;
#if PIECE_KEPT_OUT
using Cat.Model;
using Cat.UI.Components;
using Cat.UI.Pages.MyCenter;
#endif

#if PIECE_KEPT_OUT
using Protocol;
#endif
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.order
{
#if PIECE_KEPT_OUT
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    [XamlFilePathAttribute("UI\\Pages\\order\\OrderCenterManager.xaml")]
#endif


    public partial class OrderCenterManager : ContentPage
    {
        private static readonly Color HeaderColor = Color.FromHex("#474747");
        private static readonly Color TotalValueColor = Color.FromHex("#F7A22B");
        private static readonly Color WillGetValueColor = Color.FromHex("#F74717");
        private static readonly Color DetailOpenColor = Color.FromHex("#6391A0");
        private static readonly Color SeparatorColor = Color.FromHex("#ECEBEB");

        private void InitializeComponent()
        {
            SetBinding(Page.TitleProperty, new Binding("Title"));
            BindingContext = new OrderCenterManagerModel();

            var cards = new StackLayout { Padding = new Thickness(5, 5, 5, 5) };
            cards.Children.Add(BuildIncomeCard());
            cards.Children.Add(BuildAppointCard());
            cards.Children.Add(BuildInTransactionCard());
            cards.Children.Add(BuildNeedToPayCard());

            var page = new StackLayout { BackgroundColor = Color.FromHex("#F4F4F4") };
            page.Children.Add(new ScrollView { Content = cards });
            Content = page;
        }

        private Frame BuildIncomeCard()
        {
            var grid = CreateCardGrid(GridLength.Auto, GridLength.Auto);

            btn_income_detail = CreateOverlayButton();
            btn_income_detail.Clicked += OnClickIncomeDetail;
            grid.Children.Add(btn_income_detail);

            grid.Children.Add(CreateHeaderLabel("收益中"));
            grid.Children.Add(CreateAmountLabel("TxtIncomeTotalValue", TotalValueColor, 1, 1));
            grid.Children.Add(CreateAmountLabel("TxtIncomeWillGetValue", WillGetValueColor, 2, 1));
            grid.Children.Add(CreateCountLabel("您总共有用", "TxtIncomeHaveCatAmount", "只宠物猫"));
            grid.Children.Add(CreateCaptionLabel("总价值", LayoutOptions.CenterAndExpand, 1, 1));
            grid.Children.Add(CreateCaptionLabel("即将获得收益", LayoutOptions.End, 2, 1));
            grid.Children.Add(CreateDetailToggle(Color.Gray, "btn_sanjiao.png", null));

            // The income and appoint cards have only two rows and no list; their toggle is passed
            // null and keeps its default visibility.
            return CreateCard(grid, 20d);
        }

        private Frame BuildAppointCard()
        {
            var grid = CreateCardGrid(GridLength.Auto, GridLength.Auto, GridLength.Auto);

            btn_appoint_detail = CreateOverlayButton();
            btn_appoint_detail.Clicked += OnClickAppointDetail;
            grid.Children.Add(btn_appoint_detail);

            grid.Children.Add(CreateHeaderLabel("预约中"));
            grid.Children.Add(CreateAmountLabel("TxtAppointTotalValue", TotalValueColor, 1, 1));
            grid.Children.Add(CreateAmountLabel("TxtAppointWillGetValue", WillGetValueColor, 2, 1));
            grid.Children.Add(CreateCountLabel("您共预约了", "TxtAppointHaveCatAmount", "只猫"));
            grid.Children.Add(CreateCaptionLabel("总价值", LayoutOptions.CenterAndExpand, 1, 1));
            grid.Children.Add(CreateCaptionLabel("即将获得收益", LayoutOptions.CenterAndExpand, 2, 1));
            grid.Children.Add(CreateDetailToggle(Color.Gray, "btn_sanjiao.png", null));

            return CreateCard(grid, 20d);
        }

        private Frame BuildInTransactionCard()
        {
            // Row 2 is fixed at 11 to hold the separator (10 margin + 1 height); row 3 holds the
            // record list.
            var grid = CreateCardGrid(GridLength.Auto, GridLength.Auto, new GridLength(11), GridLength.Auto);

            grid.Children.Add(CreateHeaderLabel("交易中"));
            // Spans columns 1 and 2 because this card has no second amount, leaving column 3 for
            // the detail toggle.
            grid.Children.Add(CreateAmountLabel("TxtInTransactionTotalValue", TotalValueColor, 1, 2));
            grid.Children.Add(CreateCountLabel("您总共需要确认", "TxtInTransactionHaveCatAmount", "只猫"));
            grid.Children.Add(CreateCaptionLabel("总价值", LayoutOptions.CenterAndExpand, 1, 2));

            in_transaction_detail_open = CreateDetailToggle(Color.Gray, "btn_sanjiao.png", true);
            grid.Children.Add(in_transaction_detail_open);

            in_transaction_detail_close = CreateDetailToggle(DetailOpenColor, "btn_sanjiao2.png", false);
            grid.Children.Add(in_transaction_detail_close);

            in_transaction_line = CreateSeparator();
            grid.Children.Add(in_transaction_line);

            list_in_transaction = CreateRecordList("TransactionRecordList",
                new DataTemplate(new InTransactionItemTemplate { root = this }.LoadDataTemplate));
            list_in_transaction.ItemTapped += OnClickListInTransactionItem;
            grid.Children.Add(list_in_transaction);

            TouchAventInTransaction = CreateTouchArea();
            grid.Children.Add(TouchAventInTransaction);

            in_transaction_detail = CreateCard(grid, 10d);
            in_transaction_detail.VerticalOptions = LayoutOptions.Start;
            return in_transaction_detail;
        }

        private Frame BuildNeedToPayCard()
        {
            var grid = CreateCardGrid(GridLength.Auto, GridLength.Auto, new GridLength(11), GridLength.Auto);

            grid.Children.Add(CreateHeaderLabel("需要我付款的猫"));
            grid.Children.Add(CreateAmountLabel("TxtNeedToPayTotalValue", TotalValueColor, 1, 2));
            grid.Children.Add(CreateCountLabel("您总共需要付款", "TxtNeedToPayHaveCatAmount", "只猫"));
            grid.Children.Add(CreateCaptionLabel("总价值", LayoutOptions.CenterAndExpand, 1, 2));

            need_to_pay_detail_open = CreateDetailToggle(Color.Gray, "btn_sanjiao.png", true);
            grid.Children.Add(need_to_pay_detail_open);

            need_to_pay_detail_close = CreateDetailToggle(DetailOpenColor, "btn_sanjiao2.png", false);
            grid.Children.Add(need_to_pay_detail_close);

            need_to_pay_line = CreateSeparator();
            grid.Children.Add(need_to_pay_line);

            list_need_to_pay = CreateRecordList("NeedToPayRecordList",
                new DataTemplate(new NeedToPayItemTemplate { root = this }.LoadDataTemplate));
            list_need_to_pay.ItemTapped += OnClickListNeedToPayItem;
            grid.Children.Add(list_need_to_pay);

            TouchEventToBePaid = CreateTouchArea();
            grid.Children.Add(TouchEventToBePaid);

            need_to_pay_detail = CreateCard(grid, 10d);
            return need_to_pay_detail;
        }

        /// <summary>
        /// bottomPadding is 20 for the fixed cards and 10 for the expandable ones, whose list row
        /// adds its own space.
        /// </summary>
        private static Frame CreateCard(Grid content, double bottomPadding)
        {
            return new Frame
            {
                CornerRadius = 7f,
                Margin = new Thickness(5d),
                HasShadow = false,
                Padding = new Thickness(10d, 20d, 10d, bottomPadding),
                Content = content
            };
        }

        /// <summary>
        /// Column 0 is fixed at 130 for the header and count text; columns 1 to 3 share the
        /// remaining width equally. Each argument adds one row, in order.
        /// </summary>
        private static Grid CreateCardGrid(params GridLength[] rowHeights)
        {
            var grid = new Grid { RowSpacing = 1d, ColumnSpacing = 1d };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(130) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            foreach (var height in rowHeights)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = height });
            }
            return grid;
        }

        /// <summary>
        /// Opacity 0 hides the button but keeps it in layout and hit testing, which IsVisible =
        /// false would not. Callers add it before the labels so it is drawn beneath them while
        /// covering rows 0 and 1 across all columns.
        /// </summary>
        private static Button CreateOverlayButton()
        {
            var button = new Button { Opacity = 0d, HeightRequest = 20d };
            Grid.SetRow(button, 0);
            Grid.SetRowSpan(button, 2);
            Grid.SetColumn(button, 0);
            Grid.SetColumnSpan(button, 4);
            return button;
        }

        private static Label CreateHeaderLabel(string text)
        {
            var label = new Label
            {
                Text = text,
                TextColor = HeaderColor,
                FontSize = 14d,
                FontAttributes = FontAttributes.Bold
            };
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, 0);
            return label;
        }

        /// <summary>
        /// The bound value is followed by a fixed "元" span, so a value of 1200 shows as "1200元". A
        /// span of 1 is the grid default and is not set.
        /// </summary>
        private static Label CreateAmountLabel(string valuePath, Color textColor, int column, int columnSpan)
        {
            var valueSpan = new Span();
            valueSpan.SetBinding(Span.TextProperty, new Binding(valuePath));
            var text = new FormattedString();
            text.Spans.Add(valueSpan);
            text.Spans.Add(new Span { Text = "元" });

            var label = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                FontSize = 14d,
                TextColor = textColor,
                FontAttributes = FontAttributes.Bold,
                FormattedText = text
            };
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, column);
            if (columnSpan > 1)
            {
                Grid.SetColumnSpan(label, columnSpan);
            }
            return label;
        }

        /// <summary>
        /// Builds prefix, bound count and suffix in that order; a count of 3 with "您共预约了" and "只猫"
        /// reads "您共预约了3只猫".
        /// </summary>
        private static Label CreateCountLabel(string prefix, string amountPath, string suffix)
        {
            var amountSpan = new Span();
            amountSpan.SetBinding(Span.TextProperty, new Binding(amountPath));
            var text = new FormattedString();
            text.Spans.Add(new Span { Text = prefix });
            text.Spans.Add(amountSpan);
            text.Spans.Add(new Span { Text = suffix });

            var label = new Label
            {
                Margin = new Thickness(0d, 10d, 0d, 0d),
                FontSize = 12d,
                TextColor = Color.Gray,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                FormattedText = text
            };
            Grid.SetRow(label, 1);
            Grid.SetColumn(label, 0);
            return label;
        }

        private static Label CreateCaptionLabel(string text, LayoutOptions verticalOptions, int column, int columnSpan)
        {
            var label = new Label
            {
                Text = text,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                TextColor = Color.Gray,
                VerticalOptions = verticalOptions,
                Margin = new Thickness(0d, 10d, 0d, 0d),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold
            };
            Grid.SetRow(label, 1);
            Grid.SetColumn(label, column);
            if (columnSpan > 1)
            {
                Grid.SetColumnSpan(label, columnSpan);
            }
            return label;
        }

        /// <summary>
        /// A null isVisible keeps the default visibility. The expandable cards add a true/false
        /// pair, so exactly one of the open and close toggles shows at first.
        /// </summary>
        private static AbsoluteLayout CreateDetailToggle(Color textColor, string imageSource, bool? isVisible)
        {
            var layout = new AbsoluteLayout { HorizontalOptions = LayoutOptions.End };
            if (isVisible.HasValue)
            {
                layout.IsVisible = isVisible.Value;
            }
            Grid.SetRow(layout, 1);
            // Spans two rows from row 1, so the toggle stays level with the count label above the
            // separator row.
            Grid.SetRowSpan(layout, 2);
            Grid.SetColumn(layout, 3);

            var label = new Label
            {
                Text = "详情",
                FontSize = 12d,
                TextColor = textColor,
                HorizontalOptions = LayoutOptions.End,
                FontAttributes = FontAttributes.Bold
            };
            // The negative y offsets lift the label and arrow so they line up with the count text
            // in row 1.
            AbsoluteLayout.SetLayoutBounds(label, new Rectangle(15d, -3d, 30d, 20d));
            layout.Children.Add(label);

            var image = new Image { Source = ImageSource.FromFile(imageSource) };
            AbsoluteLayout.SetLayoutBounds(image, new Rectangle(50d, -7d, 20d, 20d));
            layout.Children.Add(image);

            return layout;
        }

        private static BoxView CreateSeparator()
        {
            // The -10 side margins cancel the card's 10 horizontal padding so the line reaches
            // both card edges; the 10 top margin plus the 1 height fill the fixed 11-high row 2
            // exactly.
            var line = new BoxView
            {
                IsVisible = false,
                Margin = new Thickness(-10d, 10d, -10d, 0d),
                BackgroundColor = SeparatorColor,
                HeightRequest = 1d
            };
            Grid.SetRow(line, 2);
            Grid.SetColumn(line, 0);
            Grid.SetColumnSpan(line, 4);
            return line;
        }

        /// <summary>
        /// Starts hidden and fills row 3 across all columns. Each row is 40 high, and the items
        /// come from the binding path on the page's context.
        /// </summary>
        private static ListView CreateRecordList(string itemsPath, DataTemplate itemTemplate)
        {
            var list = new ListView
            {
                IsVisible = false,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.Start,
                RowHeight = 40,
                MinimumHeightRequest = 300d,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                ItemTemplate = itemTemplate
            };
            list.SetBinding(ListView.ItemsSourceProperty, new Binding(itemsPath));
            Grid.SetRow(list, 3);
            Grid.SetColumn(list, 0);
            Grid.SetColumnSpan(list, 4);
            return list;
        }

        /// <summary>
        /// Spans rows 0 to 2 and all four columns but not row 3, so the record list stays
        /// reachable. Callers add it last so it sits above every other child in those rows.
        /// </summary>
        private static StackLayout CreateTouchArea()
        {
            var area = new StackLayout();
            Grid.SetColumnSpan(area, 4);
            Grid.SetRowSpan(area, 3);
            return area;
        }
    }
}
