/*
 * Map settings: a name, flags choosing which device details are shown, a background image id, and
 * the id and name of the owning group.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace VELRITIX.Utility.DomainModel.MapView
{
    [DataContract]
    public class MapOptions
    {
        /// <summary>
        /// Validation attributes make the name required and cap its length at 64 characters.
        /// </summary>
        [DataMember(Name = "mapName")]
        [Required]
        [MaxLength(64)]
        public string MapName { get; set; }

        [DataMember(Name = "showDeviceImage")]
        public bool ShowDeviceImage { get; set; }

        [DataMember(Name = "showModelname")]
        public bool ShowModelname { get; set; }

        [DataMember(Name = "showIpOrHost")]
        public bool ShowIpOrHost { get; set; }

        [DataMember(Name = "showHostname")]
        public bool ShowHostname { get; set; }

        [DataMember(Name = "showStatus")]
        public bool ShowStatus { get; set; }

        [DataMember(Name = "backgroundImageId")]
        public string BackgroundImageId { get; set; }

        [DataMember(Name = "groupId")]
        public int GroupId { get; set; }

        [DataMember(Name = "groupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// BackgroundContentType has no DataMember attribute, so data contract serialization
        /// neither writes nor reads it.
        /// </summary>
        public string BackgroundContentType { get; set; }
    }
}
