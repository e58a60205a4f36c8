namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class WIFI_DIRECT_CONDITIONS_ENTRY
{
    private string device_nameField;
    private string ssidField;
    private WIRELESS_LAN_SECURITY_TYPE securityField;
    private string pre_shared_keyField;
    private int channelField;
    private WIFI_DIRECT_CONNECTED_CLIENT_ENTRY[] connected_clientField;

    public string device_name
    {
        get
        {
            return this.device_nameField;
        }
        set
        {
            this.device_nameField = value;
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

    public string pre_shared_key
    {
        get
        {
            return this.pre_shared_keyField;
        }
        set
        {
            this.pre_shared_keyField = value;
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

    [System.Xml.Serialization.XmlElementAttribute("connected_client")]
    public WIFI_DIRECT_CONNECTED_CLIENT_ENTRY[] connected_client
    {
        get
        {
            return this.connected_clientField;
        }
        set
        {
            this.connected_clientField = value;
        }
    }
}
