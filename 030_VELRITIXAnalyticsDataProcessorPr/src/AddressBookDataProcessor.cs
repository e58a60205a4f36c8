/*
 * Turns collected address book data into a JSON maintenance record for the AddressBookMaintenance
 * model type by overriding the base processor's serialization step. It reports the contact and
 * group counts, the average group size and the usage count, and writes each preference as its
 * integer value.
 */
using System.Linq;
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;
using Newtonsoft.Json;
using VELRITIX.Analytics.DataModel.AddressBook;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    [ProcessorType(DataModelType.AddressBookMaintenance)]
    internal class AddressBookDataProcessor : BaseDataProcessor<AddressBookInformation>
    {
        public AddressBookDataProcessor() : base(DataModelType.AddressBookMaintenance)
        {
        }

        protected override string GetSerializedDataModel(AddressBookInformation collectorModel)
        {
            // If either contacts or groups is empty, the output is a default record, so a book
            // with contacts but no groups reports none of its counts. The check also keeps Average
            // from running on an empty group list.
            if (collectorModel.Contacts.Count == 0 || collectorModel.Groups.Count == 0)
            {
                return JsonConvert.SerializeObject(new AddressBookMaintenanceInformation());
            }
            else
            {
                return JsonConvert.SerializeObject(
                    new AddressBookMaintenanceInformation
                    {
                        ContactsCount = collectorModel.Contacts.Count,
                        GroupsCount = collectorModel.Groups.Count,
                        AverageContactsInGroup = (long)collectorModel.Groups.Average(group => group.MemberCount),
                        AddressBookUsedCount = collectorModel.AddressBookUsedCount,
                        Preferences = collectorModel.Preferences.Select(pref => (int)(pref))
                    });
            }
        }
    }
}
