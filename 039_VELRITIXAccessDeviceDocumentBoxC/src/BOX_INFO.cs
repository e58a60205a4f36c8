namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// The answer of the box attribute calls: the box and its details.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class BOX_INFO
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxBaseInfo BoxBaseInfo { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BoxDetails", typeof(ALL_TYPE_BOX_INFOBoxDetails), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("FaxSendBoxDetails", typeof(ALL_TYPE_BOX_INFOFaxSendBoxDetails), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item { get; set; }
    }
}
