namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement
{
    /// <summary>
    /// Result codes of the application management service: the numeric codes of the install,
    /// activate and uninstall operations and the named codes of the others.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
    public enum RESULT_CODE_TYPE
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,

        /// <remarks/>
        SUCCESS,

        /// <remarks/>
        SUCCESS_WITH_WARNING,

        /// <remarks/>
        ALL_GET_COMPLETE,

        /// <remarks/>
        NO_UPDATE,

        /// <remarks/>
        INVALID_PARAM,

        /// <remarks/>
        INVALID_PARAMETER,

        /// <remarks/>
        NOT_EXECUTABLE,

        /// <remarks/>
        FAILURE_WITH_REASON,

        /// <remarks/>
        SYSTEM_ERROR,

        /// <remarks/>
        DUPLICATED_PACKAGE_ERROR,

        /// <remarks/>
        NO_APPLICATION_ERROR,

        /// <remarks/>
        DEVICE_CONTROL_ERROR,

        /// <remarks/>
        NO_SUFFICIENT_LICENSE_KEYS,

        /// <remarks/>
        WRONG_LICENSE_KEY,

        /// <remarks/>
        MAX_APPLICATION_REACHED,

        /// <remarks/>
        MAX_NUM_OF_USAGE_REACHED,

        /// <remarks/>
        CONFLICT_APPLICATION,

        /// <remarks/>
        CONFLICT_APPLICATION_CATEGORY,

        /// <remarks/>
        APPLICATION_WORK_MEMORY_ERROR,

        /// <remarks/>
        MEMORY_INSUFFICIENT,

        /// <remarks/>
        MOBILE_APPLICATION_EXCEED_INSTALL_LIMIT,

        /// <remarks/>
        NO_CARD_SPACE_ERROR,

        /// <remarks/>
        HYPAS_OPERATION_COMPLETED,

        /// <remarks/>
        HYPAS_OPERATION_END,

        /// <remarks/>
        HYPAS_OPERATION_FAILED,
    }
}
