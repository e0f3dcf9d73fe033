/*
 * Code-behind for a Xamarin.Forms view whose constructor loads its XAML-defined layout.
 */
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Cells
{
    public partial class MasterMenuChildCell : ContentView
    {
        public MasterMenuChildCell()
        {
            InitializeComponent();
        }
    }
}
