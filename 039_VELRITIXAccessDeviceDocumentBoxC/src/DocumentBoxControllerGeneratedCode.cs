using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using ON_OFF_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation.ON_OFF_TYPE;
using OWNER_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation.OWNER_TYPE;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;

#pragma warning disable 1591

namespace VELRITIX.AccessDevice.DocumentBoxController
{
    public delegate void CallBack(int totalBox, int removedBox);
    public delegate void DelegForCallBack(CallBack del, int totalBox, int removedBox);
    public interface IDocumentBoxController
    {
        AUTHENTICATION_TYPE GetDeviceAuthenticationType();
        AUTHENTICATION_TYPE GetUserAuthenticationType();
        bool IsAuthenticationMode();
        UserValue GetAnonymousUser();
        UserLevelType GetUserLevel();
        bool IsFaxOption();
        
        bool get_overwrite_setting_enable();
        bool get_usage_restriction_change_enable();
        int get_max_document_name_length();
        string get_device_generationtype();

        bool login(string userName, string userPassword, bool isLocalAuthMode);

        bool logout();

        bool setServerSsl(string deviceName, string ipAddress);

        bool setServer(string deviceName, string ipAddress);

        bool setTempPath(string tempPath);

        UserListValue getUserList();

        BoxListValue getBoxList();

        BoxValue getBoxAttribute(BoxKind boxKind, string boxNumber, string boxPassword);

        PollingBoxValue getBoxAttribute(BoxKind boxKind, string boxNumber);

        BoxValue createBox(BoxKind boxKind, string boxName, string boxNameKana, string boxNumber, string boxOwnerId, BoxSecurity securityOption, string boxPassword, int autoDelete, int diskQuota, ON_OFF_TYPE overwrite, OWNER_TYPE boxOwnerType, string subAddress, ON_OFF_TYPE boxDeleteAfterPrint, bool boxDeleteAfterPrintSpecified, string domain);

        int getBoxMinNo(BoxKind boxKind);

        int getUserBoxMaxQuotaSize(string boxNumber);

        BOX_REMOVED_LIST forceRemoveAllBox(BoxListValue removeBoxList, CallBack callback = null);

        BOX_REMOVED_LIST removeBox(BoxListValue boxList);
        
        BoxValue modifyBox(BoxKind boxKind, string oldBoxNumber, string oldBoxPassword, string boxName, string boxNameKana, string boxNumber, string boxOwnerId, BoxSecurity securityOption, string boxPassword, ChangePasswordFlg changePassword, int autoDelete, int diskQuota, ON_OFF_TYPE overwrite, OWNER_TYPE ownerType, string subAddress, ON_OFF_TYPE boxDeleteAfterPrint, bool boxDeleteAfterPrintSpecified, string domain);

        BoxValue modifyFaxSendBox(BoxKind boxKind, PollingBoxValue pollingBox);
        
        DocumentListValue getDocList(BoxKind boxKind, string boxNumber, string boxPassword);
        
        DocumentValue getDocAttribute(BoxKind boxKind, string boxNumber, string boxPassword, string documentName);
        
        DocumentValue modifyDocAttribute(BoxKind boxKind, string boxNumber, string boxPassword, string oldDocumentName, string documentName);

        DownloadFileListValue download(BoxKind boxKind, string boxNumber, string boxPassword, DocumentFormat imageType, string DownloadPath, string documentName, int pageNo, bool multiPage, Color_Type documentColor);
        
        DOWNLOAD_STATUS getDownloadStatus(int jobId);
        
        void finishDownload(int jobId, JobResult jobResult);
        
        void copyDoc(BoxKind srcBoxKind, string srcBoxNumber, string srcBoxPassword, string dstBoxNumber, string dstBoxPassword, bool overWriteFlg, string srcDocumentName, string dstDocumentName);

        void moveDoc(BoxKind srcBoxKind, string srcBoxNumber, string srcBoxPassword, string dstBoxNumber, string dstBoxPassword, bool overWriteFlg, string srcDocumentName, string dstDocumentName);

        DOC_REMOVE removeDoc(BoxKind boxKind, string boxNumber, string boxPassword, DocumentListValue docNameList);

        DOC_REMOVE removeDocAll(BoxKind boxKind, string boxNumber, string boxPassword);

        ThumbnailListValue getThumbnail(BoxKind boxKind, string boxNumber, string boxPassword, DocumentValue documentName, DocumentListValue documentList);

        bool cancelDownload();

        IEnumerable<DownloadFileValue> preview(BoxKind boxKind, string boxNumber, string boxPassword, string documentName, string fileId, int pages);

        RESULT_CODE_TYPE get_result_code(int errorCode);

        List<string> ExportDocumentBoxData();
        Tuple<bool, string> ImportDocumentBoxData();
        bool AreTempFilesExisting();
        bool isDataChanged { get; set; }
        bool ImportSystemBoxData();
        List<string> ExportSystemBoxData();
        bool AreTempSysFilesExisting();
    }

