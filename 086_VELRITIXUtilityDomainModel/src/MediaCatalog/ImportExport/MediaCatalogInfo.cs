/*
 * Options for a media catalog transfer: flags for including media groups, size lists and ICC data,
 * plus a password, a device id and a list of file ids.
 */
using VELRITIX.Utility.DomainModel;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport
{
    [DataContract(Name = "mediaCatalogInfo")]
    public class MediaCatalogInfo
    {
        [DataMember(Name = "mediaGroup")]
        public bool MediaGroup { get; set; }

        [DataMember(Name = "sizeList")]
        public bool SizeList { get; set; }

        [DataMember(Name = "exportICC")]
        public bool ExportICC { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// FileId holds a list of strings, serialized under the key fileId.
        /// </summary>
        [DataMember(Name = "fileId")]
        public List<string> FileId { get; set; }
    }
}
