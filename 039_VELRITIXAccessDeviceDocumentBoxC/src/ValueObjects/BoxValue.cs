using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using OBROVIK.Utility.DomainModel.Attributes;
using System;

namespace VELRITIX.AccessDevice.DocumentBoxController.ValueObjects
{
  using DocumentBoxInformation = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
  /// <summary>
  /// Converts between box kinds and the box-type text.
  /// </summary>
  public static class DocumentBoxConverter
  {
    /// <summary>
    ///   Convert enumeration value to string
    /// </summary>
    /// <param name = "document"></param>
    /// <returns></returns>
    public static string BoxTypeToString(BoxValue document)
    {
      string type;

      switch (document.BoxType)
      {
        case BoxKind.user_box:
          type = "user_box";
          break;
        case BoxKind.fax_box:
          // A fax box with a non-empty sub-address is written as "subaddress_box", so the text
          // depends on SubAddress as well as the kind.
          type = string.IsNullOrEmpty(document.SubAddress) ? "fax_box" : "subaddress_box";
          break;
        case BoxKind.fax_polling_box:
          type = "fax_polling_box";
          break;
        case BoxKind.stamp_box:
          type = "stamp_box";
          break;
        default:
          // Kinds other than the four listed throw, with no message.
          throw new ArgumentException();
      }

      return type;
    }

    /// <summary>
    ///   Convert string to enumeration value
    /// </summary>
    /// <param name = "documentBoxType"> document box type enumeration value</param>
    /// <returns></returns>
    public static BoxKind StringToBoxType(string documentBoxType)
    {
      // Any text that is not recognised, including null, maps to user_box and does not throw.
      var type = BoxKind.user_box;

      if (string.CompareOrdinal(documentBoxType, "user_box") == 0)
      {
        type = BoxKind.user_box;
      }
      else if ((string.CompareOrdinal(documentBoxType, "fax_box") == 0) || (string.CompareOrdinal(documentBoxType, "subaddress_box") == 0))
      {
        type = BoxKind.fax_box;
      }
      else if (string.CompareOrdinal(documentBoxType, "fax_polling_box") == 0)
      {
        type = BoxKind.fax_polling_box;
      }
      else if (string.CompareOrdinal(documentBoxType, "stamp_box") == 0)
      {
        type = BoxKind.stamp_box;
      }

      return type;
    }
  }

    /// <summary>
    /// Box Class consists of all the properties of box creation
    /// </summary>
    public class BoxValue
    {
        #region Private Variables

        private int _boxNumber;
        private string _boxName;
        private BoxKind _boxType;
        private string _boxOwner;
        private DocumentBoxInformation.OWNER_TYPE _boxOwnerType;
        private BoxSecurity _boxSecurity;
        private string _boxPassword;
        /// <summary>
        /// The password flag defaults to false when a constructor does not set it.
        /// </summary>
        private PasswordRequired _boxPasswordRequired = PasswordRequired.@false;
        private int _boxUsage;
        private int _boxCapacity;
        private int _boxFileDeletion;
        private DocumentBoxInformation.ON_OFF_TYPE _overWrite;
        private string _subAddress;
        private DocumentBoxInformation.ON_OFF_TYPE _boxDeleteAfterPrint;
        private bool _boxDeleteAfterPrintSpecified;
        private string _domain;
        private FaxSendBoxDocDeleteFlg _boxSendDocDelete;
        private DocumentBoxInformation.ON_OFF_TYPE _boxDeleteAfterSend;
        private string _stampBoxDocumentResolution;
        private string _stampBoxDocumentColor;
        private string _stampBoxStoringSize;
        private string _stampBoxDocumentType;
        private string _StampBoxUploadDate;
        private string _oldDocumentName;
        #endregion "Private Variables"

        #region "Constructor"

