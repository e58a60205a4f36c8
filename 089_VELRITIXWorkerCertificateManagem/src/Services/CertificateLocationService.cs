/*
 * Stores certificate files and maps them to devices. A single upload is checked by extension and
 * saved through FileStorageServiceHelper. A bulk upload parses a CSV into rows grouped by serial
 * number and resolves the serials to device ids. It then extracts matching files from a zip,
 * validates each row and saves each distinct certificate path once, reporting results per device
 * and per row. Deletion removes a directory under certificate_repository in the current working
 * directory, but only when the id resolves inside it.
 */
using System.Collections.Generic;
using System.Linq;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using VELRITIX.Worker.CertificateManagement.Services.Abstract;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace VELRITIX.Worker.CertificateManagement.Services
{
    public class CertificateLocationService : ICertificateLocationService
    {
        private const string FWU_PACKAGE_PATH = "certificate_repository";

        /// <summary>
        /// Each dependency is a Lazy resolved from the IoC container the first time its property
        /// below is read, so constructing the service resolves nothing.
        /// </summary>
        private readonly Lazy<IDeviceDataAccess> _deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();

        private readonly Lazy<IZipService> _zipService = IoC.Instance().GetLazy<IZipService>();

        private readonly Lazy<ILogger<ICertificateLocationService>> _logger = IoC.Instance().GetLazy<ILogger<ICertificateLocationService>>();

        private readonly Lazy<IFileStorage> _fileStorage = IoC.Instance().GetLazy<IFileStorage>();
        
        /// <summary>
        /// Maps a file extension to a certificate type and is also searched in reverse. Lookups are
        /// case-sensitive, so ".PFX" is not recognised, and a name without an extension finds no
        /// entry.
        /// </summary>
        private static readonly IDictionary<string, CertificateType> CertificateTypeExtensions = new Dictionary<string, CertificateType>
        {
            {".pfx", CertificateType.Pfx},
            {".cer", CertificateType.Cer},
        };

        private IDeviceDataAccess DeviceDataAccess => _deviceDataAccess.Value;

        private IZipService ZipService => _zipService.Value;

        private ILogger<ICertificateLocationService> Logger => _logger.Value;

        private IFileStorage Storage => _fileStorage.Value;

        public async Task<UploadCertificateResult> UploadCertificate(IFormFile certificate)
        {
            // FileName is set before the try so the caller gets it back even when the extension is
            // rejected or saving fails.
            var result = new UploadCertificateResult
            {
                FileName = certificate.FileName
            };
            try
            {
                var ext = Path.GetExtension(certificate.FileName);

                // An unknown extension returns early with CertificateType and CertificateId unset
                // and IsValidCertificate never set to true.
                if (!CertificateTypeExtensions.TryGetValue(ext, out var certificateType))
                {
                    return result;
                }
                
                result.CertificateType = certificateType;
                
                result.CertificateId = await FileStorageServiceHelper.SaveAsync(certificate, FileType.Certificate);
                // This is reached only after the save returns an id, so a throwing save leaves the
                // flag unset.
                result.IsValidCertificate = true;
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, and the partly filled result is still
                // returned.
                Logger.LogError("UploadCertificate(). Cann't upload certificate file. Filename - {0}, e - {1}", certificate.FileName, e);
            }

            return result;
        }

        public async Task<IEnumerable<CertificateConfigurationResult>> UploadCertificateConfiguration(CertificateConfigurationRequest request)
        {
            // Rows are grouped by serial number, and the keys are resolved to device ids in one
            // data-access call. Serials with no match are reported as invalid below.
            var deviceCertificatePaths = GetDeviceCertificatePaths(request.CsvConfiguration);
            var deviceIds = DeviceDataAccess.SelectDeviceIds(deviceCertificatePaths.Keys);

            // The whole zip upload is buffered in memory before extraction.
            var zipPackageMemoryStream = new MemoryStream();
            
            request.ZipPackage.CopyTo(zipPackageMemoryStream);
            
            // Reverse lookup of the extension for request.Type, which is handed to the extractor
            // with the zip; for example Pfx gives ".pfx". A type absent from the map yields a null
            // key. The extracted streams are looked up below by each row's CertificatePath.
            var unzippedMemoryStreams = ZipService.Extract(zipPackageMemoryStream, CertificateTypeExtensions.FirstOrDefault(t => t.Value == request.Type).Key);

            // Maps a CSV certificate path to its stored id, so a file referenced by several rows
            // or devices is saved once and the id reused.
            var uploadedCertificates = new Dictionary<string, string>();

            var certificateConfigurationResults = new List<CertificateConfigurationResult>();

            var invalidFileNameChars = Path.GetInvalidFileNameChars();

            foreach (var objectToUpload in deviceCertificatePaths)
            {
                // Every serial gets a result entry, added before validation so invalid serials
                // still appear in the output.
                var configurationResult = new CertificateConfigurationResult
                {
                    SerialNumber = objectToUpload.Key
                };

                certificateConfigurationResults.Add(configurationResult);

                // For an unknown serial, UploadResults stays unset and its rows are not examined.
                if (!deviceIds.TryGetValue(objectToUpload.Key, out string deviceId))
                {
                    configurationResult.IsValidSerialNumber = false;
                    continue;
                }

                configurationResult.DeviceId = deviceId;
                configurationResult.IsValidSerialNumber = true;

                var uploadResults = configurationResult.UploadResults = new List<UploadConfigurationResult>();
                
                // Checks run in a fixed order and the first failure wins: extension and type, then
                // the password for Pfx, then presence in the zip, then file-name characters, then
                // reuse or save.
                foreach (var uploadedCsvRow in objectToUpload.Value)
                {
                    var uploadConfigurationResult = new UploadConfigurationResult();
                    uploadResults.Add(uploadConfigurationResult);

                    var extension = Path.GetExtension(uploadedCsvRow.CertificatePath);
                    // The row's extension must be known and must match the requested type; for
                    // example, a ".cer" row in a Pfx request gets FileFormat.
                    if (!CertificateTypeExtensions.TryGetValue(extension, out var type) || type != request.Type)
                    {
                        uploadConfigurationResult.Error = UploadCertificateErrorType.FileFormat;
                        continue;
                    }

                    if (request.Type == CertificateType.Pfx && string.IsNullOrEmpty(uploadedCsvRow.Password))
                    {
                        uploadConfigurationResult.Error = UploadCertificateErrorType.MissingPassword;
                        continue;
                    }
                    
                    // The password is copied per row, even when the certificate file itself is
                    // shared with an earlier row.
                    uploadConfigurationResult.Password = uploadedCsvRow.Password;

                    if (!unzippedMemoryStreams.TryGetValue(uploadedCsvRow.CertificatePath, out var stream))
                    {
                        uploadConfigurationResult.Error = UploadCertificateErrorType.MissingFileName;
                        continue;
                    }

                    // Only the last path segment is kept as the file name; for example,
                    // "certs/a.pfx" becomes "a.pfx".
                    var fileName = uploadConfigurationResult.FileName = Path.GetFileName(uploadedCsvRow.CertificatePath);

                    // Unlike a save failure, an invalid character throws and ends the whole call,
                    // so no results are returned for any row.
                    if (fileName.Any(temp => invalidFileNameChars.Contains(temp)))
                    {
                        Logger.LogError("UploadCertificateConfiguration(). Can't upload certificate file. Filename - {0}, containing invalid characters", fileName);
                        throw new InvalidDataException { };
                    }
                    
                    string certificateId;
                    // A path already saved in this request reuses its id without being saved
                    // again.
                    if (uploadedCertificates.ContainsKey(uploadedCsvRow.CertificatePath))
                    {
                        certificateId = uploadedCertificates[uploadedCsvRow.CertificatePath];
                        uploadConfigurationResult.CertificateId = certificateId;
                        continue;
                    }

                    // A save failure marks only this row. The path is not recorded, so a later row
                    // with the same path tries the save again.
                    try
                    {
                        certificateId = await FileStorageServiceHelper.SaveAsync(stream, fileName, FileType.Certificate);
                    }
                    catch (Exception e)
                    {
                        uploadConfigurationResult.Error = UploadCertificateErrorType.CannotUploadCertificate;
                        Logger.LogError("UploadCertificateConfiguration(). Can't upload certificate file. Filename - {0}, e - {1}", fileName, e);
                        continue;
                    }

                    uploadedCertificates[uploadedCsvRow.CertificatePath] = certificateId;
                    uploadConfigurationResult.CertificateId = certificateId;
                }
            }

            return certificateConfigurationResults;
        }
        
        public void DeleteCertificate(string certificateId)
        {
            // The id is used as a directory name under the repository. That directory is deleted
            // recursively with all its contents, and a missing directory is simply skipped.
            var certificatePath = GetCertificatePath(certificateId);
            // An id that resolves outside the repository, such as "../other", is logged and
            // ignored.
            if (certificatePath != null && !IsInsideRepository(certificatePath))
            {
                Logger.LogError("DeleteCertificate(). Certificate id - {0} does not point inside the certificate repository", certificateId);
                return;
            }

            var dirInfo = new DirectoryInfo(certificatePath);
            if (dirInfo.Exists)
            {
                dirInfo.Delete(true);
            }
        }

        public async Task<string> GetCertificateFileName(string certificateId)
        {
            // The friendly name comes from file storage, not from the repository directory that
            // DeleteCertificate works on.
            var fileEntry = await Storage.RetrieveFile(certificateId);
            
            return fileEntry.FriendlyFileName;
        }
        
        private string GetCertificatePath(string fileName)
        {
            if (fileName == null)
            {
                Logger.LogDebug("FWU package directory was not found");
                return null;
            }

            // For example, id "abc" with working directory /app gives
            // /app/certificate_repository/abc. The path depends on the process's current
            // directory.
            return Path.Combine(Path.Combine(Directory.GetCurrentDirectory(), FWU_PACKAGE_PATH), fileName);
        }

        private static bool IsInsideRepository(string path)
        {
            // The base gets exactly one trailing separator. A sibling such as
            // certificate_repository2 therefore fails the prefix test, and so does the repository
            // root itself.
            var basePath = Path.GetFullPath(Path.Combine(Directory.GetCurrentDirectory(), FWU_PACKAGE_PATH))
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath collapses ".." segments before the ordinal, case-sensitive prefix
            // comparison.
            var fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.Ordinal);
        }
        
        private Dictionary<string, List<UploadedCsvRow>> GetDeviceCertificatePaths(IFormFile csvConfiguration)
        {
            var result = new Dictionary<string, List<UploadedCsvRow>>();

            using (var reader = new StreamReader(csvConfiguration.OpenReadStream()))
            {
                // Reads until the end of the stream; blank lines are skipped, and every other
                // line, including any header, becomes a row.
                while (reader.Peek() >= 0)
                {
                    var line = reader.ReadLine();

                    if (string.IsNullOrWhiteSpace(line))
                    {
                        continue;
                    }

                    // Splits on a comma plus any run of spaces or parentheses after it; for
                    // example, "SN1,  a.pfx" gives "SN1" and "a.pfx".
                    var config = new UploadedCsvRow(Regex.Split(line, ",[( )]*"));
                    
                    // Rows that share a serial are appended to one list in file order.
                    if (result.ContainsKey(config.SerialNumber))
                    {
                        result[config.SerialNumber].Add(config);
                        continue;
                    }
                    
                    result.Add(config.SerialNumber, new List<UploadedCsvRow>{config});
                }
            }

            return result;
        }
    }
}
