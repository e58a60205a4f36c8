using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.ImportFiles.CSV
{
    /// <summary>
    /// Answer to an uploaded CSV file: example rows and the proposed mapping of file columns (by
    /// index) to target columns.
    /// </summary>
    [DataContract(Name = "uploadFileResponse")]
    public class UploadFileResponse<T>
    {
        [DataMember(Name = "examples")]
        public IEnumerable<List<string>> Examples { get; set; }

        [DataMember(Name = "map")]
        public IDictionary<int, T> Map { get; set; }

        [DataMember(Name = "fileId")]
        public string FileId { get; set; }
    }
}
