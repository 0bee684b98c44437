/*
 * Builds a bottom tab bar: a one-pixel grey divider above a four-column grid, each cell a
 * FlexLayout holding an icon Image then a text Label. Setting IsHome to the Market, Service, Order
 * or Me key swaps that tab's icon to its _press image, colours its label #6391a0 and removes its
 * first gesture recognizer, then raises a property change. The constructor stores the new instance
 * as _staticCurrent, so CurrentPage returns the most recently built bar, or builds one on first
 * use.
 */
using System;
using Cat.Lib;
using Xamarin.Forms;
using Debug = Cat.Lib.Debug;

namespace Cat.Native
{
    internal class HomeTabbed : StackLayout
    {
        private static HomeTabbed _staticCurrent;
        public static readonly string Market = "Market";
        public static readonly string Service = "Service";
        public static readonly string Order = "Order";
        public static readonly string Me = "Me";
        private static readonly string _checkTextColor = "#6391a0";
        private static readonly string _defaultTextColor = "#515151";

        public static HomeTabbed CurrentPage
        {
            // Creates a bar lazily when none exists; because the constructor overwrites
            // _staticCurrent, a bar created directly with new replaces the one returned here.
            get { return _staticCurrent ?? (_staticCurrent = new HomeTabbed()); }
        }

        private readonly FlexLayout _marketHomeControl;
        private readonly FlexLayout _serviceHomeControl;
        private readonly FlexLayout _orderHomeControl;
        private readonly FlexLayout _meHomeControl;
        /// <summary>
        /// Key of the selected tab, null until IsHome is first set to a non-null value.
        /// </summary>
        private string _isHome;

        public HomeTabbed()
        {
            _staticCurrent = this;

            HeightRequest = 65;
            MinimumHeightRequest = 65;
            // EndAndExpand pushes the bar to the end of its parent's layout.
            VerticalOptions = LayoutOptions.EndAndExpand;
            Children.Add(new BoxView
            {
                Color = Color.FromHex(_defaultTextColor),
                HeightRequest = 1,
                BackgroundColor = Color.FromHex(_defaultTextColor),
            });
            var grid = new Grid
            {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.Start, Margin = 0,
                    Padding = 0, ColumnSpacing = 10
            };

            _marketHomeControl = NewLayout("btn_ggjishi.png", "猫猫集市", Market);
            _serviceHomeControl = NewLayout("btn_fwzhongxin.png", "服务中心", Service);
            _orderHomeControl = NewLayout("btn_dingdan.png", "订单", Order);
            _meHomeControl = NewLayout("btn_wdgouwo.png", "我的猫窝", Me);
            // Column indexes place the tabs left to right as Market, Service, Order, Me, all in
            // row 0.
            grid.Children.Add(_marketHomeControl, 0, 0);
            grid.Children.Add(_serviceHomeControl, 1, 0);
            grid.Children.Add(_orderHomeControl, 2, 0);
            grid.Children.Add(_meHomeControl, 3, 0);
            Children.Add(grid);
        }

        /// <summary>
        /// Child order matters: IsHome casts Children[0] to Image and Children[1] to Label, so
        /// swapping the two adds would make those casts throw.
        /// </summary>
        private FlexLayout NewLayout(string imageName, string controlName, string type)
        {
            var flexLayout = new FlexLayout {Direction = FlexDirection.Row, AlignItems = FlexAlignItems.Start, Padding = 0};

            var image = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                Source = imageName,
                Aspect = Aspect.AspectFill, HeightRequest = 25
            };

            flexLayout.Children.Add(image);

            var label = new Label
            {
                Text = controlName,
                TextColor = Color.FromHex(_defaultTextColor),
                VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 12
            };
            flexLayout.Children.Add(label);

            return flexLayout;
        }

        public string IsHome
        {
            get { return _isHome; }

            set
            {
                // Setting the same key again, null included, returns early with no log and no
                // property change.
                if (string.Equals(_isHome, value, StringComparison.Ordinal))
                {
                    return;
                }

                Debug.Log("------ 设置选中类型：" + value + " ---- > " + _isHome);

                // Only the newly selected tab is restyled; tabs selected earlier keep their
                // pressed icon and colour. A null or unknown key changes no visuals but is still
                // stored and announced.
                if (value != null)
                {
                    if (Market.Equals(value))
                    {
                        ((Image) _marketHomeControl.Children[0]).Source = "btn_ggjishi_press.png";
                        ((Label) _marketHomeControl.Children[1]).TextColor =
                            Color.FromHex(_checkTextColor);
                        // The Count check keeps RemoveAt(0) from throwing when the tab has no
                        // recognizer.
                        if (_marketHomeControl.GestureRecognizers.Count > 0) _marketHomeControl.GestureRecognizers.RemoveAt(0);
                    }

                    if (Service.Equals(value))
                    {
                        ((Image) _serviceHomeControl.Children[0]).Source = "btn_fwzhongxin_press.png";
                        ((Label) _serviceHomeControl.Children[1]).TextColor =
                            Color.FromHex(_checkTextColor);
                        if (_serviceHomeControl.GestureRecognizers.Count > 0) _serviceHomeControl.GestureRecognizers.RemoveAt(0);
                    }

                    if (Order.Equals(value))
                    {
                        ((Image) _orderHomeControl.Children[0]).Source = "btn_dingdan_press.png";
                        ((Label) _orderHomeControl.Children[1]).TextColor =
                            Color.FromHex(_checkTextColor);
                        if (_orderHomeControl.GestureRecognizers.Count > 0) _orderHomeControl.GestureRecognizers.RemoveAt(0);
                    }

                    if (Me.Equals(value))
                    {
                        ((Image) _meHomeControl.Children[0]).Source = "btn_wdgouwo_press.png";
                        ((Label) _meHomeControl.Children[1]).TextColor =
                            Color.FromHex(_checkTextColor);
                        if (_meHomeControl.GestureRecognizers.Count > 0) _meHomeControl.GestureRecognizers.RemoveAt(0);
                    }
                }

                _isHome = value;
                OnPropertyChanged(nameof(IsHome));
            }
        }
    }
}
