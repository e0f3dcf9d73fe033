/*
 * Loads the account and personal info view from its compiled XAML, then sets five text inputs to
 * show a Next return key.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DRALEVIA.Mobile.Helpers;


namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountAndPersonalInfoView : ContentViewBase
    {
        public AccountAndPersonalInfoView()
        {
            try
            {
                InitializeComponent();
                // These assignments must follow InitializeComponent, which assigns the named
                // fields; any exception aborts the remaining assignments and is discarded.
                TxtMotherMaidenName.ReturnType = ReturnType.Next;
                TxtDob.ReturnType = ReturnType.Next;
                TxtDln.ReturnType = ReturnType.Next;
                txtSSN.ReturnType = ReturnType.Next;
                txtTaxId.ReturnType = ReturnType.Next;
            }
            catch (System.Exception)
            {
            }
        }
    }
}
