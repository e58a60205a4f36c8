namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class IPV6_ENTRY
{
    private ON_OFF_TYPE protocolField;
    private bool protocolFieldSpecified;
    private ON_OFF_TYPE raField;
    private bool raFieldSpecified;
    private ON_OFF_TYPE dhcpField;
    private bool dhcpFieldSpecified;
    private IPV6_ADDRESS_TYPE manual_ip_addressField;
    private int manual_ip_address_prefix_lengthField;
    private bool manual_ip_address_prefix_lengthFieldSpecified;
    private IPV6_ADDRESS_TYPE linklocal_ip_addressField;
    private IPV6_ADDRESS_TYPE[] stateless_ip_addressField;
    private int[] stateless_ip_address_prefix_lengthField;
    private IPV6_ADDRESS_TYPE stateful_ip_addressField;
    private int stateful_ip_address_prefix_lengthField;
    private bool stateful_ip_address_prefix_lengthFieldSpecified;
    private IPV6_ADDRESS_TYPE default_gatewayField;
    private string domain_nameField;
    private IPV6_ADDRESS_TYPE primary_dns_serverField;
    private IPV6_ADDRESS_TYPE secondary_dns_serverField;

    public ON_OFF_TYPE protocol
    {
        get
        {
            return this.protocolField;
        }
        set
        {
            this.protocolField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool protocolSpecified
    {
        get
        {
            return this.protocolFieldSpecified;
        }
        set
        {
            this.protocolFieldSpecified = value;
        }
    }

    public ON_OFF_TYPE ra
    {
        get
        {
            return this.raField;
        }
        set
        {
            this.raField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool raSpecified
    {
        get
        {
            return this.raFieldSpecified;
        }
        set
        {
            this.raFieldSpecified = value;
        }
    }

    public ON_OFF_TYPE dhcp
    {
        get
        {
            return this.dhcpField;
        }
        set
        {
            this.dhcpField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool dhcpSpecified
    {
        get
        {
            return this.dhcpFieldSpecified;
        }
        set
        {
            this.dhcpFieldSpecified = value;
        }
    }

    public IPV6_ADDRESS_TYPE manual_ip_address
    {
        get
        {
            return this.manual_ip_addressField;
        }
        set
        {
            this.manual_ip_addressField = value;
        }
    }

    public int manual_ip_address_prefix_length
    {
        get
        {
            return this.manual_ip_address_prefix_lengthField;
        }
        set
        {
            this.manual_ip_address_prefix_lengthField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool manual_ip_address_prefix_lengthSpecified
    {
        get
        {
            return this.manual_ip_address_prefix_lengthFieldSpecified;
        }
        set
        {
            this.manual_ip_address_prefix_lengthFieldSpecified = value;
        }
    }

    public IPV6_ADDRESS_TYPE linklocal_ip_address
    {
        get
        {
            return this.linklocal_ip_addressField;
        }
        set
        {
            this.linklocal_ip_addressField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("stateless_ip_address")]
    public IPV6_ADDRESS_TYPE[] stateless_ip_address
    {
        get
        {
            return this.stateless_ip_addressField;
        }
        set
        {
            this.stateless_ip_addressField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("stateless_ip_address_prefix_length")]
    public int[] stateless_ip_address_prefix_length
    {
        get
        {
            return this.stateless_ip_address_prefix_lengthField;
        }
        set
        {
            this.stateless_ip_address_prefix_lengthField = value;
        }
    }

    public IPV6_ADDRESS_TYPE stateful_ip_address
    {
        get
        {
            return this.stateful_ip_addressField;
        }
        set
        {
            this.stateful_ip_addressField = value;
        }
    }

    public int stateful_ip_address_prefix_length
    {
        get
        {
            return this.stateful_ip_address_prefix_lengthField;
        }
        set
        {
            this.stateful_ip_address_prefix_lengthField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool stateful_ip_address_prefix_lengthSpecified
    {
        get
        {
            return this.stateful_ip_address_prefix_lengthFieldSpecified;
        }
        set
        {
            this.stateful_ip_address_prefix_lengthFieldSpecified = value;
        }
    }

    public IPV6_ADDRESS_TYPE default_gateway
    {
        get
        {
            return this.default_gatewayField;
        }
        set
        {
            this.default_gatewayField = value;
        }
    }

    public string domain_name
    {
        get
        {
            return this.domain_nameField;
        }
        set
        {
            this.domain_nameField = value;
        }
    }

    public IPV6_ADDRESS_TYPE primary_dns_server
    {
        get
        {
            return this.primary_dns_serverField;
        }
        set
        {
            this.primary_dns_serverField = value;
        }
    }

    public IPV6_ADDRESS_TYPE secondary_dns_server
    {
        get
        {
            return this.secondary_dns_serverField;
        }
        set
        {
            this.secondary_dns_serverField = value;
        }
    }
}
