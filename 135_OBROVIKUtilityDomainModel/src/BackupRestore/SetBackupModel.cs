using System.IO;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.BackupRestore
{
    /// <summary>
    /// Request to change the backup folder.
    /// </summary>
    [DataContract(Name = "setBackupModel")]
    public class SetBackupModel
    {
        [DataMember(Name = "folderPath")]
        public string FolderPath { get; set; }

        /// <summary>
        /// True for a non-empty absolute path without characters that are invalid in paths.
        /// </summary>
        public static bool IsValidPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return false;
            }
            if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return false;
            }
            return Path.IsPathRooted(path);
        }
    }
}
