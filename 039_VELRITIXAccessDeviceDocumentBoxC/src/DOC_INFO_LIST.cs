namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// The answer of getDocList: the documents of a box.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class DOC_INFO_LIST
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxBaseInfo BoxBaseInfo { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int DocumentCount { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UserDocInfo", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DOCUMENT_INFO_LISTUserDocInfo[] UserDocInfo { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FaxDocInfo", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DOCUMENT_INFO_LISTFaxDocInfo[] FaxDocInfo { get; set; }
    }
}
