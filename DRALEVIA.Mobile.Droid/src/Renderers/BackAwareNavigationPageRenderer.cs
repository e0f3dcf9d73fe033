/*
 * Navigation page renderer that takes over the toolbar's navigation (back) button so pages can
 * intercept it. It reads the base renderer's private _toolbar field through reflection. After each
 * layout pass and configuration change, it removes its listener from the toolbar it cached before
 * and registers itself on the current one. Dispose detaches the listener once.
 */
using System;
using System.Reflection;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android.AppCompat;
using DRALEVIA.Mobile.Views;
using DRALEVIA.Mobile.Views.Common;

namespace DRALEVIA.Mobile.Droid.Renderers
{
    public class BackAwareNavigationPageRenderer : NavigationPageRenderer, Android.Views.View.IOnClickListener
    {
        #region FIELDS 
        
        /// <summary>
        /// Resolved once in the static constructor and shared by every instance of this renderer.
        /// </summary>
        private static readonly FieldInfo toolbarFieldInfo;

        /// <summary>
        /// Guards Dispose so the listener is detached only on the first disposing call.
        /// </summary>
        private bool disposed;

        private Toolbar navigationToolbar;
        
        #endregion

        #region CONSTRUCTORS

        public BackAwareNavigationPageRenderer(Context context)
           : base(context)
        {
        }

        static BackAwareNavigationPageRenderer()
        {
            toolbarFieldInfo = typeof(NavigationPageRenderer).GetField("_toolbar", BindingFlags.NonPublic | BindingFlags.Instance);
        }
        #endregion

        #region PROPERTIES 

        /// <summary>
        /// Null when the top page is not a CustomContentPage, in which case back interception is
        /// skipped.
        /// </summary>
        public CustomContentPage CurrentPage => Element.CurrentPage as CustomContentPage;

        private Toolbar NavigationToolbar 
        { 
            get
            {
                // Reads the base field lazily on first access and caches the toolbar it finds.
                if (navigationToolbar == null)
                {
                    if (toolbarFieldInfo.GetValue(this) is Toolbar toolbar)
                    {
                        navigationToolbar = toolbar;
                    }
                }

                return navigationToolbar;
            }
            set
            {
                navigationToolbar = value;
            }
        }

        #endregion

        #region METHODS 
        /// <summary>
        /// Handles the toolbar's navigation button. A page that intercepts Back gets the click;
        /// otherwise a pushed page is popped, or a FlyoutPage root opens its menu. When none
        /// applies the click does nothing, since this listener replaces the toolbar's own.
        /// </summary>
        void Android.Views.View.IOnClickListener.OnClick(Android.Views.View view)
        {
            if (CurrentPage != null && CurrentPage.ShouldInterceptBackButton)
            {
                CurrentPage.OnBackButtonClicked();
            }
            else if (Element.Navigation.NavigationStack.Count > 1)
            {
                Element.PopAsync();
            }
            else if (Application.Current.MainPage is FlyoutPage)
            {
                ((FlyoutPage)Application.Current.MainPage).IsPresented = true;
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            // Runs after every layout pass, so the listener is applied again if the base renderer
            // has replaced its toolbar.
            UpdateToolbarInstance();
        }
        protected override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            UpdateToolbarInstance();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && !disposed)
            {
                // The flag is set before detaching, so a repeated Dispose call skips this block.
                disposed = true;
                DisposeToolbarInstance();
            }
            base.Dispose(disposing);
        }
        private void UpdateToolbarInstance()
        {
            // Clearing the old toolbar first means a replaced toolbar no longer calls back into
            // this renderer.
            DisposeToolbarInstance();
            SetNavigationToolbarInstance();
        }
        private void SetNavigationToolbarInstance()
        {
            try
            {
                // Any failure of the reflective read is swallowed by the catch below, leaving
                // nothing hooked until the next layout or configuration change.
                if (toolbarFieldInfo.GetValue(this) is Toolbar toolbar)
                {
                    NavigationToolbar = toolbar;
                    // Registers this renderer as the click listener in place of the toolbar's own
                    // navigation handler.
                    NavigationToolbar.SetNavigationOnClickListener(this);
                }
            }
            catch (Exception)
            {
            }
        }
        private void DisposeToolbarInstance()
        {
            if (navigationToolbar == null)
                return;

            navigationToolbar.SetNavigationOnClickListener(null);
            navigationToolbar = null;
        }
        #endregion
    }
}
