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
    public class get_individual_address_book_account_information_countResponse
    {
        private RESULT_CODE_TYPE resultField;
        private int countField;
        private bool countFieldSpecified;

        public RESULT_CODE_TYPE result
        {
            get { return this.resultField; }
            set { this.resultField = value; }
        }

        public int count
        {
            get { return this.countField; }
            set { this.countField = value; }
        }

        [XmlIgnore]
        public bool countSpecified
        {
            get { return this.countFieldSpecified; }
            set { this.countFieldSpecified = value; }
        }
    }
}
