namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// The thumbnail picture, base64.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://cydalio.co.jp/ns/falcon3/")]
    public class THUMBNAILImage
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ImageData { get; set; }
    }
}
