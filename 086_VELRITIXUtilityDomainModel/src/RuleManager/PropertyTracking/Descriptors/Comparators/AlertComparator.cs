/*
 * Orders alert values by the integer value of their TrackedDeviceAlert. Each side is first
 * normalised through AlertConverter, so a raw list of DeviceAlert objects and an already combined
 * TrackedDeviceAlert compare on equal terms.
 */
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using System;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators
{
    public class AlertComparator : IComparer
    {
        public int Compare(object x, object y)
        {
            TrackedDeviceAlert firstAlertValue = GetAlert(x);
            TrackedDeviceAlert secondAlertValue = GetAlert(y);
            int firstConvertedValue = (int)firstAlertValue;
            int secondConvertedValue = (int)secondAlertValue;
            return firstConvertedValue.CompareTo(secondConvertedValue);
        }

        /// <summary>
        /// Printing and then parsing turns any accepted input into a TrackedDeviceAlert; input of
        /// another type becomes the None value inside ConvertToString.
        /// </summary>
        private TrackedDeviceAlert GetAlert(object value)
        {
            IPropertyValueConverter converter = GetConverter();

            string convertedObject = converter.ConvertToString(value);

            return (TrackedDeviceAlert)converter.ConvertFromString(convertedObject);
        }

        internal virtual IPropertyValueConverter GetConverter()
        {
            return new AlertConverter();
        }
    }
}
