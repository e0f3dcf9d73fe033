using System;
using Syncfusion.SfChart.XForms;

namespace DRALEVIA.Mobile.Controls
{
    public partial class UsageGraphView
    {
        // The XAML wires these events. The tabs' ItemTappedCommand (OnFiltersChangeCommand) reloads
        // the graph, and the constructor subscribes ChartSelectionChanging to the chart while
        // EnableColumnSelection is on, so these handlers have nothing left to do.
        private void TabSelected_Changed(object sender, EventArgs e)
        {
        }

        private void TabDeselected_Changed(object sender, EventArgs e)
        {
        }

        private void Handle_SelectionChanging(object sender, ChartSelectionChangingEventArgs e)
        {
        }
    }
}
