/*
 * Request to import size profiles: the ids of the source files and a task name, in the same shape
 * as ImportMediaGroupParams.
 */
using VELRITIX.Utility.DomainModel;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport
{
    [DataContract(Name = "importSizeProfileParams")]
    public class ImportSizeProfileParams
    {
        [DataMember(Name = "fileIds")]
        public List<string> FileIds { get; set; }

        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

    }
}
