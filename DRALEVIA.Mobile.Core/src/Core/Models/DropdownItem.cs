/*
 * A selectable dropdown entry with a key, text, icon and selection state.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class DropdownItem
    {
        public DropdownItem(string key, string text, string icon = null, bool isSelected = false)
        {
            Key = key;
            Text = text;
            // A null icon is stored as an empty string, so Icon is non-null right after
            // construction.
            Icon = icon ?? string.Empty;
            IsSelected = isSelected;
        }

        public string Key { get; set; }
        public string Text { get; set; }
        public string Icon { get; set; }
        public bool IsSelected { get; set; }
    }
}
