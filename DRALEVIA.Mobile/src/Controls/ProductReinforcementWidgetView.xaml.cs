/*
 * A content view that, when a parent page initializes it, subscribes to its view model's property
 * changes and calls the view model's OnAppearing before base initialization runs.
 */
using System.ComponentModel;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms.Xaml;
using Prism.Mvvm;
using Xamarin.Forms;
using DRALEVIA.Mobile.Views;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductReinforcementWidgetView : ContentViewBase
    {
        public ProductReinforcementWidgetView()
        {
            this.InitializeComponent();
        }

		public override void InitializeChild(ContentPageBase parent)
		{
			// Unsubscribing before subscribing keeps repeated InitializeChild calls from attaching
			// the handler twice; the casts throw if the view model is not a BindableBase and
			// BaseViewModel.
			if(this.ViewModel != null)
			{
				((BindableBase)ViewModel).PropertyChanged -= ViewModel_PropertyChanged;
				((BindableBase)ViewModel).PropertyChanged += ViewModel_PropertyChanged;
                ((BaseViewModel)ViewModel).OnAppearing();
			}
			base.InitializeChild(parent);
		}

		protected override void OnBindingContextChanged()
		{
            base.OnBindingContextChanged();
		}

		private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}
	}
}
