/*
 * Tells whether two alert lists differ by turning each side into a sequence of decoded alerts
 * through UnshrinkedAlertConverter; it reports difference, not order.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators
{
    public class UnshrinkedAlertComparator : IComparer
    {
        public int Compare(object x, object y)
        {
            IEnumerable<DecodedAlert> firstAlertValue = GetAlert(x);
            IEnumerable<DecodedAlert> secondAlertValue = GetAlert(y);
            if (firstAlertValue != null && secondAlertValue != null)
            {
                // Returns 1 when the lists differ and 0 when they are equal, never -1;
                // SequenceEqual checks element by element in order, so the same alerts in another
                // order count as different.
                return !firstAlertValue.SequenceEqual(secondAlertValue) ? 1 : 0;
            }

            // Both null gives 0; exactly one null gives 1.
            return (firstAlertValue != null) || (secondAlertValue != null) ? 1 : 0;
        }

        private IEnumerable<DecodedAlert> GetAlert(object value)
        {
            IPropertyValueConverter converter = new UnshrinkedAlertConverter();
            string convertedAlert = converter.ConvertToString(value);
            return (IEnumerable<DecodedAlert>)converter.ConvertFromString(convertedAlert);
        }
    }
}
