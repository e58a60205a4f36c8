namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://cydalio.co.jp/ns/falcon3/")]
    public class ALL_TYPE_BOX_INFOFaxSendBoxDetails
    {
    }
}
