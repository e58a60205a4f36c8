namespace NetGW.Utility.DomainModel.Package.VELVIRELHttpInterface
{
    using System.Xml.Serialization;

    /// <summary>
    /// The cloud's answer to a package query: root "response" with the "package-list" of the
    /// packages of the requested type.
    /// </summary>
    [XmlRoot("response")]
    public class GetPackageResponse
    {
        [XmlElement("package-list")]
        public PackageList PackageList { get; set; }
    }
}
