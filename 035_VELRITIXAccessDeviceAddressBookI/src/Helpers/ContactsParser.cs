/*
 * Builds one IndvPersonalAddressValue from a row for the import in AddressBookIndividualParser.
 * The first cell is read as the entry type, and the row is dropped when that type is not the
 * personal default or when its display name is blank. Every other column is read through the
 * mapping: text is stored as read, a number is stored only when it parses, and an enum-valued
 * column is converted from its text by EnumerationLocalizer.
 */
#pragma warning disable CS1591

using System;
using System.Collections.Generic;

using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;

using OBROVIK.Utility.Common.Common;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.Helpers
{
    public class ContactsParser : AddressBookIndividualParser<IndvPersonalAddressValue, PersonalAddressProperties>
    {
        protected override IndvPersonalAddressValue Parse(Dictionary<PersonalAddressProperties, int> mapping, IList<string> propertyValues)
        {
            var converter = new EnumerationLocalizer();

            // The entry type comes from index 0 directly, not through the mapping, so it must be
            // in the first column; an empty row skips this check but is then dropped because its
            // display name is "".
            if (propertyValues.Count > 0)
            {
                var entryTypeValue = converter.GetEnumerationValue<AddressBookIndividualEntryType>(propertyValues[0]);
                var defaultEntryType = (AddressBookIndividualEntryType)IndvPersonalAddressValue.GetDefaultType();
                if (entryTypeValue != defaultEntryType)
                    return null;
            }

            var contact = new IndvPersonalAddressValue();

            contact.IndvID = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.GroupId);

            // When the cell does not parse, Id keeps the value IndvPersonalAddressValue's
            // constructor gave it.
            if (int.TryParse(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.Id), out int intValue))
            {
                contact.Id = intValue;
            }

            contact.DisplayName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.DisplayName);
            // Whitespace-only names drop the row as well, and the partly filled contact is
            // discarded.
            if(String.IsNullOrWhiteSpace(contact.DisplayName))
            {
                return null;
            }

            // A reading that fails the byte-range check in the base class is stored as "" instead
            // of being rejected.
            contact.DisplayNameKana = SetDisplayNameKanaValue(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.DisplayNameKana));

            contact.MailAddress = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.EMailAddress);
            contact.SendCorpName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.SendCorpName);
            contact.SendPostName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.SendPostName);
            contact.SendAddrName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.SendAddrName);
            contact.SmbHostName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.SmbHostName);
            contact.SmbPath = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.SmbPath);
            contact.SmbLoginName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.SmbLoginName);

            // Reused by every numeric column below; a failed TryParse sets it to 0, but the
            // property is then left unassigned, so no value from an earlier column carries over.
            int intValue2;
            if (int.TryParse(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.SmbPort), out intValue2))
            {
                contact.SmbPort = intValue2;
            }

            contact.FtpPath = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FtpPath);
            contact.FtpHostName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FtpHostName);
            contact.FtpLoginName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FtpLoginName);

            if (int.TryParse(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FtpPort), out intValue2))
            {
                contact.FtpPort = intValue2;
            }
            
            contact.FaxNumber = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxNumber);
            contact.FaxSubaddress = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxSubaddress);

            contact.FaxCommSpeed = converter.GetEnumerationValue<IndvPersonalAddressValue.FaxStartSpeed>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxCommSpeed));
            contact.FaxECM = converter.GetEnumerationValue<IndvPersonalAddressValue.FaxOnOff>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxEcm));

            if (int.TryParse(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxEncryptKeyNumber), out intValue2))
            {
                contact.FaxEncryptKeyNumber = intValue2;
            }

            contact.FaxEncryption = converter.GetEnumerationValue<IndvPersonalAddressValue.FaxOnOff>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxEncryption));
            contact.FaxEncryptBoxEnabled = converter.GetEnumerationValue<IndvPersonalAddressValue.FaxOnOff>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxEncryptBoxEnabled));
            contact.FaxEncryptBoxID = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxEncryptBoxId);
            contact.InetFAXAddr = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.InetFaxAddress);
            contact.InetFAXMode = converter.GetEnumerationValue<IndvPersonalAddressValue.IFaxMode>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.InetFaxMode));

            // The resolution is read twice, once as a number here and once as an enum from a
            // separate column further down.
            if (int.TryParse(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.InetFaxResolution), out intValue2))
            {
                contact.InetFAXResolution = intValue2;
            }

            contact.InetFAXFileType = converter.GetEnumerationValue<IndvPersonalAddressValue.IFaxFileFormat>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.InetFaxFileType));
            contact.IFaxSendModeType = converter.GetEnumerationValue<IndvPersonalAddressValue.SENDINGMODETYPE>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.IFaxSendModeType));

            if (int.TryParse(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.InetFaxDataSize), out intValue2))
            {
                contact.InetFAXDataSize = intValue2;
            }

            contact.InetFAXResolutionEnum = converter.GetEnumerationValue<IndvPersonalAddressValue.IFaxResolution>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.InetFaxResolutionEnum));
            contact.InetFAXPaperSizeEnum = converter.GetEnumerationValue<IndvPersonalAddressValue.IFaxPaperSize>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.InetFaxPaperSizeEnum));

            return contact;
        }
    }
}
