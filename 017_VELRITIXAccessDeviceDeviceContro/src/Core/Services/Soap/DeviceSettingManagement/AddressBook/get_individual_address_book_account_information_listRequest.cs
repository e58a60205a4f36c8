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
    public class get_individual_address_book_account_information_listRequest
    {
        private int enumerationField;
        private int chain_idField;
        private bool chain_idFieldSpecified;

        public int enumeration
        {
            get { return this.enumerationField; }
            set { this.enumerationField = value; }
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
