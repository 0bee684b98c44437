/*
 * Builds, in code, one list row: a ViewCell holding a padded Frame whose grid has a fixed-width
 * left column and a star-sized right column over three equal rows. Each left-column row pairs a
 * bold caption with a label bound to a property of the row's data object: nickName,
 * stringMinAndMaxMoney and stringGrowthIncome. The right column holds an image button across the
 * lower two rows that shrinks slightly while pressed. All sizes and names are fixed here, so the
 * layout changes only by editing this method.
 */
using Xamarin.Forms;

namespace Cat.UI.Pages.order
{
	public partial class ToOrderManagerCenter : ContentPage
	{
		private sealed partial class dc
		{
			/// <summary>
			/// Returns the cell typed as object. Every call builds a new, unshared element tree, so
			/// no view is reused between rows.
			/// </summary>
			internal object LoadDataTemplate()
			{
				ViewCell viewCell = new ViewCell();
				Frame frame = new Frame();
				frame.HorizontalOptions = LayoutOptions.FillAndExpand;
				frame.VerticalOptions = LayoutOptions.FillAndExpand;
				frame.Padding = new Thickness(10.0, 4.0, 4.0, 4.0);
				frame.Margin = new Thickness(2.0);
				Grid grid = new Grid();
				grid.RowSpacing = 1.0;
				grid.ColumnSpacing = 1.0;
				grid.HorizontalOptions = LayoutOptions.FillAndExpand;
				grid.VerticalOptions = LayoutOptions.FillAndExpand;
				grid.Padding = new Thickness(2.0, 2.0, 2.0, 2.0);
				ColumnDefinition colDef0 = new ColumnDefinition();
				// Column 0 is fixed at 300 units and column 1 ("*") takes whatever width is left.
				// For example, a grid 400 units wide minus 4 of padding and 1 of column spacing
				// leaves 95 for the button column.
				colDef0.Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("300");
				grid.ColumnDefinitions.Add(colDef0);
				ColumnDefinition colDef1 = new ColumnDefinition();
				colDef1.Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*");
				grid.ColumnDefinitions.Add(colDef1);
				RowDefinition rowDef0 = new RowDefinition();
				// The three star rows split the height equally, so each caption row and the
				// button's two rows line up evenly.
				rowDef0.Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*");
				grid.RowDefinitions.Add(rowDef0);
				RowDefinition rowDef1 = new RowDefinition();
				rowDef1.Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*");
				grid.RowDefinitions.Add(rowDef1);
				RowDefinition rowDef2 = new RowDefinition();
				rowDef2.Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*");
				grid.RowDefinitions.Add(rowDef2);
				StackLayout stackLayout = new StackLayout();
				stackLayout.Orientation = StackOrientation.Horizontal;
				// Row and column are attached properties on the child, so they take effect when
				// the child is added to the grid below.
				Grid.SetRow(stackLayout, 0);
				Grid.SetColumn(stackLayout, 0);
				Label label = new Label();
				label.Text = "宠物猫：";
				label.FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString("Bold");
				label.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
				label.HorizontalOptions = LayoutOptions.Start;
				label.VerticalOptions = LayoutOptions.Center;
				// The fixed caption widths (45, 35 and 55) grow with caption length, so each bound
				// value starts just after its caption instead of being pushed by caption
				// measurement.
				label.WidthRequest = 45.0;
				stackLayout.Children.Add(label);
				Label label2 = new Label();
				// The path is resolved against the BindingContext the cell passes down to its
				// children, so the row's data object needs a property with this exact name.
				label2.SetBinding(Label.TextProperty, (BindingBase)new Binding("nickName"));
				label2.TextColor = Color.DeepPink;
				label2.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
				label2.HorizontalOptions = LayoutOptions.Start;
				label2.VerticalOptions = LayoutOptions.Center;
				stackLayout.Children.Add(label2);
				grid.Children.Add(stackLayout);
				StackLayout stackLayout2 = new StackLayout();
				stackLayout2.Orientation = StackOrientation.Horizontal;
				Grid.SetRow(stackLayout2, 1);
				Grid.SetColumn(stackLayout2, 0);
				Label label3 = new Label();
				label3.Text = "价值：";
				label3.FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString("Bold");
				label3.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
				label3.HorizontalOptions = LayoutOptions.Start;
				label3.VerticalOptions = LayoutOptions.Center;
				label3.WidthRequest = 35.0;
				stackLayout2.Children.Add(label3);
				Label label4 = new Label();
				label4.SetBinding(Label.TextProperty, (BindingBase)new Binding("stringMinAndMaxMoney"));
				label4.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
				label4.HorizontalOptions = LayoutOptions.Start;
				label4.VerticalOptions = LayoutOptions.Center;
				stackLayout2.Children.Add(label4);
				grid.Children.Add(stackLayout2);
				StackLayout stackLayout3 = new StackLayout();
				stackLayout3.Orientation = StackOrientation.Horizontal;
				Grid.SetRow(stackLayout3, 2);
				Grid.SetColumn(stackLayout3, 0);
				Label label5 = new Label();
				label5.Text = "预期收益：";
				label5.FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString("Bold");
				label5.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
				label5.HorizontalOptions = LayoutOptions.Start;
				label5.VerticalOptions = LayoutOptions.Center;
				label5.WidthRequest = 55.0;
				stackLayout3.Children.Add(label5);
				Label label6 = new Label();
				label6.SetBinding(Label.TextProperty, (BindingBase)new Binding("stringGrowthIncome"));
				label6.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
				label6.HorizontalOptions = LayoutOptions.Start;
				label6.VerticalOptions = LayoutOptions.Center;
				stackLayout3.Children.Add(label6);
				grid.Children.Add(stackLayout3);
				ImageButton imageButton = new ImageButton();
				// The image is loaded by file name, so the file must be present among the app's
				// resources on each platform.
				imageButton.Source = (ImageSource)new ImageSourceConverter().ConvertFromInvariantString("btn_chenggong.png");
				imageButton.BackgroundColor = Color.White;
				Grid.SetRow(imageButton, 1);
				// Spanning rows 1 and 2 places the button beside the value and income lines, and
				// leaves row 0 of column 1 empty.
				Grid.SetRowSpan(imageButton, 2);
				Grid.SetColumn(imageButton, 1);
				Grid.SetColumnSpan(imageButton, 1);
				imageButton.HorizontalOptions = LayoutOptions.Start;
				imageButton.VerticalOptions = LayoutOptions.FillAndExpand;
				// "CommonStates", "Normal" and "Pressed" are the names the visual state manager
				// looks for. Without the Normal setter restoring scale 1.0, the button would stay
				// at 0.9 after it is released.
				VisualStateGroup visualStateGroup = new VisualStateGroup();
				visualStateGroup.Name = "CommonStates";
				VisualState normalState = new VisualState();
				normalState.Name = "Normal";
				Setter item = new Setter
				{
					Property = VisualElement.ScaleProperty,
					Value = 1.0
				};
				normalState.Setters.Add(item);
				visualStateGroup.States.Add(normalState);
				VisualState pressedState = new VisualState();
				pressedState.Name = "Pressed";
				Setter item2 = new Setter
				{
					Property = VisualElement.ScaleProperty,
					Value = 0.9
				};
				pressedState.Setters.Add(item2);
				visualStateGroup.States.Add(pressedState);
				// The group only takes effect once it is added to the button's own attached list
				// of visual state groups.
				VisualStateManager.GetVisualStateGroups(imageButton).Add(visualStateGroup);
				grid.Children.Add(imageButton);
				// The frame supplies the outer padding and border around the grid, and the cell
				// shows the frame as its view.
				frame.Content = grid;
				viewCell.View = frame;
				return viewCell;
			}
		}
	}
}
