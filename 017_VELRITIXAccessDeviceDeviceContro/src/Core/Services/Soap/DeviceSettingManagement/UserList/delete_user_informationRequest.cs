#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/user_list", IsNullable=false)]
    public partial class delete_user_informationRequest
    {
        
        private int[] idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("id")]
        public int[] id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
    }
}
