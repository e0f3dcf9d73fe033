/*
 * Gives the messages page a parameterless constructor that loads its compiled XAML layout.
 */
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommunicationMessagesPage : ContentPageBase
    {
        public CommunicationMessagesPage()
        {
            // Creates the controls declared in XAML; named elements stay null until this call.
            InitializeComponent();
        }
    }
}
