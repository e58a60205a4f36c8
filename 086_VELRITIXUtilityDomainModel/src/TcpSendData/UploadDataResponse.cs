/*
 * Upload result made of a success flag and a unique file id, under the default contract name
 * UploadDataResponse.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.TcpSendData
{
    [DataContract]
    public class UploadDataResponse
    {
        private bool sucessful;
        private string uniqueFileId;

        /// <summary>
        /// Its wire name is succesful, spelled differently from the property, so clients must match
        /// that key exactly.
        /// </summary>
        [DataMember(Name = "succesful")]
        public bool Sucessful
        {
            get
            {
                return this.sucessful;
            }
            set
            {
                this.sucessful = value;
            }
        }

        [DataMember(Name = "uniqueFileId")]
        public string UniqueFileId
        {
            get
            {
                return this.uniqueFileId;
            }
            set
            {
                this.uniqueFileId = value;
            }
        }
    }
}
