// Stand-in for the host program's API: the Fenvevo desktop program that loads part 111 as an
// add-in. That program is not rebuilt here; only the members part 111 calls are here (part 111
// reads the value objects' properties by name, through reflection).
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Fenvevo.Device.Controllers.DocumentBoxController.ValueObjects
{
    /// <summary>
    /// One document box of a device.
    /// </summary>
    public class BoxValue
    {
        public int BoxNumber { get; set; }
        public string BoxName { get; set; }
        public string BoxType { get; set; }
        public string BoxOwner { get; set; }
        public string BoxOwnerType { get; set; }
        public string BoxPermission { get; set; }
        public string BoxPassword { get; set; }
        public bool BoxPasswordRequired { get; set; }
        public string BoxUsage { get; set; }
        public string BoxCapacity { get; set; }
        public string BoxFileDeletion { get; set; }
        public string BoxSendDocDelete { get; set; }
        public bool OverWrite { get; set; }
        public string SubAddress { get; set; }
        public bool BoxDeleteAfterPrint { get; set; }
        public bool BoxDeleteAfterPrintSpecified { get; set; }
        public string Domain { get; set; }
    }

    /// <summary>
    /// The document boxes of a device.
    /// </summary>
    [XmlRoot("DeviceDocumentBox")]
    public class BoxListValue
    {
        [XmlElement("Box")]
        public List<BoxValue> Boxes { get; } = new List<BoxValue>();
    }
}

namespace Fenvevo.Device.Controllers.UserController.ValueObjects
{
    /// <summary>
    /// One user of a device's local user list.
    /// </summary>
    public class UserValue
    {
        public string UserName { get; set; }
        public string UserLogin { get; set; }
        public string UserIdCardInformation { get; set; }
        public string UserEmail { get; set; }
        public string UserAccountCode { get; set; }
        /// <summary>True for an administrator, false for a user.</summary>
        public bool UserAuthority { get; set; }
    }

    /// <summary>
    /// A device's local user list.
    /// </summary>
    [XmlRoot("UserList")]
    public class UserListValue
    {
        [XmlElement("User")]
        public List<UserValue> Users { get; } = new List<UserValue>();
    }
}
