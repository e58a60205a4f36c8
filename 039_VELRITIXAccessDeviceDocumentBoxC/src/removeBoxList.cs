namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// The boxes a removeBox call removes.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://cydalio.co.jp/ns/falcon3/")]
    public class removeBoxList
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BoxInfo", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BoxInfo[] BoxInfo { get; set; }
    }
}
