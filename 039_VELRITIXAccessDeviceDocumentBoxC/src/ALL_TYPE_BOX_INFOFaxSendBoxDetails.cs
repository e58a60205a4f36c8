namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// The attributes of the fax polling (send) box.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://cydalio.co.jp/ns/falcon3/")]
    public class ALL_TYPE_BOX_INFOFaxSendBoxDetails
    {
    }
}
