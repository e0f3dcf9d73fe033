/*
 * Maps a dashboard view name to a newly built control that is 150 units tall and fills the
 * available width, with a background colour chosen per name.
 */
using System;
using DRALEVIA.Mobile.Controls;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Utilities
{
    public class DasboardViewFactory
    {
        public static ContentView View(string strView)
        {
            // The comparison is exact and case-sensitive, so "billdashboardview" matches nothing,
            // and a null name throws before any branch is tried.
            if (strView.Equals("BillDashboardView"))
                return new BillDashboardView { HeightRequest = 150, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Orange};
            else if (strView.Equals("EnergyUsageDashboardView"))
                return new EnergyUsageDashboardView { HeightRequest = 150, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Red };
            else if (strView.Equals("MessageCenterView"))
                return new EnergyUsageDashboardView { HeightRequest = 150, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.DarkGray };
            else if (strView.Equals("TipsView"))
                return new EnergyUsageDashboardView { HeightRequest = 150, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Yellow };

            // Any unrecognised name ends up here, so callers must check for null before adding the
            // result to a layout.
            return null;
        }
    }
}
