/*
 * Keeps the view model's IsPortrait flag in step with the page's shape and the device orientation,
 * and clears the list selection when the view model raises a "SetDefault" change. Two paths set
 * the flag: OnSizeAllocated compares height with width, and the display-info handler maps the
 * reported orientation.
 */
using System;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Core.Services;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommunicationMessagesPage : ContentPageBase
    {
        private String message;

        public CommunicationMessagesPage()
        {
            InitializeComponent();

            // This handler is removed when the page disappears and added again when it appears.
            DeviceDisplay.MainDisplayInfoChanged += DeviceDisplay_MainDisplayInfoChanged;

            // The cast throws unless BindingContext is already a CommunicationMessagesViewModel by
            // this point.
            var viewModel = (CommunicationMessagesViewModel)BindingContext;
            viewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // "SetDefault" is matched as a plain string, so renaming it on the view model side
            // silently stops the selection reset.
            if (e.PropertyName == "SetDefault")
            {
                CommunicationMessages.SelectedItem = null;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The constructor already subscribed, so without this removal the first appearance
            // would attach the handler twice; removing a handler that is not attached does
            // nothing.
            DeviceDisplay.MainDisplayInfoChanged -= DeviceDisplay_MainDisplayInfoChanged;
            DeviceDisplay.MainDisplayInfoChanged += DeviceDisplay_MainDisplayInfoChanged;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            DeviceDisplay.MainDisplayInfoChanged -= DeviceDisplay_MainDisplayInfoChanged;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // A square size counts as landscape: 400 by 400 sets IsPortrait to false.
            if (height > width)
            {
                ((CommunicationMessagesViewModel)BindingContext).IsPortrait = true;
            }
            else
            {
                ((CommunicationMessagesViewModel)BindingContext).IsPortrait = false;
            }
        }

        private void OnCloseButtonClicked(object sender, EventArgs e)
        {
        }

        private void DeviceDisplay_MainDisplayInfoChanged(object sender, DisplayInfoChangedEventArgs e)
        {
            // Unknown orientation is treated as portrait, the same as Portrait.
            StackOrientation stackOrientation = ((e.DisplayInfo.Orientation == DisplayOrientation.Portrait ||
                              e.DisplayInfo.Orientation == DisplayOrientation.Unknown) ?
                              StackOrientation.Vertical : StackOrientation.Horizontal);

            if (stackOrientation == StackOrientation.Horizontal)
            {
                ((CommunicationMessagesViewModel)BindingContext).IsPortrait = false;
            }
            else
            {
                ((CommunicationMessagesViewModel)BindingContext).IsPortrait = true;
            }
        }

        private void CheckBox_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
    }
}
