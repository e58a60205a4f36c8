/*
 * Converts document-box settings in both directions between the device-side value objects
 * (BoxValue, PollingBoxValue) and the domain-model DocumentBox. The enum translations go through
 * the mapping methods at the bottom: GetBoxType and GetBoxKind for box kinds, and the two
 * GetBoxOwnerType overloads for owner type and authentication mode. Each of these throws
 * ArgumentException for a value it does not list. Passwords cross the boundary through one shared
 * encryption instance, encrypted on the way into the domain model and decrypted on the way back.
 * Zero or empty device values become null in the domain model, and null domain values become zero
 * or OFF on the way back.
 */
namespace VELRITIX.AccessDevice.DocumentBoxController.ValueObjects
{
    using OBROVIK.Utility.Common.Security;

    using System;

    using VELRITIX.AccessDevice.DocumentBoxController.Enumeration;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
    using DocumentBoxInformation = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
    using VELRITIX.Utility.DomainModel.Device.Enums;
    using VELRITIX.Utility.DomainModel.DocumentBox.Enums;

    /// <summary>
    /// The object model converter.
    /// </summary>
    public static class ModelConverter
    {
        #region Constant and Field

        /// <summary>
        /// The Encrypt secureField.
        /// </summary>
        private static readonly OBROVIK.Utility.Common.Security.Abstract.IEncryption secureField = EncryptWithRijndaelAlgorithm.Instance;

        #endregion

        #region Public Methods

        /// <summary>
        /// Convert BoxValue to DocumentBox.
        /// </summary>
        /// <param name="boxValue">
        /// The BoxValue.
        /// </param>
        /// <param name="isSubaddressSupported">
        /// Subaddress supported or not.
        /// </param>
        /// <returns>
        /// The <see cref="Utility.DomainModel.DocumentBox.DocumentBox"/>.
        /// </returns>
        public static Utility.DomainModel.DocumentBox.DocumentBox BoxValueToDocumentBox(
            this BoxValue boxValue, 
            bool isSubaddressSupported)
        {
            // Type is resolved first, so a box kind outside the five handled by GetBoxType throws
            // before any other field is copied; a fax box on a device with subaddress support
            // becomes fax_subaddress_box.
            Utility.DomainModel.DocumentBox.DocumentBox documentBox = new Utility.DomainModel.DocumentBox.DocumentBox
                                                                          {
                                                                              Number = boxValue.BoxNumber,
                                                                              Name = boxValue.BoxName,
                                                                              Type =
                                                                                  GetBoxType(
                                                                                      boxValue.BoxType,
                                                                                      isSubaddressSupported)
                                                                          };

            // An empty owner string is stored as null, so the domain model holds "no owner" one
            // way only.
            documentBox.Owner = boxValue.BoxOwner == string.Empty ? null : boxValue.BoxOwner;
            // The raw owner string is passed in, so an empty or null owner yields adminAuth
            // whatever BoxOwnerType holds.
            documentBox.AuthenticateMode = GetBoxOwnerType(boxValue, boxValue.BoxOwner);
            // Only the public permission counts as shared; any other permission value gives false.
            documentBox.IsShared = boxValue.BoxPermission == BoxSecurity.@public;
            // The device password is held encrypted in the domain model; DocumentBoxToBoxValue
            // decrypts it with the same instance.
            documentBox.Password = secureField.Encrypt(boxValue.BoxPassword);
            documentBox.IsPasswordRequired = boxValue.BoxPasswordRequired == PasswordRequired.@true;
            documentBox.UsedSpace = boxValue.BoxUsage;
            // A capacity of 0 is read as "not set" and becomes null, for example 0 gives null and
            // 500 gives 500; DocumentBoxToBoxValue writes null back as 0.
            documentBox.Capacity = boxValue.BoxCapacity == 0 ? (int?)null : boxValue.BoxCapacity;
            // Same rule as capacity: a deletion period of 0 becomes null, and the reverse
            // conversion turns null into 0.
            documentBox.Lifetime = boxValue.BoxFileDeletion == 0 ? (int?)null : boxValue.BoxFileDeletion;
            // Only ON maps to true; OFF and any other value give false.
            documentBox.MustBeDeletedAfterSend = boxValue.BoxDeleteAfterSend == DocumentBoxInformation.ON_OFF_TYPE.ON;
            documentBox.IsOverwritable = boxValue.OverWrite == DocumentBoxInformation.ON_OFF_TYPE.ON;
            documentBox.SubAddress = boxValue.SubAddress;
            // When the device did not specify the flag, the domain value stays null rather than
            // false, so "not set" remains distinct from "off".
            documentBox.MustBeDeletedAfterPrint = boxValue.BoxDeleteAfterPrintSpecified ? boxValue.BoxDeleteAfterPrint == DocumentBoxInformation.ON_OFF_TYPE.ON : (bool?)null;
            // An empty network domain becomes null, matching the owner handling above.
            documentBox.Domain = boxValue.NWDomain == string.Empty ? null : boxValue.NWDomain;
            // The stamp-box fields are copied unchanged in both directions.
            documentBox.DocumentResolution = boxValue.StampBoxDocumentResolution;
            documentBox.DocumentColor = boxValue.StampBoxDocumentColor;
            documentBox.StoringSize = boxValue.StampBoxStoringSize;
            documentBox.DocumentType = boxValue.StampBoxDocumentType;
            documentBox.UploadDate = boxValue.StampBoxUploadDate;
            return documentBox;
        }

