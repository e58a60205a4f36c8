namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum CASSETTE_TYPE
    {
        MP_TRAY,

        /// <remarks/>
        BULK_FEEDER,

        /// <remarks/>
        CASSETTE_1,

        /// <remarks/>
        CASSETTE_2,

        /// <remarks/>
        CASSETTE_3,

        /// <remarks/>
        CASSETTE_4,

        /// <remarks/>
        CASSETTE_5,

        /// <remarks/>
        CASSETTE_6,

        /// <remarks/>
        CASSETTE_7,

        /// <remarks/>
        ENVELOPE_FEEDER,

        /// <remarks/>
        INSERTER_LOWER_TRAY,

        /// <remarks/>
        INSERTER_UPPER_TRAY,
    }
}