        public BoxValue()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BoxValue" /> class.
        /// This overloaded constructor is called when there is an update of profile is required
        /// This constructor assigns the values as per the input parameters defined
        /// </summary>
        /// <param name="boxNumber">Box Number</param>
        /// <param name="boxName">Box Name</param>
        /// <param name="boxType">Box Type</param>
        /// <param name="boxOwner">Box Owner</param>
        /// <param name="boxOwnerType">Box Owner Type</param>
        /// <param name="boxPermission">Box Permission</param>
        /// <param name="boxPassword">Box Password</param>
        /// <param name="boxPasswordRequired">Box Password Required</param>
        /// <param name="boxUsage">Box Usage</param>
        /// <param name="boxCapacity">Box Capacity</param>
        /// <param name="boxFileDeletion">Box File Deletion</param>
        /// <param name="boxDeleteAfterSend">Box Delete After Send</param>
        /// <param name="overWrite">OverWrite Flag</param>
        /// <param name="subAddress">Sub Address</param>
        /// <param name="boxDeleteAfterPrint">Box Delete After Print</param>
        /// <param name="boxDeleteAfterPrintSpecified">Box Delete Aefter Print Specified</param>
        /// <param name="domain">domain value</param>
        public BoxValue(int boxNumber, string boxName, BoxKind boxType, string boxOwner,
            DocumentBoxInformation.OWNER_TYPE boxOwnerType, BoxSecurity boxPermission,string boxPassword,
            PasswordRequired boxPasswordRequired, int boxUsage, int boxCapacity, int boxFileDeletion,
            DocumentBoxInformation.ON_OFF_TYPE boxDeleteAfterSend, 
            DocumentBoxInformation.ON_OFF_TYPE overWrite, string subAddress,
            DocumentBoxInformation.ON_OFF_TYPE boxDeleteAfterPrint, bool boxDeleteAfterPrintSpecified, string domain)
        {
            BoxNumber = boxNumber;
            BoxName = boxName;
            BoxType = boxType;
            BoxOwner = boxOwner;
            BoxOwnerType = boxOwnerType;
            BoxPermission = boxPermission;
            BoxPassword = boxPassword;
            BoxPasswordRequired = boxPasswordRequired;
            BoxUsage = boxUsage;
            BoxCapacity = boxCapacity;
            BoxFileDeletion = boxFileDeletion;
            BoxDeleteAfterSend = boxDeleteAfterSend;
            OverWrite = overWrite;
            SubAddress = subAddress;
            BoxDeleteAfterPrint = boxDeleteAfterPrint;
            BoxDeleteAfterPrintSpecified = boxDeleteAfterPrintSpecified;
            NWDomain = domain;
        }
    /// <summary>
    /// Fills only the number, name, kind, owner, permission and password flag. All other fields
    /// keep their defaults.
    /// </summary>
    public BoxValue(BOX_LIST_INFO box)
    {
      // The box number arrives as text, and int.Parse throws if it is not numeric.
      BoxNumber = int.Parse(box.BoxBaseInfo.BoxNumber);
      BoxName = box.BoxDetails.BoxName;
      BoxType = box.BoxBaseInfo.BoxKind;
      BoxOwner = box.BoxDetails.BoxOwnerID;
      BoxPermission = box.BoxDetails.SecurityOption;
      BoxPasswordRequired = box.BoxDetails.PasswordRequired;
    }
        /// <summary>
        ///     Initializes a new instance of the <see cref="BoxValue" /> class.
        ///     This overloaded constructor is called when there is an displaying of profile  details required
        /// </summary>
        /// <param name="box">Box Information</param>
        public BoxValue(BOX_INFO box)
        {
            BoxType = box.BoxBaseInfo.BoxKind;

            if ((BoxType == BoxKind.user_box || BoxType == BoxKind.fax_box))
            {
                // For user and fax boxes the Item is cast to the details type. A different runtime
                // type throws an InvalidCastException.
                var boxDetails = (ALL_TYPE_BOX_INFOBoxDetails) box.Item;

                BoxNumber = int.Parse(box.BoxBaseInfo.BoxNumber);
                BoxName = boxDetails.BoxName;
                BoxOwner = boxDetails.BoxOwnerID;
                BoxPermission = boxDetails.SecurityOption;
                BoxUsage = boxDetails.BoxUsage;
                BoxCapacity = boxDetails.DiskQuota;
                BoxFileDeletion = boxDetails.AutoDelete;
            }
            else if (BoxType == BoxKind.fax_polling_box)
            {
                // A polling box gets the fixed number 1, and only its send-delete flag is read.
                BoxNumber = 1;
                BoxSendDocDelete = ((ALL_TYPE_BOX_INFOBoxDetails) box.Item).SendAutoDeleteField;
            }
        }

