/*
 * Shows a list of usage breakdown items: whenever the bindable item list changes, it is passed to
 * the inner list control, which is resized to fit its rows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DRALEVIA.Mobile.Core.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UsageBreakdownView : ContentViewBase
    {
        /// <summary>
        /// Registered under the name "ItemSource"; the change handler compares against this
        /// PropertyName, so it stays matched to the name given here.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemSource",
            typeof(IList<UsageBreakdownItemModel>), typeof(UsageBreakdownView), default(IList<UsageBreakdownItemModel>), BindingMode.OneWay);

        public IList<UsageBreakdownItemModel> ItemsSource
        {
            get { return (IList<UsageBreakdownItemModel>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public UsageBreakdownView() => InitializeComponent();

        protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == ItemsSourceProperty.PropertyName)
            {
                this.lstItems.ItemsSource = this.ItemsSource;

                if (this.ItemsSource != null)
                {
                    // The height is the item count times the row height, e.g. 3 items at a
                    // RowHeight of 40 request 120; a null source leaves the previous height.
                    this.lstItems.HeightRequest = this.ItemsSource.Count * this.lstItems.RowHeight;
                }
            }
        }
    }
}
