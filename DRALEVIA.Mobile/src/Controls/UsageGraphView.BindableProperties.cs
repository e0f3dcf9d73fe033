/*
 * Declares two boolean bindable properties on the usage graph control, both defaulting to true, so
 * XAML, styles or bindings can set them.
 */
using Prism.Ioc;
using DRALEVIA.Services.Client.Models;
using DRALEVIA.Mobile.ViewModels;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Prism.Navigation;

namespace DRALEVIA.Mobile.Controls
{
    public partial class UsageGraphView : ContentViewBase
    {
        /// <summary>
        /// Binds two-way by default, so a change made on the control is written back to the bound
        /// source property.
        /// </summary>
        public static readonly BindableProperty ShowFiltersProperty = BindableProperty.Create(propertyName: "ShowFilters",
            returnType: typeof(bool),
            declaringType: typeof(UsageGraphView),
            defaultValue: true,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Binds one-way by default, so values flow only from the source into the control.
        /// </summary>
        public static readonly BindableProperty EnableColumnSelectionProperty = BindableProperty.Create(propertyName: "EnableColumnSelection",
            returnType: typeof(bool),
            declaringType: typeof(UsageGraphView),
            defaultValue: true,
            defaultBindingMode: BindingMode.OneWay);
    }
}
