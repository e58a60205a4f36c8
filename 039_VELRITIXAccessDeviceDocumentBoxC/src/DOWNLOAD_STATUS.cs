namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// The answer of download/getDownloadStatus.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class DOWNLOAD_STATUS
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DOWNLOAD_STATUSJobInfo JobInfo { get; set; }
    }
}