    #region Enumerations
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://devices.example/ns/falcon3/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum BoxKind
    {
        user_box,

        fax_box,

        fax_polling_box,

        fax_confirmation_box,

        visible_sign_box,

        stamp_box,

        // Names the worker's handlers use for the fax polling box; the same value, written as
        // fax_polling_box.
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        PollingBox = fax_polling_box,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        POLLING_BOX = fax_polling_box,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        FaxPollingStampedLocalSendReceiveBox = fax_polling_box,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        Polling = fax_polling_box,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        PollingTxBox = fax_polling_box,

        // Names the document box operations use for the stored box types: user (custom,
        // public, saving, temporary) boxes, fax (receive, memory, confidential) boxes and stamp
        // boxes.
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        Custom = user_box,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        PublicBox = user_box,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        Save = user_box,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        Temporary = user_box,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        Confidential = fax_box,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        PublicMonoFaxRx = fax_box,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        FaxRxMemB = fax_box,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        FaxMemoryReceive = fax_box,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        StampBox = stamp_box,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        StampDocumentBox = stamp_box,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://devices.example/ns/falcon3/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum BoxKindWithAll
    {

        all,

        user,

        fax_recv,

        fax_send,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://devices.example/ns/falcon3/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum BoxSecurity
    {

        @private,

        @public,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://devices.example/ns/falcon3/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum ChangePasswordFlg
    {

        @true,

        @false,

        // The names the worker's handlers use; the same values.
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        Changed = @true,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        NoChange = @false,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        Change = @true,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://devices.example/ns/falcon3/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum Color_Type
    {

        color,

        grayscale,

        monochrome,

        mixed,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://devices.example/ns/falcon3/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum DocumentFormat
    {

        TIFF,

        PDF,

        JPG,

        PNG,

        XPS,

        CODED_PDF,

        OPEN_XPS,

        DOCX,

        XLSX,

        PPTX,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://devices.example/ns/falcon3/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum Download
    {

        download,

        preview,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://devices.example/ns/falcon3/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum FaxSendBoxDocDeleteFlg
    {

        @true,

        @false,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://devices.example/ns/falcon3/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum JobResult
    {

        finish,

        cancel,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://devices.example/ns/falcon3/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum JobStatus
    {

        running,

        finish,

        cancel,

        error,
        copying,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://devices.example/ns/falcon3/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum PasswordRequired
    {

        @true,

        @false,

        // The names the worker's handlers use; the same values.
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        On = @true,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        Off = @false,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        Enabled = @true,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        Disabled = @false,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://devices.example/ns/falcon3/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum ReceiveType
    {

        FAX,

        I_FAX,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://devices.example/ns/falcon3/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum Resolution
    {
        [System.Xml.Serialization.XmlEnumAttribute("200x100")]
        Item200x100,

        [System.Xml.Serialization.XmlEnumAttribute("200x200")]
        Item200x200,

        [System.Xml.Serialization.XmlEnumAttribute("200x400")]
        Item200x400,

        [System.Xml.Serialization.XmlEnumAttribute("300x300")]
        Item300x300,

        [System.Xml.Serialization.XmlEnumAttribute("400x400")]
        Item400x400,

        [System.Xml.Serialization.XmlEnumAttribute("600x600")]
        Item600x600,

        [System.Xml.Serialization.XmlEnumAttribute("1200x1200")]
        Item1200x1200,

        mixed,
    }
    #endregion

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://devices.example/ws/wsdl/setting/box_information")]
    public enum RESULT_CODE_TYPE
    {

        SUCCESS,

        INDIVIDUAL_ERROR,

        ACCESS_ERROR,

        INTERNAL_ERROR,

        INVALID_VALUE_ERROR,

        INVALID_PASSWORD_ERROR,

        BOX_NOT_FOUND_ERROR,

        DOCUMENT_NOT_FOUND_ERROR,

        REMAINING_DOCUMENT_ERROR,

        OVERLAPED_ID_ERROR,

        OVER_WRITE_ERROR,

        MAXIMUM_BOX_ERROR,

        PREPARING_NOW,

        ALL_GET_COMPLETE,

        OUT_OF_LOGIN_SESSION_ERROR,

        INVALID_PASSWORD_OR_USERID_ERROR,

        INVALID_USERID_ERROR,

        INVALID_AUTHENTICATION_TYPE_ERROR,

        INVALID_TOKEN_ERROR,

        OVERLAPPED_SUB_ADDRESS_ERROR,

        NOT_INSTALLED_ERROR,

        NOT_SUPPORTED_ERROR,

        DEEP_SLEEP_NOW_ERROR,

        CONNECTION_ERROR = 10000,
    }

    public enum UserLevelType
    {
        Anonymous,

        Administrator,

        User,
    }
}

#pragma warning restore 1591
