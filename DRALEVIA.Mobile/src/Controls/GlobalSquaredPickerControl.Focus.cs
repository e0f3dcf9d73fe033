using System;

namespace DRALEVIA.Mobile.Controls
{
    public partial class GlobalSquaredPickerControl
    {
        /// <summary>
        /// Raised when the picker has lost the focus (UnFocus).
        /// </summary>
        public event EventHandler EntryUnFocus;

        public void UnFocus(object sender, EventArgs e)
        {
            EntryUnFocus?.Invoke(sender, e);
        }
    }
}
