/*
 * Request to export media groups, chosen by id, with a file format and a language, all given as
 * strings.
 */
using VELRITIX.Utility.DomainModel;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport
{
    [DataContract(Name = "exportMediaGroupParams")]
    public class ExportMediaGroupParams
    {
        [DataMember(Name = "mediaGroupIds")]
        public List<string> MediaGroupIds { get; set; }

        /// <summary>
        /// FileFormat is free text; no allowed values are enforced here.
        /// </summary>
        [DataMember(Name = "fileFormat")]
        public string FileFormat { get; set; }

        [DataMember(Name = "language")]
        public string Language { get; set; }

    }
}
