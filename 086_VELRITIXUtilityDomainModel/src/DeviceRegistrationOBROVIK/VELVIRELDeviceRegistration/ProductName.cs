/*
 * Holds a product's name and absolute name as two XML elements. A null string is not written.
 */
namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class ProductName
    {
        [System.Xml.Serialization.XmlElement("name")]
        public string Name { set; get; }

        [System.Xml.Serialization.XmlElement("absolute_name")]
        public string AbsoluteName { set; get; }
    }
}
