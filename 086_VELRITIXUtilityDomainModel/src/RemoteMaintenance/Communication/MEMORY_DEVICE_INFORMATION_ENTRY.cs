namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class MEMORY_DEVICE_INFORMATION_ENTRY
{
    private MEMORY_DEVICE_TYPE typeField;
    private int max_sizeField;
    private int used_sizeField;
    private MEMORY_DEVICE_UNIT_TYPE unitField;
    private ON_OFF_TYPE write_protectField;

    public MEMORY_DEVICE_TYPE type
    {
        get
        {
            return this.typeField;
        }
        set
        {
            this.typeField = value;
        }
    }

    public int max_size
    {
        get
        {
            return this.max_sizeField;
        }
        set
        {
            this.max_sizeField = value;
        }
    }

    public int used_size
    {
        get
        {
            return this.used_sizeField;
        }
        set
        {
            this.used_sizeField = value;
        }
    }

    public MEMORY_DEVICE_UNIT_TYPE unit
    {
        get
        {
            return this.unitField;
        }
        set
        {
            this.unitField = value;
        }
    }

    public ON_OFF_TYPE write_protect
    {
        get
        {
            return this.write_protectField;
        }
        set
        {
            this.write_protectField = value;
        }
    }
}
