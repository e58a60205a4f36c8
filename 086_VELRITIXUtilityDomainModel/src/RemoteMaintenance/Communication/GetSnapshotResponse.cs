using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetSnapshotResponse : GenericResponseType
    {
        private RESULT_CODE_TYPE resultField;

        private string commandurlField;

        private REPORT_ENTRY[] snapshotField;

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

        [System.Xml.Serialization.XmlArrayItemAttribute("report", IsNullable = false)]
        public REPORT_ENTRY[] snapshot
        {
            get => snapshotField;
            set => snapshotField = value;
        }
    }
}
