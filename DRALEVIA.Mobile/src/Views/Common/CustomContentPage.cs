using System;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Views.Common
{
    /// <summary>
    ///     An abstraction around <c>ContentPage</c> that provides a base for all the screens that
    ///     are required for DRALEVIA.
    /// </summary>
    public class CustomContentPage : ContentPage
    {
        /// <summary>
        ///     Identifies the <see cref="UseLogoImage" /> bindable property.
        /// </summary>
        public static readonly BindableProperty UseLogoImageProperty = BindableProperty.Create(
            nameof(UseLogoImage), typeof(bool), typeof(CustomContentPage), false, BindingMode.OneWay);

        /// <summary>
        ///     Identifies the <see cref="IsAppearing" /> bindable property.
        /// </summary>
        public static readonly BindableProperty IsAppearingProperty = BindableProperty.Create(
            nameof(IsAppearing), typeof(bool), typeof(CustomContentPage), false, BindingMode.OneWay);

        /// <summary>
        ///     Gets or sets a value that represents if this page uses the logo image as title.
        /// </summary>
        public bool UseLogoImage
        {
            get => (bool)GetValue(UseLogoImageProperty);
            set => SetValue(UseLogoImageProperty, value);
        }

        /// <summary>
        ///     Gets or sets a value indicating if this page is appearing.
        /// </summary>
        public bool IsAppearing
        {
            get => (bool)GetValue(IsAppearingProperty);
            set => SetValue(IsAppearingProperty, value);
        }

        /// <summary>
        ///     Gets a value indicating if this page requires to update data.
        /// </summary>
        public bool RequiresUpdate
        {
            // False whenever no BaseViewModel is bound, so pages without a view model never ask
            // for a refresh.
            get => ViewModel?.RequiresUpdate ?? false;
        }

        /// <summary>
        ///     Gets the view model of this page whether if set.
        /// </summary>
        public BaseViewModel ViewModel
        {
            get
            {
                // Returns null for any other binding context, including a null one.
                if (BindingContext is BaseViewModel context)
                    return context;

                return null;
            }
        }
        
        /// <summary>
        ///     Gets a value that determines if the page is the root page.
        /// </summary>
        public virtual bool IsRootPage => Navigation.IsRootPage(this);

        /// <summary>
        ///     Gets a value indicating if the backbutton must be intercepted.
        /// </summary>
        public virtual bool ShouldInterceptBackButton => !Navigation.IsRootPage(this);

        /// <summary>
        ///     Represents the action to execute whenever the back button is clicked.
        /// </summary>
        public virtual void OnBackButtonClicked()
        {
            // The base always throws, so any page whose ShouldInterceptBackButton is true must
            // override this. By default that is every non-root page. ShouldInterceptBackButton
            // calls Navigation.IsRootPage directly, so overriding IsRootPage does not change it.
            throw new NotImplementedException("The method must be overriden by the derived class.");
        }
    }
}
