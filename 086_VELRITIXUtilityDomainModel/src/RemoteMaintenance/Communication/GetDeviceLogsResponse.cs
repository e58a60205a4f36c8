using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetDeviceLogsResponse : GenericResponseType
    {
        private RESULT_CODE_TYPE resultField;

        private string commandurlField;

        private DeviceLogsType device_logsField;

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

        public DeviceLogsType device_logs
        {
            get => device_logsField;
            set => device_logsField = value;
        }
    }
}
