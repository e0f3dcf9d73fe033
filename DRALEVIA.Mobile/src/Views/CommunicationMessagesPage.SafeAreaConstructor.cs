/*
 * Lays out the messages page once it is built: iOS is stopped from adjusting the scroll view's
 * insets itself, then a main-thread action offsets the header with the screenSize values and
 * reserves bottom space for the scroll view.
 */
using System;
using System.Threading.Tasks;
using PanCardView;
using Prism.Navigation;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Services.Client;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using ContentPage = Xamarin.Forms.ContentPage;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommunicationMessagesPage : ContentPageBase
    {
        public CommunicationMessagesPage()
        {
            InitializeComponent();

            // With automatic adjustment off, the margins set below are the only inset handling.
            CmScrollView.On<iOS>().SetContentInsetAdjustmentBehavior(ScrollViewContentInsetAdjustmentBehavior.Never);
            Device.BeginInvokeOnMainThread(async () =>
            {
                double bottomSafeAreaInset = 0;
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    // Other platforms keep an inset of 0.
                    bottomSafeAreaInset = On<iOS>().SafeAreaInsets().Bottom;
                }

                MainHeader.Margin = new Thickness(screenSize.Left, screenSize.Top - 56, screenSize.Right, 0);
                // An inset of 34 gives a bottom margin of 100; an inset of 0 gives 66.
                CmScrollView.Margin = new Thickness(0, 0, 0,
                    bottomSafeAreaInset > 0 ? 66 + bottomSafeAreaInset : 66);
                await Task.Delay(500);
            });
        }
    }
}
