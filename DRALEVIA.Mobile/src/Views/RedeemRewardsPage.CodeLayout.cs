/*
 * Builds the rewards redemption page in code. It fills the page's resource dictionary with styles,
 * then creates the controls, binds them to view-model properties and localized text, and nests
 * them as page content. Styles must be added before any lookup of them, or that lookup throws.
 */
using System.Collections.Generic;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Extensions;
using DRALEVIA.Mobile.Utils;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pancake = Xamarin.Forms.PancakeView;

namespace DRALEVIA.Mobile.Views
{
	public partial class RedeemRewardsPage : ContentPageBase
	{
		private const string EditIconSource = "resource://DRALEVIA.Mobile.Assets.Images.icon-edit.svg";

		private GlobalEntryWithImageControl RedeemAmountEntry;
		private Label redeemAmountErrorText;

		private void InitializeComponent()
		{
			Resources = new ResourceDictionary();

			Resources.Add("RootStackStyle", new Style(typeof(StackLayout))
			{
				Setters =
				{
					new Setter { Property = View.MarginProperty, Value = OnPlatformValue(new Thickness(15, -10, 15, -20), new Thickness(15, 10, 15, -20)) },
					new Setter { Property = StackLayout.SpacingProperty, Value = 10d }
				}
			});

			Resources.Add("RedeemAmountStyle", new Style(typeof(Entry))
			{
				Setters =
				{
					new Setter { Property = Entry.FontSizeProperty, Value = 16d },
					new Setter { Property = Entry.TextColorProperty, Value = GetStaticResource("NeutralCharcoal100pColor") },
					new Setter { Property = InputView.KeyboardProperty, Value = Keyboard.Numeric },
					new Setter { Property = Entry.FontFamilyProperty, Value = OnPlatformValue("MyriadPro-Regular", "fonts/myriadpro-regular.otf#Myriad Pro") }
				}
			});

			Resources.Add("BaseAmountOfRewardsToApplyStyle", new Style(typeof(Pancake.PancakeView))
			{
				Setters =
				{
					new Setter { Property = VisualElement.BackgroundColorProperty, Value = GetStaticResource("WhiteColor") },
					new Setter { Property = Pancake.PancakeView.CornerRadiusProperty, Value = new CornerRadius(4) },
					new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand },
					new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand },
					new Setter { Property = Pancake.PancakeView.OffsetAngleProperty, Value = 0d },
					new Setter { Property = Pancake.PancakeView.ShadowProperty, Value = CreateCardShadow() }
				}
			});

			Resources.Add("AmountOfRewardsToApplyNormalStyle", new Style(typeof(Pancake.PancakeView))
			{
				BasedOn = (Style)GetStaticResource("BaseAmountOfRewardsToApplyStyle"),
				Setters =
				{
					new Setter
					{
						Property = Pancake.PancakeView.BorderProperty,
						Value = new Pancake.Border { Color = (Color)GetStaticResource("NeutralCharcoal50pColor"), Thickness = 2 }
					}
				}
			});

			Resources.Add("AmountOfRewardsToApplyErrorStyle", new Style(typeof(Pancake.PancakeView))
			{
				BasedOn = (Style)GetStaticResource("BaseAmountOfRewardsToApplyStyle"),
				Setters =
				{
					new Setter
					{
						Property = Pancake.PancakeView.BorderProperty,
						Value = new Pancake.Border { Color = Color.FromHex("#CE001A"), Thickness = 2 }
					}
				}
			});

