using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using VELRITIX.Analytics.DataModel.Restart;
using VELRITIX.Analytics.DataModel.Restart.Chunks;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.Restart
{
    /// <summary>
    /// Restart maintenance information data model converter for Google Analytics
    /// </summary>
    /// <seealso cref="BaseDataModelConverter{RestartMaintenanceInformation}" />
    internal class RestartMaintenanceInformationConverter : BaseDataModelConverter<RestartMaintenanceInformation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RestartMaintenanceInformationConverter"/> class.
        /// </summary>
        public RestartMaintenanceInformationConverter() : base(DataModelType.RestartInformation)
        {
        }

        /// <summary>
        /// Converts to event model internally.
        /// </summary>
        /// <param name="dataModel">The data model.</param>
        /// <returns>
        /// Collection of Google Analytics event models
        /// </returns>
        protected override IEnumerable<EventModel> ConvertToEventModelInternal(RestartMaintenanceInformation dataModel)
        {
            // One event is sent per device, with the restart count as the value. An empty device
            // list produces no events.
            foreach (DeviceInformation theDeviceInformation in dataModel.DeviceInformation)
            {
                yield return EventModel.Create(
                    eventCategory: EventCategory.Device,
                    eventAction: EventAction.Restart,
                    eventLabel: AnonymizeDeviceId(theDeviceInformation.DeviceId),
                    value: theDeviceInformation.RestartsCount);
            }
        }

        /// <summary>
        /// Take device id and return the anonymized version of it
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>The anonymized device identifier.</returns>
        private string AnonymizeDeviceId(string deviceId)
        {
            string AnonymizedDeviceId = string.Empty;
            // The pattern matches from the first digit to the end of the id, so everything from
            // that digit onward is masked while the prefix stays readable. With no digit the match
            // fails and its Index is 0, so every character is masked.
            int matchIndex = new Regex(@"\d.*").Match(deviceId).Index;
            // The result keeps the original length. For example, "PRN42A" keeps "PRN" and masks 3
            // characters, giving "PRNXXX".
            AnonymizedDeviceId = deviceId.Substring(0, matchIndex);

            for (int i = 0; i < (deviceId.Length - matchIndex); i++)
            {
                AnonymizedDeviceId = AnonymizedDeviceId + "X";
            }

            return AnonymizedDeviceId;
        }
    }
}
