/*
 * Holds one contact entry of an individual address book: display names, mail address, sender
 * fields, SMB and FTP destinations, and fax and Internet fax settings. Each setting is a property
 * over a private field with an initial value, written by DataContract serialization under its own
 * contract name and bounded by data-annotation length or range attributes. Most properties only
 * pass values through; FaxEncryptKeyNumber's setter also drives FaxEncryption, and the Internet
 * fax enum wrappers read and write the same int fields as flag enums. Equality compares most
 * settings one by one but lets unknown Internet fax values on the left-hand side match anything.
 * Cloning is a member-by-member copy, and BackupId keeps the current Id in an unserialized field.
 */
using System;
using System.ComponentModel.DataAnnotations;
using OBROVIK.Utility.DomainModel.Attributes;
using OBROVIK.Utility.DomainModel.Validation;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    /// <summary>
    /// Only members marked DataMember are written, under the names given in their attributes, so
    /// members marked IgnoreDataMember or left unmarked, like IdOld's counterparts SubmittedId and
    /// the enum wrappers, never leave the object through this contract.
    /// </summary>
    [DataContract(Name = "contact")]
    public class PersonalAddressValue : IAddressBookIndividualItem
    {
        #region members
        /// <summary>
        /// -1 is the Id of an entry that has no number yet; both id and idOld start at it, and the
        /// parameterless constructor sets Id to it again.
        /// </summary>
        public const int DefaultNewId = -1;
        /// <summary>
        /// 21 and 445 are the standard FTP and SMB ports, used as the initial values of ftpPort and
        /// smbPort.
        /// </summary>
        public const int FtpDefaultPort = 21;
        public const int SmbDefaultPort = 445;

        /// <summary>
        /// Written only through the FaxEncryptKeyNumber setter, which also updates faxEncryption;
        /// its initial 0 agrees with faxEncryption starting as Off.
        /// </summary>
        private int faxEncryptKeyNumber;
        private int sendKeisyou;
        private bool smbPasswordChanged;
        private bool ftpPasswordChanged;
        private bool faxPasswordChanged;
        private FaxStartSpeed faxCommSpeed;
        private SENDINGMODETYPE iFaxSendModeType;
        /// <summary>
        /// Snapshot of Id taken by BackupId; it is neither serialized nor compared in Equals.
        /// </summary>
        private int submittedId;
        private int id = DefaultNewId;
        private int idOld = DefaultNewId;
        private string displayName = string.Empty;
        private string displayNameKana = string.Empty;
        private string mailAddress = string.Empty;
        private string sendCorpName = string.Empty;
        private string sendPostName = string.Empty;
        private string sendAddrName = string.Empty;
        private string smbHostName = string.Empty;
        private string smbPath = string.Empty;
        private string smbLoginName = string.Empty;
        private string smbLoginPasswd = string.Empty;
        private int smbPort = SmbDefaultPort;
        private string ftpPath = string.Empty;
        private string ftpHostName = string.Empty;
        private string ftpLoginName = string.Empty;
        private string ftpLoginPasswd = string.Empty;
        private int ftpPort = FtpDefaultPort;
        private string faxNumber = string.Empty;
        private string faxSubaddress = string.Empty;
        private string faxPassword = string.Empty;
        /// <summary>
        /// ECM starts On while encryption and the encryption box start Off.
        /// </summary>
        private FaxOnOff faxEcm = FaxOnOff.On;
        private FaxOnOff faxEncryption = FaxOnOff.Off;
        private FaxOnOff faxEncryptBoxEnabled = FaxOnOff.Off;
        private string faxEncryptBoxId = "0000"; // FaxEncryptBoxID
        private string inetFaxAddr = string.Empty; // InetFAXAddr
        private IFaxMode inetFaxMode = IFaxMode.Simple;
        /// <summary>
        /// 3 is IFaxResolution.Res_200x100 | Res_200x200, the value the enum names Default.
        /// </summary>
        private int inetFaxResolution = 3; // FAXResolution;
        private IFaxFileFormat inetFaxFileType = IFaxFileFormat.TIFF_MH; // TIFF_MH;
        /// <summary>
        /// 1 is IFaxPaperSize.A4_LTR, the value the enum names Default.
        /// </summary>
        private int inetFaxDataSize = 1; // InetFAXDataSize
        #endregion members

        #region public
        /// <summary>
        /// The values 3 and 4 are exactly what the Range(3, 4) checks on FaxECM, FaxEncryption and
        /// FaxEncryptBoxEnabled accept; 0, the default of an unset enum, names neither member.
        /// </summary>
        public enum FaxOnOff
        {
            [LocalizationKeyAttribute("LBL_ON-OFF-SWITCH-COMPONENT_ON")]
            On = 3,
            [LocalizationKeyAttribute("LBL_ON-OFF-SWITCH-COMPONENT_OFF")]
            Off = 4
        }
        /// <summary>
        /// FaxCommSpeed's range check accepts 0 to 2; the field starts at 0, so a new entry reads
        /// BPS_33600.
        /// </summary>
        public enum FaxStartSpeed
        {
            BPS_33600 = 0,
            BPS_14400 = 1,
            BPS_9600 = 2
        }

        /// <summary>
        /// Unknown (-1) makes InetFAXFileType a wildcard in Equals; the range check accepts -1 to
        /// 4, which includes 0 although no member has that value.
        /// </summary>
        public enum IFaxFileFormat
        {
            Unknown = -1,
            TIFF_MMR = 1,
            TIFF_MR = 2,
            TIFF_MH = 3,
            TIFF_JBIG = 4
        }
        /// <summary>
        /// Unknown (-1) makes InetFAXMode a wildcard in Equals; the range check accepts -1 to 2.
        /// </summary>
        public enum IFaxMode
        {
            Unknown = -1,
            [LocalizationKeyAttribute("LBL_WIZARD_MULTISET-STEP_OVERLAY_IFAX_MODE_SIMPLE_LABEL")]
            Simple = 1,
            [LocalizationKeyAttribute("LBL_WIZARD_MULTISET-STEP_OVERLAY_IFAX_MODE_FULL_LABEL")]
            Full = 2
        }
        /// <summary>
        /// The resolutions are distinct bits so several can be stored together in the one int
        /// InetFAXResolution; all five set give 31, the upper bound of that property's range.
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
            [LocalizationKeyAttribute("LBL_WIZARD_DEV-SETTINGS-STEP_GROUPS_DEFAULT")]
            Default = Res_200x100 | Res_200x200
        }

        /// <summary>
        /// The sizes are distinct bits so they can be combined in InetFAXDataSize; all three set
        /// give 7, the upper bound of that property's range.
        /// </summary>
        [Flags]
        public enum IFaxPaperSize
        {
            Unknown = -1,
            Empty = 0,
            A4_LTR = 1,
            B4 = 2,
            A3_11x17 = 4,
            [LocalizationKeyAttribute("LBL_WIZARD_DEV-SETTINGS-STEP_GROUPS_DEFAULT")]
            Default = A4_LTR
        }

        /// <summary>
        /// The backing field starts at 0, so a new entry sends in IFAX mode.
        /// </summary>
        public enum SENDINGMODETYPE
        {
            IFAX = 0,
            DIRECT_SMTP = 1
        }

        #endregion public

        #region properties

        /// <summary>
        /// Static, so one value is shared by every instance and setting it changes it for all; it
        /// is not serialized, and GetDefaultType returns Contact whatever this holds.
        /// </summary>
        [IgnoreDataMember]
        [LocalizationKey("LBL_GRID_ADDRESS_BOOK-TYPE_HEADING")]
        public static AddressBookIndividualEntryType Type { get; set; } = AddressBookIndividualEntryType.Contact;
        /// <summary>
        /// Required cannot fail on a non-nullable int, so a new entry passes validation with Id -1.
        /// </summary>
        [DataMember(Name = "number")]
        [Required]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ID_LABEL")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Stays -1 unless set; neither constructor touches it and Equals ignores it.
        /// </summary>
        [DataMember(Name = "oldNumber")]
        public int IdOld
        {
            get { return idOld; }
            set { idOld = value; }
        }
        [DataMember(Name = "displayName")]
        [Required]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAME_LABEL")]
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }
        /// <summary>
        /// Carried and serialized only; it has no range check and is not part of Equals.
        /// </summary>
        [DataMember(Name = "sendKeisyou")]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SENDKEISYOU_LABEL")]
        public int SendKeisyou
        {
            get { return sendKeisyou; }
            set { sendKeisyou = value; }
        }

        [DataMember(Name = "displayNameKana")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAMEKANA_LABEL")]
        public string DisplayNameKana
        {
            get { return displayNameKana; }
            set { displayNameKana = value; }
        }
        [DataMember(Name = "mail")]
        [StringLength(256)]
        [EmailValidation]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_MAILADDRESS_LABEL")]
        public string MailAddress
        {
            get { return mailAddress; }
            set { mailAddress = value; }
        }
        [DataMember(Name = "company")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SENDCORPNAME_LABEL")]
        public string SendCorpName
        {
            get { return sendCorpName; }
            set { sendCorpName = value; }
        }
        [DataMember(Name = "department")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SENDPOSTNAME_LABEL")]
        public string SendPostName
        {
            get { return sendPostName; }
            set { sendPostName = value; }
        }
        [DataMember(Name = "recipient")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SENDADDRNAME_LABEL")]
        public string SendAddrName
        {
            get { return sendAddrName; }
            set { sendAddrName = value; }
        }
        [DataMember(Name = "smbHostname")]
        [StringLength(256)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SMBHOSTNAME_LABEL")]
        public string SmbHostName
        {
            get { return smbHostName; }
            set { smbHostName = value; }
        }
        [DataMember(Name = "smbPath")]
        [StringLength(260)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SMBPATH_LABEL")]
        public string SmbPath
        {
            get { return smbPath; }
            set { smbPath = value; }
        }
        [DataMember(Name = "smbLogin")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SMBLOGINNAME_LABEL")]
        public string SmbLoginName
        {
            get { return smbLoginName; }
            set { smbLoginName = value; }
        }
        /// <summary>
        /// Equals compares the password text itself, but not the SmbPasswordChanged flag that
        /// accompanies it.
        /// </summary>
        [DataMember(Name = "smbPassword")]
        [StringLength(128)]
        [LocalizationKey("str_lbl_smb_password")]
        public string SmbLoginPasswd
        {
            get { return smbLoginPasswd; }
            set { smbLoginPasswd = value; }
        }
        /// <summary>
        /// Only stored and serialized; nothing in this class sets it when SmbLoginPasswd changes,
        /// and Equals ignores it.
        /// </summary>
        [DataMember(Name = "smbPasswordChanged")]
        public bool SmbPasswordChanged
        {
            get { return smbPasswordChanged; }
            set { smbPasswordChanged = value; }
        }

        /// <summary>
        /// Accepts 1 to 65535, while FtpPort's range starts at 0.
        /// </summary>
        [DataMember(Name = "smbPort")]
        [Range(1, 65535)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SMBPORT_LABEL")]
        public int SmbPort
        {
            get { return smbPort; }
            set { smbPort = value; }
        }
        [DataMember(Name = "ftpPath")]
        [StringLength(128)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FTPPATH_LABEL")]
        public string FtpPath
        {
            get { return ftpPath; }
            set { ftpPath = value; }
        }
        [DataMember(Name = "ftpHostname")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FTPHOSTNAME_LABEL")]
        public string FtpHostName
        {
            get { return ftpHostName; }
            set { ftpHostName = value; }
        }
        [DataMember(Name = "ftpLogin")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FTPLOGINNAME_LABEL")]
        public string FtpLoginName
        {
            get { return ftpLoginName; }
            set { ftpLoginName = value; }
        }
        [DataMember(Name = "ftpPassword")]
        [StringLength(64)]
        [LocalizationKey("str_lbl_ftp_password")]
        public string FtpLoginPasswd
        {
            get { return ftpLoginPasswd; }
            set { ftpLoginPasswd = value; }
        }
        /// <summary>
        /// Like SmbPasswordChanged, only stored and serialized and left out of Equals.
        /// </summary>
        [DataMember(Name = "ftpPasswordChanged")]
        public bool FtpLoginPasswdChanged
        {
            get { return ftpPasswordChanged; }
            set { ftpPasswordChanged = value; }
        }

        [DataMember(Name = "ftpPort")]
        [Range(0, 65535)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FTPPORT_LABEL")]
        public int FtpPort
        {
            get { return ftpPort; }
            set { ftpPort = value; }
        }

        [DataMember(Name = "faxNumber")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXNUMBER_LABEL")]
        public string FaxNumber
        {
            get { return faxNumber; }
            set { faxNumber = value; }
        }
        [DataMember(Name = "faxSubaddress")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXSUBADDRESS_LABEL")]
        public string FaxSubaddress
        {
            get { return faxSubaddress; }
            set { faxSubaddress = value; }
        }
        [DataMember(Name = "faxPassword")]
        [StringLength(64)]
        [LocalizationKey("str_lbl_fax_password")]
        public string FaxPassword
        {
            get { return faxPassword; }
            set { faxPassword = value; }
        }
        /// <summary>
        /// Only stored and serialized; FaxPassword changes do not set it and Equals ignores it.
        /// </summary>
        [DataMember(Name = "faxPasswordChanged")]
        public bool FaxPasswordChanged
        {
            get { return faxPasswordChanged; }
            set { faxPasswordChanged = value; }
        }

        /// <summary>
        /// The bounds are the enum members cast to int, 0 and 2.
        /// </summary>
        [DataMember(Name = "faxSpeed")]
        [Range((int)FaxStartSpeed.BPS_33600, (int)FaxStartSpeed.BPS_9600)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXCOMMSPEED_LABEL")]
        public FaxStartSpeed FaxCommSpeed
        {
            get { return faxCommSpeed; }
            set { faxCommSpeed = value; }
        }
        [DataMember(Name = "faxEcm")]
        [Range((int)FaxOnOff.On, (int)FaxOnOff.Off)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXECM_LABEL")]
        public FaxOnOff FaxECM
        {
            get { return faxEcm; }
            set { faxEcm = value; }
        }

        /// <summary>
        /// Setting the key number also sets FaxEncryption: 2 gives On, while 0 or any negative
        /// gives Off. A serializer that applies faxEncryption after faxEncryptionKeyNumber keeps
        /// the serialized encryption value; one that applies it earlier has it replaced by the
        /// derived one.
        /// </summary>
        [DataMember(Name = "faxEncryptionKeyNumber")]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXENCRYPTKEYNUMBER_LABEL")]
        public int FaxEncryptKeyNumber
        {
            get { return faxEncryptKeyNumber; }
            set 
            { 
                faxEncryptKeyNumber = value;
                FaxEncryption = (value > 0) ? FaxOnOff.On : FaxOnOff.Off;
            }
        }

        /// <summary>
        /// Can also be set directly, out of step with FaxEncryptKeyNumber; Equals compares only the
        /// key number, so two entries can be equal while this differs.
        /// </summary>
        [DataMember(Name = "faxEncryption")]
        [Range((int)FaxOnOff.On, (int)FaxOnOff.Off)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXENCRYPTION_LABEL")]
        public FaxOnOff FaxEncryption
        {
            get { return faxEncryption; }
            set { faxEncryption = value; }
        }
        [DataMember(Name = "faxEncryptionBox")]
        [Range((int)FaxOnOff.On, (int)FaxOnOff.Off)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXENCRYPTBOXENABLED_LABEL")]
        public FaxOnOff FaxEncryptBoxEnabled
        {
            get { return faxEncryptBoxEnabled; }
            set { faxEncryptBoxEnabled = value; }
        }

        /// <summary>
        /// Four characters at most, the length of the initial "0000".
        /// </summary>
        [DataMember(Name = "faxEncryptionBoxNumber")]
        [StringLength(4)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXENCRYPTBOXID_LABEL")]
        public string FaxEncryptBoxID
        {
            get { return faxEncryptBoxId; }
            set { faxEncryptBoxId = value; }
        }
        [DataMember(Name = "iFaxAddress")]
        [StringLength(256)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXADDR_LABEL")]
        public string InetFAXAddr
        {
            get { return inetFaxAddr; }
            set { inetFaxAddr = value; }
        }

        [DataMember(Name = "iFaxMode")]
        [Range((int)IFaxMode.Unknown, (int)IFaxMode.Full)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXMODE_LABEL")]
        public IFaxMode InetFAXMode
        {
            get { return inetFaxMode; }
            set { inetFaxMode = value; }
        }

        /// <summary>
        /// Stored as a plain int so the serialized value is a number; InetFAXResolutionEnum reads
        /// and writes the same field as flags.
        /// </summary>
        [DataMember(Name = "iFaxResolution")]
        [Range((int)IFaxResolution.Unknown, (int)(IFaxResolution.Res_200x100 | IFaxResolution.Res_200x200 | 
                                                  IFaxResolution.Res_200x400 | IFaxResolution.Res_400x400 |
                                                  IFaxResolution.Res_600x600))]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXRESOLUTION_LABEL")]
        public int InetFAXResolution
        {
            get { return inetFaxResolution; }
            set { inetFaxResolution = value; }
        }

        [DataMember(Name = "iFaxFileFormat")]
        [Range((int)IFaxFileFormat.Unknown, (int)IFaxFileFormat.TIFF_JBIG)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXFILETYPE_LABEL")]
        public IFaxFileFormat InetFAXFileType
        {
            get { return inetFaxFileType; }
            set { inetFaxFileType = value; }
        }
        
        [DataMember(Name="iFaxSendMode")]
        [Range((int)SENDINGMODETYPE.IFAX, (int)SENDINGMODETYPE.DIRECT_SMTP)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IFAXSENDMODETYPE_LABEL")]
        public SENDINGMODETYPE IFaxSendModeType
        {
            get { return iFaxSendModeType; }
            set { iFaxSendModeType = value; }
        }

        /// <summary>
        /// Serialized as "iFaxPaperSize"; InetFAXPaperSize and InetFAXPaperSizeEnum both read and
        /// write this same field, so the value is written only once.
        /// </summary>
        [DataMember(Name = "iFaxPaperSize")]
        [Range((int)IFaxPaperSize.Unknown, (int)(IFaxPaperSize.A4_LTR | IFaxPaperSize.B4 | 
                                                 IFaxPaperSize.A3_11x17))]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXDATASIZE_LABEL")]
        public int InetFAXDataSize
        {
            get { return inetFaxDataSize; }
            set { inetFaxDataSize = value; }
        }

        /// <summary>
        /// Plain alias of InetFAXDataSize, kept out of serialization so the value is not written
        /// twice.
        /// </summary>
        [IgnoreDataMember]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXPAPERSIZEENUM_LABEL")]
        public int InetFAXPaperSize
        {
            get { return InetFAXDataSize; }
            set { InetFAXDataSize = value; }
        }
        
        /// <summary>
        /// Casts without checking, so combinations come through as flags: 3 reads as Default and 6
        /// as Res_200x200 | Res_200x400.
        /// </summary>
        [IgnoreDataMember]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXRESOLUTIONENUM_LABEL")]
        public IFaxResolution InetFAXResolutionEnum
        {
            get { return (IFaxResolution)InetFAXResolution; }
            set { InetFAXResolution = (int)value; }
        }

        /// <summary>
        /// Same unchecked cast over InetFAXDataSize: 1 reads as A4_LTR, which is also Default, and
        /// 5 as A4_LTR | A3_11x17.
        /// </summary>
        [IgnoreDataMember]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXPAPERSIZEENUM_LABEL")]
        public IFaxPaperSize InetFAXPaperSizeEnum
        {
            get { return (IFaxPaperSize)InetFAXDataSize; }
            set { InetFAXDataSize = (int)value; }
        }

        /// <summary>
        /// Holds the Id captured by BackupId; it is not serialized, so it lives only in memory.
        /// </summary>
        [IgnoreDataMember]
        public int SubmittedId
        {
            get { return submittedId; }
            set { submittedId = value; }
        }
        
        #endregion properties

        #region constructors
        
        /// <summary>
        /// Every other field keeps its declared initial value; this only sets Id to -1 again.
        /// </summary>
        public PersonalAddressValue()
        {
            this.Id = DefaultNewId;
        }
        /// <summary>
        /// Only Id is taken from the argument; IdOld still starts at -1.
        /// </summary>
        public PersonalAddressValue(int id)
        {
            this.Id = id;
        }

        #endregion constructors

        #region equality members

        /// <summary>
        /// A null argument makes the ?. lookup yield null, so the first comparison is false and
        /// &amp;&amp; stops before any member of the argument is read. Left out of the comparison
        /// are IdOld, SendKeisyou, FaxEncryption, SubmittedId and the three password-changed flags.
        /// </summary>
        protected bool Equals(PersonalAddressValue personalAddressValueValue)
        {
            // The two-argument Equals calls go to object.Equals, so null strings on both sides
            // match and enums compare by value. The Internet fax fields are checked only when this
            // side is known: an empty InetFAXAddr, Unknown mode or file type, resolution -1, or
            // any data size at or below -1 matches whatever the other entry holds. For example, if
            // this has InetFAXMode Unknown and the other Full they match, but with the two swapped
            // they do not.
            if (Id == personalAddressValueValue?.Id &&
                Equals(this.DisplayName, personalAddressValueValue.DisplayName) &&
                Equals(this.DisplayNameKana, personalAddressValueValue.DisplayNameKana) &&
                Equals(this.MailAddress, personalAddressValueValue.MailAddress) &&
                Equals(this.SendCorpName, personalAddressValueValue.SendCorpName) &&
                Equals(this.SendPostName, personalAddressValueValue.SendPostName) &&
                Equals(this.SendAddrName, personalAddressValueValue.SendAddrName) &&
                Equals(this.SmbHostName, personalAddressValueValue.SmbHostName) &&
                Equals(this.SmbPath, personalAddressValueValue.SmbPath) &&
                Equals(this.SmbLoginName, personalAddressValueValue.SmbLoginName) &&
                Equals(this.SmbLoginPasswd, personalAddressValueValue.SmbLoginPasswd) &&
                this.SmbPort == personalAddressValueValue.SmbPort &&
                Equals(this.FtpPath, personalAddressValueValue.FtpPath) &&
                Equals(this.FtpHostName, personalAddressValueValue.FtpHostName) &&
                Equals(this.FtpLoginName, personalAddressValueValue.FtpLoginName) &&
                Equals(this.FtpLoginPasswd, personalAddressValueValue.FtpLoginPasswd) &&
                this.FtpPort == personalAddressValueValue.FtpPort &&
                Equals(this.FaxNumber, personalAddressValueValue.FaxNumber) &&
                Equals(this.FaxSubaddress, personalAddressValueValue.FaxSubaddress) &&
                Equals(this.FaxPassword, personalAddressValueValue.FaxPassword) &&
                Equals(this.FaxCommSpeed, personalAddressValueValue.FaxCommSpeed) &&
                Equals(this.FaxECM, personalAddressValueValue.FaxECM) &&
                this.FaxEncryptKeyNumber == personalAddressValueValue.FaxEncryptKeyNumber &&
                Equals(this.FaxEncryptBoxEnabled, personalAddressValueValue.FaxEncryptBoxEnabled) &&
                Equals(this.FaxEncryptBoxID, personalAddressValueValue.FaxEncryptBoxID) &&
                (string.Empty.Equals(this.InetFAXAddr) || Equals(this.InetFAXAddr, personalAddressValueValue.InetFAXAddr)) &&
                (this.InetFAXMode == IFaxMode.Unknown || this.InetFAXMode == personalAddressValueValue.InetFAXMode) &&
                (this.InetFAXResolution == (int)IFaxResolution.Unknown || this.InetFAXResolution == personalAddressValueValue.InetFAXResolution) &&
                (this.InetFAXFileType == IFaxFileFormat.Unknown || this.InetFAXFileType == personalAddressValueValue.InetFAXFileType) &&
                (this.InetFAXDataSize <= (int)IFaxPaperSize.Unknown || this.InetFAXDataSize == personalAddressValueValue.InetFAXDataSize) &&
                Equals(this.IFaxSendModeType, personalAddressValueValue.IFaxSendModeType))
                return true;

            return false;
        }

        /// <summary>
        /// Same reference returns true at once; an object of another type becomes null through the
        /// as cast and so compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            return Equals(obj as PersonalAddressValue);
        }

        /// <summary>
        /// Every instance gets the same hash, which keeps hashing in line with Equals, whose
        /// wildcard fields would let two equal entries differ in those fields; hash-based
        /// collections then sort everything by Equals alone.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Typed wrapper over Clone, so callers get a PersonalAddressValue without casting
        /// themselves.
        /// </summary>
        public PersonalAddressValue GetTypedClone()
        {
            return (PersonalAddressValue)this.Clone();
        }

        /// <summary>
        /// MemberwiseClone copies every instance field; since all of them are value types or
        /// immutable strings, changing the copy's properties leaves the original untouched. The
        /// static Type is shared, not copied.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Returns Contact as a constant and does not read the settable static Type.
        /// </summary>
        public static AddressBookIndividualEntryType GetDefaultType()
        {
            return AddressBookIndividualEntryType.Contact;
        }

        /// <summary>
        /// Copies the current Id into SubmittedId, which is not serialized.
        /// </summary>
        public void BackupId() => SubmittedId = Id;

        #endregion equality members
    }
}
