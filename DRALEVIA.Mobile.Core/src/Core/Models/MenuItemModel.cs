/*
 * A menu entry with id, text, navigation path, notification details, a parent reference and a
 * nested SubMenu list of the same type.
 */
using System.Collections.Generic;

namespace DRALEVIA.Mobile.Core.Models
{
    public class MenuItemModel
    {
        public string ItemId { get; set; }

        public string Text { get; set; }

        public string NavigationPath { get; set; }

        public string NotificationMessage { get; set; }

        public string NotificationType { get; set; }

        public string Parent { get; set; }

        /// <summary>
        /// HasChildren is nullable, so an unknown state stays distinct from false.
        /// </summary>
        public bool? HasChildren { get; set; }

        public List<MenuItemModel> SubMenu { get; set; }

        public bool ShowMessage { get; set; }
    }
}
