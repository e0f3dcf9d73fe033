using System;
using System.Runtime.CompilerServices;

namespace DRALEVIA.Mobile.Controls
{
    public partial class TabsView
    {
        /// <summary>
        /// Raised after another tab has become the selected one (SelectedItem changed).
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// Raised just before the selected tab gives up its selection.
        /// </summary>
        public event EventHandler DeselectedIndexChanged;

        protected override void OnPropertyChanging([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanging(propertyName);
            if (propertyName == SelectedItemProperty.PropertyName && SelectedItem != null)
            {
                DeselectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
