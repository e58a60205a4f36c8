/*
 * Contract for unpacking plain, encrypted or single-file firmware packages into local directories,
 * locating NWDL files and removing them afterwards.
 */
using System.IO;

namespace VELRITIX.Worker.FirmwareUpgrade.Services.Abstract
{
    public interface ILocalFirmwareExtractor
    {
        DirectoryInfo ExtractPackage(Stream package);
        DirectoryInfo ExtractBix(Stream package, string filename);
        DirectoryInfo ExtractEncryptedPackage(Stream package);
        string GetDirectoryPath(string directoryName);
        string GetNwdlFilePath(string directoryName);
        void DeleteExtractedPackage(DirectoryInfo directory);
    }
}
