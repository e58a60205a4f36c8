namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class WIRELESS_LAN_CONDITIONS_ENTRY
{
    private WIRELESS_LAN_CONNECTION_STATUS_TYPE connection_statusField;
    private string ssidField;
    private WIRELESS_LAN_SECURITY_TYPE securityField;
    private int channelField;
    private string rssiField;

    public WIRELESS_LAN_CONNECTION_STATUS_TYPE connection_status
    {
        get
        {
            return this.connection_statusField;
        }
        set
        {
            this.connection_statusField = value;
        }
    }

    public string ssid
    {
        get
        {
            return this.ssidField;
        }
        set
        {
            this.ssidField = value;
        }
    }

    public WIRELESS_LAN_SECURITY_TYPE security
    {
        get
        {
            return this.securityField;
        }
        set
        {
            this.securityField = value;
        }
    }

    public int channel
    {
        get
        {
            return this.channelField;
        }
        set
        {
            this.channelField = value;
        }
    }

    public string rssi
    {
        get
        {
            return this.rssiField;
        }
        set
        {
            this.rssiField = value;
        }
    }
}
