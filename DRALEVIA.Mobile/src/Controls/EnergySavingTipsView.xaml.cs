/*
 * Keeps the tips view model's TipPosition in step with the card carousel. The constructor
 * subscribes to ItemAppearing and copies the appearing index, while the selection handler looks
 * the chosen string up in Tips. Both do nothing unless ViewModel is an EnergySavingTipsViewModel.
 */
using PanCardView;
using PanCardView.EventArgs;
using System.Linq;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EnergySavingTipsView : ContentViewBase
    {
        public EnergySavingTipsView()
        {
            InitializeComponent();
            carouselCardView.ItemAppearing += CarouselCardView_ItemAppearing;
        }

        private void CarouselCardView_ItemAppearing(CardsView view, ItemAppearingEventArgs args)
        {
            if (ViewModel is EnergySavingTipsViewModel viewModel)
            {
                viewModel.TipPosition = args.Index;
            }
        }

        void CarouselViewItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (ViewModel is EnergySavingTipsViewModel viewModel)
            {
                var currentModel = e.SelectedItem as string;
                for (var i = 0; i < viewModel.Tips.Count; i++)
                {
                    // The loop does not stop at the first match, so the last matching index wins
                    // when Tips repeats a string; e.g. Tips [a, b, a] with a selected sets 2.
                    if (!string.IsNullOrEmpty(currentModel) && viewModel.Tips?.ElementAt(i) == currentModel)
                    {
                        viewModel.TipPosition = i;
                    }
                }
            }
        }

    }

}
