/*
 * Code-behind for a page with a text entry named TxtInput, which sets that entry's keyboard return
 * key to Done after each binding-context change and focuses it from a tap handler.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResetCredentialsPage : ContentPageBase
    {
        public ResetCredentialsPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            TxtInput.ReturnType = ReturnType.Done;
        }

        void EntryStack_Tapped(object sender, EventArgs e)
        {
            TxtInput.Focus();
        }
    }
}
