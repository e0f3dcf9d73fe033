/*
 * Shows a no-alerts placeholder when the message list is empty, and sizes the list to its item
 * count each time its ItemsSource changes.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Prism.Mvvm;
using DRALEVIA.Mobile.ViewModels;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageCenterView : ContentViewBase
    {
        public MessageCenterView()
        {
            InitializeComponent();

            // LvMessages exists only after InitializeComponent, so the handler is attached after
            // it.
            LvMessages.PropertyChanged += LvMessages_PropertyChanged;
        }

        private void LvMessages_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ItemsSource")
            {
                // A source that isn't an ICollection, or a null one, counts as zero messages.
                int messagecount = (LvMessages.ItemsSource as System.Collections.ICollection)?.Count ?? 0;

                NoAlertsContainer.IsVisible = messagecount == 0;
                // Keeps at least one row of height, so an empty list never collapses to nothing.
                // For example, three items at RowHeight 60 give 180, and no items give 60.
                if (messagecount < 1) messagecount = 1;

                LvMessages.HeightRequest = messagecount * LvMessages.RowHeight;
            }
        }
    }
}
