namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// The answer of getThumbnail.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class THUMBNAIL
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public THUMBNAILImage Image { get; set; }
    }
}
