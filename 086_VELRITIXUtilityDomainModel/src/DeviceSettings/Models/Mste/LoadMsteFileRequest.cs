/*
 * Carries an uploaded Mste file and its file type, which are bound under the data-contract names
 * "file" and "type".
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste.Enum;
using Microsoft.AspNetCore.Http;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste
{
    [DataContract]
    public class LoadMsteFileRequest
    {
        #region Publics

        [DataMember(Name = "file")]
        public IFormFile File { get; set; }

        [DataMember(Name = "type")]
        public MsteFileType Type { get; set; }

        #endregion
    }
}