        #endregion "Constructor"

        #region "Convert from Device Controller"

        /// <summary>
        /// Converting the values from Device Controller BOX_REFERENCE_ENTRY to BoxValue
        /// </summary>
    public BoxValue(DocumentBoxInformation.BOX_REFERENCE_ENTRY box)
    {
      // Any device type other than user, fax or stamp becomes fax_polling_box.
      switch (box.common.type)
      {
        case DocumentBoxInformation.BOX_TYPE.user_box:
          BoxType = BoxKind.user_box;
          break;
        case DocumentBoxInformation.BOX_TYPE.fax_box:
          BoxType = BoxKind.fax_box;
          break;
        case DocumentBoxInformation.BOX_TYPE.stamp_box:
          BoxType = BoxKind.stamp_box;
          break;
        default:
          BoxType = BoxKind.fax_polling_box;
          break;
      }

      // Only user, fax and stamp boxes get their details copied. A polling box keeps only its
      // kind.
      if ((BoxType == BoxKind.user_box || BoxType == BoxKind.fax_box || BoxType == BoxKind.stamp_box))
      {
        BoxNumber = box.common.number;
        BoxName = box.common.name;
        BoxOwner = box.common.owner;
        // The owner type is copied only when the device marks it as specified. Otherwise the enum
        // default stays.
        if (box.common.owner_typeSpecified)
        {
          BoxOwnerType = box.common.owner_type;
        }
        // Permission values other than private or public leave BoxPermission unchanged.
        switch (box.common.permission_setting)
        {
          case DocumentBoxInformation.BOX_PERMISSION_SETTING_TYPE.@private:
            BoxPermission = BoxSecurity.@private;
            break;
          case DocumentBoxInformation.BOX_PERMISSION_SETTING_TYPE.@public:
            BoxPermission = BoxSecurity.@public;
            break;
        }
        switch (box.access_permission)
        {
          case DocumentBoxInformation.ACCESS_PERMISSION_TYPE.off:
            BoxPasswordRequired = PasswordRequired.@false;
            break;
          case DocumentBoxInformation.ACCESS_PERMISSION_TYPE.on:
            BoxPasswordRequired = PasswordRequired.@true;
            break;
        }
      }
    }

