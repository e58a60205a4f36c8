namespace NetGW.Utility.DomainModel.Package.VELVIRELHttpInterface
{
    using System.Xml.Serialization;

    /// <summary>
    /// One package the cloud offers: its version and the URL it is downloaded from.
    /// </summary>
    public class PackageInfo
    {
        [XmlElement("package_version")]
        public string PackageVersion { get; set; }

        [XmlElement("url")]
        public string Url { get; set; }
    }
}
