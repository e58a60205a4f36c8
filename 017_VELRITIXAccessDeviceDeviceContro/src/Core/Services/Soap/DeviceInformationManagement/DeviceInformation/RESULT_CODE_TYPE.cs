namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")]
    public enum RESULT_CODE_TYPE
    {
        SUCCESS,
        INTERNAL_ERROR,
        BUSY_ERROR,
        INVALID_DATA_TYPE_ERROR,
        DATA_TYPE_MISMATCH_ERROR,
        NOT_INSTALLED_ERROR,
        NOT_SUPPORTED_ERROR,
        INDIVIDUAL_ERROR,
        CAPABILITY_ERROR,
        DEEP_SLEEP_NOW_ERROR,
        READ_ONLY_ERROR,
        ALL_GET_COMPLETE,
        INFORMATION_NOT_FOUND_ERROR,
        INVALID_VALUE_ERROR,
        MAXIMUM_INFORMATION_ERROR,
        OVERLAPED_CODE_ERROR,
        PREPARING_NOW,
        SYSTEM_BUSY_ERROR,
        OVERLAPED_USER_INFO_ERROR,
        ACCESS_ERROR,
        OVERLAPED_ID_ERROR,
        INVALID_PASSWORD_ERROR,
        MACHINE_CODE_ERROR,
        NOT_ACCEPTED_ERROR,
        PASSWORD_POLICY_ERROR,
        INVALID_ACTIVATION_KEY_ERROR,
        OVERLAPPED_APPLICATION_CATEGORY_ERROR,
        OUT_OF_LOGIN_SESSION_ERROR,
        INVALID_PASSWORD_OR_USERID_ERROR,
        INVALID_USERID_ERROR,
        INVALID_AUTHENTICATION_TYPE_ERROR,
        INVALID_TOKEN_ERROR,
        DOMAIN_NAME_ERROR,
        KERBEROS_SKEW_ERROR,
        ACCOUNT_LOCKOUT_ERROR,
        PASSWORD_EXPIRED_ERROR,
        CERTIFICATE_NOT_EXIST_ERROR,
        CERTIFICATE_EXIST_ERROR,
        INVALID_CERTIFICATE_ERROR,

        /// <remarks/>
        SMFP_SMFP_RESULT_SUCCESS,
    }
}
