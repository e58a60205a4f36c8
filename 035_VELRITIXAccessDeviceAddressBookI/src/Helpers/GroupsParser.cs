/*
 * Turns one row of text cells into an IndvGroupAddressValue, or returns null when the row should
 * be skipped. The first cell is read as the entry type and must match the group type. After that,
 * the mapping keyed by GroupAddressProperties locates each field through the base helpers
 * GetPropertyValue and GetArrayValue. Numeric ids are set only when they parse, and a blank
 * private name rejects the row.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.Helpers;

public class GroupsParser : AddressBookIndividualParser<IndvGroupAddressValue, GroupAddressProperties>
{
    protected override IndvGroupAddressValue Parse(Dictionary<GroupAddressProperties, int> mapping, IList<string> propertyValues)
    {
        var localizer = new OBROVIK.Utility.Common.Common.EnumerationLocalizer();
        // An empty row skips the type check entirely, so whether it is rejected then depends on
        // the name check below.
        if (propertyValues.Count > 0)
        {
            var entryType = localizer.GetEnumerationValue<AddressBookIndividualEntryType>(propertyValues[0]);
            if (entryType != IndvGroupAddressValue.GetDefaultType())
            {
                return null;
            }
        }
        var indv = new IndvGroupAddressValue();

        var indvId = GetPropertyValue(mapping, propertyValues, GroupAddressProperties.IND_ID);
        // A missing or non-numeric cell leaves IndvID at the new object's default. For example,
        // "12" sets 12, while "x" leaves it unchanged.
        if (int.TryParse(indvId, out var indvIdInt))
        {
            indv.IndvID = indvIdInt;
        }

        var id = GetPropertyValue(mapping, propertyValues, GroupAddressProperties.ID);
        if (int.TryParse(id, out var idInt))
        {
            indv.Id = idInt;
        }

        indv.DisplayName = GetPropertyValue(mapping, propertyValues, GroupAddressProperties.PRIVATE_NAME);
        // The name is checked before the member id arrays are read, so a nameless row is dropped
        // without doing that work.
        if (string.IsNullOrWhiteSpace(indv.DisplayName))
        {
            return null;
        }

        indv.DisplayNameKana = SetDisplayNameKanaValue(GetPropertyValue(mapping, propertyValues, GroupAddressProperties.PRIVATE_NAME_KANA));

        indv.IdFAX = GetArrayValue(mapping, propertyValues, GroupAddressProperties.FAX_ID);
        indv.IdFTP = GetArrayValue(mapping, propertyValues, GroupAddressProperties.FTP_ID);
        indv.IdIFax = GetArrayValue(mapping, propertyValues, GroupAddressProperties.IFAX_ID);
        indv.IdMail = GetArrayValue(mapping, propertyValues, GroupAddressProperties.MAIL_ID);
        indv.IdSMB = GetArrayValue(mapping, propertyValues, GroupAddressProperties.SMB_ID);

        return indv;
    }
}
