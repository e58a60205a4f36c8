/*
 * Turns one row of text cells into an IndvAddressValue, returning null for a row of another entry
 * type or one with a blank name. It reads the ids, names and sharing type through the base
 * helpers. It then splits the comma-separated account and user cells into an account list and a
 * user list, the same joined form PropertiesExporter writes.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.Helpers;

public class PropertiesParser : AddressBookIndividualParser<IndvAddressValue, PropertyAddressProperties>
{
    protected override IndvAddressValue Parse(Dictionary<PropertyAddressProperties, int> mapping, IList<string> propertyValues)
    {
        var localizer = new OBROVIK.Utility.Common.Common.EnumerationLocalizer();
        if (propertyValues.Count > 0)
        {
            var entryType = localizer.GetEnumerationValue<AddressBookIndividualEntryType>(propertyValues[0]);
            if (entryType != IndvAddressValue.GetDefaultType())
            {
                return null;
            }
        }
        var indv = new IndvAddressValue();

        var indvId = GetPropertyValue(mapping, propertyValues, PropertyAddressProperties.IND_ID);
        if (int.TryParse(indvId, out var indvIdInt))
        {
            indv.IndvID = indvIdInt;
        }

        // Unlike groups and keys, no ID cell is read here, so Id keeps the new object's default.
        indv.DisplayName = GetPropertyValue(mapping, propertyValues, PropertyAddressProperties.NAME);
        if (string.IsNullOrWhiteSpace(indv.DisplayName))
        {
            return null;
        }

        indv.DisplayNameKana = SetDisplayNameKanaValue(GetPropertyValue(mapping, propertyValues, PropertyAddressProperties.KANA));

        indv.Sharing = localizer.GetEnumerationValue<SharingType>(GetPropertyValue(mapping, propertyValues, PropertyAddressProperties.SHARING));

        // Both lists are always created once the name check passes, so a row without accounts or
        // users yields empty lists rather than null.
        indv.IndvAccountList = [];
        var accounts = GetPropertyValue(mapping, propertyValues, PropertyAddressProperties.ACCOUNT_NAME);
        if (!string.IsNullOrWhiteSpace(accounts))
        {
            // Each piece becomes one account, with no trimming and no dropping of empties. For
            // example, "a, b,," gives "a", " b", "" and "".
            var list = accounts.Split(',');
            for (int i = 0; i < list.Length; i++)
            {
                var acc = new IndvAddressValue.AccountContent();
                acc.AccountId = list[i];
                indv.IndvAccountList.Add(acc);
            }
        }

        indv.UserList = new UsersListValue();
        var users = GetPropertyValue(mapping, propertyValues, PropertyAddressProperties.AUTH_USER);
        if (!string.IsNullOrWhiteSpace(users))
        {
            // Splitting on the string "," works like the char split above. For example, "u1,u2"
            // adds two users in that order.
            var list = users.Split(",");
            for (int i = 0; i < list.Length; i++)
            {
                var user = new UsersValue();
                user.UserLogin = list[i];
                indv.UserList.AddUser(user);
            }
        }
        return indv;
    }
}
