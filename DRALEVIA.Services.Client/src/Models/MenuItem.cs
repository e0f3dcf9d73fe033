using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// One entry of the navigation menu, with its sub-entries.
    /// </summary>
    [DataContract]
    public class MenuItem
    {
        /// <summary>
        /// Gets or Sets ItemId
        /// </summary>
        [DataMember(Name="ItemId", EmitDefaultValue=false)]
        public string ItemId { get; set; }

        /// <summary>
        /// Gets or Sets Text
        /// </summary>
        [DataMember(Name="Text", EmitDefaultValue=false)]
        public string Text { get; set; }

        /// <summary>
        /// Gets or Sets NavigationPath
        /// </summary>
        [DataMember(Name="NavigationPath", EmitDefaultValue=false)]
        public string NavigationPath { get; set; }

        /// <summary>
        /// Gets or Sets NotificationMessage
        /// </summary>
        [DataMember(Name="NotificationMessage", EmitDefaultValue=false)]
        public string NotificationMessage { get; set; }

        /// <summary>
        /// Gets or Sets NotificationType
        /// </summary>
        [DataMember(Name="NotificationType", EmitDefaultValue=false)]
        public string NotificationType { get; set; }

        /// <summary>
        /// Gets or Sets ShowMessage
        /// </summary>
        [DataMember(Name="ShowMessage", EmitDefaultValue=false)]
        public bool? ShowMessage { get; set; }

        /// <summary>
        /// Gets or Sets Parent
        /// </summary>
        [DataMember(Name="Parent", EmitDefaultValue=false)]
        public string Parent { get; set; }

        /// <summary>
        /// Gets or Sets HasChildren
        /// </summary>
        [DataMember(Name="HasChildren", EmitDefaultValue=false)]
        public bool? HasChildren { get; set; }

        /// <summary>
        /// Gets or Sets SubMenu
        /// </summary>
        [DataMember(Name="SubMenu", EmitDefaultValue=false)]
        public List<MenuItem> SubMenu { get; set; }
    }
}