        /// <summary>
        /// Convert DocumentBox to BoxValue.
        /// </summary>
        /// <param name="documentBox">
        /// The DocumentBox.
        /// </param>
        /// <returns>
        /// The <see cref="BoxValue"/>.
        /// </returns>
        public static BoxValue DocumentBoxToBoxValue(Utility.DomainModel.DocumentBox.DocumentBox documentBox)
        {
            // GetBoxKind folds fax_subaddress_box into fax_box. The owner type comes from the
            // DocumentBox overload of GetBoxOwnerType, which maps a null authentication mode to
            // Item_USER.
            BoxValue value = new BoxValue
                                 {
                                     BoxNumber = documentBox.Number, 
                                     BoxName = documentBox.Name, 
                                     BoxType = GetBoxKind(documentBox.Type), 
                                     BoxOwner = documentBox.Owner, 
                                     BoxOwnerType = GetBoxOwnerType(documentBox)
                                 };
            // A box that is not shared is sent as private.
            value.BoxPermission = documentBox.IsShared
                                      ? BoxSecurity.@public
                                      : BoxSecurity.@private;
            // Reverses the encryption applied in BoxValueToDocumentBox.
            value.BoxPassword = secureField.Decrypt(documentBox.Password);
            value.BoxPasswordRequired = documentBox.IsPasswordRequired
                                            ? PasswordRequired.@true
                                            : PasswordRequired.@false;
            // A null used space is written as 0, so the cast from the nullable runs only on a
            // value that is present.
            value.BoxUsage = documentBox.UsedSpace == null ? 0 : (int)documentBox.UsedSpace;
            // A null capacity is written as 0, the inverse of the 0-to-null rule in
            // BoxValueToDocumentBox.
            value.BoxCapacity = documentBox.Capacity == null ? 0 : (int)documentBox.Capacity;
            // A null lifetime is written as 0 for the same reason.
            value.BoxFileDeletion = documentBox.Lifetime == null ? 0 : (int)documentBox.Lifetime;
            value.BoxDeleteAfterSend = documentBox.MustBeDeletedAfterSend
                                           ? DocumentBoxInformation.ON_OFF_TYPE.ON
                                           : DocumentBoxInformation.ON_OFF_TYPE.OFF;
            value.OverWrite = documentBox.IsOverwritable
                                  ? DocumentBoxInformation.ON_OFF_TYPE.ON
                                  : DocumentBoxInformation.ON_OFF_TYPE.OFF;
            value.SubAddress = documentBox.SubAddress;
            // Both null and false produce OFF here; only the Specified flag on the next line tells
            // them apart.
            value.BoxDeleteAfterPrint = documentBox.MustBeDeletedAfterPrint != null ? 
                                        (bool)documentBox.MustBeDeletedAfterPrint ?
                                        DocumentBoxInformation.ON_OFF_TYPE.ON :
                                        DocumentBoxInformation.ON_OFF_TYPE.OFF : DocumentBoxInformation.ON_OFF_TYPE.OFF;
            // The flag is true only when the domain model holds an explicit value, so a null
            // round-trips back to null through BoxValueToDocumentBox.
            value.BoxDeleteAfterPrintSpecified = documentBox.MustBeDeletedAfterPrint != null;
            // The domain is copied as is, so a null stays null here instead of returning to an
            // empty string.
            value.NWDomain = documentBox.Domain;
            value.StampBoxDocumentResolution = documentBox.DocumentResolution;
            value.StampBoxDocumentColor = documentBox.DocumentColor;
            value.StampBoxStoringSize = documentBox.StoringSize;
            value.StampBoxDocumentType = documentBox.DocumentType;
            value.StampBoxUploadDate = documentBox.UploadDate;
            // OldDocumentName is carried only in this direction; BoxValueToDocumentBox does not
            // read it.
            value.OldDocumentName = documentBox.OldDocumentName;
            return value;
        }

