/*
 * Manages a message list page: it pins a filter bar against scrolling, sizes the message list to
 * its rows and switches the trash icon as message checkboxes change. The two size handlers each
 * run once to record layout values, and the scroll handler then uses the filter's recorded top
 * position to clamp how far the bar moves.
 */
using Syncfusion.XForms.Border;
using System.ComponentModel;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommunicationMessagesPage : ContentPageBase
    {
        #region Private fields
        private double _lvFilterTop;
        private double _scrollPosition;
        #endregion

        public CommunicationMessagesPage()
        {
            InitializeComponent();
            CmScrollView.PropertyChanged += CmScrollView_PropertyChanged;
            LvMessages.PropertyChanged += LvMessages_PropertyChanged;
            MainHeader.SizeChanged += MainHeader_SizeChanged;
            LvFilter.SizeChanged += LvFilter_SizeChanged;
        }
        private void MainHeader_SizeChanged(object sender, System.EventArgs e)
        {
            // Detaching after the first call means later header resizes leave the margin
            // unchanged.
            MainHeader.SizeChanged -= MainHeader_SizeChanged;
            // With a header height of 120, filter height 40 and filter top padding 8, the top
            // margin is 72.
            LvFilter.Margin = new Thickness(0, this.MainHeader.Height - this.LvFilter.Height - this.LvFilter.Padding.Top, 7, 0);
        }
        void LvFilter_SizeChanged(object sender, System.EventArgs e)
        {
            LvFilter.SizeChanged -= LvFilter_SizeChanged;
            // The filter's first Y becomes the limit for the scroll translation below.
            _lvFilterTop = this.LvFilter.Y;
        }
        private void CmScrollView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ((e.PropertyName.Equals(ScrollView.ScrollYProperty.PropertyName)))
            {
                _scrollPosition = ((ScrollView)sender).ScrollY;
                // With _lvFilterTop at 72, a scroll of 30 gives TranslationY -30, and a scroll of
                // 100 stays at -72.
                if (_scrollPosition < _lvFilterTop)
                    this.LvFilter.TranslationY = 0 - _scrollPosition;
                else
                    this.LvFilter.TranslationY = 0 - _lvFilterTop;
            }
        }

        public CommunicationMessagesViewModel MessageViewModel => ViewModel as CommunicationMessagesViewModel;
        private void LvMessages_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ((this.LvMessages.ItemsSource != null) && (e.PropertyName == "ItemsSource"))
            {
                var count = (this.LvMessages.ItemsSource as System.Collections.ICollection).Count;
                LvFilter.IsVisible = LvBottom.IsVisible = (count > 0);
                // An empty list still reserves one row, so 0 items with RowHeight 60 gives
                // HeightRequest 60.
                if (count < 1) count = 1;
                LvMessages.HeightRequest = count * LvMessages.RowHeight;
            }
        }
        public void CheckBox_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ((e.PropertyName == "IsChecked") && 
                (sender is CheckBoxControl) && (MessageViewModel != null))
            {
                // The trash icon becomes "trash" only when every item is checked. An empty
                // MessageItems skips the loop and leaves the icon as it was.
                var allItemsChecked = false;
                foreach (var item in MessageViewModel.MessageItems)
                {
                    if (item.IsMessageChecked == false)
                    {
                        MessageViewModel.TrashImageSource = "trashcircle"; allItemsChecked = false;
                        break;
                    }
                    allItemsChecked = true;
                }
                if (allItemsChecked)
                    MessageViewModel.TrashImageSource = "trash";
            }
        }
    }
}
