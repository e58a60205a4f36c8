/*
 * Gathers the data of a firmware upgrade in one data contract: target model and version, file
 * names, raw file bytes, reset version and the handling of conflicted devices. The attributes give
 * no names, so each member serializes under its own property name, and renaming a property changes
 * the wire format.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade
{
    [DataContract]
    public class FirmwareUpgradeInfo
    {
        #region Properties

        [DataMember]
        public string Model { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string KeyWords { get; set; }

        [DataMember]
        public string Category { get; set; }

        [DataMember]
        public string CompLogic { get; set; }

        /// <summary>
        /// A plain int, so any meaning of its values lies outside this type, and it reads 0 when
        /// unset.
        /// </summary>
        [DataMember]
        public int Status { get; set; }

        /// <summary>
        /// Holds the whole file content in memory, so it travels with the object whenever the
        /// object is serialized.
        /// </summary>
        [DataMember]
        public byte[] RawData { get; set; }

        [DataMember]
        public string FirmwareFileInfoName { get; set; }

        [DataMember]
        public string FirmwareFileInfoFullName { get; set; }

        [DataMember]
        public string FirmwareUploadedFilename { get; set; }

        [DataMember]
        public string FirmwareBinaryFileInfoName { get; set; }

        [DataMember]
        public string ResetVersion { get; set; }

        [DataMember]
        public string Optional { get; set; }

        [DataMember]
        public bool UpgradeConflictedDevices { get; set; }

        /// <summary>
        /// Declared as IEnumerable, so on read the serializer supplies a concrete collection of its
        /// own choosing.
        /// </summary>
        [DataMember]
        public IEnumerable<string> SkippedConflictedDeviceIds { get; set; }

        [DataMember]
        public string PackageId { get; set; }

        #endregion
    }
}
