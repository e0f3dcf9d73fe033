/*
 * Builds a compiled-XAML alert view that shows one message and, when a handler is given, attaches
 * it to the OK button.
 */
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExitAlertMessageView : global::Xamarin.Forms.ContentView
    {
        public ExitAlertMessageView(string messageOne, System.EventHandler btnOkEventhandler)
        {
            // Must run first, because it creates MessageOne and btnOkAction from the XAML.
            InitializeComponent();
            MessageOne.Text = messageOne;
            
            if(btnOkEventhandler != null)
                btnOkAction.Clicked += btnOkEventhandler;
        }
    }
}
