/*
 * Holds one address book contact as a serializable record covering mail, SMB, FTP, fax and
 * internet fax destinations. Its data-contract names fix the wire shape, and its data-annotation
 * attributes give the limits a validator checks. Id and IdOld start at -1 to mark an entry that
 * has no assigned number yet; BackupId copies Id into the non-serialized SubmittedId so a caller
 * can map a submitted number to a reassigned one. Some settings are stored once and reached two
 * ways: setting FaxEncryptKeyNumber also sets FaxEncryption, and the internet fax paper size and
 * resolution are ints with enum-typed, non-serialized views over the same storage. Equality
 * compares most fields by value but lets this instance's unknown or empty internet fax settings
 * match anything, and the hash code is a constant that stays consistent with that.
 */
using System;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;
using OBROVIK.Utility.DomainModel.Attributes;
using OBROVIK.Utility.DomainModel.Validation;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Validator = System.ComponentModel.DataAnnotations.Validator;

namespace VELRITIX.Utility.DomainModel.AddressBook;

/// <summary>
/// The contract name "contact" and each DataMember name fix the serialized element names, so
/// renaming a property leaves the wire format unchanged but editing a Name string does not.
/// </summary>
[DataContract(Name = "contact")]
public class PersonalAddressValue : IAddressBookItem
{
    /// <summary>
    /// Returned by GetDefaultType; unlike the static, settable Type property shared by every
    /// instance, this cannot be reassigned and stays Contact whatever Type holds.
    /// </summary>
    private const AddressBookEntryType Type_E = AddressBookEntryType.Contact;

    #region preset values

    /// <summary>
    /// Marks an entry not yet given a number; both Id and IdOld start at this value.
    /// </summary>
    public const int DefaultNewId = -1;
    public const int SmbDefaultPort = 445, FtpDefaultPort = 21;

    #endregion

    private int _encryptionKeyNumber;
    private bool _smbPasswordChanged;
    private bool _ftpPasswordChanged;
    private bool _faxPasswordChanged;
    private FaxStartSpeed _startSpeed;
    private SENDINGMODETYPE _sendingMode;

    #region Constructors

    /// <summary>
    /// Both constructors write Id after the property initializer has run, so the explicit value
    /// wins; the parameterless one leaves it at -1.
    /// </summary>
    public PersonalAddressValue() => Id = DefaultNewId;

    public PersonalAddressValue(int id) => Id = id;

    #endregion

    #region static properties (overrides) Type

    /// <summary>
    /// Type of address book item ( contact / group ). 
    /// </summary>
    [IgnoreDataMember]
    [LocalizationKey("LBL_GRID_ADDRESS_BOOK-TYPE_HEADING")]
    public static AddressBookEntryType Type { get; set; }

    #endregion

    #region instance properties
    [DataMember(Name = "number")]
    [Required]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ID_LABEL")]
    public int Id { get; set; }
        = DefaultNewId;

    /// <summary>
    /// Serialized alongside Id but not compared in Equals, so two entries differing only in their
    /// previous number are equal.
    /// </summary>
    [DataMember(Name = "oldNumber")]
    public int IdOld { get; set; } = DefaultNewId;

    [DataMember(Name = "displayName")]
    [Required]
    [StringLength(64)]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAME_LABEL")]
    public string DisplayName { get; set; } = string.Empty;

    /// <summary>
    /// Not part of the equality comparison.
    /// </summary>
    [DataMember(Name = "sendKeisyou")]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_SENDKEISYOU_LABEL")]
    public int SendKeisyou { get; set; }

    [DataMember(Name = "displayNameKana")]
    [StringLength(64)]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAMEKANA_LABEL")]
    public string DisplayNameKana { get; set; } = string.Empty;

    [DataMember(Name = "mail")]
    [StringLength(256)]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_MAILADDRESS_LABEL")]
    [EmailValidation]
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

    [DataMember(Name = "smbPassword")]
    [StringLength(128)]
    [LocalizationKey("str_lbl_smb_password")]
    public string SmbLoginPasswd { get; set; } = string.Empty;

    /// <summary>
    /// The three password-changed flags are serialized but left out of Equals, so toggling one does
    /// not make an entry unequal to an otherwise identical copy.
    /// </summary>
    [DataMember(Name = "smbPasswordChanged")]
    public bool SmbPasswordChanged
    {
        get => _smbPasswordChanged;
        set => _smbPasswordChanged = value;
    }

    /// <summary>
    /// Range admits 1 through 65535, while FtpPort further down also admits 0.
    /// </summary>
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

