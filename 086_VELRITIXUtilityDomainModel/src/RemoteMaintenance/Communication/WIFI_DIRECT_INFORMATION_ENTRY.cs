namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class WIFI_DIRECT_INFORMATION_ENTRY
{
    private ON_OFF_TYPE wifi_direct_modeField;
    private WIFI_DIRECT_CONDITIONS_ENTRY wifi_direct_conditionsField;

    public ON_OFF_TYPE wifi_direct_mode
    {
        get
        {
            return this.wifi_direct_modeField;
        }
        set
        {
            this.wifi_direct_modeField = value;
        }
    }

    public WIFI_DIRECT_CONDITIONS_ENTRY wifi_direct_conditions
    {
        get
        {
            return this.wifi_direct_conditionsField;
        }
        set
        {
            this.wifi_direct_conditionsField = value;
        }
    }
}
