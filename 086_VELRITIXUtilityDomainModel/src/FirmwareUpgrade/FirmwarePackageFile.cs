/*
 * Describes an uploaded firmware package file for data-contract serialization, pairing its package
 * id and file name with an upload time.
 */
using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade
{
    [DataContract(Name = "firmwarePackageFile")]
    public class FirmwarePackageFile
    {
        #region Properties

        [DataMember(Name = "packageId")]
        public string PackageId { get; set; }

        [DataMember(Name = "filename")]
        public string Filename { get; set; }

        /// <summary>
        /// Nullable, so an unknown upload time stays null instead of defaulting to
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "dateUploaded")]
        public DateTime? DateUploaded { get; set; }

        #endregion
    }
}
