using System;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Views
{
    public partial class CommunicationMessagesPage
    {
        /// <summary>
        /// A row's arrow image starts hidden and shows once the row has a message bound to it; a
        /// recycled row without one hides it again.
        /// </summary>
        private void OnImageBindingContextChanged(object sender, EventArgs e)
        {
            if (sender is Image image)
            {
                image.IsVisible = image.BindingContext != null;
            }
        }
    }
}
