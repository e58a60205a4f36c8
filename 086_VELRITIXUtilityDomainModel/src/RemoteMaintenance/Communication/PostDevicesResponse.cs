using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PostDevicesResponse : GenericResponseType
    {
        private DeviceResType[] device_resField;

        [System.Xml.Serialization.XmlElementAttribute("device_res")]
        public DeviceResType[] device_res
        {
            get => device_resField;
            set => device_resField = value;
        }
    }
}
