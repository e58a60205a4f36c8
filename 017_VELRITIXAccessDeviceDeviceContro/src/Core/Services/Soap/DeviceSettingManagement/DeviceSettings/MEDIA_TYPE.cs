namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum MEDIA_TYPE
    {
        NONE,

        /// <remarks/>
        BOND,

        /// <remarks/>
        CARDSTOCK,

        /// <remarks/>
        COATED,

        /// <remarks/>
        COLOR,

        /// <remarks/>
        CUSTOM1,

        /// <remarks/>
        CUSTOM2,

        /// <remarks/>
        CUSTOM3,

        /// <remarks/>
        CUSTOM4,

        /// <remarks/>
        CUSTOM5,

        /// <remarks/>
        CUSTOM6,

        /// <remarks/>
        CUSTOM7,

        /// <remarks/>
        CUSTOM8,

        /// <remarks/>
        ENVELOPE,

        /// <remarks/>
        HIGH_QUALITY,

        /// <remarks/>
        INDEX_TAB_DIVIDERS,

        /// <remarks/>
        LABELS,

        /// <remarks/>
        LETTERHEAD,

        /// <remarks/>
        PLAIN,

        /// <remarks/>
        PREPRINTED,

        /// <remarks/>
        PREPUNCHED,

        /// <remarks/>
        RECYCLE,

        /// <remarks/>
        ROUGH,

        /// <remarks/>
        THICK,

        /// <remarks/>
        THIN_PAPER,

        /// <remarks/>
        TRANSPARENCY,

        /// <remarks/>
        VELLUM,
    }
}
