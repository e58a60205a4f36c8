namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class WIRELESS_LAN_INFORMATION_ENTRY
{
    private ON_OFF_TYPE wireless_lan_modeField;
    private WIRELESS_LAN_CONDITIONS_ENTRY wireless_lan_conditionsField;

    public ON_OFF_TYPE wireless_lan_mode
    {
        get
        {
            return this.wireless_lan_modeField;
        }
        set
        {
            this.wireless_lan_modeField = value;
        }
    }

    public WIRELESS_LAN_CONDITIONS_ENTRY wireless_lan_conditions
    {
        get
        {
            return this.wireless_lan_conditionsField;
        }
        set
        {
            this.wireless_lan_conditionsField = value;
        }
    }
}
