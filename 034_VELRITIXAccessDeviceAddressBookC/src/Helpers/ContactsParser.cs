/*
 * Turns one imported row of cell strings into a PersonalAddressValue, or into null when the row is
 * not a contact or lacks a display name. AddressBookParser.Import calls Parse once per row, keeps
 * the non-null results and skips any row that throws ArgumentException. Each cell comes from
 * GetPropertyValue, which looks up the column index in the mapping and returns the trimmed text,
 * or an empty string when the property is unmapped or the index is out of range. Numeric fields
 * are set only when int.TryParse succeeds, and the isDisplayNameSupported flag is not read.
 */
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;
using OBROVIK.Utility.Common.Common;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.AddressBookController.Helpers
{
    /// <summary>
    /// Represents a Contacts parser.
    /// </summary>
    /// <remarks>Extends <see cref="AddressBookParser{T,TP}"/> for Contacts.</remarks>
    public class ContactsParser : AddressBookParser<PersonalAddressValue, PersonalAddressProperties>
    {
        /// <summary>
        ///  Parses the specified Contact address book entry.
        /// </summary>
        /// <param name="mapping">The collection of properties.</param>
        /// <param name="propertyValues">The collection of data.</param>
        /// <param name="isDisplayNameSupported">A flag whether DisplayName field is supported by the device. Just here for the Interface simplification. No need for Person</param>
        /// <returns></returns>
        protected override PersonalAddressValue Parse(Dictionary<PersonalAddressProperties, int> mapping, IList<string> propertyValues, bool? isDisplayNameSupported)
        {
            // One localizer per row serves both the entry-type check and every enum column below.
            var enumerationLocalizer = new EnumerationLocalizer();
            // Column 0 is read as the entry type whatever the mapping says, so a row like
            // ["Group", "5", "Sales"] is rejected. An empty row passes this test but is dropped
            // later by the display-name check, because every lookup then returns an empty string.
            if (propertyValues.Count > 0 &&
                enumerationLocalizer.GetEnumerationValue<AddressBookEntryType>(propertyValues[0]) !=
                PersonalAddressValue.GetDefaultType())
            {
                // Returning null rather than throwing makes Import skip the row without adding
                // anything.
                return null;
            }

            PersonalAddressValue data = new PersonalAddressValue();

            // Id is set only when the trimmed cell parses: " 12 " gives 12, while "" or "abc"
            // leaves the constructor's value. The intValue variable is reused by the later numeric
            // fields, but each assignment sits inside its own successful TryParse, so no earlier
            // number leaks into another field.
            if (int.TryParse(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.Id), out int intValue))
            {
                data.Id = intValue;
            }
            // The value arrives trimmed, so a cell of spaces becomes empty and the row is dropped.
            data.DisplayName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.DisplayName);
            if (string.IsNullOrWhiteSpace(data.DisplayName))
            {
                // Display name is a required field
                return null;
            }
            if (int.TryParse(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.SendKeisyou), out intValue))
            {
                data.SendKeisyou = intValue;
            }
            // A kana name is blanked rather than rejected when its code page 932 bytes include any
            // byte outside 0x20–0x7F and 0xA1–0xDF; an empty name is kept as is.
            data.DisplayNameKana = SetDisplayNameKanaValue(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.DisplayNameKana));
            // Plain text fields are copied after trimming; a missing column gives string.Empty,
            // never null.
            data.MailAddress = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.MailAddress);
            data.SendCorpName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.SendCorpName);
            data.SendPostName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.SendPostName);
            data.SendAddrName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.SendAddrName);
            data.SmbHostName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.SmbHostName);
            data.SmbPath = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.SmbPath);
            data.SmbLoginName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.SmbLoginName);
            if (int.TryParse(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.SmbPort), out intValue))
            {
                data.SmbPort = intValue;
            }
            data.FtpPath = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FtpPath);
            data.FtpHostName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FtpHostName);
            data.FtpLoginName = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FtpLoginName);
            if (int.TryParse(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FtpPort), out intValue))
            {
                data.FtpPort = intValue;
            }
            data.FaxNumber = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxNumber);
            data.FaxSubaddress = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxSubaddress);
            // Enum columns hold localized names that EnumerationLocalizer maps back to enum
            // values, the same conversion used for the entry type in column 0.
            data.FaxCommSpeed = enumerationLocalizer.GetEnumerationValue<PersonalAddressValue.FaxStartSpeed>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxCommSpeed));
            data.FaxECM = enumerationLocalizer.GetEnumerationValue<PersonalAddressValue.FaxOnOff>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxECM));
            if (int.TryParse(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxEncryptKeyNumber), out intValue))
            {
                data.FaxEncryptKeyNumber = intValue;
            }
            data.FaxEncryption = enumerationLocalizer.GetEnumerationValue<PersonalAddressValue.FaxOnOff>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxEncryption));
            data.FaxEncryptBoxEnabled = enumerationLocalizer.GetEnumerationValue<PersonalAddressValue.FaxOnOff>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxEncryptBoxEnabled));
            data.FaxEncryptBoxID = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.FaxEncryptBoxID);
            data.InetFAXAddr = GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.InetFAXAddr);
            data.InetFAXMode = enumerationLocalizer.GetEnumerationValue<PersonalAddressValue.IFaxMode>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.InetFAXMode));
            // Resolution comes from two separate columns: this one as an integer, and
            // InetFAXResolutionEnum below as an IFaxResolution value.
            if (int.TryParse(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.InetFAXResolution), out intValue))
            {
                data.InetFAXResolution = intValue;
            }
            data.InetFAXFileType = enumerationLocalizer.GetEnumerationValue<PersonalAddressValue.IFaxFileFormat>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.InetFAXFileType));
            // The InetFAXSendMode column fills IFaxSendModeType; because the names differ, change
            // both sides together when renaming either.
            data.IFaxSendModeType = enumerationLocalizer.GetEnumerationValue<PersonalAddressValue.SENDINGMODETYPE>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.InetFAXSendMode));
            if (int.TryParse(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.InetFAXDataSize), out intValue))
            {
                data.InetFAXDataSize = intValue;
            }
            data.InetFAXResolutionEnum = enumerationLocalizer.GetEnumerationValue<PersonalAddressValue.IFaxResolution>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.InetFAXResolutionEnum));
            data.InetFAXPaperSizeEnum = enumerationLocalizer.GetEnumerationValue<PersonalAddressValue.IFaxPaperSize>(GetPropertyValue(mapping, propertyValues, PersonalAddressProperties.InetFAXPaperSizeEnum));

            return data;
        }
    }
}
