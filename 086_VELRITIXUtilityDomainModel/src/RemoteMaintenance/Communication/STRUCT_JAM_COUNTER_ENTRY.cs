using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlRootAttribute("struct_jam_counter", Namespace = "", IsNullable = false)]
    public class STRUCT_JAM_COUNTER_ENTRY
    {
        private int jam_numberField;

        private int jam_counterField;

        public int jam_number
        {
            get
            {
                return this.jam_numberField;
            }
            set
            {
                this.jam_numberField = value;
            }
        }

        public int jam_counter
        {
            get
            {
                return this.jam_counterField;
            }
            set
            {
                this.jam_counterField = value;
            }
        }
    }
}
