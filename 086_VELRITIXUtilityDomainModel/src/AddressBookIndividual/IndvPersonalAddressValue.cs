/*
 * Holds one individual address-book contact: names, mail address, SMB and FTP destinations, fax
 * settings and internet-fax settings, each with DataAnnotations limits and a localization key for
 * its label. Properties marked DataMember make up the serialized contract. Properties marked
 * IgnoreDataMember are either aliases over the same stored values or local bookkeeping. Equality
 * compares most stored settings field by field, with the internet-fax group checked only when this
 * side holds a known value, and the hash is a constant. Clone makes a memberwise copy, BackupId
 * snapshots Id into SubmittedId, and setting the fax key number also switches the fax encryption
 * flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.AddressBookCorporate;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;
using OBROVIK.Utility.DomainModel.Attributes;
using OBROVIK.Utility.DomainModel.Validation;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    /// <summary>
    /// Only DataMember properties travel in the serialized form, under the lower-case names given,
    /// so Type, the alias properties and SubmittedId never leave the instance.
    /// </summary>
    [DataContract(Name = "contact")]
    public class IndvPersonalAddressValue : ICloneable, IAddressBookIndividualItem
    {
        /// <summary>
        /// Marks an entry that has no number yet; Id and IdOld both start at this value.
        /// </summary>
        public const int DefaultNewId = -1;
        /// <summary>
        /// Starting values for FtpPort and SmbPort. Their Range limits differ: FtpPort accepts 0,
        /// while SmbPort must be at least 1.
        /// </summary>
        public const int FtpDefaultPort = 21;
        public const int SmbDefaultPort = 445;

        #region CONSTRUCTORS

        public IndvPersonalAddressValue()
        {
            Id = DefaultNewId;
        }

        /// <summary>
        /// Only Id is set here; every other property keeps its initializer, so the ports, fax
        /// settings and internet-fax settings start at their defaults.
        /// </summary>
        public IndvPersonalAddressValue(int id)
        {
            Id = id;
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Type is the entry's own, so the export writes it first, where ContactsParser reads the
        /// entry type; it is not serialized.
        /// </summary>
        [IgnoreDataMember]
        [LocalizationKey("LBL_GRID_ADDRESS_BOOK-TYPE_HEADING")]
        public AddressBookIndividualEntryType Type { get; set; } = AddressBookIndividualEntryType.Contact;

        [DataMember(Name = "propertyId")]
        [Required]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DEPARTMENTID_LABEL")]
        public string IndvID { get; set; } = string.Empty;

        /// <summary>
        /// Id is the first field Equals compares and the value BackupId copies into SubmittedId.
        /// </summary>
        [DataMember(Name = "number")]
        [Required]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ID_LABEL")]
        public int Id { get; set; } = DefaultNewId;

        /// <summary>
        /// IdOld, IndvID and SendKeisyou are serialized but are not among the fields Equals
        /// compares, so two entries differing only in these count as equal.
        /// </summary>
        [DataMember(Name = "oldNumber")]
        public int IdOld { get; set; } = DefaultNewId;

        [DataMember(Name = "displayName")]
        [Required]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAME_LABEL")]
        public string DisplayName { get; set; } = string.Empty;

        [DataMember(Name = "sendKeisyou")]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SENDKEISYOU_LABEL")]
        public int SendKeisyou { get; set; }

        [DataMember(Name = "displayNameKana")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAMEKANA_LABEL")]
        public string DisplayNameKana { get; set; } = string.Empty;

        [DataMember(Name = "mail")]
        [StringLength(256)]
        [EmailValidation]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_MAILADDRESS_LABEL")]
        public string MailAddress { get; set; } = string.Empty;

        [DataMember(Name = "company")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SENDCORPNAME_LABEL")]
        public string SendCorpName { get; set; } = string.Empty;

        [DataMember(Name = "department")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SENDPOSTNAME_LABEL")]
        public string SendPostName { get; set; } = string.Empty;

        [DataMember(Name = "recipient")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SENDADDRNAME_LABEL")]
        public string SendAddrName { get; set; } = string.Empty;

        [DataMember(Name = "smbHostname")]
        [StringLength(256)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SMBHOSTNAME_LABEL")]
        public string SmbHostName { get; set; } = string.Empty;

        [DataMember(Name = "smbPath")]
        [StringLength(260)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SMBPATH_LABEL")]
        public string SmbPath { get; set; } = string.Empty;

        [DataMember(Name = "smbLogin")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SMBLOGINNAME_LABEL")]
        public string SmbLoginName { get; set; } = string.Empty;

        /// <summary>
        /// Equals compares this password and SmbPasswordChanged separately, so the same password
        /// with a different changed flag makes two entries unequal.
        /// </summary>
        [DataMember(Name = "smbPassword")]
        [StringLength(128)]
        [LocalizationKey("str_lbl_smb_password")]
        public string SmbLoginPasswd { get; set; } = string.Empty;
        
        [DataMember(Name = "smbPort")]
        [Range(1, 65535)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SMBPORT_LABEL")]
        public int SmbPort { get; set; } = SmbDefaultPort;

        [DataMember(Name = "ftpPath")]
        [StringLength(128)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FTPPATH_LABEL")]
        public string FtpPath { get; set; } = string.Empty;

        [DataMember(Name = "ftpHostname")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FTPHOSTNAME_LABEL")]
        public string FtpHostName { get; set; } = string.Empty;

        [DataMember(Name = "ftpLogin")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FTPLOGINNAME_LABEL")]
        public string FtpLoginName { get; set; } = string.Empty;

        [DataMember(Name = "ftpPassword")]
        [StringLength(64)]
        [LocalizationKey("str_lbl_ftp_password")]
        public string FtpLoginPasswd { get; set; } = string.Empty;

        /// <summary>
        /// Nothing in this class sets this flag when FtpLoginPasswd is assigned; whoever edits the
        /// password must also set the flag.
        /// </summary>
        [DataMember(Name = "ftpPasswordChanged")]
        public bool FtpLoginPasswdChanged { get; set; }

        [DataMember(Name = "ftpPort")]
        [Range(0, 65535)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FTPPORT_LABEL")]
        public int FtpPort { get; set; } = FtpDefaultPort;

        [DataMember(Name = "faxNumber")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXNUMBER_LABEL")]
        public string FaxNumber { get; set; } = string.Empty;

        [DataMember(Name = "faxSubaddress")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXSUBADDRESS_LABEL")]
        public string FaxSubaddress { get; set; } = string.Empty;

        [DataMember(Name = "faxPassword")]
        [StringLength(64)]
        [LocalizationKey("str_lbl_fax_password")]
        public string FaxPassword { get; set; } = string.Empty;

        [DataMember(Name = "faxPasswordChanged")]
        public bool FaxPasswordChanged { get; set; }

        [DataMember(Name = "smbPasswordChanged")]
        public bool SmbPasswordChanged { get; set; }

        /// <summary>
        /// Range 0 to 2 covers the three distinct FaxStartSpeed values; the V33 and V34 aliases
        /// reuse those numbers and also pass.
        /// </summary>
        [DataMember(Name = "faxSpeed")]
        [Range(0, 2)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXCOMMSPEED_LABEL")]
        public FaxStartSpeed FaxCommSpeed { get; set; } = FaxStartSpeed.BPS_33600;

        /// <summary>
        /// Range 3 to 4 is the On and Off values of FaxOnOff, so an unset enum value of 0 fails
        /// validation.
        /// </summary>
        [DataMember(Name = "faxEcm")]
        [Range(3, 4)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXECM_LABEL")]
        public FaxOnOff FaxECM { get; set; } = FaxOnOff.On;

        /// <summary>
        /// Equals compares the backing field of this property, not FaxEncryption. As a result, two
        /// entries with the same key number but different encryption flags still count as equal.
        /// </summary>
        [DataMember(Name = "faxEncryptionKeyNumber")]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXENCRYPTKEYNUMBER_LABEL")]
        public int FaxEncryptKeyNumber
        {
            get => faxEncryptKeyNumber;
            set
            {
                faxEncryptKeyNumber = value;
                // Any positive key turns encryption on, and zero or a negative key turns it off.
                // For example, 7 gives On and 0 gives Off. A later direct write to FaxEncryption
                // overrides this, so the last write decides.
                FaxEncryption = value > 0 ? FaxOnOff.On : FaxOnOff.Off;
            }
        }

        [DataMember(Name = "faxEncryption")]
        [Range(3, 4)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXENCRYPTION_LABEL")]
        public FaxOnOff FaxEncryption { get; set; } = FaxOnOff.Off;

        [DataMember(Name = "faxEncryptionBox")]
        [Range(3, 4)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXENCRYPTBOXENABLED_LABEL")]
        public FaxOnOff FaxEncryptBoxEnabled { get; set; } = FaxOnOff.Off;

        /// <summary>
        /// The default "0000" fills the four characters that StringLength allows.
        /// </summary>
        [DataMember(Name = "faxEncryptionBoxNumber")]
        [StringLength(4)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXENCRYPTBOXID_LABEL")]
        public string FaxEncryptBoxID { get; set; } = "0000";

        [DataMember(Name = "iFaxAddress")]
        [StringLength(256)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXADDR_LABEL")]
        public string InetFAXAddr { get; set; } = string.Empty;

        /// <summary>
        /// Range runs from Unknown (-1) to Full (2), so the RX (3) and TX (4) members fail
        /// validation when stored here.
        /// </summary>
        [DataMember(Name = "iFaxMode")]
        [Range((int)IFaxMode.Unknown, (int)IFaxMode.Full)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXMODE_LABEL")]
        public IFaxMode InetFAXMode { get; set; } = IFaxMode.Simple;

        /// <summary>
        /// The upper bound ORs the five resolution flags: 1|2|4|8|16 = 31. Best (32) lies outside
        /// it. The default is 3, which is Res_200x100 | Res_200x200.
        /// </summary>
        [DataMember(Name = "iFaxResolution")]
        [Range((int)IFaxResolution.Unknown,
            (int)(IFaxResolution.Res_200x100 | IFaxResolution.Res_200x200 | IFaxResolution.Res_200x400 |
                  IFaxResolution.Res_400x400 | IFaxResolution.Res_600x600))]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXRESOLUTION_LABEL")]
        public int InetFAXResolution { get; set; } = (int)IFaxResolution.Default;

        /// <summary>
        /// Range is -1 to 4, so only the TIFF variants and Unknown pass; DOCX, GPDF, JPEG and TIFF
        /// (5 to 8) fail validation.
        /// </summary>
        [DataMember(Name = "iFaxFileFormat")]
        [Range((int)IFaxFileFormat.Unknown, (int)IFaxFileFormat.TIFF_JBIG)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXFILETYPE_LABEL")]
        public IFaxFileFormat InetFAXFileType { get; set; } = IFaxFileFormat.TIFF_MH;

        /// <summary>
        /// With no initializer this starts at 0, which is IFAX. Range 0 to 1 admits only IFAX and
        /// DIRECT_SMTP, so AUTO and SEND fail validation.
        /// </summary>
        [DataMember(Name = "iFaxSendMode")]
        [Range(0, (int)SENDINGMODETYPE.DIRECT_SMTP)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IFAXSENDMODETYPE_LABEL")]
        public SENDINGMODETYPE IFaxSendModeType { get; set; }

        /// <summary>
        /// Range is -1 to 1|2|4 = 7, so A3 (8) and the larger flags fail. The initial 1 is A4_LTR,
        /// the same value as IFaxPaperSize.Default.
        /// </summary>
        [DataMember(Name = "iFaxPaperSize")]
        [Range((int)IFaxPaperSize.Unknown, (int)(IFaxPaperSize.A4_LTR | IFaxPaperSize.B4 | IFaxPaperSize.A3_11x17))]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXDATASIZE_LABEL")]
        public int InetFAXDataSize { get; set; } = 1;

        /// <summary>
        /// This property reads and writes InetFAXDataSize directly. It is excluded from
        /// serialization so the value is written once, under iFaxPaperSize.
        /// </summary>
        [IgnoreDataMember]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXPAPERSIZEENUM_LABEL")]
        public int InetFAXPaperSize
        {
            get => InetFAXDataSize;
            set => InetFAXDataSize = value;
        }

        [IgnoreDataMember]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXRESOLUTIONENUM_LABEL")]
        public IFaxResolution InetFAXResolutionEnum
        {
            // Both directions are plain casts with no check. A stored 3 reads back as Default,
            // because that member has the same value as Res_200x100 | Res_200x200.
            get => (IFaxResolution)InetFAXResolution;
            set => InetFAXResolution = (int)value;
        }

        [IgnoreDataMember]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXPAPERSIZEENUM_LABEL")]
        public IFaxPaperSize InetFAXPaperSizeEnum
        {
            get => (IFaxPaperSize)InetFAXDataSize;
            set => InetFAXDataSize = (int)value;
        }
        
        /// <summary>
        /// SubmittedId is neither serialized nor compared by Equals, but MemberwiseClone copies it
        /// along with everything else.
        /// </summary>
        [IgnoreDataMember]
        public int SubmittedId
        {
            get => submittedId;
            set => submittedId = value;
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Each check calls the static object.Equals on boxed values, so strings compare by content
        /// and enums and ints compare by value. The method returns false at the first field that
        /// differs.
        /// </summary>
        protected bool Equals(IndvPersonalAddressValue personalAddressValue)
        {
            if (personalAddressValue == null)
                return false;

            if (!Equals(Id, personalAddressValue.Id))
                return false;

            if (!Equals(DisplayName, personalAddressValue.DisplayName))
                return false;

            if (!Equals(DisplayNameKana, personalAddressValue.DisplayNameKana))
                return false;

            if (!Equals(MailAddress, personalAddressValue.MailAddress))
                return false;

            if (!Equals(SendCorpName, personalAddressValue.SendCorpName))
                return false;

            if (!Equals(SendPostName, personalAddressValue.SendPostName))
                return false;

            if (!Equals(SendAddrName, personalAddressValue.SendAddrName))
                return false;

            if (!Equals(SmbHostName, personalAddressValue.SmbHostName))
                return false;

            if (!Equals(SmbPath, personalAddressValue.SmbPath))
                return false;

            if (!Equals(SmbLoginName, personalAddressValue.SmbLoginName))
                return false;

            if (!Equals(SmbLoginPasswd, personalAddressValue.SmbLoginPasswd))
                return false;

            if (!Equals(SmbPort, personalAddressValue.SmbPort))
                return false;

            if (!Equals(FtpPath, personalAddressValue.FtpPath))
                return false;

            if (!Equals(FtpHostName, personalAddressValue.FtpHostName))
                return false;

            if (!Equals(FtpLoginName, personalAddressValue.FtpLoginName))
                return false;

            if (!Equals(FtpLoginPasswd, personalAddressValue.FtpLoginPasswd))
                return false;

            if (!Equals(FtpPort, personalAddressValue.FtpPort))
                return false;

            if (!Equals(FaxNumber, personalAddressValue.FaxNumber))
                return false;

            if (!Equals(FaxSubaddress, personalAddressValue.FaxSubaddress))
                return false;

            if (!Equals(FaxPassword, personalAddressValue.FaxPassword))
                return false;

            if (!Equals(FaxPasswordChanged, personalAddressValue.FaxPasswordChanged))
                return false;

            if (!Equals(FtpLoginPasswdChanged, personalAddressValue.FtpLoginPasswdChanged))
                return false;

            if (!Equals(SmbPasswordChanged, personalAddressValue.SmbPasswordChanged))
                return false;

            if (!Equals(FaxCommSpeed, personalAddressValue.FaxCommSpeed))
                return false;

            if (!Equals(FaxECM, personalAddressValue.FaxECM))
                return false;

            if (!Equals(faxEncryptKeyNumber, personalAddressValue.faxEncryptKeyNumber))
                return false;

            if (!Equals(FaxEncryptBoxEnabled, personalAddressValue.FaxEncryptBoxEnabled))
                return false;

            if (!Equals(FaxEncryptBoxID, personalAddressValue.FaxEncryptBoxID))
                return false;

            // From here on, a field is compared only when this side holds a known value. If this
            // InetFAXAddr is empty or InetFAXMode is Unknown, any value on the other side passes,
            // so a.Equals(b) can be true while b.Equals(a) is false.
            if (!string.Empty.Equals(InetFAXAddr) && !Equals(InetFAXAddr, personalAddressValue.InetFAXAddr))
                return false;

            if (InetFAXMode != IFaxMode.Unknown && !Equals(InetFAXMode, personalAddressValue.InetFAXMode))
                return false;

            if (InetFAXResolution != (int)IFaxResolution.Unknown &&
                !Equals(InetFAXResolution, personalAddressValue.InetFAXResolution))
                return false;

            if (InetFAXFileType != IFaxFileFormat.Unknown && !Equals(InetFAXFileType, personalAddressValue.InetFAXFileType))
                return false;

            // The test is greater than -1, so a size of 0 (Empty) is still compared; only Unknown
            // or lower values skip the check.
            if (InetFAXPaperSize > (int)IFaxPaperSize.Unknown &&
                !Equals(InetFAXPaperSize, personalAddressValue.InetFAXPaperSize))
                return false;

            // Unlike the internet-fax fields above, the send mode is compared in every case.
            if (!Equals(IFaxSendModeType, personalAddressValue.IFaxSendModeType))
                return false;

            return true;
        }

        /// <summary>
        /// The first test is a reference check, because this class defines no == operator. The
        /// as-cast yields null for any other type, and the protected overload returns false for
        /// null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            return Equals(obj as IndvPersonalAddressValue);
        }

        /// <summary>
        /// Returns 0 for every instance, so any two instances that Equals reports as equal share a
        /// hash, whichever fields it skipped.
        /// </summary>
        public override int GetHashCode()
        {
            return default;
        }

        /// <summary>
        /// The cast cannot fail, because MemberwiseClone returns an object of this instance's own
        /// runtime type.
        /// </summary>
        public IndvPersonalAddressValue GetTypedClone()
        {
            return (IndvPersonalAddressValue)Clone();
        }

        public object Clone()
        {
            // This is a shallow copy. Every instance field is a string, int, bool or enum, so the
            // clone shares no mutable state with the source.
            return MemberwiseClone();
        }

        /// <summary>
        /// Returns the same value that the Type property starts with.
        /// </summary>
        public static AddressBookIndividualEntryType GetDefaultType() => AddressBookIndividualEntryType.Contact;

        /// <summary>
        /// Stores the current Id in SubmittedId. Later changes to Id leave that snapshot untouched
        /// until this method runs again.
        /// </summary>
        public void BackupId()
        {
            SubmittedId = Id;
        }
        
        #endregion
        /// <summary>
        /// This field is written only through the FaxEncryptKeyNumber setter or by MemberwiseClone,
        /// which keeps it in step with the last key that was assigned.
        /// </summary>
        private int faxEncryptKeyNumber;
        private int submittedId;
        /// <summary>
        /// On and Off start at 3 rather than 0, which matches the Range(3, 4) limits above. The
        /// upper-case names are aliases with the same numbers.
        /// </summary>
        public enum FaxOnOff
        {
            [LocalizationKey("LBL_ON-OFF-SWITCH-COMPONENT_ON")]
            On = 3,
            
            [LocalizationKey("LBL_ON-OFF-SWITCH-COMPONENT_OFF")]
            Off = 4,
            // Members the callers use.
            OFF = Off,
            ON = On
        }

        /// <summary>
        /// There are three distinct numbers here; each V33 or V34 name is an alias for one BPS
        /// member.
        /// </summary>
        public enum FaxStartSpeed
        {
            BPS_33600 = 0,
            BPS_14400 = 1,
            BPS_9600 = 2,
            // Members the callers use.
            V33_14400 = BPS_14400,
            V33_9600 = BPS_9600,
            V34_33600 = BPS_33600
        }

        /// <summary>
        /// Unknown is -1, so a negative value signals an unset format, and Equals skips the
        /// file-type check for it.
        /// </summary>
        public enum IFaxFileFormat
        {
            Unknown = -1,
            TIFF_MMR = 1,
            TIFF_MR = 2,
            TIFF_MH = 3,
            TIFF_JBIG = 4,
            // Members the callers use.
            DOCX = 5,
            GPDF = 6,
            JPEG = 7,
            TIFF = 8
        }

        public enum IFaxMode
        {
            Unknown = -1,
            [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_IFAX_MODE_SIMPLE_LABEL")]
            Simple = 1,

            [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_IFAX_MODE_FULL_LABEL")]
            Full = 2,
            // Members the callers use.
            RX = 3,
            TX = 4
        }

        /// <summary>
        /// Only IFAX (0) and DIRECT_SMTP (1) fall inside the Range on IFaxSendModeType.
        /// </summary>
        public enum SENDINGMODETYPE
        {
            IFAX = 0,
            DIRECT_SMTP = 1,
            // Members the callers use.
            AUTO = 2,
            SEND = 3 // SMTP
        }

        /// <summary>
        /// Flags with Unknown at -1, a value that has every bit set. Default and None are aliases
        /// for A4_LTR (1) and Empty (0).
        /// </summary>
        [Flags]
        public enum IFaxPaperSize
        {
            Unknown = -1,
            Empty = 0,
            A4_LTR = 1,
            B4 = 2,
            A3_11x17 = 4,
            [LocalizationKey("LBL_WIZARD_DEV-SETTINGS-STEP_GROUPS_DEFAULT")]
            Default = A4_LTR,
            // Members the callers use.
            A3 = 8,
            A4 = 16,
            A5 = 32,
            B5 = 64,
            Ledger = 128,
            Legal = 256,
            Letter = 512,
            None = Empty
        }

        /// <summary>
        /// Default combines two flags into the value 3. The R-prefixed names and None are aliases
        /// that share the numbers of the Res_ members.
        /// </summary>
        [Flags]
        public enum IFaxResolution
        {
            Unknown = -1,
            Res_Empty = 0,
            Res_200x100 = 1,
            Res_200x200 = 2,
            Res_200x400 = 4,
            Res_400x400 = 8,
            Res_600x600 = 16,
            [LocalizationKey("LBL_WIZARD_DEV-SETTINGS-STEP_GROUPS_DEFAULT")]
            Default = Res_200x100 | Res_200x200,
            // Members the callers use.
            Best = 32,
            R200x200 = Res_200x200,
            R200x400 = Res_200x400,
            R400x400 = Res_400x400,
            R600x600 = Res_600x600,
            None = Res_Empty
        }
    }
}
