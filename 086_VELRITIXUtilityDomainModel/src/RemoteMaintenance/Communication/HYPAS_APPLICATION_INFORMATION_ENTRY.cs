namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class HYPAS_APPLICATION_INFORMATION_ENTRY
{
    private string nameField;
    private string application_numberField;
    private APPLICATION_STATUS_TYPE statusField;
    private string versionField;
    private PROGRAM_TYPE program_typeField;
    private bool program_typeFieldSpecified;
    private LICENSE_TYPE license_typeField;
    private bool license_typeFieldSpecified;
    private ACTIVATION_KEY_REQUIRED_TYPE activation_key_requiredField;
    private bool activation_key_requiredFieldSpecified;
    private TRIAL_LICENSE_ENABLED_TYPE trial_license_can_be_enabledField;
    private bool trial_license_can_be_enabledFieldSpecified;
    private DATE_TIME_ENTRY licensed_dateField;
    private int remaining_trial_countsField;
    private bool remaining_trial_countsFieldSpecified;
    private DATE_TIME_ENTRY expiration_date_of_trialField;
    private APPLICATION_STATE_TYPE application_stateField;
    private bool application_stateFieldSpecified;
    private string manufacturerField;
    private APPLICATION_CATEGORY_TYPE[] application_categoryField;

    public string name
    {
        get
        {
            return this.nameField;
        }
        set
        {
            this.nameField = value;
        }
    }

    public string application_number
    {
        get
        {
            return this.application_numberField;
        }
        set
        {
            this.application_numberField = value;
        }
    }

    public APPLICATION_STATUS_TYPE status
    {
        get
        {
            return this.statusField;
        }
        set
        {
            this.statusField = value;
        }
    }

    public string version
    {
        get
        {
            return this.versionField;
        }
        set
        {
            this.versionField = value;
        }
    }

    public PROGRAM_TYPE program_type
    {
        get
        {
            return this.program_typeField;
        }
        set
        {
            this.program_typeField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool program_typeSpecified
    {
        get
        {
            return this.program_typeFieldSpecified;
        }
        set
        {
            this.program_typeFieldSpecified = value;
        }
    }

    public LICENSE_TYPE license_type
    {
        get
        {
            return this.license_typeField;
        }
        set
        {
            this.license_typeField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool license_typeSpecified
    {
        get
        {
            return this.license_typeFieldSpecified;
        }
        set
        {
            this.license_typeFieldSpecified = value;
        }
    }

    public ACTIVATION_KEY_REQUIRED_TYPE activation_key_required
    {
        get
        {
            return this.activation_key_requiredField;
        }
        set
        {
            this.activation_key_requiredField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool activation_key_requiredSpecified
    {
        get
        {
            return this.activation_key_requiredFieldSpecified;
        }
        set
        {
            this.activation_key_requiredFieldSpecified = value;
        }
    }

    public TRIAL_LICENSE_ENABLED_TYPE trial_license_can_be_enabled
    {
        get
        {
            return this.trial_license_can_be_enabledField;
        }
        set
        {
            this.trial_license_can_be_enabledField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool trial_license_can_be_enabledSpecified
    {
        get
        {
            return this.trial_license_can_be_enabledFieldSpecified;
        }
        set
        {
            this.trial_license_can_be_enabledFieldSpecified = value;
        }
    }

    public DATE_TIME_ENTRY licensed_date
    {
        get
        {
            return this.licensed_dateField;
        }
        set
        {
            this.licensed_dateField = value;
        }
    }

    public int remaining_trial_counts
    {
        get
        {
            return this.remaining_trial_countsField;
        }
        set
        {
            this.remaining_trial_countsField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool remaining_trial_countsSpecified
    {
        get
        {
            return this.remaining_trial_countsFieldSpecified;
        }
        set
        {
            this.remaining_trial_countsFieldSpecified = value;
        }
    }

    public DATE_TIME_ENTRY expiration_date_of_trial
    {
        get
        {
            return this.expiration_date_of_trialField;
        }
        set
        {
            this.expiration_date_of_trialField = value;
        }
    }

    public APPLICATION_STATE_TYPE application_state
    {
        get
        {
            return this.application_stateField;
        }
        set
        {
            this.application_stateField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool application_stateSpecified
    {
        get
        {
            return this.application_stateFieldSpecified;
        }
        set
        {
            this.application_stateFieldSpecified = value;
        }
    }

    public string manufacturer
    {
        get
        {
            return this.manufacturerField;
        }
        set
        {
            this.manufacturerField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("application_category")]
    public APPLICATION_CATEGORY_TYPE[] application_category
    {
        get
        {
            return this.application_categoryField;
        }
        set
        {
            this.application_categoryField = value;
        }
    }
}
