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
    public class create_individual_group_address_enumerationRequest
    {
        private int numberField;
        private int individual_idField;

        public int number
        {
            get { return this.numberField; }
            set { this.numberField = value; }
        }

        public int individual_id
        {
            get { return this.individual_idField; }
            set { this.individual_idField = value; }
        }
    }
}