        /// <summary>
        /// Convert PollingBoxValue to DocumentBox.
        /// </summary>
        /// <param name="boxValue">
        /// The PollingBoxValue.
        /// </param>
        /// <returns>
        /// The <see cref="Utility.DomainModel.DocumentBox.DocumentBox"/>.
        /// </returns>
        public static Utility.DomainModel.DocumentBox.DocumentBox PollingBoxValueToDocumentBox(this PollingBoxValue boxValue)
        {
            // Name and type are fixed to the polling_box enum and its text; only the three ON/OFF
            // switches come from the value. Delete-after-print is set from the ON/OFF value alone,
            // so here it is always true or false, never null.
            return new Utility.DomainModel.DocumentBox.DocumentBox
                       {
                           Name = BoxType.polling_box.ToString(), 
                           Type = BoxType.polling_box, 
                           MustBeDeletedAfterSend =
                               boxValue.DeleteSetting == DocumentBoxInformation.ON_OFF_TYPE.ON, 
                           IsOverwritable = boxValue.OverWrite == DocumentBoxInformation.ON_OFF_TYPE.ON, 
                           MustBeDeletedAfterPrint = boxValue.BoxDeleteAfterPrint == DocumentBoxInformation.ON_OFF_TYPE.ON
                       };
        }

        /// <summary>
        /// Convert DocumentBox to PollingBoxValue.
        /// </summary>
        /// <param name="documentBox">
        /// The DocumentBox.
        /// </param>
        /// <returns>
        /// The <see cref="PollingBoxValue"/>.
        /// </returns>
        public static PollingBoxValue DocumentBoxToPollingBoxValue(Utility.DomainModel.DocumentBox.DocumentBox documentBox)
        {
            // Only the ON/OFF switches are carried back; name and type have no counterpart in
            // PollingBoxValue.
            PollingBoxValue pollingBox = new PollingBoxValue
                                             {
                                                 DeleteSetting = documentBox.MustBeDeletedAfterSend
                                                                     ? DocumentBoxInformation.ON_OFF_TYPE.ON
                                                                     : DocumentBoxInformation.ON_OFF_TYPE.OFF, 
                                                 OverWrite =
                                                     documentBox.IsOverwritable
                                                         ? DocumentBoxInformation.ON_OFF_TYPE.ON
                                                         : DocumentBoxInformation.ON_OFF_TYPE.OFF
                                             };
            // A null delete-after-print gives OFF, and the Specified flag set next distinguishes
            // that case from an explicit false.
            pollingBox.BoxDeleteAfterPrint = documentBox.MustBeDeletedAfterPrint != null ? 
                                             (bool)documentBox.MustBeDeletedAfterPrint ?
                                             DocumentBoxInformation.ON_OFF_TYPE.ON :
                                             DocumentBoxInformation.ON_OFF_TYPE.OFF : DocumentBoxInformation.ON_OFF_TYPE.OFF;
            pollingBox.BoxDeleteAfterPrintSpecified = documentBox.MustBeDeletedAfterPrint != null;
            return pollingBox;
        }

        /// <summary>
        /// The fax memory rx box value to document box.
        /// </summary>
        /// <param name="documentBox">
        /// The document box.
        /// </param>
        /// <returns>
        /// The <see cref="Utility.DomainModel.DocumentBox.DocumentBox"/>.
        /// </returns>
        public static Utility.DomainModel.DocumentBox.DocumentBox FaxMemoryRXBoxValueToDocumentBox(Utility.DomainModel.DocumentBox.DocumentBox documentBox)
        {
            // Builds a box that carries only the confirmation_box type and its enum text; every
            // other field keeps its default.
            return new Utility.DomainModel.DocumentBox.DocumentBox
            {
                Name = BoxType.confirmation_box.ToString(),
                Type = BoxType.confirmation_box
            };
        }

        #endregion

        #region Mapping Methods