        /// <summary>
        /// Converting the values from Device Controller BOX_INFORMATION_ENTRY to BoxValue
        /// </summary>
    public BoxValue(DocumentBoxInformation.BOX_INFORMATION_ENTRY box)
    {
      switch (box.common.type)
      {
        case DocumentBoxInformation.BOX_TYPE.user_box:
          BoxType = BoxKind.user_box;
          break;
        case DocumentBoxInformation.BOX_TYPE.fax_box:
          BoxType = BoxKind.fax_box;
          break;
        case DocumentBoxInformation.BOX_TYPE.stamp_box:
          BoxType = BoxKind.stamp_box;
          break;
        default:
          BoxType = BoxKind.fax_polling_box;
          break;
      }

      if ((BoxType == BoxKind.user_box || BoxType == BoxKind.fax_box || BoxType == BoxKind.stamp_box))
      {
        BoxNumber = box.common.number;
        BoxName = box.common.name;
        // A null owner becomes an empty string and the owner type is left at its default. Callers
        // can rely on BoxOwner not being null for these kinds.
        if (box.common.owner == null)
        {
          BoxOwner = "";

        }
        else
        {
          BoxOwner = box.common.owner;
          BoxOwnerType = box.common.owner_type;
        }
        if (box.common.owner_domain == null)
        {
          // A null domain becomes an empty string, as with the owner.
          NWDomain = "";
        }
        else
        {
          NWDomain = box.common.owner_domain;
        }
        var boxSecurity = box.common.permission_setting;
        switch (boxSecurity)
        {
          case DocumentBoxInformation.BOX_PERMISSION_SETTING_TYPE.@private:
            BoxPermission = BoxSecurity.@private;
            break;
          case DocumentBoxInformation.BOX_PERMISSION_SETTING_TYPE.@public:
            BoxPermission = BoxSecurity.@public;
            break;
        }
        BoxCapacity = box.quota_size;

        // BoxFileDeletion holds the number of storage days, with 0 meaning auto delete is off. For
        // example, on with a storage period of 7 gives 7.
        switch (box.auto_document_delete)
                {
          case VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation.ON_OFF_TYPE.off:
                        BoxFileDeletion = 0;
                        break;
          case VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation.ON_OFF_TYPE.on:
                        BoxFileDeletion = box.storage_period;
                        break;
                }
                BoxUsage = box.used_size;
                SubAddress = box.sub_address;
                // The delete-after-print value is copied only when the device marks it as
                // specified, so the flag stays false otherwise.
                if (box.delete_after_printedSpecified)
                {
                    BoxDeleteAfterPrint = box.delete_after_printed;
                    BoxDeleteAfterPrintSpecified = box.delete_after_printedSpecified;
                }
        BoxPassword = box.password;
            }
            // The overwrite value is copied for every kind, polling boxes included.
            OverWrite = box.over_write;
        }
        #endregion "Convert from Device Controller"

        #region "Public Properties"

        /// <summary>
        ///     Getter and Setter for the Box Number
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_BoxNumber")]
        public int BoxNumber
        {
            get { return _boxNumber; }
            set { _boxNumber = value; }
        }

        /// <summary>
        ///     Getter and Setter for the Box Name
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_BoxName")]
        public string BoxName
        {
            get { return _boxName; }
            set { _boxName = value; }
        }

        /// <summary>
        ///     Getter and Setter for the Box Type
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_BoxType")]
        public BoxKind BoxType
        {
            get { return _boxType; }
            set { _boxType = value; }
        }

        /// <summary>
        ///     Getter and Setter for the Box Owner
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_BoxOwner")]
        public string BoxOwner
        {
            get { return _boxOwner; }
            set { _boxOwner = value; }
        }

        /// <summary>
        ///     Getter and Setter for the Box Owner Type
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_BoxOwnerType")]
        public DocumentBoxInformation.OWNER_TYPE BoxOwnerType
        {
            get { return _boxOwnerType; }
            set { _boxOwnerType = value; }
        }

        /// <summary>
        ///     Getter and Setter for the Box Permission
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_BoxPermission")]
        public BoxSecurity BoxPermission
        {
            get { return _boxSecurity; }
            set { _boxSecurity = value; }
        }

        /// <summary>
        ///     Getter and Setter for the Box Password
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_BoxPassword")]
        public string BoxPassword
        {
            get { return _boxPassword; }
            set { _boxPassword = value; }
        }

        /// <summary>
        ///     Getter and Setter for the Box Password Required
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_BoxPasswordRequired")]
        public PasswordRequired BoxPasswordRequired
        {
            get { return _boxPasswordRequired; }
            set { _boxPasswordRequired = value; }
        }

        /// <summary>
        ///     Getter and Setter for the Box Usage
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_BoxUsage")]
        public int BoxUsage
        {
            get { return _boxUsage; }
            set { _boxUsage = value; }
        }

        /// <summary>
        ///     Getter and Setter for the Box Capacity
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_BoxCapacity")]
        public int BoxCapacity
        {
            get { return _boxCapacity; }
            set { _boxCapacity = value; }
        }

