namespace NetGW.Utility.DomainModel.Package.VELVIRELHttpInterface
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// The "package_info" entries of a package list.
    /// </summary>
    public class PackageList
    {
        [XmlElement("package_info")]
        public List<PackageInfo> PackageInfo { get; set; } = new List<PackageInfo>();
    }
}
