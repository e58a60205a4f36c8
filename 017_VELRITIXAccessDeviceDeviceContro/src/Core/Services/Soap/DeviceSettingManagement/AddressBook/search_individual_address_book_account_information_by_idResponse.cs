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
    public class search_individual_address_book_account_information_by_idResponse
    {
        private RESULT_CODE_TYPE resultField;
        private INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY individual_address_book_account_informationField;

        public RESULT_CODE_TYPE result
        {
            get { return this.resultField; }
            set { this.resultField = value; }
        }

        public INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY individual_address_book_account_information
        {
            get { return this.individual_address_book_account_informationField; }
            set { this.individual_address_book_account_informationField = value; }
        }
    }
}
