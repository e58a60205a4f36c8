// Stand-in for the host program's API: the Fenvevo desktop program that loads part 111 as an
// add-in. That program is not rebuilt here; only the members part 111 calls are here.
using System.Collections.Generic;
using System.Xml.Serialization;
using Fenvevo.Device.Controllers.DeviceAddressBookController.ValueObjects;

namespace Fenvevo.Device.Controllers.DeviceAddressBookController.ValueObjects
{
    /// <summary>
    /// One personal (contact) entry of a device address book.
    /// </summary>
    public class PersonalAddressValue
    {
        public PersonalAddressValue()
        {
        }

        public PersonalAddressValue(int id)
        {
            Id = id;
        }

        public int Id { get; set; }

        public string DisplayName { get; set; }

        public string DisplayNameKana { get; set; }

        /// <summary>The honorific index (0..3) put after the name when sending.</summary>
        public int SendKeisyou { get; set; }

        public string FaxPassword { get; set; }

        public string SmbLoginPasswd { get; set; }

        public string FtpLoginPasswd { get; set; }
    }

    /// <summary>
    /// One group entry of a device address book.
    /// </summary>
    public class GroupAddressValue
    {
        public int Id { get; set; }

        public string DisplayName { get; set; }

        public string DisplayNameKana { get; set; }
    }

    /// <summary>
    /// A device address book: its personal entries and its groups.
    /// </summary>
    [XmlRoot("AddressBook")]
    public class AddressBookValue
    {
        [XmlElement("Contact")]
        public List<PersonalAddressValue> Contacts { get; } = new List<PersonalAddressValue>();

        [XmlElement("Group")]
        public List<GroupAddressValue> Groups { get; } = new List<GroupAddressValue>();
    }
}

namespace Fenvevo.Device.Controllers.DeviceAddressBookController
{
    /// <summary>
    /// The address book a multi-set address book service has read: its personal entries, read by
    /// a 1-based index, and its groups.
    /// </summary>
    public class MultiSetAddressBookController
    {
        internal AddressBookValue Book { get; set; } = new AddressBookValue();

        public int GetPersonalRecordsCountFromDevice()
        {
            return Book.Contacts.Count;
        }

        /// <summary>The personal entry at <paramref name="index"/>, counted from 1.</summary>
        public PersonalAddressValue GetPersonalTOCRecord(int index)
        {
            return Book.Contacts[index - 1];
        }

        public List<GroupAddressValue> GetGroupTOC()
        {
            return new List<GroupAddressValue>(Book.Groups);
        }
    }
}
