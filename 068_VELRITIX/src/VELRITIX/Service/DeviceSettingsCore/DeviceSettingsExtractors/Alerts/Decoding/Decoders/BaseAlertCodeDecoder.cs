/*
 * Turns a device alert into a DecodedAlert through lookup tables that subclasses supply by
 * overriding the virtual Get… methods. DecodeAlert is the entry point: it rejects null, returns
 * DecodedAlert.Unknown for alerts whose code differs from the one given to the constructor, and
 * otherwise runs DecodeAlertEntryInternal. That method tries its tables from the most specific
 * (group plus index) to the least specific (index only), then falls back to the constructor's
 * default. GetTotalParameter separately turns cover and tray-cassette group indexes into display
 * text.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Abstract;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Decoders
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Each instance handles exactly one AlertCode; the base versions of the table methods return
    /// null, so a subclass that overrides none of them always yields the default value.
    /// </summary>
    internal abstract class BaseAlertCodeDecoder : IAlertsDecoder
    {
        private readonly DecodedAlert defaultDecodedValue;
        private readonly AlertCode supportedAlertCode;

        /// <summary>
        /// Inclusive index ranges that GetTotalParameter accepts for the cover and tray-cassette
        /// groups.
        /// </summary>
        protected const int START_COVER_INDEX = 2;
        protected const int END_COVER_INDEX = 12;
        
        protected const int START_CASSETTE_INDEX = 2;
        protected const int END_CASSETTE_INDEX = 8;

        public BaseAlertCodeDecoder(AlertCode alertCodeThatCanBeDecoded, DecodedAlert defaultDecodedValue)
        {
            this.supportedAlertCode = alertCodeThatCanBeDecoded;
            this.defaultDecodedValue = defaultDecodedValue;
        }

        public DecodedAlert DecodeAlert(DeviceAlert alertEntry, MappingAlertParameters parameters)
        {
            if (alertEntry == null)
            {
                throw new ArgumentNullException("alertEntry");
            }
            // A mismatched code is answered with Unknown instead of an exception, so a caller can
            // offer one alert to several decoders.
            if (alertEntry.Code != this.supportedAlertCode)
            {
                return DecodedAlert.Unknown;
            }

            return this.DecodeAlertEntryInternal(alertEntry, parameters);
        }

        /// <summary>
        /// Cover indexes 2..12 come back unchanged, e.g. 5 gives "5". Cassette indexes 2..8 are
        /// shifted down by one, e.g. 2 gives "1" and 8 gives "7". Out-of-range indexes and every
        /// other group give null.
        /// </summary>
        public virtual string GetTotalParameter(DeviceAlert alert)
        {
            switch (alert.Group)
            {
                case AlertGroup.Cover:
                    {
                        if ((alert.GroupIndex < START_COVER_INDEX) || (alert.GroupIndex > END_COVER_INDEX))
                        {
                            return null;
                        }
                        return alert.GroupIndex.ToString();
                    }
                case AlertGroup.TrayCassette:
                    {
                        if ((alert.GroupIndex < START_CASSETTE_INDEX) || (alert.GroupIndex > END_CASSETTE_INDEX))
                        {
                            return null;
                        }
                        return (alert.GroupIndex - 1).ToString();
                    }
            }
            return null;
        }

        protected virtual DecodedAlert DecodeAlertEntryInternal(DeviceAlert alertEntry, MappingAlertParameters parameters)
        {
            // The parameterised table wins whenever it is non-null, even if it lacks the alert's
            // group; the parameterless table is consulted only when the parameterised one returns
            // null.
            var optionalGroupIndexDecoding = this.GetDecodedGroupIndexMapping(parameters) ?? this.GetDecodedGroupIndexMapping();
            if (optionalGroupIndexDecoding != null && 
                optionalGroupIndexDecoding.ContainsKey(alertEntry.Group))
            {
                var decodingListForSpecificGroup = optionalGroupIndexDecoding[alertEntry.Group];
                if (decodingListForSpecificGroup.ContainsKey(alertEntry.GroupIndex))
                {
                    return decodingListForSpecificGroup[alertEntry.GroupIndex];
                }
            }

            // Example: group-index table {Cover: {3: X}} and group table {Cover: Y}: Cover/3 gives
            // X, Cover/4 misses the index and gives Y.
            var optionalGroupDecoding = this.GetDecodedGroupMapping();
            if (optionalGroupDecoding != null && optionalGroupDecoding.ContainsKey(alertEntry.Group))
            {
                return optionalGroupDecoding[alertEntry.Group];
            }

            // Index-only lookup ignores the group, so it catches indexes that neither group-keyed
            // table matched.
            var optionalGroupIndexOnlyDecoding = this.GetDecodedGroupIndex();
            if (optionalGroupIndexOnlyDecoding != null && optionalGroupIndexOnlyDecoding.ContainsKey(alertEntry.GroupIndex))
            {
                return optionalGroupIndexOnlyDecoding[alertEntry.GroupIndex];
            }

            return defaultDecodedValue;
        }

        protected virtual IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetDecodedGroupIndexMapping()
        {
            return null;
        }

        protected virtual IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetDecodedGroupIndexMapping(MappingAlertParameters parameters)
        {
            return null;
        }

        protected virtual IDictionary<AlertGroup, DecodedAlert> GetDecodedGroupMapping()
        {
            return null;
        }

        protected virtual IDictionary<int, DecodedAlert> GetDecodedGroupIndex()
        {
            return null;
        }
    }
}