    [DataMember(Name = "ftpPasswordChanged")]
    public bool FtpLoginPasswdChanged
    {
        get => _ftpPasswordChanged;
        set => _ftpPasswordChanged = value;
    }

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
    public bool FaxPasswordChanged
    {
        get => _faxPasswordChanged;
        set => _faxPasswordChanged = value;
    }

    /// <summary>
    /// Range 0 to 2 matches the three distinct FaxStartSpeed values, BPS_33600 (0), BPS_14400 (1)
    /// and BPS_9600 (2); the Speed aliases reuse those numbers.
    /// </summary>
    [DataMember(Name = "faxSpeed")]
    [Range( 0, 2 )]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXCOMMSPEED_LABEL")]
    public FaxStartSpeed FaxCommSpeed
    {
        get => _startSpeed;
        set => _startSpeed = value;
    }

    /// <summary>
    /// Range 3 to 4 covers exactly FaxOnOff.On (3) and Off (4); FaxEncryption and
    /// FaxEncryptBoxEnabled use the same bounds.
    /// </summary>
    [DataMember(Name = "faxEcm")]
    [Range(3, 4)]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXECM_LABEL")]
    public FaxOnOff FaxECM { get; set; } = FaxOnOff.On;

    [DataMember(Name = "faxEncryptionKeyNumber")]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXENCRYPTKEYNUMBER_LABEL")]
    public int FaxEncryptKeyNumber
    {
        get => _encryptionKeyNumber;
        set
        {
            _encryptionKeyNumber = value;
            // Positive numbers turn encryption on: setting 5 stores 5 and sets On, while 0 or -2
            // sets Off. FaxEncryption can still be written on its own afterwards, and whichever of
            // the two was set last decides its value.
            FaxEncryption = value > 0 ? FaxOnOff.On : FaxOnOff.Off;
        }
    }

    /// <summary>
    /// Equals checks the stored key number instead of this flag.
    /// </summary>
    [DataMember(Name = "faxEncryption")]
    [Range(3, 4)]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXENCRYPTION_LABEL")]
    public FaxOnOff FaxEncryption { get; set; } = FaxOnOff.Off;

    [DataMember(Name = "faxEncryptionBox")]
    [Range(3, 4)]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_FAXENCRYPTBOXENABLED_LABEL")]
    public FaxOnOff FaxEncryptBoxEnabled { get; set; } = FaxOnOff.Off;

    /// <summary>
    /// At most four characters; a new entry starts with "0000".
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
    /// Range -1 to 2 spans Unknown, Simple (1) and Full (2).
    /// </summary>
    [DataMember(Name = "iFaxMode")]
    [Range(-1, 2)]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXMODE_LABEL")]
    public IFaxMode InetFAXMode { get; set; } = IFaxMode.Simple;

    /// <summary>
    /// Kept as an int rather than IFaxResolution: -1 is Unknown and 31 is all five resolution flags
    /// combined (1|2|4|8|16). It starts at IFaxResolution.Default, 1|2 = 3.
    /// </summary>
    [DataMember(Name = "iFaxResolution")]
    [Range(-1, 31)]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXRESOLUTION_LABEL")]
    public int InetFAXResolution { get; set; } = (int) IFaxResolution.Default;

    /// <summary>
    /// Range -1 to 4 covers Unknown through TIFF_JBIG (4); TIFF_S at 9 lies outside it. The default
    /// TIFF_MH is 3.
    /// </summary>
    [DataMember(Name = "iFaxFileFormat")]
    [Range(-1, 4)]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXFILETYPE_LABEL")]
    public IFaxFileFormat InetFAXFileType { get; set; } = IFaxFileFormat.TIFF_MH;

    /// <summary>
    /// Range 0 to 1 covers IFAX (0) and DIRECT_SMTP (1).
    /// </summary>
    [DataMember(Name = "iFaxSendMode")]
    [Range(0, 1)]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IFAXSENDMODETYPE_LABEL")]
    public SENDINGMODETYPE IFaxSendModeType { 
        get => _sendingMode;
        set => _sendingMode = value;
    }

