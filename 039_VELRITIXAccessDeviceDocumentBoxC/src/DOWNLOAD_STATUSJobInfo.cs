namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// The state of a download job and, once finished, the path of its file.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://cydalio.co.jp/ns/falcon3/")]
    public class DOWNLOAD_STATUSJobInfo
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int JobID { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JobStatus JobStatus { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PATH { get; set; }
    }
}
