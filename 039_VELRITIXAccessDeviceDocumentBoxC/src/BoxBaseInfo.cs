namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// The kind and number that identify a box.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://cydalio.co.jp/ns/falcon3/")]
    public class BoxBaseInfo
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxKind BoxKind { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BoxNumber { get; set; }
    }
}
