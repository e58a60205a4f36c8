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
    public class search_individual_personal_address_by_nameResponse
    {
        private RESULT_CODE_TYPE resultField;
        private PERSONAL_ADDRESS_ENTRY[] personal_addressField;

        public RESULT_CODE_TYPE result
        {
            get { return this.resultField; }
            set { this.resultField = value; }
        }

        [XmlElement("personal_address")]
        public PERSONAL_ADDRESS_ENTRY[] personal_address
        {
            get { return this.personal_addressField; }
            set { this.personal_addressField = value; }
        }
    }
}
