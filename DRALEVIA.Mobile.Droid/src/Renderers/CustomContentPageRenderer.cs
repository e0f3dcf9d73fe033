/*
 * Page renderer that keeps the activity's shared toolbar title in step with the displayed
 * CustomContentPage. It subscribes to the page's Appearing event, and it also refreshes the title
 * on property changes while the page is appearing. MasterMenuPage pages never touch the title. The
 * title text and the logo image are shown one at a time, and a blank title forces the logo.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Xamarin.Forms.Platform.Android;
using DRALEVIA.Mobile.Views;
using DRALEVIA.Mobile.Views.Common;

namespace DRALEVIA.Mobile.Droid.Renderers
{
    /// <summary>
    /// Custom content page renderer. 
    /// This renderer will set the title of the toolbar. 
    /// </summary>
    public class CustomContentPageRenderer : PageRenderer
    {
        private CustomContentPage CurrentPage => Element as CustomContentPage;        
        private AndroidX.AppCompat.Widget.Toolbar NavigationToolbar => MainActivity.GetToolbar(Resource.Id.simple_toolbar);

        public CustomContentPageRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Page> e)
        {
            base.OnElementChanged(e);

            // Subscribes only when a CustomContentPage is attached with no previous element; when
            // an element is swapped in, OldElement is set and the hook is skipped.
            if (e.OldElement != null || CurrentPage == null)
                return;

            // Removing the handler first avoids a double subscription.
            Element.Appearing -= CurrentPage_Appearing;
            Element.Appearing += CurrentPage_Appearing;
        }

        private void CurrentPage_Appearing(object sender, EventArgs e)
        {
            if (CurrentPage == null || CurrentPage is MasterMenuPage)
                return;

            SetToolbarTitle(CurrentPage.Title, CurrentPage.UseLogoImage);
        }


        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (CurrentPage == null || CurrentPage is MasterMenuPage)
                return;

            // Only a page that is currently appearing writes the title, so property changes on a
            // background page can't overwrite the visible page's toolbar.
            if (CurrentPage.IsAppearing)
            {
                SetToolbarTitle(CurrentPage.Title, CurrentPage.UseLogoImage);
            }
            base.OnElementPropertyChanged(sender, e);
        }

        private void SetToolbarTitle(string titleText, bool showLogoImage = false)
        {
            var toolbar = MainActivity.GetToolbar(Resource.Id.simple_toolbar);
            if (toolbar != null)
            {
                // Example: a title of "" with UseLogoImage false still shows the logo and hides
                // the text view.
                if (string.IsNullOrWhiteSpace(titleText))
                {
                    showLogoImage = true;
                }

                if (toolbar.FindViewById(Resource.Id.toolbar_title_logo) is ImageView toolbarTitleLogo)
                {
                    // The logo and the title text get opposite visibility, so exactly one of them
                    // shows when both views exist.
                    toolbarTitleLogo.Visibility = showLogoImage ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
                }

                if (toolbar.FindViewById(Resource.Id.toolbar_title) is TextView toolbarTitle)
                {
                    toolbarTitle.Visibility = showLogoImage ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible;
                    toolbarTitle.Text = titleText;
                }
            }
        }
    }
}
