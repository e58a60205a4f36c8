using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;
using OBROVIK.Utility.Common.Common;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.AddressBookController.Helpers
{
    /// <summary>
    /// Represents a Keys parser.
    /// </summary>
    /// <remarks>Extends <see cref="AddressBookParser{T,TP}"/> for Keys.</remarks>
    public class KeysParser : AddressBookParser<OneTouchKeyValue, OneTouchKeyProperties>
    {
        /// <summary>
        ///  Parses the specified Keys address book entry.
        /// </summary>
        /// <param name="mapping">The collection of properties.</param>
        /// <param name="propertyValues">The collection of data.</param>
        /// <param name="isDisplayNameSupported">A flag whether DisplayName field is supported by the device.</param>
        /// <returns></returns>
        protected override OneTouchKeyValue Parse(Dictionary<OneTouchKeyProperties, int> mapping, IList<string> propertyValues, bool? isDisplayNameSupported)
        {
            // Parses a row into a one-touch key. The display name is required only when the device
            // supports it.
            var enumerationLocalizer = new EnumerationLocalizer();
            if (propertyValues.Count > 0 &&
                enumerationLocalizer.GetEnumerationValue<AddressBookEntryType>(propertyValues[0]) !=
                OneTouchKeyValue.GetDefaultType())
            {
                return null;
            }

            OneTouchKeyValue data = new OneTouchKeyValue();

            if (int.TryParse(GetPropertyValue(mapping, propertyValues, OneTouchKeyProperties.Id), out int intValue))
            {
                data.Id = intValue;
            }
            // A null flag is treated like false: the display name is ignored and never rejects the
            // row.
            if (isDisplayNameSupported == true)
            {
                data.DisplayName = GetPropertyValue(mapping, propertyValues, OneTouchKeyProperties.DisplayName);
                if (string.IsNullOrWhiteSpace(data.DisplayName))
                {
                    // Display name is a required field
                    return null;
                }
            }
            else
            {
                // When display names are not supported, any value in the file is dropped and an
                // empty string is stored instead.
                data.DisplayName = string.Empty;
            }
            if (int.TryParse(GetPropertyValue(mapping, propertyValues, OneTouchKeyProperties.AddressId), out intValue))
            {
                data.AddressId = intValue;
            }
            data.AddressType = enumerationLocalizer.GetEnumerationValue<OneTouchAddressType>(GetPropertyValue(mapping, propertyValues, OneTouchKeyProperties.AddressType));

            return data;
        }
    }
}
