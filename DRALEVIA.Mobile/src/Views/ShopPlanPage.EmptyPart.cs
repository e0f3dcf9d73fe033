using Microsoft.AppCenter.Analytics;
using Prism.Events;
using Prism.Services;
using Syncfusion.SfRangeSlider.XForms;
using DRALEVIA.Mobile.Constants;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Controls.Ess;
using DRALEVIA.Mobile.Controls.ShopPlan;
using DRALEVIA.Mobile.Core.Services;
using DRALEVIA.Mobile.Services;
using DRALEVIA.Mobile.Shared.ViewModels;
using DRALEVIA.Mobile.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopPlanPage : ContentPageBase
    {
    }
}