        /// <summary>
        ///     Getter and Setter for the Box File Deletion
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_BoxFileDeletion")]
        public int BoxFileDeletion
        {
            get { return _boxFileDeletion; }
            set { _boxFileDeletion = value; }
        }

        /// <summary>
        ///     Getter and Setter for the Box Owerwrite option
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_OverWrite")]
        public DocumentBoxInformation.ON_OFF_TYPE OverWrite
        {
            get { return _overWrite; }
            set { _overWrite = value; }
        }

        /// <summary>
        ///     Getter and Setter for the SubAddress
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_SubAddress")]
        public string SubAddress
        {
            get { return _subAddress; }
            set { _subAddress = value; }
        }

        /// <summary>
        ///     Getter and Setter for the BoxDeleteAfterPrint
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_BoxDeleteAfterPrint")]
        public DocumentBoxInformation.ON_OFF_TYPE BoxDeleteAfterPrint
        {
            get { return _boxDeleteAfterPrint; }
            set { _boxDeleteAfterPrint = value; }
        }

        /// <summary>
        ///     Getter and Setter for the BoxDeleteAfterPrintspecified
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_BoxDeleteAfterPrintSpecified")]
        public bool BoxDeleteAfterPrintSpecified
        {
            get { return _boxDeleteAfterPrintSpecified; }
            set { _boxDeleteAfterPrintSpecified = value; }
        }

        /// <summary>
        /// Getter and Setter for the Domain
        /// </summary>
        [LocalizationKeyAttribute("str_lbl_NWDomain")]
        public string NWDomain
        {
            get { return _domain; }
            set { _domain = value; }
        }

    public FaxSendBoxDocDeleteFlg BoxSendDocDelete { get => _boxSendDocDelete; set => _boxSendDocDelete = value; }
    public DocumentBoxInformation.ON_OFF_TYPE BoxDeleteAfterSend { get => _boxDeleteAfterSend; set => _boxDeleteAfterSend = value; }
    [LocalizationKeyAttribute("str_lbl_StampBoxDocumentResolution")]
    public string StampBoxDocumentResolution { get => _stampBoxDocumentResolution; set => _stampBoxDocumentResolution = value; }
    [LocalizationKeyAttribute("str_lbl_StampBoxDocumentColor")]
    public string StampBoxDocumentColor { get => _stampBoxDocumentColor; set => _stampBoxDocumentColor = value; }
    [LocalizationKeyAttribute("str_lbl_StampBoxStoringSize")]
    public string StampBoxStoringSize { get => _stampBoxStoringSize; set => _stampBoxStoringSize = value; }
    [LocalizationKeyAttribute("str_lbl_StampBoxDocumentType")]
    public string StampBoxDocumentType { get => _stampBoxDocumentType; set => _stampBoxDocumentType = value; }
    [LocalizationKeyAttribute("str_lbl_StampBoxUploadDate")]
    public string StampBoxUploadDate { get => _StampBoxUploadDate; set => _StampBoxUploadDate = value; }
    public string OldDocumentName { get => _oldDocumentName; set => _oldDocumentName = value; }

    #endregion "Public Properties"

    #region "Public Methods
    /// <summary>
    /// Clone method for box value
    /// </summary>
    /// <returns>copy of a box object</returns>
    public object Clone()
    {
      // Copies only the fields the long constructor takes. The send-delete flag, the stamp-box
      // fields and OldDocumentName are not carried over.
      return new BoxValue(BoxNumber, BoxName, BoxType, BoxOwner, BoxOwnerType,
          BoxPermission, BoxPassword, BoxPasswordRequired, BoxUsage, BoxCapacity, BoxFileDeletion, BoxDeleteAfterSend, 
          OverWrite, SubAddress, BoxDeleteAfterPrint, BoxDeleteAfterPrintSpecified, NWDomain);
    }
    #endregion "Public Methods"
}
}
