/*
 * A Xamarin.Forms view whose only member is a bindable ItemsSource collection, with no content or
 * behaviour of its own.
 */
using System.Collections;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class SecurityChallenge : ContentView
    {
        /// <summary>
        /// Defaults to null and binds two-way, so values set on the control flow back to the bound
        /// source.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource),
            typeof(ICollection), typeof(SecurityChallenge), null, BindingMode.TwoWay);

        public ICollection ItemsSource
        {
            // The as cast yields null for an unset value.
            get => GetValue(ItemsSourceProperty) as ICollection;
            set => SetValue(ItemsSourceProperty, value);
        }

        public SecurityChallenge()
        {
        }
    }
}