        /// <summary>
        /// Gets BoxType from BoxKind.
        /// </summary>
        /// <param name="boxKind">
        /// The boxKind.
        /// </param>
        /// <param name="isSubaddressSupported">
        /// Subaddress supported or not.
        /// </param>
        /// <returns>
        /// The <see cref="BoxType"/>.
        /// </returns>
        public static BoxType GetBoxType(BoxKind boxKind, bool isSubaddressSupported)
        {
            // Maps the device box kind to the domain box type; GetBoxKind is the inverse.
            switch (boxKind)
            {
                case BoxKind.user_box:
                    return BoxType.user_box;

                // The fax box is the only kind whose result depends on the subaddress flag: true
                // gives fax_subaddress_box, false gives fax_box.
                case BoxKind.fax_box:
                    return isSubaddressSupported ? BoxType.fax_subaddress_box : BoxType.fax_box;

                case BoxKind.fax_polling_box:
                    return BoxType.polling_box;

                case BoxKind.stamp_box:
                    return BoxType.stamp_box;

                case BoxKind.fax_confirmation_box:
                    return BoxType.confirmation_box;                    

                // Any box kind not listed above throws, with the parameter name as its message.
                default:
                    throw new ArgumentException("boxKind");
            }
        }

        /// <summary>
        /// Gets BoxKind from BoxType.
        /// </summary>
        /// <param name="boxType">
        /// The boxType.
        /// </param>
        /// <returns>
        /// The <see cref="BoxKind"/>.
        /// </returns>
        public static BoxKind GetBoxKind(this BoxType boxType)
        {
            // Inverse of GetBoxType, usable as an extension on BoxType.
            switch (boxType)
            {
                case BoxType.user_box:
                    {
                        return BoxKind.user_box;
                    }
                // Both fax variants map to fax_box, so fax_subaddress_box comes back only if
                // GetBoxType is called with isSubaddressSupported true; with false it returns as
                // fax_box.
                case BoxType.fax_box:
                case BoxType.fax_subaddress_box:
                    {
                        return BoxKind.fax_box;
                    }
                case BoxType.polling_box:
                    {
                        return BoxKind.fax_polling_box;
                    }
                case BoxType.stamp_box:
                    {
                        return BoxKind.stamp_box;
                    }
                case BoxType.confirmation_box:
                    {
                        return BoxKind.fax_confirmation_box;
                    }
                // Any other box type throws, so a newly added BoxType member must be mapped here
                // and in GetBoxType.
                default:
                    {
                        throw new ArgumentException("boxType");
                    }
            }
        }

        /// <summary>
        /// Gets AuthenticateMode from BoxValue.
        /// </summary>
        /// <param name="boxValue">
        /// The BoxValue.
        /// </param>
        /// <param name="BoxOwner">
        /// The BoxOwner.
        /// </param>
        /// <returns>
        /// The <see cref="AuthenticateMode"/>.
        /// </returns>
        public static AuthenticateMode GetBoxOwnerType(BoxValue boxValue, string BoxOwner)
        {
            // The owner check comes first: a null or empty owner means adminAuth, and BoxOwnerType
            // is not examined in that case.
            if (string.IsNullOrEmpty(BoxOwner))
            {
                return AuthenticateMode.adminAuth;
            }

            // With an owner present, Item_USER maps to userAuth and External maps to
            // externalServerAuth.
            switch (boxValue.BoxOwnerType)
            {
                case DocumentBoxInformation.OWNER_TYPE.Item_USER:
                    {
                        return AuthenticateMode.userAuth;
                    }
                case DocumentBoxInformation.OWNER_TYPE.External:
                    {
                        return AuthenticateMode.externalServerAuth;
                    }
                // Any other owner type throws, even when an owner name is set.
                default:
                    {
                        throw new ArgumentException("boxValue");
                    }
            }
        }

        /// <summary>
        /// Gets BoxOwnerType from DocumentBox.
        /// </summary>
        /// <param name="documentBox">
        /// The DocumentBox.
        /// </param>
        /// <returns>
        /// The <see cref="DocumentBoxInformation.OWNER_TYPE"/>.
        /// </returns>
        public static DocumentBoxInformation.OWNER_TYPE GetBoxOwnerType(Utility.DomainModel.DocumentBox.DocumentBox documentBox)
        {
            // Switches on the nullable authentication mode, so null is a case in its own right.
            switch (documentBox.AuthenticateMode)
            {
                // Null, adminAuth and userAuth all become Item_USER. adminAuth survives a round
                // trip only because an empty owner maps back to adminAuth in the other overload.
                case null:
                case AuthenticateMode.adminAuth:
                case AuthenticateMode.userAuth:
                    {
                        return DocumentBoxInformation.OWNER_TYPE.Item_USER;
                    }
                // External server authentication is the only mode that gives the External owner
                // type.
                case AuthenticateMode.externalServerAuth:
                    {
                        return DocumentBoxInformation.OWNER_TYPE.External;
                    }
                // Any other authentication mode throws, naming the documentBox parameter.
                default:
                    {
                        throw new ArgumentException("documentBox");
                    }
            }
        }

        #endregion
    }
}
