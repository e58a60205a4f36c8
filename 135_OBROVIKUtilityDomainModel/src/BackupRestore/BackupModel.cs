/*
 * Describes one backup by its file name, creation date and size, serialized under the camel-case
 * names in the attributes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.BackupRestore
{
    /// <summary>
    /// Backup model.
    /// </summary>
    [DataContract(Name = "backupModel")]
    public class BackupModel
    {
        [DataMember(Name = "fileName")]
        public string FileName { get; set; }

        [DataMember(Name = "creationDate")]
        public DateTime CreationDate { get; set; }

        [DataMember(Name = "size")]
        public long Size { get; set; }
    }
}
