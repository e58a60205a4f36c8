namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public enum COUNTER_KIND_TYPE
    {
        /// <remarks/>
        COPY_BLACKWHITE,

        /// <remarks/>
        COPY_FULLCOLOR,

        /// <remarks/>
        COPY_FULLCOLOR1,

        /// <remarks/>
        COPY_FULLCOLOR2,

        /// <remarks/>
        COPY_FULLCOLOR3,

        /// <remarks/>
        COPY_MONOCOLOR,

        /// <remarks/>
        COPY_TOTAL,

        /// <remarks/>
        DUPLEX,

        /// <remarks/>
        FAX_RECEIVE_PRINT,

        /// <remarks/>
        FAX_SEND,

        /// <remarks/>
        FAX_SEND_TIME,

        /// <remarks/>
        MEDIA1,

        /// <remarks/>
        MEDIA2,

        /// <remarks/>
        MEDIA3,

        /// <remarks/>
        MEDIA4,

        /// <remarks/>
        MEDIA5,

        /// <remarks/>
        MEDIA_OTHER,

        /// <remarks/>
        NUP2IN1,

        /// <remarks/>
        NUP4IN1,

        /// <remarks/>
        NUPNONE,

        /// <remarks/>
        PRINTER_BLACKWHITE,

        /// <remarks/>
        PRINTER_FC,

        /// <remarks/>
        PRINTER_FC1,

        /// <remarks/>
        PRINTER_FC2,

        /// <remarks/>
        PRINTER_FC3,

        /// <remarks/>
        PRINTER_TOTAL,

        /// <remarks/>
        SCAN_COPY,

        /// <remarks/>
        SCAN_FAX,

        /// <remarks/>
        SCAN_OTHER,

        /// <remarks/>
        SIMPLEX,

        /// <remarks/>
        TOTAL_FULLCOLOR_PRINT,

        /// <remarks/>
        TOTAL_MONOCOLOR_PRINT,

        /// <remarks/>
        TOTAL_PRINT,
    }
}
