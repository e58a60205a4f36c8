namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// The answer of removeDoc/removeDocAll: the documents not removed.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class DOC_REMOVE
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxBaseInfo BoxBaseInfo { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RemoveInfo", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DELETE_DOCUMENT_INFO[] RemoveInfo { get; set; }
    }
}
