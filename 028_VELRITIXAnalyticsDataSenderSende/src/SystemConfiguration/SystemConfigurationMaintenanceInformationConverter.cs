/*
 * Converts a system configuration model into analytics events under the SystemConfiguration
 * category and action. Admin and user counts are always sent first, and the rest depends on which
 * database the model reports. The integer DatabaseName is compared with ActiveDatabase members
 * cast to int. Each recognised database adds three events, one marker and two details, so the
 * sequence has five events for MSSQL or Firebird and two for any other value.
 */
using System.Collections.Generic;
using VELRITIX.Analytics.DataModel.SystemConfiguration;
using VELRITIX.Analytics.DataModel.SystemConfiguration.Enums;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.SystemConfiguration
{
    /// <summary>
    /// System Configuration information data model converter for Google Analytics
    /// </summary>
    /// <seealso cref="BaseDataModelConverter{SystemConfigurationMaintenanceInformation}" />
    internal class SystemConfigurationMaintenanceInformationConverter
        : BaseDataModelConverter<SystemConfigurationMaintenanceInformation>
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="SystemConfigurationMaintenanceInformationConverter"/> class.
        /// </summary>
        public SystemConfigurationMaintenanceInformationConverter() :
            base(DataModelType.SystemConfigurationMaintenance)
        {
        }

        /// <summary>
        /// Converts to event model internally.
        /// </summary>
        /// <param name="dataModel">The data model.</param>
        /// <returns>
        /// Collection of Google Analytics event models
        /// </returns>
        protected override IEnumerable<EventModel>
            ConvertToEventModelInternal(SystemConfigurationMaintenanceInformation dataModel)
        {
            // Counts are converted to long before they are used as event values.
            yield return EventModel.Create(
                eventCategory: EventCategory.SystemConfiguration,
                eventAction: EventAction.SystemConfiguration,
                eventLabel: EventLabel.NumberOfAdmins,
                value: (long)dataModel.AdminsCount);

            yield return EventModel.Create(
                eventCategory: EventCategory.SystemConfiguration,
                eventAction: EventAction.SystemConfiguration,
                eventLabel: EventLabel.NumberOfUsers,
                value: (long)dataModel.UsersCount);

            // A value that matches neither branch adds no database events at all.
            if (dataModel.DatabaseName == (int)ActiveDatabase.MSSQL)
            {
                // A value-less marker records which database is in use.
                yield return EventModel.Create(
                    eventCategory: EventCategory.SystemConfiguration,
                    eventAction: EventAction.SystemConfiguration,
                    eventLabel: EventLabel.MSSQL);

                // Details go into the label text rather than a value, built by concatenation; a
                // version of 15 would give the label MSSQL version-15.
                yield return EventModel.Create(
                    eventCategory: EventCategory.SystemConfiguration,
                    eventAction: EventAction.SystemConfiguration,
                    eventLabel: "MSSQL version-" + dataModel.SqlServerVersion);

                // The region is reported the same way, as a prefixed label string.
                yield return EventModel.Create(
                    eventCategory: EventCategory.SystemConfiguration,
                    eventAction: EventAction.SystemConfiguration,
                    eventLabel: "MSSQL region-" + dataModel.MSSQLRegion);

            }
            else if (dataModel.DatabaseName == (int)ActiveDatabase.Firebird)
            {
                yield return EventModel.Create(
                    eventCategory: EventCategory.SystemConfiguration,
                    eventAction: EventAction.SystemConfiguration,
                    eventLabel: EventLabel.Firebird);

                // Unlike the MSSQL branch, Firebird reports a numeric device count as the event
                // value.
                yield return EventModel.Create(
                   eventCategory: EventCategory.SystemConfiguration,
                   eventAction: EventAction.SystemConfiguration,
                   eventLabel: EventLabel.FirebirdDeviceCount,
                   value: (long)dataModel.FirebirdDeviceCount);

                // The Firebird region follows the MSSQL pattern but uses its own prefix, so the
                // two stay distinct in the labels.
                yield return EventModel.Create(
                   eventCategory: EventCategory.SystemConfiguration,
                   eventAction: EventAction.SystemConfiguration,
                   eventLabel: "Firebird region-" + dataModel.FirebirdRegion);
            }
        }
    }
}
