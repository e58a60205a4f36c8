/*
 * Turns one address book maintenance snapshot into a lazily produced sequence of analytics events,
 * all with the address book category and the maintenance action. Four fixed statistic events come
 * first, in a set order, followed by one preference event per chunk. The constructor passes the
 * address book data model type to the base class.
 */
namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.AddressBook
{
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;
    using VELRITIX.Analytics.DataModel.AddressBook;


    using System.Collections.Generic;

    /// <summary>
    /// Contains logic for transforming data model to event model.
    /// </summary>
    internal class AddressBookMaintenanceInformationConverter : BaseDataModelConverter<AddressBookMaintenanceInformation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddressBookMaintenanceInformationConverter" /> class.
        /// </summary>
        public AddressBookMaintenanceInformationConverter()
            : base(OBROVIK.Analytics.DataModel.DataModelType.AddressBook)
        {
        }

        /// <summary>
        /// Converts to event model internal.
        /// </summary>
        /// <param name="dataModel">The data model.</param>
        /// <returns>list of events models</returns>
        protected override IEnumerable<EventModel> ConvertToEventModelInternal(AddressBookMaintenanceInformation dataModel)
        {
            // As this is an iterator, nothing runs until the caller enumerates, so dataModel is
            // first read here on the first step.
            yield return EventModel.Create(EventCategory.AddressBook, EventAction.Maintenance, EventLabel.AddressBookStatistics_ContactsCount, dataModel.ContactsCount);
            yield return EventModel.Create(EventCategory.AddressBook, EventAction.Maintenance, EventLabel.AddressBookStatistics_GroupsCount, dataModel.GroupsCount);
            yield return EventModel.Create(EventCategory.AddressBook, EventAction.Maintenance, EventLabel.AddressBookStatistics_AverageContactsInGroup, dataModel.AverageContactsInGroup);
            yield return EventModel.Create(EventCategory.AddressBook, EventAction.Maintenance, EventLabel.AddressBookStatistics_AddressBookUsedCount, dataModel.AddressBookUsedCount);

            // Preferences is read only after the four statistic events are yielded, so a null
            // collection throws here after those events have gone out.
            foreach (var preferenceChunk in dataModel.Preferences)
            {
                // Each chunk is cast to long for the event value; zero chunks leaves only the four
                // statistic events.
                yield return EventModel.Create(EventCategory.AddressBook, EventAction.Maintenance, EventLabel.Preferences, (long)preferenceChunk);
            }
        }
    }
}
