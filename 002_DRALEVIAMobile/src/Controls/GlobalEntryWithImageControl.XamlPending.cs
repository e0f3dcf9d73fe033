using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    // Stands in until Controls/GlobalEntryWithImageControl.xaml is written: InitializeComponent and the named elements that
    // the code uses, as the XAML build will generate them. Goes when the .xaml comes.
    public partial class GlobalEntryWithImageControl
    {
        private Xamarin.Forms.PancakeView.PancakeView EntryFrame;
        private StackLayout OptionSection;
        private EntryControl TxtEntry;
        private Label TxtEntryPlaceHolderLabel;
        private Label TxtEntryPlaceHolderLabel2;

        private void InitializeComponent()
        {
        }
    }
}
