namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// The answer of getBoxAttribute for the fax polling box.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class BOX_FAX_POLLING_INFO
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxBaseInfo BoxBaseInfo { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FaxSendBoxDetails", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ALL_TYPE_BOX_INFOFaxSendBoxDetails Item { get; set; }
    }
}
