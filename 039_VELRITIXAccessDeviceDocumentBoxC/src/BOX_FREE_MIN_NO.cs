namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// The answer of getBoxMinNo: the lowest free box number of a kind.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class BOX_FREE_MIN_NO
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxBaseInfo BoxBaseInfo { get; set; }
    }
}
