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
    public class search_individual_group_address_by_nameRequest
    {
        private string nameField;
        private int individual_idField;
        private int chain_idField;
        private bool chain_idFieldSpecified;

        public string name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }

        public int individual_id
        {
            get { return this.individual_idField; }
            set { this.individual_idField = value; }
        }

        public int chain_id
        {
            get { return this.chain_idField; }
            set { this.chain_idField = value; }
        }

        [XmlIgnore]
        public bool chain_idSpecified
        {
            get { return this.chain_idFieldSpecified; }
            set { this.chain_idFieldSpecified = value; }
        }
    }
}
