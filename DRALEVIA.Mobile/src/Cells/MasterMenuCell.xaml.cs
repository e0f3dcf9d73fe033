/*
 * Rebuilds a list of child cells from the bound menu item's children each time the binding context
 * changes, and raises ChildSelected with the child that was tapped. The separator shows only when
 * no children were added.
 */
using System;
using DRALEVIA.Mobile.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace DRALEVIA.Mobile.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterMenuCell : ViewCell
    {
        public event Action<MainMenuItem> ChildSelected;

        public MasterMenuCell()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var item = BindingContext as MainMenuItem;
            // Clearing first stops children from an earlier binding context piling up when the
            // cell is rebound.
            StackChildren.Children.Clear();

            if (item?.Children != null)
            {
                foreach (var child in item.Children)
                {
                    var childCell = new MasterMenuChildCell();
                    childCell.BindingContext = child;
                    StackChildren.Children.Add(childCell);

                    // Each loop pass captures its own cm, so a tap reports the child item of that
                    // cell.
                    var cm = childCell.BindingContext as MainMenuItem;
                    childCell.GestureRecognizers.Add(new TapGestureRecognizer()
                    {
                        Command = new Command(() =>
                        {
                            ChildSelected?.Invoke(cm);
                        }),
                        NumberOfTapsRequired = 1,
                    });
                }
            }
            // The stack stays empty when the context is not a MainMenuItem or has no children, and
            // then the separator shows.
            BoxSeparator.IsVisible = StackChildren.Children.Count == 0;
        }

    }
}
