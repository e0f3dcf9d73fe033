/*
 * Renders a list of DropdownItem values as a column of PancakeView rows and rebuilds them whenever
 * ItemsSource is assigned a non-null collection. A selected item gets a horizontal row with a
 * spacer, its label and its icon. Other items show only the label. Each row is styled from the
 * view's resources. Tapping a label runs ItemTappedCommand with that item as the parameter, but
 * the command is read only during a rebuild, so it must be set before ItemsSource.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using DRALEVIA.Mobile.Core.Models;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PancakeView;
using FFImageLoading.Forms;

namespace DRALEVIA.Mobile.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RoundedDropdownView : ContentViewBase
	{
		public static readonly BindableProperty ItemTappedCommandProperty =
			BindableProperty.Create(nameof(ItemTappedCommand), typeof(ICommand), typeof(DropdownView), null);

		public ICommand ItemTappedCommand
		{
			get => (ICommand)GetValue(ItemTappedCommandProperty);
			set => SetValue(ItemTappedCommandProperty, value);
		}

		public static readonly BindableProperty ItemsSourceProperty =
			BindableProperty.Create(nameof(ItemsSource), typeof(ICollection), typeof(DropdownView), null);

		public ICollection ItemsSource
		{
			get => (ICollection)GetValue(ItemsSourceProperty);
			set => SetValue(ItemsSourceProperty, value);
		}

		/// <summary>
		/// This fixed height, in device-independent units, is applied to every label.
		/// </summary>
		private static readonly double ITEM_HEIGHT = 25;

		public RoundedDropdownView()
		{
			InitializeComponent();
		}

		protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);

			// Assigning null leaves the previous rows in place. Any element that is not a
			// DropdownItem makes the Cast throw while the list is built.
			if (propertyName == ItemsSourceProperty.PropertyName && ItemsSource != null)
			{
				// Clearing first stops repeated assignments from stacking duplicate rows.
				layItemsContainer.Children.Clear();
				List<DropdownItem> items = ItemsSource.Cast<DropdownItem>().ToList();

				foreach(DropdownItem item in items)
				{
					Label label = new Label
					{
						HorizontalOptions = LayoutOptions.CenterAndExpand,
						Text = item.Text,
						Style = item.IsSelected ? 
							this.Resources["PancakeSelectedItemLabel"] as Style : 
							this.Resources["PancakeItemLabel"] as Style,
						HeightRequest = ITEM_HEIGHT,
						Opacity = 1
					};
					
					PancakeView pancake;

					if (item.IsSelected)
                    {
						label.HorizontalOptions = LayoutOptions.EndAndExpand;
						pancake = new PancakeView
						{
							Style = this.Resources["PancakeSelectedItem"] as Style,
							Content = new StackLayout
							{
								Margin = new Thickness(0),
								Orientation = StackOrientation.Horizontal,
								HorizontalOptions = LayoutOptions.FillAndExpand,
								Children = {
									new StackLayout { WidthRequest = 20 },
									label, 
									new FFImageView { 
										Source = item.Icon, 
										Aspect = Aspect.AspectFit, 
										WidthRequest = 15, 
										HeightRequest = 15,
										Margin = new Thickness(0, 0, 12, 0),
										HorizontalOptions = LayoutOptions.EndAndExpand
									}
								}
							}
						};
					}
                    else
                    {
						pancake = new PancakeView
						{
							Style = this.Resources["PancakeItem"] as Style,
							Content = label,
						};
					}
					// Only the label gets the gesture, so taps elsewhere in the row, such as on
					// the icon or the spacer, are not passed to the command.
					if (ItemTappedCommand != null)
					{
						var gesture = new TapGestureRecognizer
						{
							Command = ItemTappedCommand,
							CommandParameter = item
						};
						label.GestureRecognizers.Add(gesture);
					}
					layItemsContainer.Children.Add(pancake);
				}
			}
		}
	}
}
