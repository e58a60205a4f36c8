/*
 * Converts an individual group address from the domain model into the device's GROUP_ADDRESS_ENTRY
 * structure, and supplies static two-way converters between domain enums and device enums for fax,
 * IFax, paper size, file format and sharing settings. A group is built by looking up each member
 * id in the local personal address entries and adding a registration entry that carries only that
 * member's name id. Fax and IFax members are included only when the matching support flag is set
 * on the instance. The static constructor resolves the logger and fills the two paper-size
 * dictionaries before any converter or logging helper can run. The logging helpers turn a SOAP
 * entry into one multi-line message by reading each sub-object's properties through reflection.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

using ABIndv = VELRITIX.Utility.DomainModel.AddressBookIndividual;
using ID = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual;
using AccessDeviceBRAVALIAPres = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual;

using VELRITIX.AccessDevice.DeviceController.Core.Common;

using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;

using VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA
{
    /// <summary>
    /// This class is used to mapping the data value which from the common WSDL engine with the value in the Indvidual Address Book Domain.
    /// </summary>
    public partial class IndvAddressBookBRAVALIAController : IAddressBookIndividualController
    {
        #region Support model

        #region Support variables

        /// <summary>
        /// True only when applyLimitToDestinations is set and the model for this device also reports one-touch key
        /// support.
        /// </summary>
        public bool IsSupportOneTouchKey
        {
            get
            {
                // Both conditions must hold; when applyLimitToDestinations is false the model's
                // flag is not read at all, because && stops at the first false operand.
                return applyLimitToDestinations && kmAddressBookMod.BravaliaModel.IsSupportOneTouchKey;
            }
        }

        #endregion Support variables
        #region GROUP_ADDRESS_ENTRY
        /// <summary>
        /// Get the GROUP_ADDRESS_ENTRY object by converting a GroupAddressValue object.
        /// </summary>
        /// <param name="gav"> Group address value </param>
        /// <returns> GROUP_ADDRESS_ENTRY type </returns>
        public ID.GROUP_ADDRESS_ENTRY GetGROUP_ADDRESS_ENTRYByGroupAddressValue(ABIndv.IndvGroupAddressValue gav)
        {
            lazyLogger.Value.LogDebug("IndvAddressBookBRAVALIAController.GetGROUP_ADDRESS_ENTRYByGroupAddressValue(): Started");
            lazyLogger.Value.LogInformation("IndvAddressBookBRAVALIAController.GetGROUP_ADDRESS_ENTRYByGroupAddressValue(): (1) gav:", gav);

            // These two values are passed to ConvertID to form the name id, and individualId is
            // also passed to every member lookup below.
            int individualId = gav.IndvID;
            int addressNumber = gav.Id;

            ID.GROUP_ADDRESS_ENTRY gae = new ID.GROUP_ADDRESS_ENTRY();
            // This value is temporary: both branches at the end of the method replace
            // address_number with the number of registration entries.
            gae.address_number = gav.Id;
            gae.name_information = new ID.NAME_INFORMATION_ENTRY();
            gae.name_information.id = (ConvertID(individualId, addressNumber)); ;
            gae.name_information.idSpecified = (true);
            // When the locale supports a subname, furigana takes the kana display name; otherwise
            // it repeats the display name. A null value becomes an empty string, so neither field
            // is left null.
            gae.name_information.furigana = (ConvertToNotNullString(LocaleChecker.IsSubnameAvailable ? gav.DisplayNameKana : gav.DisplayName));
            gae.name_information.name = (ConvertToNotNullString(gav.DisplayName));

            // Entries are appended in a fixed order: all SMB members, then FTP, then mail, then
            // fax, then IFax. Within each type they keep the order of the source id list.
            List<ID.GROUP_ADDRESS_REGISTRATION_INFORMATION_ENTRY> reginfs = new List<ID.GROUP_ADDRESS_REGISTRATION_INFORMATION_ENTRY>();

            // Each member id is resolved through CreateRegistrationEntry, which throws when the
            // personal entry cannot be found locally. One missing member therefore aborts the
            // whole conversion and no partial entry is returned.
            foreach (int eachId in gav.IdSMB)
            {
                reginfs.Add(CreateRegistrationEntry(ID.ADDRESS_TYPE.SMB, eachId, individualId));
            }

            foreach (int eachId in gav.IdFTP)
            {
                reginfs.Add(CreateRegistrationEntry(ID.ADDRESS_TYPE.FTP, eachId, individualId));
            }

            foreach (int eachId in gav.IdMail)
            {
                reginfs.Add(CreateRegistrationEntry(ID.ADDRESS_TYPE.EMAIL, eachId, individualId));
            }

            // When fax is not supported, the ids in IdFAX are dropped without any error and do not
            // count toward address_number.
            if (isFaxSupported)
            {
                foreach (int eachId in gav.IdFAX)
                {
                    reginfs.Add(CreateRegistrationEntry(ID.ADDRESS_TYPE.FAX, eachId, individualId));
                }
            }

            // IdIFax members are skipped in the same way when IFax is not supported.
            if (isIFaxSupported)
            {
                foreach (int eachId in gav.IdIFax)
                {
                    reginfs.Add(CreateRegistrationEntry(ID.ADDRESS_TYPE.IFAX, eachId, individualId));
                }
            }

            // address_number ends up as the member count across all included types. For example, 2
            // SMB ids, 1 mail id and 3 fax ids with fax unsupported give 3. An empty group gets a
            // null array, not an empty one, together with a count of 0.
            if (reginfs.Count > 0)
            {
                gae.group_address_registration_information = reginfs.ToArray();
                gae.address_number = reginfs.Count;
            }
            else
            {
                gae.group_address_registration_information = null;
                gae.address_number = 0;
            }

            InfoGROUP_ADDRESS_ENTRY("IndvAddressBookBRAVALIAController.GetGROUP_ADDRESS_ENTRYByGroupAddressValue(): (1) gae:", gae);
            return gae;
        }
        /// <summary>
        /// Create registration entry with address type and address id.
        /// </summary>
        /// <param name="type"> Address type </param>
        /// <param name="id"> Address id </param>
        /// <returns> GROUP_ADDRESS_ENTRY.group_address_registration_information.GROUP_ADDRESS_REGISTRATION_INFORMATION_ENTRY object</returns>
        ID.GROUP_ADDRESS_REGISTRATION_INFORMATION_ENTRY CreateRegistrationEntry(ID.ADDRESS_TYPE type, int id, int individualId)
        {
            // Looks up the full personal entry for this member within the given individual's
            // address book. Only its name id is used below.
            ID.PERSONAL_ADDRESS_ENTRY pae = GetIndvPersonalAddressEntryFromLocal(id, individualId, true);

            // A member id with no local personal entry is treated as an internal controller error.
            // It is logged and raised as IndvAddressBookControllerException with the "ab_internal"
            // key.
            if (pae == null)
            {
                lazyLogger.Value.LogError("IndvAddressBookBRAVALIAController.CreateRegistrationEntry(): Cannot find pae");
                throw new IndvAddressBookControllerException("ab_internal", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failed_Internal_Controller_Error);
            }

            ID.GROUP_ADDRESS_REGISTRATION_INFORMATION_ENTRY returnObject = new ID.GROUP_ADDRESS_REGISTRATION_INFORMATION_ENTRY();

            returnObject.type = type;

            // A new PERSONAL_ADDRESS_ENTRY is built instead of reusing pae. It holds only the name
            // id, with name and furigana set to null and all other information fields left unset,
            // so the group refers to the member by id alone.
            returnObject.personal_address = new ID.PERSONAL_ADDRESS_ENTRY();

            returnObject.personal_address.name_information = new ID.NAME_INFORMATION_ENTRY();
            returnObject.personal_address.name_information.id = pae.name_information.id;
            returnObject.personal_address.name_information.idSpecified = true;
            returnObject.personal_address.name_information.name = null;
            returnObject.personal_address.name_information.furigana = null;
            return returnObject;
        }


        #endregion GROUP_ADDRESS_ENTRY
        #region Support methods

        /// <summary>
        /// Null becomes an empty string; every other value, including whitespace, is returned
        /// unchanged.
        /// </summary>
        public static string ConvertToNotNullString(string value)
        {
            if (value == null)
                return string.Empty;
            else
                return value;
        }
        /// <summary>
        /// Both null and the empty string become null, so ConvertToNotNullString applied to the
        /// result gives "" back for either input.
        /// </summary>
        public static string ConvertToNullString(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            else
                return value;
        }
        /// <summary>
        /// Only the exact values 9600, 14400 and 33600 are recognised. Any other number, such as
        /// 28800 or 0, falls through to V33_9600.
        /// </summary>
        public static ABIndv.IndvPersonalAddressValue.FaxStartSpeed ConvertIntToFaxStartSpeed(int value)
        {
            if (value == 9600)
                return ABIndv.IndvPersonalAddressValue.FaxStartSpeed.V33_9600;
            else if (value == 14400)
                return ABIndv.IndvPersonalAddressValue.FaxStartSpeed.V33_14400;
            else if (value == 33600)
                return ABIndv.IndvPersonalAddressValue.FaxStartSpeed.V34_33600;
            else// because default is V33_9600.
                return ABIndv.IndvPersonalAddressValue.FaxStartSpeed.V33_9600;
        }
        /// <summary>
        /// This is the inverse of ConvertIntToFaxStartSpeed for the three known speeds, so each of
        /// them survives a round trip. Any other enum value gives 9600.
        /// </summary>
        public static int ConvertFaxStartSpeedToInt(ABIndv.IndvPersonalAddressValue.FaxStartSpeed value)
        {
            if (value == ABIndv.IndvPersonalAddressValue.FaxStartSpeed.V33_9600)
                return 9600;
            else if (value == ABIndv.IndvPersonalAddressValue.FaxStartSpeed.V33_14400)
                return 14400;
            else if (value == ABIndv.IndvPersonalAddressValue.FaxStartSpeed.V34_33600)
                return 33600;
            else// because default is V33_9600.
                return 9600;
        }
        /// <summary>
        /// Only On maps to On; every other device value becomes Off.
        /// </summary>
        public static ABIndv.IndvPersonalAddressValue.FaxOnOff ConvertON_OFF_TYPEToFaxOnOff(ID.ON_OFF_TYPE value)
        {
            if (value == ID.ON_OFF_TYPE.On)
                return ABIndv.IndvPersonalAddressValue.FaxOnOff.On;
            else// default is Off.
                return ABIndv.IndvPersonalAddressValue.FaxOnOff.Off;
        }
        public static ID.ON_OFF_TYPE ConvertFaxOnOffToON_OFF_TYPE(ABIndv.IndvPersonalAddressValue.FaxOnOff value)
        {
            if (value == ABIndv.IndvPersonalAddressValue.FaxOnOff.On)
                return ID.ON_OFF_TYPE.On;
            else// default is Off.
                return ID.ON_OFF_TYPE.Off;
        }
        /// <summary>
        /// The device's On/Off mode becomes the domain TX/RX mode: On gives TX, and any other value
        /// gives RX.
        /// </summary>
        public static ABIndv.IndvPersonalAddressValue.IFaxMode ConvertFAX_MODE_TYPEToIFaxMode(ID.FAX_MODE_TYPE value)
        {
            if (value == ID.FAX_MODE_TYPE.On)
                return ABIndv.IndvPersonalAddressValue.IFaxMode.TX;
            else // default is Rx off.
                return ABIndv.IndvPersonalAddressValue.IFaxMode.RX;
        }
        /// <summary>
        /// This is the inverse of ConvertFAX_MODE_TYPEToIFaxMode: TX gives On, and everything else
        /// gives Off.
        /// </summary>
        public static ID.FAX_MODE_TYPE ConvertIFaxModeToFAX_MODE_TYPE(ABIndv.IndvPersonalAddressValue.IFaxMode value)
        {
            if (value == ABIndv.IndvPersonalAddressValue.IFaxMode.TX)
                return AccessDeviceBRAVALIAPres.FAX_MODE_TYPE.On;
            else// default is Rx off.
                return AccessDeviceBRAVALIAPres.FAX_MODE_TYPE.Off;
        }
        /// <summary>
        /// SEND maps to Send; every other domain value becomes Auto.
        /// </summary>
        public static ID.SENDING_MODE_TYPE ConvertIFaxSENDINGModeToSENDING_MODE_TYPE(ABIndv.IndvPersonalAddressValue.SENDINGMODETYPE value)
        {
            if (value == ABIndv.IndvPersonalAddressValue.SENDINGMODETYPE.SEND)
                return AccessDeviceBRAVALIAPres.SENDING_MODE_TYPE.Send;
            else// default is Auto.
                return ID.SENDING_MODE_TYPE.Auto;
        }
        /// <summary>
        /// Send maps to SEND; every other device value becomes AUTO.
        /// </summary>
        public static ABIndv.IndvPersonalAddressValue.SENDINGMODETYPE ConvertSENDINGMODETYPEToIFaxSENDINGMode(ID.SENDING_MODE_TYPE value)
        {
            if (value == ID.SENDING_MODE_TYPE.Send)
                return ABIndv.IndvPersonalAddressValue.SENDINGMODETYPE.SEND;
            else// default is Auto.
                return ABIndv.IndvPersonalAddressValue.SENDINGMODETYPE.AUTO;
        }
        /// <summary>
        /// Combines the device's resolution list into one flags value by OR-ing one bit per
        /// recognised element. A null or empty array yields None, unlisted elements are ignored,
        /// and repeated elements change nothing. For example, [R200x200, BEST] gives R200x200 |
        /// Best.
        /// </summary>
        public static ABIndv.IndvPersonalAddressValue.IFaxResolution ConvertFAX_MODE_TYPEToIFaxResolutionMode(ID.SCAN_RESOLUTION_TYPE[] value)
        {
            ABIndv.IndvPersonalAddressValue.IFaxResolution Convertedvalue = ABIndv.IndvPersonalAddressValue.IFaxResolution.None;
            if (value == null)
                return Convertedvalue;
            foreach (var x in value)
            {
                switch (x)
                {
                    case AccessDeviceBRAVALIAPres.SCAN_RESOLUTION_TYPE.R200x200:
                        Convertedvalue |= ABIndv.IndvPersonalAddressValue.IFaxResolution.R200x200;
                        break;
                    case AccessDeviceBRAVALIAPres.SCAN_RESOLUTION_TYPE.R200x400:
                        Convertedvalue |= ABIndv.IndvPersonalAddressValue.IFaxResolution.R200x400;
                        break;
                    case AccessDeviceBRAVALIAPres.SCAN_RESOLUTION_TYPE.R400x400:
                        Convertedvalue |= ABIndv.IndvPersonalAddressValue.IFaxResolution.R400x400;
                        break;
                    case AccessDeviceBRAVALIAPres.SCAN_RESOLUTION_TYPE.R600x600:
                        Convertedvalue |= ABIndv.IndvPersonalAddressValue.IFaxResolution.R600x600;
                        break;
                    case AccessDeviceBRAVALIAPres.SCAN_RESOLUTION_TYPE.BEST:
                        Convertedvalue |= ABIndv.IndvPersonalAddressValue.IFaxResolution.Best;
                        break;
                }
            }

            return Convertedvalue;
        }
        /// <summary>
        /// Only the R400x400, R600x600 and Best bits are tested, so no other bit adds an element.
        /// The output order is always R400x400, R600x600, BEST. For example, R400x400 | Best gives
        /// [R400x400, BEST], and None gives an empty array.
        /// </summary>
        public static AccessDeviceBRAVALIAPres.SCAN_RESOLUTION_TYPE[] ConvertIFaxResolutionModeToFAX_MODE_TYPE(ABIndv.IndvPersonalAddressValue.IFaxResolution value)
        {
            List<AccessDeviceBRAVALIAPres.SCAN_RESOLUTION_TYPE> convertedvalue = new List<AccessDeviceBRAVALIAPres.SCAN_RESOLUTION_TYPE>();
            if ((value & ABIndv.IndvPersonalAddressValue.IFaxResolution.R400x400) > 0)
                convertedvalue.Add(AccessDeviceBRAVALIAPres.SCAN_RESOLUTION_TYPE.R400x400);
            if ((value & ABIndv.IndvPersonalAddressValue.IFaxResolution.R600x600) > 0)
                convertedvalue.Add(AccessDeviceBRAVALIAPres.SCAN_RESOLUTION_TYPE.R600x600);
            if ((value & ABIndv.IndvPersonalAddressValue.IFaxResolution.Best) > 0)
                convertedvalue.Add(AccessDeviceBRAVALIAPres.SCAN_RESOLUTION_TYPE.BEST);

            return convertedvalue.ToArray();
        }
        /// <summary>
        /// Writes each pair into both dictionaries so that they stay exact inverses. Dictionary.Add
        /// throws on a duplicate key, so each device size and each paper size may appear only once
        /// in the table.
        /// </summary>
        static void Add(AccessDeviceBRAVALIAPres.SENDING_SIZE_TYPE type, ABIndv.IndvPersonalAddressValue.IFaxPaperSize size)
        {
            dicSize1.Add(type, size);
            dicSize2.Add(size, type);
        }

        /// <summary>
        /// Runs once, before the class's first static member access or first instance is created.
        /// The dictionaries must exist before the Add calls that follow.
        /// </summary>
        static IndvAddressBookBRAVALIAController()
        {
            lazyLogger = IoC.Instance().GetLazy<ILogger<IndvAddressBookBRAVALIAController>>();
            dicSize1 = new Dictionary<ID.SENDING_SIZE_TYPE, ABIndv.IndvPersonalAddressValue.IFaxPaperSize>();
            dicSize2 = new Dictionary<ABIndv.IndvPersonalAddressValue.IFaxPaperSize, ID.SENDING_SIZE_TYPE>();

            // The table holds seven pairs. Any size not listed here falls back to A4 or SendA4 in
            // the converters below.
            Add(AccessDeviceBRAVALIAPres.SENDING_SIZE_TYPE.SendA3, ABIndv.IndvPersonalAddressValue.IFaxPaperSize.A3);
            Add(AccessDeviceBRAVALIAPres.SENDING_SIZE_TYPE.SendA4, ABIndv.IndvPersonalAddressValue.IFaxPaperSize.A4);
            Add(AccessDeviceBRAVALIAPres.SENDING_SIZE_TYPE.Send11x8_point_5R, ABIndv.IndvPersonalAddressValue.IFaxPaperSize.Letter);
            Add(AccessDeviceBRAVALIAPres.SENDING_SIZE_TYPE.Send11x17, ABIndv.IndvPersonalAddressValue.IFaxPaperSize.Ledger);
            Add(AccessDeviceBRAVALIAPres.SENDING_SIZE_TYPE.Send11x8_point_5, ABIndv.IndvPersonalAddressValue.IFaxPaperSize.Legal);
            Add(AccessDeviceBRAVALIAPres.SENDING_SIZE_TYPE.SendA5, ABIndv.IndvPersonalAddressValue.IFaxPaperSize.A5);
            Add(AccessDeviceBRAVALIAPres.SENDING_SIZE_TYPE.SendB5, ABIndv.IndvPersonalAddressValue.IFaxPaperSize.B5);
        }

        /// <summary>
        /// TryGetValue replaces the None initial value, even on a miss. A device size that is not
        /// in the table, therefore, returns A4 rather than None.
        /// </summary>
        public static ABIndv.IndvPersonalAddressValue.IFaxPaperSize ConvertSENDING_SIZE_TYPEToIFaxPaperSize(ID.SENDING_SIZE_TYPE value)
        {
            ABIndv.IndvPersonalAddressValue.IFaxPaperSize returnvalue = ABIndv.IndvPersonalAddressValue.IFaxPaperSize.None;
            if (dicSize1.TryGetValue(value, out returnvalue))
                return returnvalue;
            else
                return ABIndv.IndvPersonalAddressValue.IFaxPaperSize.A4;
        }
        /// <summary>
        /// A paper size that is not in the table, such as None, returns SendA4.
        /// </summary>
        public static AccessDeviceBRAVALIAPres.SENDING_SIZE_TYPE ConvertIFaxPaperSizeToSENDING_SIZE_TYPE(ABIndv.IndvPersonalAddressValue.IFaxPaperSize value)
        {
            AccessDeviceBRAVALIAPres.SENDING_SIZE_TYPE returnvalue;
            if (dicSize2.TryGetValue(value, out returnvalue))
                return returnvalue;
            else
                return ID.SENDING_SIZE_TYPE.SendA4;
        }
        /// <summary>
        /// Each of the four known device formats maps to its domain format. Any other value gives
        /// GPDF, the same result as Pdf.
        /// </summary>
        public static ABIndv.IndvPersonalAddressValue.IFaxFileFormat ConvertIFAX_IMAGE_FILE_FORMAT_TYPEToIFaxFileFormat(ID.IFAX_IMAGE_FILE_FORMAT_TYPE value)
        {
            switch (value)
            {
                case AccessDeviceBRAVALIAPres.IFAX_IMAGE_FILE_FORMAT_TYPE.Pdf:
                    return ABIndv.IndvPersonalAddressValue.IFaxFileFormat.GPDF;
                case AccessDeviceBRAVALIAPres.IFAX_IMAGE_FILE_FORMAT_TYPE.Tiff:
                    return ABIndv.IndvPersonalAddressValue.IFaxFileFormat.TIFF;
                case AccessDeviceBRAVALIAPres.IFAX_IMAGE_FILE_FORMAT_TYPE.JpegMemory:
                    return ABIndv.IndvPersonalAddressValue.IFaxFileFormat.JPEG;
                case AccessDeviceBRAVALIAPres.IFAX_IMAGE_FILE_FORMAT_TYPE.OfficeXml:
                    return ABIndv.IndvPersonalAddressValue.IFaxFileFormat.DOCX;
                default:
                    return ABIndv.IndvPersonalAddressValue.IFaxFileFormat.GPDF;
            }
        }
        /// <summary>
        /// This is the inverse of the method above; any unlisted domain format gives Pdf.
        /// </summary>
        public static AccessDeviceBRAVALIAPres.IFAX_IMAGE_FILE_FORMAT_TYPE ConvertIFaxFileFormatToIFAX_IMAGE_FILE_FORMAT_TYPE(ABIndv.IndvPersonalAddressValue.IFaxFileFormat value)
        {
            switch (value)
            {
                case ABIndv.IndvPersonalAddressValue.IFaxFileFormat.GPDF:
                    return AccessDeviceBRAVALIAPres.IFAX_IMAGE_FILE_FORMAT_TYPE.Pdf;
                case ABIndv.IndvPersonalAddressValue.IFaxFileFormat.TIFF:
                    return AccessDeviceBRAVALIAPres.IFAX_IMAGE_FILE_FORMAT_TYPE.Tiff;
                case ABIndv.IndvPersonalAddressValue.IFaxFileFormat.JPEG:
                    return AccessDeviceBRAVALIAPres.IFAX_IMAGE_FILE_FORMAT_TYPE.JpegMemory;
                case ABIndv.IndvPersonalAddressValue.IFaxFileFormat.DOCX:
                    return AccessDeviceBRAVALIAPres.IFAX_IMAGE_FILE_FORMAT_TYPE.OfficeXml;
                default:
                    return AccessDeviceBRAVALIAPres.IFAX_IMAGE_FILE_FORMAT_TYPE.Pdf;
            }
        }
        /// <summary>
        /// User and Admin map to the two shared types. Any other value, Public included, gives
        /// Private.
        /// </summary>
        public static ABIndv.Enums.SharingType ConvertSHAREDSETTINGTYPEToSharingType(ID.SHARED_SETTING_TYPE value)
        {
            if (value == ID.SHARED_SETTING_TYPE.User)
                return ABIndv.Enums.SharingType.SharedForUsers;
            else if (value == ID.SHARED_SETTING_TYPE.Admin)
                return ABIndv.Enums.SharingType.SharedForAdmin;
            else
                return ABIndv.Enums.SharingType.Private;
        }
        /// <summary>
        /// This is the reverse mapping: Private and any other unlisted value give Public, so Public
        /// and Private correspond across the two enums.
        /// </summary>
        public static ID.SHARED_SETTING_TYPE ConvertSharingTypeToSHAREDSETTINGTYPE(ABIndv.Enums.SharingType value)
        {
            if (value == ABIndv.Enums.SharingType.SharedForUsers)
                return ID.SHARED_SETTING_TYPE.User;
            else if (value == ABIndv.Enums.SharingType.SharedForAdmin)
                return ID.SHARED_SETTING_TYPE.Admin;
            else
                return ID.SHARED_SETTING_TYPE.Public;
        }
        #endregion Support methods

        #region Support log

        /// <summary>
        /// The caller's message starts the builder. The first AppendLine ends that line, and the
        /// whole dump is logged as a single Information entry; a null object logs only "Object is
        /// NULL".
        /// </summary>
        static void InfoINDIVIDUAL_ADDRESS_ACCOUNT_ENTRY(string mes, ID.INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY obj)
        {
            StringBuilder sb = new StringBuilder(mes);
            if (obj == null)
            {
                sb.AppendLine("Object is NULL");
            }
            else
            {
                sb.AppendLine(string.Format("Property values for '{0}' object:", obj.GetType()));
                InfoSubObject("Property name_information", obj.name_information, sb);
                InfoSubObject("Property email_information", obj.shared_setting, sb);
            }

            lazyLogger.Value.LogInformation(sb.ToString());
        }
        static void InfoPERSONAL_ADDRESS_ENTRY(string mes, ID.PERSONAL_ADDRESS_ENTRY obj)
        {
            StringBuilder sb = new StringBuilder(mes);
            if (obj == null)
            {
                sb.AppendLine("Object is NULL");
            }
            else
            {
                sb.AppendLine(string.Format("Property values for '{0}' object:", obj.GetType()));
                InfoSubObject("Property name_information", obj.name_information, sb);
                InfoSubObject("Property email_information", obj.email_information, sb);
                InfoSubObject("Property fax_information", obj.fax_information, sb);
                InfoSubObject("Property ftp_information", obj.ftp_information, sb);
                InfoSubObject("Property ifax_information", obj.ifax_information, sb);
                InfoSubObject("Property smb_information", obj.smb_information, sb);
            }

            lazyLogger.Value.LogInformation(sb.ToString());
        }
        static void InfoGROUP_ADDRESS_ENTRY(string mes, ID.GROUP_ADDRESS_ENTRY obj)
        {
            StringBuilder sb = new StringBuilder(mes);
            if (obj == null)
            {
                sb.AppendLine("Object is NULL");
            }
            else
            {
                sb.AppendLine(string.Format("Property values for '{0}' object:", obj.GetType()));
                // Only the registration array's length is logged below, not its items, so member
                // details do not appear in this dump.
                sb.AppendLine("Property name_information.address_number " + obj.address_number.ToString());
                InfoSubObject("Property name_information", obj.name_information, sb);

                if (obj.group_address_registration_information == null)
                    sb.AppendLine("Property group_address_registration_information: NULL");
                else
                    sb.AppendLine().AppendFormat("Property group_address_registration_information has {0} items:", obj.group_address_registration_information.Length);
            }

            lazyLogger.Value.LogInformation(sb.ToString());
        }

        /// <summary>
        /// Lists the runtime type's public properties through reflection, one line per property.
        /// Each value is converted to a string and passed through LogProtector.Protect before it is
        /// written. The name is left-aligned in 30 characters and the value right-aligned in 20.
        /// </summary>
        public static void InfoSubObject(string mes, object obj, StringBuilder result)
        {
            if (obj == null)
            {
                result.AppendLine().AppendFormat("{0} : NULL", mes);
                return;
            }

            PropertyInfo[] pi = obj.GetType().GetProperties();
            foreach (PropertyInfo property in pi)
            {
                // A property whose getter throws, or whose value is null so that ToString fails,
                // is caught here. It is reported as a read error instead of NULL, and the loop
                // goes on to the next property.
                try
                {
                    result.AppendLine().AppendFormat("{0}.{1,-30} has value {2,20}.", mes, property.Name, LogProtector.Protect(property.GetValue(obj, null).ToString()));
                }
                catch (Exception)
                {
                    result.AppendLine().AppendFormat("{0}.{1,-30} error occured while reading.", mes, property.Name);
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as InfoINDIVIDUAL_ADDRESS_ACCOUNT_ENTRY, but dumps the account
        /// sub-object instead of shared_setting.
        /// </summary>
        static void InfoINDIVIDUAL_ADDRESS_ACCOUNT_ENTRYAccount(string mes, ID.INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY obj)
        {
            StringBuilder sb = new StringBuilder(mes);
            if (obj == null)
            {
                sb.AppendLine("Object is NULL");
            }
            else
            {
                sb.AppendLine(string.Format("Property values for '{0}' object:", obj.GetType()));
                InfoSubObject("Property name_information", obj.name_information, sb);
                InfoSubObject("Property account", obj.account, sb);
            }

            lazyLogger.Value.LogInformation(sb.ToString());
        }
        #endregion Support log
        #endregion Support model
    }
}
