namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade
{
    /// <summary>
    /// Result codes of the firmware upgrade service.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/firmware_upgrade")]
    public enum RESULT_CODE_TYPE
    {
        /// <remarks/>
        RESULT_OK,
        /// <remarks/>
        RESULT_SUCCESS,
        /// <remarks/>
        SUCCESS,
        /// <remarks/>
        RESULT_CODE_FAILURE,
        /// <remarks/>
        RESULT_STOREDERROR,
        /// <remarks/>
        STOREERROR,
        /// <remarks/>
        RESULT_FLASH_MEMORY_NG,
        /// <remarks/>
        FWUP_SUCCEED,
        /// <remarks/>
        FWUP_FAILED_USB,
        /// <remarks/>
        GNLE_SUCCEED,
        /// <remarks/>
        failed
    }
}
