namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// The answer of removeBox: the boxes that were not removed as asked.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class BOX_REMOVED_LIST
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RemoveInfo", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public REMOVE_INFO[] RemoveInfo { get; set; }
    }
}
