/*
 * Request to import media groups: the ids of the files to read and a name for the import task.
 */
using VELRITIX.Utility.DomainModel;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport
{
    [DataContract(Name = "importMediaGroupParams")]
    public class ImportMediaGroupParams
    {
        [DataMember(Name = "fileIds")]
        public List<string> FileIds { get; set; }

        /// <summary>
        /// TaskName is a plain string, with no length or required check applied here.
        /// </summary>
        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

    }
}
