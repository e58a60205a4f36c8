namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class FUNCTIONALITY_INFORMATION_ENTRY
{
    private OPTION_KIT_INFORMATION_ENTRY[] option_kit_informationField;
    private HYPAS_APPLICATION_INFORMATION_ENTRY[] hypas_application_informationField;
    private FIERY_OPTION_INFORMATION_ENTRY fiery_option_informationField;
    private POLICY_MANAGER_FUNCTION_TYPE[] policy_manager_informationField;
    private EMULATION_INFORMATION_ENTRY[] emulation_informationField;
    private string hypas_embedded_api_versionField;
    private int max_hypas_appl_numField;
    private bool max_hypas_appl_numFieldSpecified;
    private OPTION_SERIAL_NUMBER_INFORMATION_ENTRY[] option_serial_number_informationField;
    private REMOTE_MAINTENANCE_FEATURE_TYPE[] remote_maintenance_informationField;
    private int max_hypas_appl_num_for_mobileField;
    private bool max_hypas_appl_num_for_mobileFieldSpecified;

    [System.Xml.Serialization.XmlElementAttribute("option_kit_information")]
    public OPTION_KIT_INFORMATION_ENTRY[] option_kit_information
    {
        get
        {
            return this.option_kit_informationField;
        }
        set
        {
            this.option_kit_informationField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("hypas_application_information")]
    public HYPAS_APPLICATION_INFORMATION_ENTRY[] hypas_application_information
    {
        get
        {
            return this.hypas_application_informationField;
        }
        set
        {
            this.hypas_application_informationField = value;
        }
    }

    public FIERY_OPTION_INFORMATION_ENTRY fiery_option_information
    {
        get
        {
            return this.fiery_option_informationField;
        }
        set
        {
            this.fiery_option_informationField = value;
        }
    }

    [System.Xml.Serialization.XmlArrayItemAttribute("supported_function", IsNullable=false)]
    public POLICY_MANAGER_FUNCTION_TYPE[] policy_manager_information
    {
        get
        {
            return this.policy_manager_informationField;
        }
        set
        {
            this.policy_manager_informationField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("emulation_information")]
    public EMULATION_INFORMATION_ENTRY[] emulation_information
    {
        get
        {
            return this.emulation_informationField;
        }
        set
        {
            this.emulation_informationField = value;
        }
    }

    public string hypas_embedded_api_version
    {
        get
        {
            return this.hypas_embedded_api_versionField;
        }
        set
        {
            this.hypas_embedded_api_versionField = value;
        }
    }

    public int max_hypas_appl_num
    {
        get
        {
            return this.max_hypas_appl_numField;
        }
        set
        {
            this.max_hypas_appl_numField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool max_hypas_appl_numSpecified
    {
        get
        {
            return this.max_hypas_appl_numFieldSpecified;
        }
        set
        {
            this.max_hypas_appl_numFieldSpecified = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("option_serial_number_information")]
    public OPTION_SERIAL_NUMBER_INFORMATION_ENTRY[] option_serial_number_information
    {
        get
        {
            return this.option_serial_number_informationField;
        }
        set
        {
            this.option_serial_number_informationField = value;
        }
    }

    [System.Xml.Serialization.XmlArrayItemAttribute("supported_feature", IsNullable=false)]
    public REMOTE_MAINTENANCE_FEATURE_TYPE[] remote_maintenance_information
    {
        get
        {
            return this.remote_maintenance_informationField;
        }
        set
        {
            this.remote_maintenance_informationField = value;
        }
    }

    public int max_hypas_appl_num_for_mobile
    {
        get
        {
            return this.max_hypas_appl_num_for_mobileField;
        }
        set
        {
            this.max_hypas_appl_num_for_mobileField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool max_hypas_appl_num_for_mobileSpecified
    {
        get
        {
            return this.max_hypas_appl_num_for_mobileFieldSpecified;
        }
        set
        {
            this.max_hypas_appl_num_for_mobileFieldSpecified = value;
        }
    }
}
