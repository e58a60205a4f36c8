namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Total print counter of an accounting counter entry.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ACCOUNTING_PRINT_TOTAL_COUNTER_ENTRY
    {
        private uint counterField;

        private bool counterFieldSpecified;

        public uint counter
        {
            get
            {
                return this.counterField;
            }
            set
            {
                this.counterField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool counterSpecified
        {
            get
            {
                return this.counterFieldSpecified;
            }
            set
            {
                this.counterFieldSpecified = value;
            }
        }
    }
}
