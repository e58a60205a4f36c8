using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;
using OBROVIK.Utility.Common.Common;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.AddressBookController.Helpers
{
    /// <summary>
    /// Represents a Groups parser.
    /// </summary>
    /// <remarks>Extends <see cref="AddressBookParser{T, TP}"/> for Groups.</remarks>
    public class GroupsParser : AddressBookParser<GroupAddressValue, GroupAddressProperties>
    {
        /// <summary>
        /// Parses the specified Group address book entry.
        /// </summary>
        /// <param name="mapping">The collection of properties.</param>
        /// <param name="propertyValues">The collection of data.</param>
        /// <param name="isDisplayNameSupported">A flag whether DisplayName field is supported by the device. Just here for the Interface simplification. No need for Group</param>
        /// <returns></returns>
        protected override GroupAddressValue Parse(Dictionary<GroupAddressProperties, int> mapping, IList<string> propertyValues, bool? isDisplayNameSupported)
        {
            // Parses a row into a group entry. Returns null when the first column names another
            // entry type or the display name is blank.
            var enumerationLocalizer = new EnumerationLocalizer();
            if (propertyValues.Count > 0 &&
                enumerationLocalizer.GetEnumerationValue<AddressBookEntryType>(propertyValues[0]) !=
                GroupAddressValue.GetDefaultType())
            {
                return null;
            }

            GroupAddressValue data = new GroupAddressValue();

            if (int.TryParse(GetPropertyValue(mapping, propertyValues, GroupAddressProperties.Id), out int intValue))
            {
                data.Id = intValue;
            }
            data.DisplayName = GetPropertyValue(mapping, propertyValues, GroupAddressProperties.DisplayName);
            if (string.IsNullOrWhiteSpace(data.DisplayName))
            {
                // Display name is a required field
                return null;
            }
            data.DisplayNameKana = SetDisplayNameKanaValue(GetPropertyValue(mapping, propertyValues, GroupAddressProperties.DisplayNameKana));
            // Each member list is a comma-separated list of ids in one cell. A non-numeric id
            // throws FormatException, which Import does not catch.
            data.IdFAX = GetArrayValue(mapping, propertyValues, GroupAddressProperties.IdFAX);
            data.IdFTP = GetArrayValue(mapping, propertyValues, GroupAddressProperties.IdFTP);
            data.IdIFax = GetArrayValue(mapping, propertyValues, GroupAddressProperties.IdIFax);
            data.IdMail = GetArrayValue(mapping, propertyValues, GroupAddressProperties.IdMail);
            data.IdSMB = GetArrayValue(mapping, propertyValues, GroupAddressProperties.IdSMB);

            return data;
        }
    }
}
