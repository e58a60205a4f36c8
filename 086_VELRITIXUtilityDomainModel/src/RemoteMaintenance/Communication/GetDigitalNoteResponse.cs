using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetDigitalNoteResponse : GenericResponseType
    {
        private RESULT_CODE_TYPE resultField;

        private string commandurlField;

        private DIGITAL_NOTE_ENTRY digital_noteField;

        public RESULT_CODE_TYPE result
        {
            get => resultField;
            set => resultField = value;
        }

        [XmlElement("command-url")]
        public string commandurl
        {
            get => commandurlField;
            set => commandurlField = value;
        }

        public DIGITAL_NOTE_ENTRY digital_note
        {
            get => digital_noteField;
            set => digital_noteField = value;
        }
    }
}
