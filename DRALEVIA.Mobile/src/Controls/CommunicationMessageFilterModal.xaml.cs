/*
 * Backs a filter modal whose bindable properties carry a cancel command, a per-item filter
 * selection command, the list of message type filters and the selected type, with MessageType and
 * SelectedMessageType binding two-way. After InitializeComponent builds the list view, the
 * constructor watches it so that each new ItemsSource resizes the list to fit its rows. The
 * Proceed button does not use the control's CancelCommand property; it calls CancelCommand on the
 * binding context only when that context is a CommunicationMessagesViewModel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.ViewModels.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CustomDelegateCommand = DRALEVIA.Mobile.ViewModels.Events.CustomDelegateCommand;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommunicationMessageFilterModal
    {
        public static readonly BindableProperty CancelCommandProperty = BindableProperty.Create(nameof(CancelCommand), typeof(CustomDelegateCommand), typeof(CommunicationMessageFilterModal), null, BindingMode.OneWay);
        public static readonly BindableProperty SelectFilterCommandProperty = BindableProperty.Create(nameof(SelectFilterCommand), typeof(CustomDelegateCommand<MessageTypeFilterList>), typeof(CommunicationMessageFilterModal), null, BindingMode.OneWay);
        public static readonly BindableProperty MessageTypeProperty = BindableProperty.Create(nameof(MessageType), typeof(List<MessageTypeFilterList>), typeof(CommunicationMessageFilterModal), new List<MessageTypeFilterList>(), BindingMode.TwoWay);
        public static readonly BindableProperty SelectedMessageTypeProperty = BindableProperty.Create(nameof(SelectedMessageType), typeof(string), typeof(CommunicationMessageFilterModal), string.Empty, BindingMode.TwoWay);
        public CommunicationMessageFilterModal()
        {
            InitializeComponent();
            // The handler is attached after InitializeComponent because lstFilterType is created
            // there.
            lstFilterType.PropertyChanged += LstFilterType_PropertyChanged;
        }

        private void LstFilterType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // PropertyChanged fires for every property of the list, so only ItemsSource changes
            // with a non-null source are handled here.
            if (lstFilterType.ItemsSource != null && e.PropertyName == nameof(lstFilterType.ItemsSource))
            {
                var count = (lstFilterType.ItemsSource as ICollection).Count;
                // An empty source is sized as one row, so the list keeps a visible height instead
                // of collapsing to zero.
                if (count < 1)
                    count = 1;
                // Height is the row count times RowHeight, so 3 items at a RowHeight of 40 give a
                // height request of 120.
                lstFilterType.HeightRequest = count * lstFilterType.RowHeight;
            }
        }

        private void Proceed_Clicked(object sender, EventArgs e)
        {
            // Any other binding context makes the click do nothing.
            if (BindingContext is CommunicationMessagesViewModel)
            {
                (BindingContext as CommunicationMessagesViewModel).CancelCommand.Execute();
            }
        }

        public CustomDelegateCommand CancelCommand
        {
            get => (CustomDelegateCommand)GetValue(CancelCommandProperty);
            set => SetValue(CancelCommandProperty, value);
        }

        public CustomDelegateCommand<MessageTypeFilterList> SelectFilterCommand
        {
            get => (CustomDelegateCommand<MessageTypeFilterList>)GetValue(SelectFilterCommandProperty);
            set => SetValue(SelectFilterCommandProperty, value);
        }

        public List<MessageTypeFilterList> MessageType
        {
            get => (List<MessageTypeFilterList>)GetValue(MessageTypeProperty);
            set => SetValue(MessageTypeProperty, value);
        }

        public string SelectedMessageType
        {
            get => (string)GetValue(SelectedMessageTypeProperty);
            set => SetValue(SelectedMessageTypeProperty, value);
        }

    }
}
