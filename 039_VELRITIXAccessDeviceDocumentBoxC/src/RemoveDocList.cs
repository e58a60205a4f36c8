namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// The documents a removeDoc call removes.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://cydalio.co.jp/ns/falcon3/")]
    public class RemoveDocList
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DocumentInfo", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PARAM_DOC_REMOVE_LISTDocumentInfo[] DocumentInfo { get; set; }
    }
}
