/*
 * Builds an alert view from constructor arguments: a first message, an optional row with a second
 * message and a link label, and an action button shown only when a click handler is supplied.
 */
using System;
using System.Linq.Expressions;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoPayAlertMessageView : ContentView
    {
        public AutoPayAlertMessageView(string autoPayMssg1, string autoPayMssg2, string linkableStr, EventHandler btn_autoPayTapGesture, GestureRecognizer lbl_autoPayTapGesture)
        {
            InitializeComponent();

            lblAutoPayMssg1.Text = autoPayMssg1;
            btnAutoPayAction.IsVisible = btn_autoPayTapGesture != null;
            // The row hides only when both strings are null or empty; either one alone keeps it
            // visible.
            slyLinkContainer.IsVisible = !(string.IsNullOrEmpty(autoPayMssg2) && string.IsNullOrEmpty(linkableStr));
            lblAutoPayMssg2.Text = string.IsNullOrEmpty(autoPayMssg2) ? string.Empty : autoPayMssg2;
            if (!String.IsNullOrEmpty(linkableStr))
            {
                // With empty link text the label keeps whatever text its XAML gives it.
                lblLinkeable.Text = linkableStr;
            }
            // Click
            if(btn_autoPayTapGesture != null)
            {
                btnAutoPayAction.Clicked += btn_autoPayTapGesture;
            }
            if(lbl_autoPayTapGesture != null)
            {
                // Taps on the label run whatever handler the caller attached to this recognizer.
                lblLinkeable.GestureRecognizers.Add(lbl_autoPayTapGesture);
            }


        }
    }
}
