/*
 * Reads the group addresses of one individual address book from the device, and converts address
 * entries between the device's SOAP types and the controller's own value objects. The read logs
 * in, creates an enumeration, polls it batch by batch until the device reports NOT_FOUND or
 * cancelRequested is set, then stores the groups in allGroupData and allGroupDetailsDest and
 * destroys the enumeration. Each batch is passed to an optional callback as converted
 * IndvGroupAddressValue objects. The converters depend on the controller-wide flags
 * isFaxSupported, isIFaxSupported and isKeisyouSupported, so fax and Internet fax data only appear
 * when those flags are set. Two group converters exist: one maps group and member ids through
 * ConvertIDToLocal for a given book, and the other copies the device ids unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using VELRITIX.AccessDevice.AddressBookController;
using VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions;
using VELRITIX.AccessDevice.AddressBookIndividualController.IndvValueConverter;
using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;
using VELRITIX.AccessDevice.AddressBookIndividualController.UtilityClass;
using VELRITIX.AccessDevice.DeviceController.Core.Common;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.Common;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.Common.Exceptions;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.Utility;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.UserAccess;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual.RESULT_CODE_TYPE;
using ON_OFF_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual.ON_OFF_TYPE;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA
{
    /// <summary>
    ///   indv-address book controller for KM-WSDL
    /// </summary>
    public partial class IndvAddressBookBRAVALIAController : IAddressBookIndividualController
    {
        /// <summary>
        /// Reads every group entry of the individual book selected by ID and appends them to the
        /// controller's shared group collections. It also reports each batch through callBack, when
        /// one is given. Every failure, whether from the device calls or from the result checks
        /// below, leaves through the catch block, so callers only see what ConvertException
        /// returns.
        /// </summary>
        protected void ReadAllIndvGroupRecordsFromDevice(OperationResultDelegate callBack, int ID)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.ReadAllIndvGroupRecordsFromDevice(): Started");
            try
            {
                // grp starts as an empty array, so if no batch carries any entries, the store step
                // after the loop is skipped.
                GROUP_ADDRESS_ENTRY[] grp = new GROUP_ADDRESS_ENTRY[0];
                // Login runs before the token is copied onto the service, so every request below
                // carries the token as it stands after Login.
                Login(LoginService.INDIVIDUAL_ADDRESS_BOOK);
                indvAddressBookService.UserToken = token;
                create_individual_group_address_enumerationRequest createEnumerationRequest = new create_individual_group_address_enumerationRequest();
                // The number field caps how many groups one list call returns, so a large book
                // arrives over several polls of the same enumeration.
                createEnumerationRequest.number = maxReadGroupsAtATime;
                createEnumerationRequest.individual_id = ID;
                var createEnumerationResponse = indvAddressBookService.create_individual_group_address_enumeration(createEnumerationRequest);
                Logger.LogInformation("IndvAddressBookBRAVALIAController.ReadAllIndvGroupRecordsFromDevice(): enumerationResponse.result = {0}", createEnumerationResponse.result);
                // If the enumeration cannot be created, nothing is polled or stored and no destroy
                // call is made, because there is no handle to release.
                if (createEnumerationResponse.result != RESULT_CODE_TYPE.OK)
                {
                    throw new IndvAddressBookControllerException("ab_internal", OperationStatusInfo.InternalError);
                }
                // groupList collects entries across all batches; grp is rebuilt from it after each
                // batch, so it always holds every entry read so far.
                var groupList = new List<GROUP_ADDRESS_ENTRY>();

                // The loop also stops once cancelRequested is true, even if the device has not yet reported
                // NOT_FOUND.
                while (!cancelRequested)
                {
                    // Each poll sends the same enumeration handle, and the device returns the next
                    // batch from it.
                    get_individual_group_address_listRequest getListRequest = new get_individual_group_address_listRequest();
                    getListRequest.enumeration = createEnumerationResponse.enumeration;
                    var getListResponse = indvAddressBookService.get_individual_group_address_list(getListRequest);
                    Logger.LogInformation("IndvAddressBookBRAVALIAController.ReadAllIndvGroupRecordsFromDevice(): getListResponse.result = {0}", getListResponse.result);
                    // PROCESSING means the device has no batch ready yet: the thread sleeps for
                    // waitForAWhileConst and polls again. No retry count applies here, so only a
                    // different result or cancelRequested ends the waiting.
                    if (getListResponse.result == RESULT_CODE_TYPE.PROCESSING)
                    {
                        Logger.LogInformation("IndvAddressBookBRAVALIAController.ReadAllIndvGroupRecordsFromDevice(): Go to sleep for a while");
                        Thread.Sleep(waitForAWhileConst);
                        continue;
                    }

                    // Any result other than OK, NOT_FOUND or PROCESSING ends the read, and nothing
                    // read so far is stored in allGroupData or allGroupDetailsDest.
                    if (getListResponse.result != RESULT_CODE_TYPE.OK
                        && getListResponse.result != RESULT_CODE_TYPE.NOT_FOUND)
                    {
                        throw new IndvAddressBookControllerException("ab_internal", OperationStatusInfo.InternalError);
                    }

                    // A NOT_FOUND response can still carry a final batch, so its entries are taken
                    // before the NOT_FOUND check below. For example, batches of 3 and 2 followed
                    // by NOT_FOUND with no entries leave groupList and CountGroupAddress at 5.
                    if (getListResponse.group_address != null)
                    {
                        groupList.AddRange(getListResponse.group_address);
                        grp = groupList.ToArray();
                        // CountGroupAddress is overwritten with the running total after each
                        // batch, not incremented per entry.
                        kmAddressBookMod.CountGroupAddress = groupList.Count;

                        // The callback gets only the current batch. Each entry is converted with
                        // isTOC false, so member id lists are filled in, and with this book's ID,
                        // so ids are local ones.
                        if (callBack != null)
                        {
                            GroupOperationResultDescription description = new GroupOperationResultDescription(OperationType.Loading);
                            foreach (var groupAddress in getListResponse.group_address)
                            {
                                OperationResultDescription subDescription = new OperationResultDescription(GetIndvGroupAddressValueByGROUP_ADDRESS_ENTRY(groupAddress, false, ID), OperationResult.GrpupAddress);
                                description.Results.Add(subDescription);
                            }
                            callBack(this, description);
                        }
                    }

                    // NOT_FOUND is checked only after the batch is handled, so the last entries
                    // are neither lost nor reported twice.
                    if (getListResponse.result == RESULT_CODE_TYPE.NOT_FOUND)
                    {
                        break;
                    }
                }


                // Only a non-empty result is stored, so a user with no groups adds no key to allGroupData
                // for this ID.
                if (grp != null && grp.Length != 0)
                {
                    allGroupData.Add(ID, grp);
                    // allGroupDetailsDest is shared by all IDs read through this method, so the
                    // count logged below covers earlier books as well as this one, unless the list
                    // was emptied in between.
                    allGroupDetailsDest.AddRange(grp);
                }

                // The enumeration is released only after the results are stored. If the destroy
                // call fails, the exception is still thrown even though allGroupData and allGroupDetailsDest already hold the
                // entries.
                destroy_individual_group_address_enumerationRequest destroyEnumerationRequest = new destroy_individual_group_address_enumerationRequest();
                destroyEnumerationRequest.enumeration = createEnumerationResponse.enumeration;
                var destroyEnumerationResponse = indvAddressBookService.destroy_individual_group_address_enumeration(destroyEnumerationRequest);
                Logger.LogInformation("IndvAddressBookBRAVALIAController.ReadAllIndvGroupRecordsFromDevice(): destroyEnumerationResponse.result = {0}", destroyEnumerationResponse.result);
                if (destroyEnumerationResponse.result != RESULT_CODE_TYPE.OK)
                {
                    throw new IndvAddressBookControllerException("ab_internal", OperationStatusInfo.InternalError);
                }
                Logger.LogInformation("IndvAddressBookBRAVALIAController.ReadAllIndvGroupRecordsFromDevice(): GetGroupRecordsCount = {0}", allGroupDetailsDest.Count);
            }
            catch (Exception exception)
            {
                Logger.LogError("IndvAddressBookBRAVALIAController.ReadAllIndvGroupRecordsFromDevice(): Exception caught:", exception);
                // The original exception is logged first, then replaced by whatever
                // ConvertException builds from it.
                throw ConvertException(exception);
            }
        }
        /// <summary>
        /// 電子帳票用のPERSONAL_ADDRESS_ENTRYからIndvPersonalAddressValueに変換する
        /// </summary>
        /// <param name="pae"> 変換対象の個人アドレス帳情報 </param>
        /// <param name="isTOC"> TOC対象であるかを示したもの </param>
        /// <returns> KM-WSDLに依存しない個人アドレス帳情報 </returns>
        public IndvPersonalAddressValue GetPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(PERSONAL_ADDRESS_ENTRY pae, bool isTOC)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(): isTOC = {0}", isTOC);
            InfoPERSONAL_ADDRESS_ENTRY("IndvAddressBookBRAVALIAController.GetPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(): (1) pae:", pae);

            // Any field not set below keeps the default value of IndvPersonalAddressValue, which
            // is the case for every detail field on the TOC path.
            var pav = new IndvPersonalAddressValue();

            // 基本
            pav.Id = pae.name_information.id;
            pav.DisplayName = ConvertToNotNullString(pae.name_information.name);
            pav.DisplayNameKana = ConvertToNotNullString(pae.name_information.furigana);
            pav.MailAddress = ConvertToNotNullString(pae.email_information.address);
            pav.FtpHostName = ConvertToNotNullString(pae.ftp_information.server_name);
            pav.SmbHostName = ConvertToNotNullString(pae.smb_information.server_name);
            // 機能が利用可能な場合、属性を取得する
            if (isFaxSupported && pae.fax_information != null)
            {
                pav.FaxNumber = ConvertToNotNullString(pae.fax_information.fax_number);
            }
            if (isIFaxSupported && pae.ifax_information != null)
            {
                pav.InetFAXAddr = ConvertToNotNullString(pae.ifax_information.address);
            }

            // 詳細属性を取得する
            if (!isTOC)
            {
                // FTP
                pav.FtpPath = ConvertToNotNullString(pae.ftp_information.file_path);
                pav.FtpLoginName = ConvertToNotNullString(pae.ftp_information.login_name);
                pav.FtpLoginPasswd = ConvertToNotNullString(pae.ftp_information.login_password);
                // The port is copied only when the device marked it as specified; otherwise
                // FtpPort keeps its default rather than taking the device's unset value.
                if (pae.ftp_information.port_numberSpecified)
                {
                    pav.FtpPort = pae.ftp_information.port_number;
                }
                // SMB
                pav.SmbPath = ConvertToNotNullString(pae.smb_information.file_path);
                pav.SmbLoginName = ConvertToNotNullString(pae.smb_information.login_name);
                pav.SmbLoginPasswd = ConvertToNotNullString(pae.smb_information.login_password);
                if (pae.smb_information.port_numberSpecified)
                {
                    pav.SmbPort = pae.smb_information.port_number;
                }
                // 機能が利用可能な場合のみ取得する
                if (isFaxSupported && pae.fax_information != null)
                {
                    // FAX
                    pav.SendAddrName = ConvertToNotNullString(pae.fax_information.destination);
                    pav.SendCorpName = ConvertToNotNullString(pae.fax_information.company);
                    pav.SendPostName = ConvertToNotNullString(pae.fax_information.department);
                    // Maps MALE to 2 and FEMALE to 1, and passes any other honorific as its
                    // numeric enum value. The write converter applies the same table in reverse (1
                    // to FEMALE, 2 to MALE, other numbers cast back), so a value survives a read
                    // and write unchanged.
                    switch (pae.fax_information.honorific)
                    {
                        case HONORIFIC_TYPE.MALE:
                            pav.SendKeisyou = 2;
                            break;
                        case HONORIFIC_TYPE.FEMALE:
                            pav.SendKeisyou = 1;
                            break;
                        default:
                            pav.SendKeisyou = (int)pae.fax_information.honorific;
                            break;
                    }
                    pav.FaxSubaddress = ConvertToNotNullString(pae.fax_information.fcode_sub_address);
                    pav.FaxPassword = ConvertToNotNullString(pae.fax_information.fcode_password);
                    pav.FaxCommSpeed = ConvertIntToFaxStartSpeed(pae.fax_information.connection_begining_speed);
                    pav.FaxECM = ConvertON_OFF_TYPEToFaxOnOff(pae.fax_information.ecm);
                    // The device's code_send_setting is not read; encryption is inferred from the
                    // key id alone. For example, key 3 gives On and key 0 gives Off.
                    pav.FaxEncryptKeyNumber = pae.fax_information.code_key_id;
                    pav.FaxEncryption = pav.FaxEncryptKeyNumber > 0 ? IndvPersonalAddressValue.FaxOnOff.On : IndvPersonalAddressValue.FaxOnOff.Off;
                    pav.FaxEncryptBoxEnabled = ConvertON_OFF_TYPEToFaxOnOff(pae.fax_information.code_box_setting);

                    // Pads the box number with leading zeros to four characters: 7 becomes "0007"
                    // and 123 becomes "0123". Numbers of four or more digits stay as they are, so
                    // 12345 stays "12345". The write converter parses the text back, so "0007"
                    // returns to 7.
                    string faxBoxID = pae.fax_information.code_box_number.ToString();
                    while (faxBoxID.Length < 4)
                    {
                        faxBoxID = "0" + faxBoxID;
                    }
                    pav.FaxEncryptBoxID = faxBoxID;
                }
                if (isIFaxSupported && pae.ifax_information != null)
                {
                    // Inetfax
                    pav.InetFAXMode = ConvertFAX_MODE_TYPEToIFaxMode(pae.ifax_information.mode);
                    // Resolution and data size are stored as the int values of the converted
                    // enums, and the write converter casts those ints back to IFaxResolution and
                    // IFaxPaperSize.
                    pav.InetFAXResolution = (int)ConvertFAX_MODE_TYPEToIFaxResolutionMode(pae.ifax_information.send_resolution);
                    pav.IFaxSendModeType = ConvertSENDINGMODETYPEToIFaxSENDINGMode(pae.ifax_information.sending_mode);
                    pav.InetFAXFileType = ConvertIFAX_IMAGE_FILE_FORMAT_TYPEToIFaxFileFormat(pae.ifax_information.file_format);
                    pav.InetFAXDataSize = (int)ConvertSENDING_SIZE_TYPEToIFaxPaperSize(pae.ifax_information.file_size);
                }
            }

            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(): (2) pav:", pav);
            return pav;
        }


        /// <summary>
        /// 電子帳票用の GROUP_ADDRESS_ENTRY から IndvGroupAddressValue へ変換する
        /// </summary>
        /// <param name="gae"> 変換対象のIndv.アドレス帳エントリ情報 </param>
        /// <param name="isTOC"> TOC対象であるかを示したもの </param>
        /// <param name="ID"> 変換対象が取得されるIndv.アドレス帳の情報 </param>
        /// <returns> KM-WSDLに依存しないIndv.アドレス帳エントリ情報 </returns>
        public IndvGroupAddressValue GetIndvGroupAddressValueByGROUP_ADDRESS_ENTRY(GROUP_ADDRESS_ENTRY gae, bool isTOC, int ID)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndvGroupAddressValueByGROUP_ADDRESS_ENTRY(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndvGroupAddressValueByGROUP_ADDRESS_ENTRY(): isTOC = {0}", isTOC);
            InfoGROUP_ADDRESS_ENTRY("IndvAddressBookBRAVALIAController.GetIndvGroupAddressValueByGROUP_ADDRESS_ENTRY(): (1) gae:", gae);

            var gav = new IndvGroupAddressValue();

            // IndvID records which individual book the group came from, so later writes can tell
            // the books apart.
            gav.IndvID = ID;

            // 基本
            gav.Id = this.ConvertIDToLocal(ID, gae);
            // The names are copied without ConvertToNotNullString, unlike in the personal
            // converter, so a missing name or furigana stays null.
            gav.DisplayName = gae.name_information.name;
            gav.DisplayNameKana = gae.name_information.furigana;

            // 詳細属性を取得する
            if (!isTOC)
            {
                List<int> idSmbList = new List<int>();
                List<int> idFtpList = new List<int>();
                List<int> idMailList = new List<int>();
                List<int> idFaxList = new List<int>();
                List<int> idIFaxList = new List<int>();

                // If the device sends no registration list, the SMB, FTP and mail arrays below
                // still become empty arrays rather than null.
                if (gae.group_address_registration_information != null)
                {
                    foreach (GROUP_ADDRESS_REGISTRATION_INFORMATION_ENTRY registeredAddress in gae.group_address_registration_information)
                    {
                        int indvedPersonalAddressId = this.ConvertIDToLocal(ID, registeredAddress.personal_address);

                        // Registration types other than these five fall through the switch and are
                        // dropped without a trace.
                        switch (registeredAddress.type)
                        {
                            case ADDRESS_TYPE.EMAIL:
                                idMailList.Add(indvedPersonalAddressId);
                                break;
                            case ADDRESS_TYPE.FTP:
                                idFtpList.Add(indvedPersonalAddressId);
                                break;
                            case ADDRESS_TYPE.SMB:
                                idSmbList.Add(indvedPersonalAddressId);
                                break;
                            case ADDRESS_TYPE.FAX:
                                idFaxList.Add(indvedPersonalAddressId);
                                break;
                            case ADDRESS_TYPE.IFAX:
                                idIFaxList.Add(indvedPersonalAddressId);
                                break;
                        }
                    }
                }
                // A personal address registered under several types appears in several arrays.
                // Within each array, members keep the order of the device's registration list.
                gav.IdSMB = idSmbList.ToArray();
                gav.IdFTP = idFtpList.ToArray();
                gav.IdMail = idMailList.ToArray();

                // Fax and Internet fax members are always collected, but they are only assigned
                // when the feature is supported; otherwise IdFAX and IdIFax keep their defaults.
                if (isFaxSupported)
                {
                    gav.IdFAX = idFaxList.ToArray();
                }

                if (isIFaxSupported)
                {
                    gav.IdIFax = idIFaxList.ToArray();
                }

            }

            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndvGroupAddressValueByGROUP_ADDRESS_ENTRY(): (2) gav:", gav);
            return gav;
        }


        /// <summary>
        /// KM-WSDLに依存しない個人アドレス帳情報から PERSONAL_ADDRESS_ENTRY へ変換する
        /// </summary>
        /// <param name="pav"> KM-WSDLに依存しない個人アドレス帳情報 </param>
        /// <param name="isTOC"> TOC対象であるかを示したもの </param>
        /// <returns> 変換された PERSONAL_ADDRESS_ENTRY </returns>
        public PERSONAL_ADDRESS_ENTRY GetPERSONAL_ADDRESS_ENTRYByPersonalAddressValue(IndvPersonalAddressValue pav, bool isTOC)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetPERSONAL_ADDRESS_ENTRYByPersonalAddressValue(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetPERSONAL_ADDRESS_ENTRYByPersonalAddressValue(): isTOC = {0}", isTOC);
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetPERSONAL_ADDRESS_ENTRYByPersonalAddressValue(): (1) pav: ", pav);

            // IndvID must hold an integer string: int.Parse throws on null or non-numeric text,
            // and the exception is not caught here.
            int indvID = int.Parse(pav.IndvID);
            int indvedPersonalAddressId = pav.Id;

            var pae = new PERSONAL_ADDRESS_ENTRY();

            // 取得時にpr friendlyでない方式で除かれているデータを補い、nullを避ける
            pae.email_information = new EMAIL_INFORMATION_ENTRY();
            pae.ftp_information = new FTP_INFORMATION_ENTRY();
            pae.name_information = new NAME_INFORMATION_ENTRY();
            pae.smb_information = new SMB_INFORMATION_ENTRY();
            if (isFaxSupported)
            {
                pae.fax_information = new FAX_INFORMATION_ENTRY();
            }
            if (isIFaxSupported)
            {
                pae.ifax_information = new IFAX_INFORMATION_ENTRY();
            }

            // 基本
            pae.name_information.id = ConvertID(indvID, indvedPersonalAddressId);
            pae.name_information.idSpecified = true;
            pae.name_information.name = pav.DisplayName;
            // When the locale has no reading name, furigana is filled with the display name, and
            // DisplayNameKana is ignored.
            pae.name_information.furigana = LocaleChecker.IsSubnameAvailable ? pav.DisplayNameKana : pav.DisplayName;
            pae.email_information.address = pav.MailAddress;
            pae.ftp_information.server_name = pav.FtpHostName;
            pae.smb_information.server_name = pav.SmbHostName;
            if (isFaxSupported)
            {
                pae.fax_information.fax_number = pav.FaxNumber;
            }
            if (isIFaxSupported)
            {
                pae.ifax_information.address = pav.InetFAXAddr;
            }

            // 詳細属性を取得する
            if (!isTOC)
            {
                // FTP
                pae.ftp_information.file_path = pav.FtpPath;
                pae.ftp_information.login_name = pav.FtpLoginName;
                pae.ftp_information.login_password = pav.FtpLoginPasswd;
                // Both port numbers are always marked as specified on the detail path, so a
                // default port of 0 is sent as 0 rather than left out.
                pae.ftp_information.port_numberSpecified = true;
                pae.ftp_information.port_number = pav.FtpPort;
                // SMB
                pae.smb_information.file_path = pav.SmbPath;
                pae.smb_information.login_name = pav.SmbLoginName;
                pae.smb_information.login_password = pav.SmbLoginPasswd;
                pae.smb_information.port_numberSpecified = true;
                pae.smb_information.port_number = pav.SmbPort;
                // 機能が利用可能な場合のみ設定する
                if (isFaxSupported)
                {
                    pae.fax_information.destination = pav.SendAddrName;
                    pae.fax_information.company = pav.SendCorpName;
                    pae.fax_information.department = pav.SendPostName;
                    // Without isKeisyouSupported, honorificSpecified stays false and SendKeisyou
                    // is not sent at all.
                    if (isKeisyouSupported)
                    {
                        pae.fax_information.honorificSpecified = true;

                        switch (pav.SendKeisyou)
                        {
                            case 1:
                                pae.fax_information.honorific = HONORIFIC_TYPE.FEMALE;
                                break;
                            case 2:
                                pae.fax_information.honorific = HONORIFIC_TYPE.MALE;
                                break;
                            default:
                                pae.fax_information.honorific = (HONORIFIC_TYPE)pav.SendKeisyou;
                                break;
                        }

                    }

                    pae.fax_information.fcode_sub_address = pav.FaxSubaddress;
                    pae.fax_information.fcode_password = pav.FaxPassword;
                    pae.fax_information.connection_begining_speedSpecified = true;
                    pae.fax_information.connection_begining_speed = ConvertFaxStartSpeedToInt(pav.FaxCommSpeed);
                    pae.fax_information.ecmSpecified = true;
                    pae.fax_information.ecm = ConvertFaxOnOffToON_OFF_TYPE(pav.FaxECM);
                    pae.fax_information.code_send_settingSpecified = true;
                    pae.fax_information.code_send_setting = ConvertFaxOnOffToON_OFF_TYPE(pav.FaxEncryption);
                    // This branch decides the final encryption fields. With encryption On, the key
                    // number is sent and the F-code sub address and password just set above are
                    // cleared to empty strings. With Off, key 0 is sent, which the read converter
                    // turns back into Off. For example, On with key 5 sends code_key_id 5.
                    if (pav.FaxEncryption == IndvPersonalAddressValue.FaxOnOff.On)
                    {
                        pae.fax_information.code_send_setting = ON_OFF_TYPE.On;
                        pae.fax_information.code_key_id = pav.FaxEncryptKeyNumber;
                        pae.fax_information.code_key_idSpecified = true;
                        pae.fax_information.fcode_sub_address = string.Empty;
                        pae.fax_information.fcode_password = string.Empty;
                    }
                    else
                    {
                        pae.fax_information.code_send_setting = ON_OFF_TYPE.Off;
                        pae.fax_information.code_key_id = 0;
                        pae.fax_information.code_key_idSpecified = true;
                    }
                    pae.fax_information.code_box_settingSpecified = true;
                    pae.fax_information.code_box_setting = ConvertFaxOnOffToON_OFF_TYPE(pav.FaxEncryptBoxEnabled);
                    // If the text cannot be parsed, TryParse leaves faxBoxId at 0, so null, an
                    // empty string or "abc" all send box number 0, while "0007" sends 7.
                    int faxBoxId;
                    int.TryParse(pav.FaxEncryptBoxID, out faxBoxId);
                    pae.fax_information.code_box_numberSpecified = true;
                    pae.fax_information.code_box_number = faxBoxId;
                }
                if (isIFaxSupported)
                {

                    pae.ifax_information.modeSpecified = true;
                    pae.ifax_information.mode = ConvertIFaxModeToFAX_MODE_TYPE(pav.InetFAXMode);
                    pae.ifax_information.send_resolution = ConvertIFaxResolutionModeToFAX_MODE_TYPE((IndvPersonalAddressValue.IFaxResolution)pav.InetFAXResolution);
                    pae.ifax_information.file_formatSpecified = true;
                    pae.ifax_information.file_format = ConvertIFaxFileFormatToIFAX_IMAGE_FILE_FORMAT_TYPE(pav.InetFAXFileType);
                    pae.ifax_information.file_sizeSpecified = true;
                    pae.ifax_information.file_size = ConvertIFaxPaperSizeToSENDING_SIZE_TYPE((IndvPersonalAddressValue.IFaxPaperSize)pav.InetFAXDataSize);
                    pae.ifax_information.sending_mode = ConvertIFaxSENDINGModeToSENDING_MODE_TYPE(pav.IFaxSendModeType);
                    pae.ifax_information.sending_modeSpecified = true;
                }
            }
            InfoPERSONAL_ADDRESS_ENTRY("IndvAddressBookBRAVALIAController.GetPERSONAL_ADDRESS_ENTRYByPersonalAddressValue() pae:", pae);
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetPERSONAL_ADDRESS_ENTRYByPersonalAddressValue(): Finished");
            return pae;
        }


        /// <summary>
        /// GROUP_ADDRESS_ENTRY から IndvGroupAddressValue へ変換する
        /// </summary>
        /// <param name="gae"> 変換対象のIndv.アドレス帳エントリ情報 </param>
        /// <param name="isTOC"> TOC対象であるかを示したもの </param>
        /// <returns> 変換された IndvGroupAddressValue </returns>
        public IndvGroupAddressValue GetGroupAddressValueByGROUP_ADDRESS_ENTRY(GROUP_ADDRESS_ENTRY gae, bool isTOC)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetGroupAddressValueByGROUP_ADDRESS_ENTRY(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetGroupAddressValueByGROUP_ADDRESS_ENTRY(): isTOC = {0}", isTOC);
            InfoGROUP_ADDRESS_ENTRY("IndvAddressBookBRAVALIAController.GetGroupAddressValueByGROUP_ADDRESS_ENTRY(): (1) gae:", gae);

            // Unlike GetIndvGroupAddressValueByGROUP_ADDRESS_ENTRY, IndvID is left unset here and
            // the ids are copied unchanged, so the result carries the device's own id numbers.
            var gav = new IndvGroupAddressValue();

            gav.Id = gae.name_information.id;
            gav.DisplayName = gae.name_information.name;
            gav.DisplayNameKana = gae.name_information.furigana;

            // 詳細属性を取得する
            if (!isTOC)
            {
                List<int> idSmbList = new List<int>();
                List<int> idFtpList = new List<int>();
                List<int> idMailList = new List<int>();
                List<int> idFaxList = new List<int>();
                List<int> idIFaxList = new List<int>();


                if (gae.group_address_registration_information != null)
                {
                    foreach (GROUP_ADDRESS_REGISTRATION_INFORMATION_ENTRY registeredAddress in gae.group_address_registration_information)
                    {
                        // Each member's personal_address and its name_information are used without
                        // null checks, so a registration lacking either throws here.
                        int indvedPersonalAddressId = registeredAddress.personal_address.name_information.id;

                        switch (registeredAddress.type)
                        {
                            case ADDRESS_TYPE.EMAIL:
                                idMailList.Add(indvedPersonalAddressId);
                                break;
                            case ADDRESS_TYPE.FTP:
                                idFtpList.Add(indvedPersonalAddressId);
                                break;
                            case ADDRESS_TYPE.SMB:
                                idSmbList.Add(indvedPersonalAddressId);
                                break;
                            case ADDRESS_TYPE.FAX:
                                idFaxList.Add(indvedPersonalAddressId);
                                break;
                            case ADDRESS_TYPE.IFAX:
                                idIFaxList.Add(indvedPersonalAddressId);
                                break;
                        }
                    }
                }
                gav.IdSMB = idSmbList.ToArray();
                gav.IdFTP = idFtpList.ToArray();
                gav.IdMail = idMailList.ToArray();

                // As in the other group converter, fax and Internet fax member ids are collected
                // regardless of support, but they only reach the result when the matching flag is
                // set.
                if (isFaxSupported)
                {
                    gav.IdFAX = idFaxList.ToArray();
                }

                if (isIFaxSupported)
                {
                    gav.IdIFax = idIFaxList.ToArray();
                }

            }

            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetGroupAddressValueByGROUP_ADDRESS_ENTRY(): (2) gav:", gav);
            return gav;
        }
    }
}
