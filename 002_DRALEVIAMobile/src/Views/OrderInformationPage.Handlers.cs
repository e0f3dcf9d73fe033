using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Views
{
    public partial class OrderInformationPage
    {
        /// <summary>
        /// The connect date whose radio button gets checked becomes the view model's selected date.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (e.Value && sender is RadioButton radioButton && BindingContext is OrderInformationViewModel viewModel)
            {
                viewModel.SelectedDate = string.Format("{0:d}", radioButton.Value);
            }
        }
    }
}
