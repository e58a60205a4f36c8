namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// One document of a removeDoc call.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://cydalio.co.jp/ns/falcon3/")]
    public class PARAM_DOC_REMOVE_LISTDocumentInfo
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DocumentName { get; set; }
    }
}
