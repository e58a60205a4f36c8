/*
 * Pairs a stream with its Mste file type, its file name and an optional UI category. All four are
 * set only by the constructor, and the category is null when the caller omits it.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste.Enum;
using System.IO;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste
{
    public class MsteFileResult
    {
        #region Constructors

        public MsteFileResult(Stream stream, MsteFileType type, string fileName, DeviceSettingsUICategory? category = null)
        {
            Stream = stream;
            Type = type;
            FileName = fileName;
            Category = category;
        }

        #endregion

        #region Publics

        public Stream Stream { get; private set; }

        public MsteFileType Type { get; private set; }

        public DeviceSettingsUICategory? Category { get; private set; }

        public string FileName { get; private set; }

        #endregion
    }
}
