using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Views
{
    public partial class OrderInformationPage
    {
        /// <summary>
        /// The connect date whose radio button gets checked becomes the view model's start date, the one the order sends.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (e.Value && sender is RadioButton radioButton && BindingContext is OrderInformationViewModel viewModel)
            {
                viewModel.StartDate = (System.DateTime)radioButton.Value;
            }
        }
    }
}
