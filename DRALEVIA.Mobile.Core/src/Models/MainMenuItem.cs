/*
 * Builds a menu tree in which each item may nest child items.
 */
using System.Collections.Generic;

namespace DRALEVIA.Mobile.Models
{
    public class MainMenuItem
    {
        /// <summary>
        /// Starts Children as an empty list so items can be added without a null check. The public
        /// setter can still replace it, including with null.
        /// </summary>
        public MainMenuItem()
        {
            Children = new List<MainMenuItem>();
        }

        public string Text { get; set; }
        public string NavigationPath { get; set; }
        public string NotificationMessage { get; set; }
        public string DueDate { get; set; }

        public bool DetailsIsVisible { get; set; }
        public bool HasNotification { get; set; }

        public List<MainMenuItem> Children { get; set; }
    }
}
