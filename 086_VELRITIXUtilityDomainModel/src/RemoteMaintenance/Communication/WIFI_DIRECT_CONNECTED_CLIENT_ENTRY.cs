namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class WIFI_DIRECT_CONNECTED_CLIENT_ENTRY
{
    private string client_mac_addressField;
    private string client_device_nameField;

    public string client_mac_address
    {
        get
        {
            return this.client_mac_addressField;
        }
        set
        {
            this.client_mac_addressField = value;
        }
    }

    public string client_device_name
    {
        get
        {
            return this.client_device_nameField;
        }
        set
        {
            this.client_device_nameField = value;
        }
    }
}
