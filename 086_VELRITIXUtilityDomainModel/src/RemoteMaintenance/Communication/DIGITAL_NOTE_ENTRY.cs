using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DIGITAL_NOTE_ENTRY
    {

        private string device_idField;

        private ON_OFF_TYPE lockField;

        private bool lockFieldSpecified;

        private DIGITAL_NOTE_MESSAGE_ENTRY message1Field;

        private DIGITAL_NOTE_MESSAGE_ENTRY message2Field;

        public string device_id
        {
            get
            {
                return this.device_idField;
            }
            set
            {
                this.device_idField = value;
            }
        }

        public ON_OFF_TYPE @lock
        {
            get
            {
                return this.lockField;
            }
            set
            {
                this.lockField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lockSpecified
        {
            get
            {
                return this.lockFieldSpecified;
            }
            set
            {
                this.lockFieldSpecified = value;
            }
        }

        public DIGITAL_NOTE_MESSAGE_ENTRY message1
        {
            get
            {
                return this.message1Field;
            }
            set
            {
                this.message1Field = value;
            }
        }

        public DIGITAL_NOTE_MESSAGE_ENTRY message2
        {
            get
            {
                return this.message2Field;
            }
            set
            {
                this.message2Field = value;
            }
        }
    }
}
