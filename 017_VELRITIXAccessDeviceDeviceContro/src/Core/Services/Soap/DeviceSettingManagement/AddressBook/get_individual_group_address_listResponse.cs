using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBook
{
    [Serializable]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "")]
    public class get_individual_group_address_listResponse
    {
        private RESULT_CODE_TYPE resultField;
        private GROUP_ADDRESS_ENTRY[] group_addressField;

        public RESULT_CODE_TYPE result
        {
            get { return this.resultField; }
            set { this.resultField = value; }
        }

        [XmlElement("group_address")]
        public GROUP_ADDRESS_ENTRY[] group_address
        {
            get { return this.group_addressField; }
            set { this.group_addressField = value; }
        }
    }
}
