/*
 * Orders status values by their DeviceStatus enum value after normalising each side through
 * StatusConverter, which accepts status names and a few numeric codes.
 */
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using System;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators
{
    public class StatusComparator : IComparer
    {
        public int Compare(object x, object y)
        {
            DeviceStatus firstStatusValue = GetStatus(x);
            DeviceStatus secondStatusValue = GetStatus(y);
            return firstStatusValue.CompareTo(secondStatusValue);
        }


        /// <summary>
        /// The value is printed with ToString and parsed back, so a null value throws there, and
        /// text that is neither a member name nor a number makes Enum.Parse throw.
        /// </summary>
        private DeviceStatus GetStatus(object value)
        {

            IPropertyValueConverter converter = GetConverter();

            string convertedObject = converter.ConvertToString(value);

            return (DeviceStatus)converter.ConvertFromString(convertedObject);
        }

        internal virtual IPropertyValueConverter GetConverter()
        {
            return new StatusConverter();
        }
    }
}
