using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class XMPP_RESPONSE_ENTRY : GenericResponseType
    {

        private string progressField;

        private DIGITAL_NOTE_ENTRY digital_noteField;

        private string rexidField;

        public string progress
        {
            get
            {
                return this.progressField;
            }
            set
            {
                this.progressField = value;
            }
        }

        public DIGITAL_NOTE_ENTRY digital_note
        {
            get
            {
                return this.digital_noteField;
            }
            set
            {
                this.digital_noteField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string rexid
        {
            get
            {
                return this.rexidField;
            }
            set
            {
                this.rexidField = value;
            }
        }
    }
}
