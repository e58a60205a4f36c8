using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DEVICE_CONFIG_UPDATE_ENTRY
    {

        private DEVICE_UPDATE_LIST_ENTRY_LIST[] update_listField;

        private DEVICE_ENTRY deviceField;

        [System.Xml.Serialization.XmlArrayItemAttribute("update", IsNullable = false)]
        public DEVICE_UPDATE_LIST_ENTRY_LIST[] update_list
        {
            get
            {
                return this.update_listField;
            }
            set
            {
                this.update_listField = value;
            }
        }

        public DEVICE_ENTRY device
        {
            get
            {
                return this.deviceField;
            }
            set
            {
                this.deviceField = value;
            }
        }
    }
}
