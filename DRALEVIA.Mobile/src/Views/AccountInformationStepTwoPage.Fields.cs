/*
 * These fields stay null until InitializeComponent assigns them, so page code that uses them must
 * run after that call.
 */
using DRALEVIA.Mobile.Controls;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Views
{
    // The named elements that InitializeComponent (AccountInformationStepTwoPage.CodeLayout.cs)
    // builds and the page's code uses.
    public partial class AccountInformationStepTwoPage
    {
        private Label TermsAndConditionslbl;
        private GlobalEntryControl TxtUserName;
        private GlobalEntryControl TxtPassword;
        private GlobalEntryControl TxtConfirmPassword;
        private GlobalEntryControl TxtEmailAddress;
        private GlobalEntryControl TxtConfirmEmailAddress;
        private GlobalEntryControl TxtSecurityAnswer;
        private TButton btnBack;
        /// <summary>
        /// btnCancel is a Label and btnNo a FlexLayout, so neither has a Clicked event, and taps on
        /// them come through other means.
        /// </summary>
        private Label btnCancel;
        private Button btnContinue;
        private FlexLayout btnNo;
        private Frame paperlessInfoSection;
        private Label paperlessLbl;
    }
}
