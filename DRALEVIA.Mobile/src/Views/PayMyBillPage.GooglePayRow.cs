/*
 * Builds, in code, the list row for a saved payment method: a grid with an icon, a bound nickname
 * label, a separator and a check box that cannot be tapped. A private name scope lets the grid's
 * visual states find the check box by name, so moving between the Normal and Selected states ticks
 * or clears it without any event handler. Styles are looked up in the page's resources first, then
 * in the application's.
 */
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.ViewModels.Content;
using DRALEVIA.Mobile.ViewModels.Interfaces.Content;
using DRALEVIA.Mobile.ViewModels.Interfaces.System;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    public partial class PayMyBillPage : ContentPageBase
    {
        /// <summary>
        /// Builds the list item for a saved payment method: icon, nickname and selection mark.
        /// </summary>
        /// <returns>The root view of the item.</returns>
        internal object LoadDataTemplate()
        {
            var selectionCheckBox = new Syncfusion.XForms.Buttons.SfCheckBox
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            // Needs the key to exist in the page or application resources; see FindStyle.
            selectionCheckBox.Style = FindStyle("SelectionCheckboxStyle");
            selectionCheckBox.VerticalOptions = LayoutOptions.Start;
            // Only fills StyleId when nothing has set it yet, so an existing value is kept.
            if (selectionCheckBox.StyleId == null)
            {
                selectionCheckBox.StyleId = "pmbSelectedMark";
            }

            // Columns are 50 units for the icon, the remaining width for the nickname and 30 units
            // for the check box. Rows are an Auto row, a row taking the rest of the height and a
            // 1-unit row for the separator.
            var grid = new Grid
            {
                Padding = new Thickness(0, 10, 0, 5),
                Margin = new Thickness(0, 0, 0, 10),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("50") },
                    new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") },
                    new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("30") }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") },
                    new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") },
                    new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("1") }
                },
                RowSpacing = 2,
                ColumnSpacing = 10
            };

            // The name scope is attached to the grid so the setters' TargetName can resolve to the
            // check box. The registered name must match the TargetName strings in both states
            // exactly, or the setters find no target.
            INameScope nameScope = new NameScope();
            NameScope.SetNameScope(grid, nameScope);
            nameScope.RegisterName("pmbSelectedMark", selectionCheckBox);

            // Both states keep the background white, so selection shows only through the check
            // mark.
            VisualStateManager.GetVisualStateGroups(grid).Add(
                new VisualStateGroup
                {
                    Name = "CommonStates",
                    States =
                    {
                        new VisualState
                        {
                            Name = "Normal",
                            Setters =
                            {
                                new Setter { Property = Grid.BackgroundColorProperty,  Value = Color.White },
                                new Setter { TargetName ="pmbSelectedMark",  Property=Syncfusion.XForms.Buttons.ToggleButton.IsCheckedProperty,  Value = false }
                            }
                        },
                        new VisualState
                        {
                            Name = "Selected",
                            Setters =
                            {
                                new Setter { Property = Grid.BackgroundColorProperty,  Value = Color.White },
                                new Setter { TargetName ="pmbSelectedMark",  Property=Syncfusion.XForms.Buttons.ToggleButton.IsCheckedProperty,  Value = true }
                            }
                        }
                    }
                });

            // The negative top and bottom margins let the 48-unit icon extend into the grid's
            // padding instead of making the row taller.
            var icon = new FFSvgImageView
            {
                Margin = new Thickness(0,-10,0,-10),
                Aspect = Aspect.AspectFill,
                HeightRequest = 48,
                Source = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("resource://DRALEVIA.Mobile.Assets.Images.icon-google-pay.svg"),
                VerticalOptions = LayoutOptions.Start
            };
            // Spanning rows 0 and 1 keeps the icon beside the label and above the separator.
            Grid.SetRowSpan(icon, 2);
            grid.Children.Add(icon);

            var nicknameLabel = new Label
            {
                HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start"),
                Style = FindStyle("InnerSectionTitleStyle"),
                Margin = new Thickness(0, 5, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start")
            };
            // The binding resolves against the row's BindingContext, which must expose a Nickname
            // property.
            nicknameLabel.SetBinding(Label.TextProperty, new Binding("Nickname"));
            Grid.SetColumn(nicknameLabel, 1);
            Grid.SetRow(nicknameLabel, 1);
            grid.Children.Add(nicknameLabel);

            var separator = new BoxView
            {
                Margin = new Thickness(0),
                Style = FindStyle("SeparatorStyle")
            };
            // The separator sits in the last 1-unit row and spans all three columns, so it draws a
            // full-width line under the row.
            Grid.SetRow(separator, 2);
            Grid.SetColumnSpan(separator, 3);
            grid.Children.Add(separator);

            // Disabling the container stops taps from toggling the check box directly, so only the
            // visual state setters change it.
            var selectionContainer = new StackLayout
            {
                IsEnabled = false,
                Children =
                {
                    selectionCheckBox
                }
            };
            Grid.SetRowSpan(selectionContainer, 3);
            Grid.SetColumn(selectionContainer, 2);
            grid.Children.Add(selectionContainer);

            return grid;
        }

        private Style FindStyle(string key)
        {
            // Page resources are checked first, so a page-level style overrides an application
            // style with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                // A value stored under the key that is not a Style fails this cast.
                return (Style)value;
            }

            return (Style)Application.Current.Resources[key];
        }
    }
}
