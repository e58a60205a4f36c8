/*
 * Request to export size profiles, chosen by id, with the output file format and language given as
 * strings.
 */
using VELRITIX.Utility.DomainModel;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport
{
    [DataContract(Name = "exportSizeProfileParams")]
    public class ExportSizeProfileParams
    {
        /// <summary>
        /// Same shape as ExportMediaGroupParams, with size profile ids in place of media group ids.
        /// </summary>
        [DataMember(Name = "sizeProfileIds")]
        public List<string> SizeProfileIds { get; set; }

        [DataMember(Name = "fileFormat")]
        public string FileFormat { get; set; }

        [DataMember(Name = "language")]
        public string Language { get; set; }
    }
}
