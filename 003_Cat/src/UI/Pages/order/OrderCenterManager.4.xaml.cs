/*
 * Builds the row template for the order list. Each row is a horizontal stack showing a cat's name
 * and price from the bound item, followed by status badges and labels whose visibility comes from
 * boolean properties on that same item. The list calls the template factory for each cell it
 * creates, so every row gets its own fresh set of views, and the bound item decides which status
 * elements show.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderCenterManager : ContentPage
    {
        private void bindingOrderLayout()
        {
            // The factory builds new views on each call. Views can't be shared between rows
            // because a view has only one parent.
            orderList.ItemTemplate = new DataTemplate(() =>
            {
                Label catNameLb0 = new Label
                {
                    FontSize = 12,
                    TextColor = Color.Gray,
                    FontAttributes = FontAttributes.Bold,
                    WidthRequest = 140
                };
                // Binding paths are matched by name against the row's bound item. Each item must
                // therefore expose catName, catPrice and the visibility flags used below.
                catNameLb0.SetBinding(Label.TextProperty, "catName");
                catNameLb0.VerticalOptions = LayoutOptions.Center;

                    
                Label catPriceLb0 = new Label
                {
                    FontSize = 12,
                    TextColor = Color.Gray
                };

                catPriceLb0.SetBinding(Label.TextProperty, "catPrice");

                catPriceLb0.HorizontalOptions = LayoutOptions.Start;
                catPriceLb0.VerticalOptions = LayoutOptions.Center;

                StackLayout operationStackLayout = new StackLayout();
                // While disabled, the container and its button take no input, so the button only
                // displays a status and cannot be tapped.
                operationStackLayout.IsEnabled = false;
                // When the flag is false, the stack is hidden and takes no space in the row, so
                // the next visible status element moves into its place.
                operationStackLayout.SetBinding(StackLayout.IsVisibleProperty, "ToBeConfirmedButIsVisible");
                operationStackLayout.VerticalOptions = LayoutOptions.Center;
                // EndAndExpand pushes the status elements to the right of the price, after the
                // name column that requests a width of 140.
                operationStackLayout.HorizontalOptions = LayoutOptions.EndAndExpand;

                    
                Button ToBeConfirmedButton = new Button
                {
                    StyleId = "btn_confirm",
                    Text = "待确认",
                    TextColor = Color.White,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Button)),
                    BackgroundColor = Color.ForestGreen,
                    WidthRequest = 50,
                    HeightRequest = 20,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    Padding = new Thickness(0, 0, 0, 0),
                    CornerRadius = 10
                };

                operationStackLayout.Children.Add(ToBeConfirmedButton);

                Label ToBePaidByTheBuyerLb0 = new Label
                {
                    StyleId = "txt_tips",
                    Text = "待买家打款",
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),

                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                // Each status element has its own flag. If an item sets more than one flag to
                // true, those elements appear side by side.
                ToBePaidByTheBuyerLb0.SetBinding(Label.IsVisibleProperty, "ToBePaidByTheBuyerIsVisible");

                Label ToBeConfirmedByTheSellerLb0 = new Label
                {
                    Text = "待卖家确认",
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),

                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                ToBeConfirmedByTheSellerLb0.SetBinding(Label.IsVisibleProperty, "ToBeConfirmedByTheSellerIsVisible");

                StackLayout ToBeFreezeLayout0 = new StackLayout();
                // Uses the same disabled-badge pattern as the confirm stack, with its own colour
                // and its own visibility flag.
                ToBeFreezeLayout0.IsEnabled = false;
                ToBeFreezeLayout0.SetBinding(StackLayout.IsVisibleProperty, "ToBeFreezeIsVisible");
                ToBeFreezeLayout0.VerticalOptions = LayoutOptions.Center;
                ToBeFreezeLayout0.HorizontalOptions = LayoutOptions.EndAndExpand;
                    
                Button ToBeFreezeButton = new Button
                {
                    StyleId = @"btn_confirm_freeze",
                    Text = "冻结",
                    TextColor = Color.White,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Button)),
                    BackgroundColor = Color.FromRgb(241, 109, 59),
                    WidthRequest = 50,
                    HeightRequest = 20,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    Padding = new Thickness(0, 0, 0, 0),
                    CornerRadius = 10
                };

                ToBeFreezeLayout0.Children.Add(ToBeFreezeButton);

                StackLayout catStack = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(5) };

                catStack.Children.Add(catNameLb0);
                catStack.Children.Add(catPriceLb0);

                // The order of the Add calls sets the left-to-right order: name, price, then the
                // four status elements.
                catStack.Children.Add(operationStackLayout);
                catStack.Children.Add(ToBePaidByTheBuyerLb0);
                catStack.Children.Add(ToBeConfirmedByTheSellerLb0);
                catStack.Children.Add(ToBeFreezeLayout0);

                // A ViewCell is needed to host a custom layout as a list item.
                return new ViewCell { View = catStack };
            });
        }
    }
}
