namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// The attributes of a user, fax or polling box.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://cydalio.co.jp/ns/falcon3/")]
    public class ALL_TYPE_BOX_INFOBoxDetails
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BoxName { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BoxOwnerID { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxSecurity SecurityOption { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int BoxUsage { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int DiskQuota { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int AutoDelete { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SendAutoDelete", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FaxSendBoxDocDeleteFlg SendAutoDeleteField { get; set; }
    }
}
