/*
 * Analytics payload tagged DataModelType.AddressBookInfo through the CollectorInfo base
 * constructor, holding device contacts, device groups, a usage count and merging options; it
 * carries values only.
 */
using OBROVIK.Analytics.DataModel;
using VELRITIX.Utility.DomainModel.AddressBook;
using System.Collections.Generic;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class AddressBookInformation : CollectorInfo
    {
        public AddressBookInformation() : base(DataModelType.AddressBookInfo)
        {
        }

        public List<DeviceContacts> Contacts { get; set; }
        public List<DeviceGroups> Groups { get; set; }
        public long AddressBookUsedCount { get; set; }
        public List<MergingOptions> Preferences { get; set; }
    }
}
