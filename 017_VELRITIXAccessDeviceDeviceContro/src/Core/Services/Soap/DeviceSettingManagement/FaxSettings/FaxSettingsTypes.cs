using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class IFAX_RECEIVE_SETTING_CAPABILITY_ENTRY
{
    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY intervalField;

    private RECEIVE_DOMAIN_RESTRICTION_CAPABILITY_ENTRY domain_restrictionField;

    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY report_destinationField;

    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_nameField;

    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;

    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY server_timeoutField;

    private ACCOUNT_CAPABILITY_ENTRY accountField;

    private ON_OFF_TYPE_CAPABILITY_ENTRY use_apopField;

    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY size_limitField;

    private ON_OFF_TYPE_CAPABILITY_ENTRY cover_page_settingField;

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY interval
    {
        get
        {
            return intervalField;
        }
        set
        {
            intervalField = value;
        }
    }

    public RECEIVE_DOMAIN_RESTRICTION_CAPABILITY_ENTRY domain_restriction
    {
        get
        {
            return domain_restrictionField;
        }
        set
        {
            domain_restrictionField = value;
        }
    }

    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY report_destination
    {
        get
        {
            return report_destinationField;
        }
        set
        {
            report_destinationField = value;
        }
    }

    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_name
    {
        get
        {
            return server_nameField;
        }
        set
        {
            server_nameField = value;
        }
    }

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number
    {
        get
        {
            return port_numberField;
        }
        set
        {
            port_numberField = value;
        }
    }

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY server_timeout
    {
        get
        {
            return server_timeoutField;
        }
        set
        {
            server_timeoutField = value;
        }
    }

    public ACCOUNT_CAPABILITY_ENTRY account
    {
        get
        {
            return accountField;
        }
        set
        {
            accountField = value;
        }
    }

    public ON_OFF_TYPE_CAPABILITY_ENTRY use_apop
    {
        get
        {
            return use_apopField;
        }
        set
        {
            use_apopField = value;
        }
    }

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY size_limit
    {
        get
        {
            return size_limitField;
        }
        set
        {
            size_limitField = value;
        }
    }

    public ON_OFF_TYPE_CAPABILITY_ENTRY cover_page_setting
    {
        get
        {
            return cover_page_settingField;
        }
        set
        {
            cover_page_settingField = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class ACCOUNT_CAPABILITY_ENTRY
{
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_user_nameField;

    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_passwordField;

    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_user_name
    {
        get
        {
            return login_user_nameField;
        }
        set
        {
            login_user_nameField = value;
        }
    }

    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_password
    {
        get
        {
            return login_passwordField;
        }
        set
        {
            login_passwordField = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class ON_OFF_TYPE_CAPABILITY_ENTRY
{
    private ON_OFF_TYPE[] on_offField;

    private READ_WRITE_TYPE read_writeField;

    [XmlElement("on_off")]
    public ON_OFF_TYPE[] on_off
    {
        get
        {
            return on_offField;
        }
        set
        {
            on_offField = value;
        }
    }

    public READ_WRITE_TYPE read_write
    {
        get
        {
            return read_writeField;
        }
        set
        {
            read_writeField = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class SEND_DOMAIN_RESTRICTION_CAPABILITY_ENTRY
{
    private IFAX_SMTP_POP3_RESTRICTION_TYPE_CAPABILITY_ENTRY restrictionField;

    private OCCURRENCE_STRING_TYPE_CAPABILITY_ENTRY domainField;

    public IFAX_SMTP_POP3_RESTRICTION_TYPE_CAPABILITY_ENTRY restriction
    {
        get
        {
            return restrictionField;
        }
        set
        {
            restrictionField = value;
        }
    }

    public OCCURRENCE_STRING_TYPE_CAPABILITY_ENTRY domain
    {
        get
        {
            return domainField;
        }
        set
        {
            domainField = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class IFAX_SMTP_AUTHENTICATE_AS_TYPE_CAPABILITY_ENTRY
{
    private IFAX_SMTP_AUTHENTICATE_AS_TYPE[] ifax_smtp_authenticate_asField;

    private READ_WRITE_TYPE read_writeField;

    [XmlElement("ifax_smtp_authenticate_as")]
    public IFAX_SMTP_AUTHENTICATE_AS_TYPE[] ifax_smtp_authenticate_as
    {
        get
        {
            return ifax_smtp_authenticate_asField;
        }
        set
        {
            ifax_smtp_authenticate_asField = value;
        }
    }

    public READ_WRITE_TYPE read_write
    {
        get
        {
            return read_writeField;
        }
        set
        {
            read_writeField = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class ACCOUNT_TYPE_CAPABILITY_ENTRY
{
    private IFAX_SMTP_AUTHENTICATE_AS_TYPE_CAPABILITY_ENTRY authenticate_asField;

    private ACCOUNT_CAPABILITY_ENTRY otherField;

    public IFAX_SMTP_AUTHENTICATE_AS_TYPE_CAPABILITY_ENTRY authenticate_as
    {
        get
        {
            return authenticate_asField;
        }
        set
        {
            authenticate_asField = value;
        }
    }

    public ACCOUNT_CAPABILITY_ENTRY other
    {
        get
        {
            return otherField;
        }
        set
        {
            otherField = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class IFAX_SMTP_AUTHENTICATION_PROTOCOL_TYPE_CAPABILITY_ENTRY
{
    private IFAX_SMTP_AUTHENTICATION_PROTOCOL_TYPE[] ifax_smtp_authentication_protocolField;

    private READ_WRITE_TYPE read_writeField;

    [XmlElement("ifax_smtp_authentication_protocol")]
    public IFAX_SMTP_AUTHENTICATION_PROTOCOL_TYPE[] ifax_smtp_authentication_protocol
    {
        get
        {
            return ifax_smtp_authentication_protocolField;
        }
        set
        {
            ifax_smtp_authentication_protocolField = value;
        }
    }

    public READ_WRITE_TYPE read_write
    {
        get
        {
            return read_writeField;
        }
        set
        {
            read_writeField = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class IFAX_SEND_SETTING_CAPABILITY_ENTRY
{
    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;

    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_nameField;

    private IFAX_SMTP_AUTHENTICATION_PROTOCOL_TYPE_CAPABILITY_ENTRY authentication_protocolField;

    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY connection_timeField;

    private ACCOUNT_TYPE_CAPABILITY_ENTRY accountField;

    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY pop_before_smtp_timeoutField;

    private SEND_DOMAIN_RESTRICTION_CAPABILITY_ENTRY domain_restrictionField;

    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY restriction_sizeField;

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number
    {
        get
        {
            return port_numberField;
        }
        set
        {
            port_numberField = value;
        }
    }

    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_name
    {
        get
        {
            return server_nameField;
        }
        set
        {
            server_nameField = value;
        }
    }

    public IFAX_SMTP_AUTHENTICATION_PROTOCOL_TYPE_CAPABILITY_ENTRY authentication_protocol
    {
        get
        {
            return authentication_protocolField;
        }
        set
        {
            authentication_protocolField = value;
        }
    }

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY connection_time
    {
        get
        {
            return connection_timeField;
        }
        set
        {
            connection_timeField = value;
        }
    }

    public ACCOUNT_TYPE_CAPABILITY_ENTRY account
    {
        get
        {
            return accountField;
        }
        set
        {
            accountField = value;
        }
    }

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY pop_before_smtp_timeout
    {
        get
        {
            return pop_before_smtp_timeoutField;
        }
        set
        {
            pop_before_smtp_timeoutField = value;
        }
    }

    public SEND_DOMAIN_RESTRICTION_CAPABILITY_ENTRY domain_restriction
    {
        get
        {
            return domain_restrictionField;
        }
        set
        {
            domain_restrictionField = value;
        }
    }

    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY restriction_size
    {
        get
        {
            return restriction_sizeField;
        }
        set
        {
            restriction_sizeField = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class IFAX_SENDING_AVAILABILITY_MODE_TYPE_CAPABILITY_ENTRY
{
    private IFAX_SENDING_AVAILABILITY_MODE_TYPE[] ifax_sending_availability_modeField;

    private READ_WRITE_TYPE read_writeField;

    [XmlElement("ifax_sending_availability_mode")]
    public IFAX_SENDING_AVAILABILITY_MODE_TYPE[] ifax_sending_availability_mode
    {
        get
        {
            return ifax_sending_availability_modeField;
        }
        set
        {
            ifax_sending_availability_modeField = value;
        }
    }

    public READ_WRITE_TYPE read_write
    {
        get
        {
            return read_writeField;
        }
        set
        {
            read_writeField = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class IFAX_COMMON_SETTING_CAPABILITY_ENTRY
{
    private ON_OFF_TYPE_CAPABILITY_ENTRY send_settingField;

    private IFAX_SENDING_AVAILABILITY_MODE_TYPE_CAPABILITY_ENTRY sending_modeField;

    public ON_OFF_TYPE_CAPABILITY_ENTRY send_setting
    {
        get
        {
            return send_settingField;
        }
        set
        {
            send_settingField = value;
        }
    }

    public IFAX_SENDING_AVAILABILITY_MODE_TYPE_CAPABILITY_ENTRY sending_mode
    {
        get
        {
            return sending_modeField;
        }
        set
        {
            sending_modeField = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class IFAX_SETTING_CAPABILITY_ENTRY
{
    private IFAX_COMMON_SETTING_CAPABILITY_ENTRY ifax_common_settingField;

    private IFAX_SEND_SETTING_CAPABILITY_ENTRY ifax_send_settingField;

    private IFAX_RECEIVE_SETTING_CAPABILITY_ENTRY ifax_receive_settingField;

    private DIRECT_SMTP_SEND_SETTING_CAPABILITY_ENTRY direct_smtp_send_settingField;

    private DIRECT_SMTP_RECEIVE_SETTING_CAPABILITY_ENTRY direct_smtp_receive_settingField;

    public IFAX_COMMON_SETTING_CAPABILITY_ENTRY ifax_common_setting
    {
        get
        {
            return ifax_common_settingField;
        }
        set
        {
            ifax_common_settingField = value;
        }
    }

    public IFAX_SEND_SETTING_CAPABILITY_ENTRY ifax_send_setting
    {
        get
        {
            return ifax_send_settingField;
        }
        set
        {
            ifax_send_settingField = value;
        }
    }

    public IFAX_RECEIVE_SETTING_CAPABILITY_ENTRY ifax_receive_setting
    {
        get
        {
            return ifax_receive_settingField;
        }
        set
        {
            ifax_receive_settingField = value;
        }
    }

    public DIRECT_SMTP_SEND_SETTING_CAPABILITY_ENTRY direct_smtp_send_setting
    {
        get
        {
            return direct_smtp_send_settingField;
        }
        set
        {
            direct_smtp_send_settingField = value;
        }
    }

    public DIRECT_SMTP_RECEIVE_SETTING_CAPABILITY_ENTRY direct_smtp_receive_setting
    {
        get
        {
            return direct_smtp_receive_settingField;
        }
        set
        {
            direct_smtp_receive_settingField = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class DIRECT_SMTP_RECEIVE_SETTING_ENTRY
{
    private int port_numberField;

    private bool port_numberFieldSpecified;

    private int timeoutField;

    private bool timeoutFieldSpecified;

    public int port_number
    {
        get
        {
            return port_numberField;
        }
        set
        {
            port_numberField = value;
        }
    }

    [XmlIgnore]
    public bool port_numberSpecified
    {
        get
        {
            return port_numberFieldSpecified;
        }
        set
        {
            port_numberFieldSpecified = value;
        }
    }

    public int timeout
    {
        get
        {
            return timeoutField;
        }
        set
        {
            timeoutField = value;
        }
    }

    [XmlIgnore]
    public bool timeoutSpecified
    {
        get
        {
            return timeoutFieldSpecified;
        }
        set
        {
            timeoutFieldSpecified = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class DIRECT_SMTP_SEND_SETTING_ENTRY
{
    private string sender_addressField;

    private int port_numberField;

    private bool port_numberFieldSpecified;

    private int timeoutField;

    private bool timeoutFieldSpecified;

    public string sender_address
    {
        get
        {
            return sender_addressField;
        }
        set
        {
            sender_addressField = value;
        }
    }

    public int port_number
    {
        get
        {
            return port_numberField;
        }
        set
        {
            port_numberField = value;
        }
    }

    [XmlIgnore]
    public bool port_numberSpecified
    {
        get
        {
            return port_numberFieldSpecified;
        }
        set
        {
            port_numberFieldSpecified = value;
        }
    }

    public int timeout
    {
        get
        {
            return timeoutField;
        }
        set
        {
            timeoutField = value;
        }
    }

    [XmlIgnore]
    public bool timeoutSpecified
    {
        get
        {
            return timeoutFieldSpecified;
        }
        set
        {
            timeoutFieldSpecified = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class RECEIVE_DOMAIN_RESTRICTION_ENTRY
{
    private IFAX_SMTP_POP3_RESTRICTION_TYPE restrictionField;

    private bool restrictionFieldSpecified;

    private string[] domainField;

    public IFAX_SMTP_POP3_RESTRICTION_TYPE restriction
    {
        get
        {
            return restrictionField;
        }
        set
        {
            restrictionField = value;
        }
    }

    [XmlIgnore]
    public bool restrictionSpecified
    {
        get
        {
            return restrictionFieldSpecified;
        }
        set
        {
            restrictionFieldSpecified = value;
        }
    }

    [XmlElement("domain")]
    public string[] domain
    {
        get
        {
            return domainField;
        }
        set
        {
            domainField = value;
        }
    }
}
public class IFAX_RECEIVE_AUTHENTICATION_SETTING_ENTRY
{
    private IFAX_RECEPTION_AUTHENTICATION_TYPE modeField;

    private bool modeFieldSpecified;

    private string user_nameField;

    private string passwordField;

    [XmlElement(Order = 0)]
    public IFAX_RECEPTION_AUTHENTICATION_TYPE mode
    {
        get
        {
            return modeField;
        }
        set
        {
            modeField = value;
        }
    }

    [XmlIgnore]
    public bool modeSpecified
    {
        get
        {
            return modeFieldSpecified;
        }
        set
        {
            modeFieldSpecified = value;
        }
    }

    [XmlElement(Order = 1)]
    public string user_name
    {
        get
        {
            return user_nameField;
        }
        set
        {
            user_nameField = value;
        }
    }

    [XmlElement(Order = 2)]
    public string password
    {
        get
        {
            return passwordField;
        }
        set
        {
            passwordField = value;
        }
    }
}
[GeneratedCode("svcutil", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[Serializable]
public class SERVER_CERTIFICATE_CHECK_ENTRY
{
    private CERTIFICATE_SIGNATURE_HASH_TYPE[] certificate_signingField;

    private SERVER_CERTIFICATION_TYPE certificate_verificationField;

    private bool certificate_verificationFieldSpecified;

    private REVOCATION_TYPE user_revocation_modeField;

    private bool user_revocation_modeFieldSpecified;

    [XmlElement("certificate_signing", Order = 0)]
    public CERTIFICATE_SIGNATURE_HASH_TYPE[] certificate_signing
    {
        get
        {
            return certificate_signingField;
        }
        set
        {
            certificate_signingField = value;
        }
    }

    [XmlElement(Order = 1)]
    public SERVER_CERTIFICATION_TYPE certificate_verification
    {
        get
        {
            return certificate_verificationField;
        }
        set
        {
            certificate_verificationField = value;
        }
    }

    [XmlIgnore]
    public bool certificate_verificationSpecified
    {
        get
        {
            return certificate_verificationFieldSpecified;
        }
        set
        {
            certificate_verificationFieldSpecified = value;
        }
    }

    [XmlElement(Order = 2)]
    public REVOCATION_TYPE user_revocation_mode
    {
        get
        {
            return user_revocation_modeField;
        }
        set
        {
            user_revocation_modeField = value;
        }
    }

    [XmlIgnore]
    public bool user_revocation_modeSpecified
    {
        get
        {
            return user_revocation_modeFieldSpecified;
        }
        set
        {
            user_revocation_modeFieldSpecified = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class IFAX_RECEIVE_SETTING_ENTRY
{
    private int intervalField;

    private bool intervalFieldSpecified;

    private RECEIVE_DOMAIN_RESTRICTION_ENTRY domain_restrictionField;

    private string report_destinationField;

    private string server_nameField;

    private int port_numberField;

    private bool port_numberFieldSpecified;

    private int server_timeoutField;

    private bool server_timeoutFieldSpecified;

    private ACCOUNT_ENTRY accountField;

    private ON_OFF_TYPE use_apopField;

    private bool use_apopFieldSpecified;

    private int size_limitField;

    private bool size_limitFieldSpecified;

    private ON_OFF_TYPE cover_page_settingField;

    private bool cover_page_settingFieldSpecified;

    private IFAX_RECEIVE_AUTHENTICATION_SETTING_ENTRY authentication_settingField;

    private SSL_ENCRYPTION_TYPE pop_over_ssl_tlsField;

    private bool pop_over_ssl_tlsFieldSpecified;

    private SERVER_CERTIFICATE_CHECK_ENTRY server_certificate_checkField;

    public int interval
    {
        get
        {
            return intervalField;
        }
        set
        {
            intervalField = value;
        }
    }

    [XmlIgnore]
    public bool intervalSpecified
    {
        get
        {
            return intervalFieldSpecified;
        }
        set
        {
            intervalFieldSpecified = value;
        }
    }

    public RECEIVE_DOMAIN_RESTRICTION_ENTRY domain_restriction
    {
        get
        {
            return domain_restrictionField;
        }
        set
        {
            domain_restrictionField = value;
        }
    }

    public string report_destination
    {
        get
        {
            return report_destinationField;
        }
        set
        {
            report_destinationField = value;
        }
    }

    public string server_name
    {
        get
        {
            return server_nameField;
        }
        set
        {
            server_nameField = value;
        }
    }

    public int port_number
    {
        get
        {
            return port_numberField;
        }
        set
        {
            port_numberField = value;
        }
    }

    [XmlIgnore]
    public bool port_numberSpecified
    {
        get
        {
            return port_numberFieldSpecified;
        }
        set
        {
            port_numberFieldSpecified = value;
        }
    }

    public int server_timeout
    {
        get
        {
            return server_timeoutField;
        }
        set
        {
            server_timeoutField = value;
        }
    }

    [XmlIgnore]
    public bool server_timeoutSpecified
    {
        get
        {
            return server_timeoutFieldSpecified;
        }
        set
        {
            server_timeoutFieldSpecified = value;
        }
    }

    public ACCOUNT_ENTRY account
    {
        get
        {
            return accountField;
        }
        set
        {
            accountField = value;
        }
    }

    public ON_OFF_TYPE use_apop
    {
        get
        {
            return use_apopField;
        }
        set
        {
            use_apopField = value;
        }
    }

    [XmlIgnore]
    public bool use_apopSpecified
    {
        get
        {
            return use_apopFieldSpecified;
        }
        set
        {
            use_apopFieldSpecified = value;
        }
    }

    public int size_limit
    {
        get
        {
            return size_limitField;
        }
        set
        {
            size_limitField = value;
        }
    }

    [XmlIgnore]
    public bool size_limitSpecified
    {
        get
        {
            return size_limitFieldSpecified;
        }
        set
        {
            size_limitFieldSpecified = value;
        }
    }

    public ON_OFF_TYPE cover_page_setting
    {
        get
        {
            return cover_page_settingField;
        }
        set
        {
            cover_page_settingField = value;
        }
    }

    [XmlIgnore]
    public bool cover_page_settingSpecified
    {
        get
        {
            return cover_page_settingFieldSpecified;
        }
        set
        {
            cover_page_settingFieldSpecified = value;
        }
    }

    public IFAX_RECEIVE_AUTHENTICATION_SETTING_ENTRY authentication_setting
    {
        get
        {
            return authentication_settingField;
        }
        set
        {
            authentication_settingField = value;
        }
    }

    public SSL_ENCRYPTION_TYPE pop_over_ssl_tls
    {
        get
        {
            return pop_over_ssl_tlsField;
        }
        set
        {
            pop_over_ssl_tlsField = value;
        }
    }

    [XmlIgnore]
    public bool pop_over_ssl_tlsSpecified
    {
        get
        {
            return pop_over_ssl_tlsFieldSpecified;
        }
        set
        {
            pop_over_ssl_tlsFieldSpecified = value;
        }
    }

    public SERVER_CERTIFICATE_CHECK_ENTRY server_certificate_check
    {
        get
        {
            return server_certificate_checkField;
        }
        set
        {
            server_certificate_checkField = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class ACCOUNT_ENTRY
{
    private string login_user_nameField;

    private string login_passwordField;

    public string login_user_name
    {
        get
        {
            return login_user_nameField;
        }
        set
        {
            login_user_nameField = value;
        }
    }

    public string login_password
    {
        get
        {
            return login_passwordField;
        }
        set
        {
            login_passwordField = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class SEND_DOMAIN_RESTRICTION_ENTRY
{
    private IFAX_SMTP_POP3_RESTRICTION_TYPE restrictionField;

    private bool restrictionFieldSpecified;

    private string[] domainField;

    public IFAX_SMTP_POP3_RESTRICTION_TYPE restriction
    {
        get
        {
            return restrictionField;
        }
        set
        {
            restrictionField = value;
        }
    }

    [XmlIgnore]
    public bool restrictionSpecified
    {
        get
        {
            return restrictionFieldSpecified;
        }
        set
        {
            restrictionFieldSpecified = value;
        }
    }

    [XmlElement("domain")]
    public string[] domain
    {
        get
        {
            return domainField;
        }
        set
        {
            domainField = value;
        }
    }
}
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DesignerCategory("code")]
public class ACCOUNT_TYPE_ENTRY
{
    private IFAX_SMTP_AUTHENTICATE_AS_TYPE authenticate_asField;

    private bool authenticate_asFieldSpecified;

    private ACCOUNT_ENTRY otherField;

    public IFAX_SMTP_AUTHENTICATE_AS_TYPE authenticate_as
    {
        get
        {
            return authenticate_asField;
        }
        set
        {
            authenticate_asField = value;
        }
    }

    [XmlIgnore]
    public bool authenticate_asSpecified
    {
        get
        {
            return authenticate_asFieldSpecified;
        }
        set
        {
            authenticate_asFieldSpecified = value;
        }
    }

    public ACCOUNT_ENTRY other
    {
        get
        {
            return otherField;
        }
        set
        {
            otherField = value;
        }
    }
}
