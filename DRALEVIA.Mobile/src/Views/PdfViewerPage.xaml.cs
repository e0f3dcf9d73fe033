using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    /// <summary>
    /// Shows a PDF handed over in the navigation parameters and saves it on request.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PdfViewerPage : ContentPageBase
    {
        public PdfViewerPage()
        {
            InitializeComponent();
        }
    }
}
