namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DEVICE_LIFE_COUNTER_ENTRY {
        uint counterField;

        /// <remarks/>
        public uint counter {
            get {
                return this.counterField;
            }
            set {
                this.counterField = value;
            }
        }
    }
}
