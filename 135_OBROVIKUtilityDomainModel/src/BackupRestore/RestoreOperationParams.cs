using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.BackupRestore
{
    /// <summary>
    /// Parameters of a restore task: the backup file to restore from.
    /// </summary>
    [DataContract(Name = "restoreOperationParams")]
    public class RestoreOperationParams
    {
        [DataMember(Name = "fileName")]
        public string FileName { get; set; }
    }
}