    /// <summary>
    /// Range -1 to 7 allows Unknown or any combination of A4_LTR, B4 and A3_11x17 (1|2|4 = 7); a
    /// new entry starts at A4_LTR (1).
    /// </summary>
    [DataMember(Name = "iFaxPaperSize")]
    [Range(-1, 7)]
    [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_INETFAXDATASIZE_LABEL")]
    public int InetFAXDataSize { get; set; } = (int) IFaxPaperSize.A4_LTR;

    /// <summary>
    /// Second name for InetFAXDataSize with no storage of its own; it is ignored by serialization,
    /// so the value is written once, as iFaxPaperSize.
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
        // Casts both ways without checking, so any int, including combined flags such as 3, passes
        // through the enum view unchanged.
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
    /// Not serialized, and 0 until BackupId runs.
    /// </summary>
    [IgnoreDataMember]
    public int SubmittedId { get; set; }
    #endregion

    #region IEquatable members

    /// <summary>
    /// Returns false for null: other?.Id yields null, Id == null is false, and &amp;&amp; stops
    /// before any other field is read. The two-argument Equals calls resolve to the static
    /// object.Equals, which compares strings and boxed enums by value. Only this instance's
    /// internet fax value acts as a wildcard: if this.InetFAXAddr is empty and the other's is
    /// "a@b", that term passes, but with the sides swapped it fails, so the result can depend on
    /// which side calls. A data size of -1 or below likewise matches any size.
    /// </summary>
    protected bool Equals(PersonalAddressValue personalAddressValueValue)
    {
        // the main condition - match IDs ;
        return Id == personalAddressValueValue?.Id
               && Equals(DisplayName, personalAddressValueValue.DisplayName)
               && Equals(DisplayNameKana, personalAddressValueValue.DisplayNameKana)
               && Equals(MailAddress, personalAddressValueValue.MailAddress)
               && Equals(SendCorpName, personalAddressValueValue.SendCorpName)
               && Equals(SendPostName, personalAddressValueValue.SendPostName)
               && Equals(SendAddrName, personalAddressValueValue.SendAddrName)
               && Equals(SmbHostName, personalAddressValueValue.SmbHostName)
               && Equals(SmbPath, personalAddressValueValue.SmbPath)
               && Equals(SmbLoginName, personalAddressValueValue.SmbLoginName)
               && Equals(SmbLoginPasswd, personalAddressValueValue.SmbLoginPasswd)
               && SmbPort == personalAddressValueValue.SmbPort
               && Equals(FtpPath, personalAddressValueValue.FtpPath)
               && Equals(FtpHostName, personalAddressValueValue.FtpHostName)
               && Equals(FtpLoginName, personalAddressValueValue.FtpLoginName)
               && Equals(FtpLoginPasswd, personalAddressValueValue.FtpLoginPasswd)
               && FtpPort == personalAddressValueValue.FtpPort
               && Equals(FaxNumber, personalAddressValueValue.FaxNumber)
               && Equals(FaxSubaddress, personalAddressValueValue.FaxSubaddress)
               && Equals(FaxPassword, personalAddressValueValue.FaxPassword)
               && Equals(FaxCommSpeed, personalAddressValueValue.FaxCommSpeed)
               && Equals(FaxECM, personalAddressValueValue.FaxECM)
               && _encryptionKeyNumber == personalAddressValueValue._encryptionKeyNumber
               && Equals(FaxEncryptBoxEnabled, personalAddressValueValue.FaxEncryptBoxEnabled)
               && Equals(FaxEncryptBoxID, personalAddressValueValue.FaxEncryptBoxID)
               && (string.Empty.Equals(InetFAXAddr) || Equals(InetFAXAddr, personalAddressValueValue.InetFAXAddr))
               && (InetFAXMode == IFaxMode.Unknown || InetFAXMode == personalAddressValueValue.InetFAXMode)
               && (InetFAXResolution == (int)IFaxResolution.Unknown || InetFAXResolution == personalAddressValueValue.InetFAXResolution)
               && (InetFAXFileType == IFaxFileFormat.Unknown || InetFAXFileType == personalAddressValueValue.InetFAXFileType)
               && (InetFAXDataSize <= (int)IFaxPaperSize.Unknown || InetFAXDataSize == personalAddressValueValue.InetFAXDataSize)
               && Equals(IFaxSendModeType, personalAddressValueValue.IFaxSendModeType);
    }

    #endregion

    #region instance methods (overrides)

    /// <summary>
    /// The same reference short-circuits to true; an object of another type becomes null through as
    /// and then fails the typed overload's null check.
    /// </summary>
    public override bool Equals(object? obj) => ReferenceEquals(this, obj)
                                                || Equals(obj as PersonalAddressValue);

    #endregion

    #region public methods

    /// <summary>
    /// A constant hash stays consistent with Equals, including its one-sided wildcard terms, but it
    /// puts every instance in the same bucket when used as a hash set member or dictionary key.
    /// </summary>
    public override int GetHashCode() => 0;

    #endregion

    #region implarr methods

    public PersonalAddressValue GetTypedClone() => (PersonalAddressValue)Clone();

    /// <summary>
    /// MemberwiseClone copies fields shallowly; every field here is a value type or an immutable
    /// string, so the clone shares no mutable state with the source.
    /// </summary>
    public object Clone() => MemberwiseClone();

    #endregion

    #region static methods

    public static AddressBookEntryType GetDefaultType() => Type_E;

    #endregion

    #region public methods

    /// <summary>
    /// Copy Id field to SubmittedId field
    /// </summary>
    /// <remarks>
    /// Preserves the original value of Id field
    /// so it can be used to generate a map between
    /// the contact's original number and the newly assigned one
    /// </remarks>
    public void BackupId() => SubmittedId = Id;

    #endregion
    #region nested enumerations

    /// <summary>
    /// On and Off are 3 and 4, matching the Range(3, 4) checks. ON and OFF carry the same values,
    /// so Enum.ToString on 3 may return either name.
    /// </summary>
    public enum FaxOnOff
    {
        [LocalizationKey( "LBL_ON-OFF-SWITCH-COMPONENT_ON" )] On = 0x3,
        [LocalizationKey( "LBL_ON-OFF-SWITCH-COMPONENT_OFF" )] Off = 0x4,
        // Members the callers use.
        OFF = Off,
        ON = On
    }

    /// <summary>
    /// Members without explicit values count on from 0, giving 33600 = 0, 14400 = 1 and 9600 = 2.
    /// </summary>
    public enum FaxStartSpeed
    {
        BPS_33600 = 0x0,
        BPS_14400,
        BPS_9600,
        // Members the callers use.
        Speed14400 = BPS_14400,
        Speed33600 = BPS_33600,
        Speed9600 = BPS_9600
    }

    /// <summary>
    /// TIFF_MMR through TIFF_JBIG run 1 to 4 in sequence; the short aliases map onto them, and
    /// TIFF_S stands apart at 9.
    /// </summary>
    public enum IFaxFileFormat
    {
        Unknown = -1,
        TIFF_MMR = 0x1,
        TIFF_MR,
        TIFF_MH,
        TIFF_JBIG,
        // Members the callers use.
        Jbig = TIFF_JBIG,
        Mh = TIFF_MH,
        Mmr = TIFF_MMR,
        Mr = TIFF_MR,
        TIFF_S = 9
    }

    /// <summary>
    /// Full follows Simple at 2; UNKNOWN repeats -1.
    /// </summary>
    public enum IFaxMode
    {
        Unknown = -1,
        [LocalizationKey( "LBL_WIZARD_MULTISET-STEP_OVERLAY_IFAX_MODE_SIMPLE_LABEL" )]
        Simple = 0x1,
        [LocalizationKey( "LBL_WIZARD_MULTISET-STEP_OVERLAY_IFAX_MODE_FULL_LABEL" )]
        Full,
        // Members the callers use.
        UNKNOWN = Unknown
    }


    /// <summary>
    /// In a Flags enum, Unknown = -1 sets every bit, so HasFlag on Unknown succeeds for any flag;
    /// Equals therefore tests it with &lt;= instead. A3 through Letter use bits 8 to 256, apart
    /// from the 1, 2 and 4 combinations.
    /// </summary>
    [Flags]
    public enum IFaxPaperSize
    {
        Unknown = -1,
        Empty = 0x0,
        A4_LTR = 0x1,
        B4 = 0x2,
        A3_11x17 = 0x4,

        [LocalizationKey("LBL_WIZARD_DEV-SETTINGS-STEP_GROUPS_DEFAULT")]
        Default = A4_LTR,
        // Members the callers use.
        A3 = 8,
        A4 = 16,
        Folio = 32,
        Ledger = 64,
        Legal = 128,
        Letter = 256
    }

    /// <summary>
    /// Default combines 200x100 and 200x200 into 3, a value with no single member of its own;
    /// Unknown at -1 sets every bit.
    /// </summary>
    [Flags]
    public enum IFaxResolution
    {
        Unknown = -1,
        Res_Empty = 0x0,
        Res_200x100 = 0x1,
        Res_200x200 = 0x2,
        Res_200x400 = 0x4,
        Res_400x400 = 0x8,
        Res_600x600 = 0x10,
        [LocalizationKey("LBL_WIZARD_DEV-SETTINGS-STEP_GROUPS_DEFAULT")]
        Default = Res_200x100 | Res_200x200,
        // Members the callers use.
        Res200x100 = Res_200x100,
        Res200x200 = Res_200x200,
        Res200x400 = Res_200x400,
        Res400x400 = Res_400x400,
        Res600x600 = Res_600x600
    }

    /// <summary>
    /// Direct and ViaServer are aliases for DIRECT_SMTP (1) and IFAX (0).
    /// </summary>
    public enum SENDINGMODETYPE
    {
        IFAX = 0,
        DIRECT_SMTP = 1,
        // Members the callers use.
        Direct = DIRECT_SMTP,
        ViaServer = IFAX
    }

    #endregion
}
