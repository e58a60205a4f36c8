/*
 * Turns one row of text cells into an IndvOneTouchKeyValue, or returns null when the row belongs
 * to another entry type or has a blank name. Fields are found through the mapping from
 * OneTouchKeyProperties to column positions. Numeric fields are set only when they parse, and the
 * address type is read as a localized enum value.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.Helpers;

public class KeysParser : AddressBookIndividualParser<IndvOneTouchKeyValue, OneTouchKeyProperties>
{
    protected override IndvOneTouchKeyValue Parse(Dictionary<OneTouchKeyProperties, int> mapping, IList<string> propertyValues)
    {
        var localizer = new OBROVIK.Utility.Common.Common.EnumerationLocalizer();
        if (propertyValues.Count > 0)
        {
            // Only a row whose first cell names the one-touch key type goes on; a row with no
            // cells skips this check.
            var entryType = localizer.GetEnumerationValue<AddressBookIndividualEntryType>(propertyValues[0]);
            if (entryType != IndvOneTouchKeyValue.GetDefaultType())
            {
                return null;
            }
        }
        var indv = new IndvOneTouchKeyValue();

        var indvId = GetPropertyValue(mapping, propertyValues, OneTouchKeyProperties.IND_ID);
        // A non-numeric or missing cell leaves IndvID at the new object's default instead of
        // failing the row.
        if (int.TryParse(indvId, out var indvIdInt))
        {
            indv.IndvID = indvIdInt;
        }

        var id = GetPropertyValue(mapping, propertyValues, OneTouchKeyProperties.ID);
        if (int.TryParse(id, out var idInt))
        {
            indv.Id = idInt;
        }

        indv.DisplayName = GetPropertyValue(mapping, propertyValues, OneTouchKeyProperties.PRIVATE_NAME);
        if (string.IsNullOrWhiteSpace(indv.DisplayName))
        {
            return null;
        }

        // As with the ids above, a cell such as "abc" leaves AddressId unset rather than rejecting
        // the row.
        var adr = GetPropertyValue(mapping, propertyValues, OneTouchKeyProperties.ADR_ID);
        if (int.TryParse(adr, out var adrInt))
        {
            indv.AddressId = adrInt;
        }

        indv.AddressType = localizer.GetEnumerationValue<OneTouchAddressType>(GetPropertyValue(mapping, propertyValues, OneTouchKeyProperties.ADR_TYPE));
        return indv;
    }
}
