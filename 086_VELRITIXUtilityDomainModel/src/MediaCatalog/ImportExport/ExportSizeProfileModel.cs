/*
 * Flat string view of one size profile for export: size list, X and Y dimensions and unit, each
 * with a matching supported value, and the profile id.
 */
using VELRITIX.Utility.DomainModel;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport
{
    [DataContract(Name = "exportSizeProfileModel")]
    public class ExportSizeProfileModel
    {
        /// <summary>
        /// Property names use underscores while serialized keys use camel case; for example,
        /// Size_list maps to sizeList.
        /// </summary>
        [DataMember(Name = "sizeList")]
        public string Size_list { get; set; }

        [DataMember(Name = "dimensionX")]
        public string Dimension_x { get; set; }

        [DataMember(Name = "dimensionXSupported")]
        public string Dimension_xSupported { get; set; }

        [DataMember(Name = "dimensionY")]
        public string Dimension_y { get; set; }

        /// <summary>
        /// The key dimensionySupported uses a lowercase y, unlike dimensionXSupported, and
        /// serialized data has to use that exact spelling.
        /// </summary>
        [DataMember(Name = "dimensionySupported")]
        public string Dimension_ySupported { get; set; }

        [DataMember(Name = "dimensionUnit")]
        public string Dimension_unit { get; set; }

        [DataMember(Name = "dimensionUnitSupported")]
        public string Dimension_unitSupported { get; set; }

        [DataMember(Name = "sizeProfileId")]
        public string SizeProfileId { get; set; }
    }
}
