using System;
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
    public class destroy_individual_group_address_enumerationResponse
    {
        private RESULT_CODE_TYPE resultField;

        public RESULT_CODE_TYPE result
        {
            get { return this.resultField; }
            set { this.resultField = value; }
        }
    }
}
