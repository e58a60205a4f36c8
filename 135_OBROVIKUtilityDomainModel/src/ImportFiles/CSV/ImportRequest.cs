using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.ImportFiles.CSV
{
    /// <summary>
    /// Request to import an uploaded CSV file: the stored file, whether its first row is a header
    /// and which file column (by index) goes to which target column.
    /// </summary>
    [DataContract(Name = "importRequest")]
    public class ImportRequest<T>
    {
        [DataMember(Name = "fileId")]
        public string FileId { get; set; }

        [DataMember(Name = "isFileContainsHeader")]
        public bool IsFileContainsHeader { get; set; }

        [DataMember(Name = "mapping")]
        public IDictionary<int, T> Mapping { get; set; }
    }
}