			Resources.Add("BalanceDetailStyle", new Style(typeof(Pancake.PancakeView))
			{
				Setters =
				{
					new Setter { Property = VisualElement.BackgroundColorProperty, Value = GetStaticResource("WhiteColor") },
					new Setter { Property = Pancake.PancakeView.CornerRadiusProperty, Value = new CornerRadius(4) },
					new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand },
					new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand },
					new Setter { Property = Pancake.PancakeView.OffsetAngleProperty, Value = 0d },
					new Setter
					{
						Property = Pancake.PancakeView.BorderProperty,
						Value = new Pancake.Border { Color = Color.White, Thickness = 2 }
					},
					new Setter { Property = Pancake.PancakeView.ShadowProperty, Value = CreateCardShadow() }
				}
			});

			Resources.Add("RewardsMainFraseStyle", new Style(typeof(Label))
			{
				BasedOn = (Style)GetStaticResource("PrimaryHeaderMediumLightStyle"),
				Setters =
				{
					new Setter { Property = Label.TextColorProperty, Value = GetStaticResource("PrimaryHeaderColorDark") },
					new Setter { Property = Label.FontSizeProperty, Value = GetStaticResource("FontSizeSmall") },
					new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap },
					new Setter { Property = Label.LineHeightProperty, Value = 1.5 },
					new Setter { Property = Label.FontFamilyProperty, Value = OnPlatformValue("MyriadPro-Semibold", "fonts/myriadpro-semibold.ttf#Myriad Pro") }
				}
			});

			Resources.Add("RedeemAmountErrorStyle", new Style(typeof(Label))
			{
				BasedOn = (Style)GetStaticResource("PrimaryHeaderMediumLightStyle"),
				Setters =
				{
					new Setter { Property = Label.TextColorProperty, Value = GetStaticResource("ErrorRedColor") },
					new Setter { Property = Label.FontSizeProperty, Value = GetStaticResource("FontSizeSmall") },
					new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap },
					new Setter { Property = Label.LineHeightProperty, Value = 1.2 },
					new Setter { Property = Label.FontFamilyProperty, Value = OnPlatformValue("MyriadPro-Regular", "fonts/myriadpro-regular.otf#Myriad Pro") }
				}
			});

			Resources.Add("EditIconStyle", new Style(typeof(FFSvgImageView))
			{
				BasedOn = (Style)GetStaticResource("SmallIconStyle"),
				Setters =
				{
					new Setter
					{
						Property = FFImageLoading.Forms.CachedImage.SourceProperty,
						Value = new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString(EditIconSource)
					}
				}
			});

			Resources.Add("RewardsLinkStyle", new Style(typeof(Label))
			{
				BasedOn = (Style)GetStaticResource("PrimaryHeaderMediumLightStyle"),
				Setters =
				{
					new Setter { Property = Label.TextColorProperty, Value = GetStaticResource("RewardLinkColor") },
					new Setter { Property = Label.FontSizeProperty, Value = GetStaticResource("FontSizeSmall") },
					new Setter { Property = Label.LineHeightProperty, Value = 1.5 },
					new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap }
				}
			});

			this.SetBinding(TitleProperty, "CurrentItem[RedeemRewardsTitle]");

			// Available rewards balance
			var availableRewardsTitle = new Label
			{
				Margin = new Thickness(0, 10, 0, 0),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				HorizontalTextAlignment = TextAlignment.Start,
				Style = (Style)GetStaticResource("RewardsCatchFraseStyle")
			};
			availableRewardsTitle.SetBinding(Label.TextProperty, "CurrentItem[AvailableRewardsBalance]");

			var availableRewardsAmount = new Label
			{
				Margin = new Thickness(0, 10, 0, 0),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				HorizontalTextAlignment = TextAlignment.Center,
				Style = (Style)GetStaticResource("RewardsActiveAmountStyle")
			};
			availableRewardsAmount.SetBinding(Label.TextProperty, "AvailableRewardsBalance", stringFormat: "{0:$0.00}");

			var availableRewardsLayout = new FlexLayout
			{
				Margin = new Thickness(20, 10, 20, 10),
				Padding = new Thickness(0),
				AlignItems = FlexAlignItems.Center,
				Direction = FlexDirection.Column,
				JustifyContent = FlexJustify.Center
			};
			availableRewardsLayout.Children.Add(availableRewardsTitle);
			availableRewardsLayout.Children.Add(availableRewardsAmount);

			// Amount to redeem
			RedeemAmountEntry = new GlobalEntryWithImageControl
			{
				Margin = new Thickness(0, 0, 0, 5),
				AutomationId = "txtRedeemThisAmount",
				HeightRequest = 60
			};
			RedeemAmountEntry.SetBinding(GlobalEntryWithImageControl.ErrorContentIsVisibleProperty, "ErrorContentIsVisible");
			RedeemAmountEntry.SetValue(GlobalEntryWithImageControl.ErrorFrameIsVisibleProperty, false);
			RedeemAmountEntry.SetBinding(GlobalEntryWithImageControl.ErrorTextProperty, "RedeemAmountError");
			RedeemAmountEntry.SetValue(GlobalEntryWithImageControl.IsAmountProperty, true);
			RedeemAmountEntry.SetBinding(GlobalEntryWithImageControl.IsEditCommandAvailableProperty, "IsEditRedeemAmountEnabled", BindingMode.OneWayToSource);
			RedeemAmountEntry.SetValue(GlobalEntryWithImageControl.IsOptionCommandAvailableProperty, true);
			RedeemAmountEntry.SetValue(GlobalEntryWithImageControl.KeyboardTypeProperty, Keyboard.Numeric);
			RedeemAmountEntry.SetValue(GlobalEntryWithImageControl.OptionCommandImageSourceProperty, EditIconSource);
			RedeemAmountEntry.SetBinding(GlobalEntryWithImageControl.PlaceHolderTextProperty, "CurrentItem[AmountOfRewardsToApply]");
			RedeemAmountEntry.SetValue(GlobalEntryWithImageControl.ReturnTypeProperty, ReturnType.Done);
			RedeemAmountEntry.SetBinding(GlobalEntryWithImageControl.TextProperty, "RedeemAmount");

			redeemAmountErrorText = new Label
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Center,
				Style = (Style)GetStaticResource("RedeemAmountErrorStyle")
			};
			redeemAmountErrorText.SetBinding(Label.TextProperty, "RedeemAmountError");

			var redeemAmountErrorLayout = new FlexLayout
			{
				Margin = new Thickness(0),
				Padding = OnPlatformValue(new Thickness(10, 0, 0, 0), new Thickness(10, 5, 0, 0)),
				Direction = FlexDirection.Column,
				JustifyContent = FlexJustify.Center
			};
			redeemAmountErrorLayout.Children.Add(redeemAmountErrorText);

			var redeemAmountLayout = new StackLayout
			{
				Margin = new Thickness(20, 0, 20, 10),
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			redeemAmountLayout.Children.Add(RedeemAmountEntry);
			redeemAmountLayout.Children.Add(redeemAmountErrorLayout);

			// Balance details
			var balanceGrid = new Grid
			{
				Margin = new Thickness(25, 20, 20, 20),
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = GridLength.Star },
					new ColumnDefinition { Width = new GridLength(90) }
				},
				RowDefinitions =
				{
					new RowDefinition { Height = new GridLength(20) },
					new RowDefinition { Height = new GridLength(30) },
					new RowDefinition { Height = new GridLength(1) },
					new RowDefinition { Height = new GridLength(50) }
				}
			};

			var balanceBeforeTitle = new Label
			{
				HorizontalOptions = LayoutOptions.StartAndExpand,
				HorizontalTextAlignment = TextAlignment.Start,
				Style = (Style)GetStaticResource("RewardsMainFraseStyle")
			};
			balanceBeforeTitle.SetBinding(Label.TextProperty, "CurrentItem[BalanceBeforeRewards]");
			Grid.SetRow(balanceBeforeTitle, 0);
			Grid.SetColumn(balanceBeforeTitle, 0);
			balanceGrid.Children.Add(balanceBeforeTitle);

			var balanceBeforeAmount = new Label
			{
				HorizontalOptions = LayoutOptions.EndAndExpand,
				HorizontalTextAlignment = TextAlignment.End,
				Style = (Style)GetStaticResource("RewardsMainFraseStyle")
			};
			balanceBeforeAmount.SetBinding(Label.TextProperty, "BalanceBeforeRewards", stringFormat: "{0:$0.00}");
			balanceBeforeAmount.TextColor = (Color)GetStaticResource("NeutralCharcoal100pColor");
			balanceBeforeAmount.VerticalTextAlignment = TextAlignment.Start;
			Grid.SetRow(balanceBeforeAmount, 0);
			Grid.SetColumn(balanceBeforeAmount, 1);
			balanceGrid.Children.Add(balanceBeforeAmount);

			var redeemAmountValue = new Label
			{
				HorizontalOptions = LayoutOptions.EndAndExpand,
				HorizontalTextAlignment = TextAlignment.End,
				Style = (Style)GetStaticResource("RewardsMainFraseStyle")
			};
			redeemAmountValue.SetBinding(Label.TextProperty, "RedeemAmount", stringFormat: "{0:-0.00}");
			redeemAmountValue.TextColor = (Color)GetStaticResource("NeutralCharcoal100pColor");
			redeemAmountValue.VerticalTextAlignment = TextAlignment.Start;
			Grid.SetRow(redeemAmountValue, 1);
			Grid.SetColumn(redeemAmountValue, 1);
			balanceGrid.Children.Add(redeemAmountValue);

			var separator = new BoxView
			{
				BackgroundColor = (Color)GetStaticResource("NeutralCharcoal50pColor"),
				HeightRequest = 1,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetRow(separator, 2);
			Grid.SetColumn(separator, 0);
			Grid.SetColumnSpan(separator, 2);
			balanceGrid.Children.Add(separator);

			var balanceUponRedeemingTitle = new Label
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Start,
				LineBreakMode = LineBreakMode.WordWrap,
				Style = (Style)GetStaticResource("RewardsMainFraseStyle")
			};
			balanceUponRedeemingTitle.SetBinding(Label.TextProperty, "CurrentItem[BalanceUponRedeemingRewards]");
			balanceUponRedeemingTitle.VerticalTextAlignment = TextAlignment.Start;
			Grid.SetRow(balanceUponRedeemingTitle, 3);
			Grid.SetColumn(balanceUponRedeemingTitle, 0);
			balanceGrid.Children.Add(balanceUponRedeemingTitle);

			var balanceUponRedeemingAmount = new Label
			{
				HorizontalOptions = LayoutOptions.EndAndExpand,
				HorizontalTextAlignment = TextAlignment.End,
				Style = (Style)GetStaticResource("RewardsMainFraseStyle")
			};
			balanceUponRedeemingAmount.SetBinding(Label.TextProperty, "BalanceUponRedeeming", stringFormat: "{0:$0.00}");
			balanceUponRedeemingAmount.TextColor = (Color)GetStaticResource("NeutralCharcoal100pColor");
			balanceUponRedeemingAmount.VerticalTextAlignment = TextAlignment.Start;
			Grid.SetRow(balanceUponRedeemingAmount, 3);
			Grid.SetColumn(balanceUponRedeemingAmount, 1);
			balanceGrid.Children.Add(balanceUponRedeemingAmount);

			var balanceCard = new Pancake.PancakeView
			{
				Margin = new Thickness(0, 5, 0, 5),
				Padding = new Thickness(0),
				Style = (Style)GetStaticResource("BalanceDetailStyle"),
				Content = balanceGrid
			};

			var balanceLayout = new StackLayout
			{
				Margin = new Thickness(20, 0, 20, 20),
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			balanceLayout.Children.Add(balanceCard);

			// Actions
			var redeemButton = new Button
			{
				Margin = new Thickness(10, 5, 10, 20),
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			redeemButton.SetBinding(Button.CommandProperty, "RedeemRewardsCommand");
			redeemButton.SetBinding(Button.TextProperty, "RedeemButtonText");
			redeemButton.Style = (Style)GetStaticResource("RoundedFilledButton");

			var cancelLayout = new FlexLayout
			{
				Margin = new Thickness(0, 10, 0, 20),
				AlignItems = FlexAlignItems.Center,
				Direction = FlexDirection.Row,
				JustifyContent = FlexJustify.Center
			};
			var cancelTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			cancelTap.SetBinding(TapGestureRecognizer.CommandProperty, "CancelRedemptionCommand");
			cancelLayout.GestureRecognizers.Add(cancelTap);

			var cancelIcon = new FFSvgImageView
			{
				HeightRequest = 16,
				Style = (Style)GetStaticResource("CancelIconStyle")
			};
			cancelLayout.Children.Add(cancelIcon);

			var cancelLabel = new Label
			{
				Margin = new Thickness(8, 0, 0, 0),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				HorizontalTextAlignment = TextAlignment.Center,
				Style = (Style)GetStaticResource("CancelPaymentLinkStyle")
			};
			cancelLabel.SetBinding(Label.TextProperty, "CurrentItem[CancelRewardsRedemption]");
			cancelLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
			cancelLabel.VerticalTextAlignment = TextAlignment.Center;
			cancelLayout.Children.Add(cancelLabel);

			var actionsLayout = new StackLayout
			{
				Margin = new Thickness(20, 0, 20, 0),
				HorizontalOptions = LayoutOptions.Center
			};
			actionsLayout.Children.Add(redeemButton);
			actionsLayout.Children.Add(cancelLayout);

			var contentLayout = new StackLayout();
			contentLayout.Children.Add(availableRewardsLayout);
			contentLayout.Children.Add(redeemAmountLayout);
			contentLayout.Children.Add(balanceLayout);
			contentLayout.Children.Add(actionsLayout);

			var rootLayout = new LoadingTileLayout
			{
				Margin = new Thickness(-10, 0, -5, -10),
				Padding = new Thickness(5, 10, 0, 0)
			};
			rootLayout.Style = (Style)GetStaticResource("RootStackStyle");
			rootLayout.Children.Add(contentLayout);

			Content = rootLayout;
		}

		private static Pancake.DropShadow CreateCardShadow()
		{
			return new Pancake.DropShadow
			{
				Color = Color.Black,
				Opacity = 0.3f,
				BlurRadius = 10f,
				Offset = new Point(0, 2)
			};
		}

		private static T OnPlatformValue<T>(T iOS, T android)
		{
			if (Device.RuntimePlatform == Device.iOS)
				return iOS;
			if (Device.RuntimePlatform == Device.Android)
				return android;
			// Other platforms get the type's default, for example null for font names.
			return default(T);
		}

		private object GetStaticResource(string key)
		{
			// Page resources are checked before application resources, so a local key overrides a
			// global one.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			throw new KeyNotFoundException($"StaticResource not found for key {key}");
		}
	}
}
