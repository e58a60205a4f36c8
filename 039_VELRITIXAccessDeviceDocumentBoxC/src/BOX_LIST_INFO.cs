namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// One box of the box list.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://cydalio.co.jp/ns/falcon3/")]
    public class BOX_LIST_INFO
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxBaseInfo BoxBaseInfo { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BOX_LIST_INFOBoxDetails BoxDetails { get; set; }
    }
}
