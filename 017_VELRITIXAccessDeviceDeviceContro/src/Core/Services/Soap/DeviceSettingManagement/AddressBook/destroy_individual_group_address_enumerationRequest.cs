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
    public class destroy_individual_group_address_enumerationRequest
    {
        private int enumerationField;

        public int enumeration
        {
            get { return this.enumerationField; }
            set { this.enumerationField = value; }
        }
    }
}
