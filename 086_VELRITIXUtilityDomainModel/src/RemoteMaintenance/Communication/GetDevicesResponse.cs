using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetDevicesResponse : GenericResponseType
    {
        private DeviceResponseEntryType[] deviceField;

        [System.Xml.Serialization.XmlElementAttribute("device")]
        public DeviceResponseEntryType[] device
        {
            get => deviceField;
            set => deviceField = value;
        }
    }
}
