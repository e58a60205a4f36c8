using System.IO;
using System.Reflection;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.BackupRestore
{
    /// <summary>
    /// Where database backups are written and read.
    /// </summary>
    [DataContract(Name = "backupConfiguration")]
    public class BackupConfiguration
    {
        [DataMember(Name = "backupPath")]
        public string BackupPath { get; set; }

        /// <summary>
        /// The configuration used while none is stored: a "Backup" folder next to the program
        /// folder (like the database and user file folders).
        /// </summary>
        public static BackupConfiguration GetDefault()
        {
            string basePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return new BackupConfiguration
            {
                BackupPath = Path.GetFullPath(Path.Combine(basePath, "..", "Backup"))
            };
        }
    }
}
