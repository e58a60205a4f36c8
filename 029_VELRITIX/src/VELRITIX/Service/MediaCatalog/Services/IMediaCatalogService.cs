/*
 * Declares the media catalog operations for devices: loading values, reading results and
 * constraints, exporting and importing size lists and media groups, converting automatic
 * configuration data, and parsing uploaded templates. Asynchronous start calls take a device id
 * and creator, while file fetches take an int task id.
 */
using VELRITIX.AccessDevice.MediaCatalog;
using VELRITIX.Utility.DomainModel.MediaCatalog;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.FileStorage.Models;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace VELRITIX.Service.MediaCatalog.Services
{
    public interface IMediaCatalogService
    {
        /// <summary>
        /// Both load methods are asynchronous and may return null instead of a number, so callers
        /// must check the result before using it.
        /// </summary>
        Task<int?> LoadMediaValues(string deviceId, string createdBy);
        Task<int?> LoadSizeListValues(string deviceId, string createdBy);
        List<SizeProfileItem> GetSizeProfileResult(string deviceId);
        List<MediaGroupItem> GetMediaGroupResult(string deviceId);
        MediaCatalogModel GetMediaGroupConstraints(IEnumerable<string> deviceIds);
        MediaCatalogModel GetSizeListConstraints(IEnumerable<string> deviceIds);
        Task<FileEntry> ExportSizeListFile(int taskId);
        Task<int?> ExportSizeList(string deviceId, ExportSizeProfileParams exportParams, string createdByUserLogin);
        Task<string> UploadSizeList(IFormFile file);
        Task<int?> SubmitSizeList(string deviceId, ImportSizeProfileParams sizeProfileParams, string createdBy);
        Task<FileEntry> ExportMediaGroupFile(int taskId);
        Task<int?> ExportMediaGroup(string deviceId, ExportMediaGroupParams exportParams, string createdByUserLogin);
        Task<string> UploadMediaGroup(IFormFile file);
        Task<int?> SubmitMediaGroup(string deviceId, ImportMediaGroupParams mediaGroupParams, string createdBy);
        /// <summary>
        /// These two convert between MediaCatalogInfo and a string form, one in each direction.
        /// </summary>
        string GetAutomaticConfigurationMediaCatalogInfo(MediaCatalogInfo info);
        MediaCatalogInfo GetAutomaticConfigurationModel(string operationParams);
        /// <summary>
        /// Unlike the export calls above, these return a stream synchronously instead of a nullable
        /// int.
        /// </summary>
        Stream ExportBinary(string deviceId);
        Stream ExportMediaGroupXML(MediaCatalogInfo info);
        Stream ExportSizeListXML(MediaCatalogInfo info);
        MediaCatalogInfo LoadManageProfilesTemplate(IFormFile file);
        MediaCatalogInfo LoadSizeListTemplate(IFormFile file);
        MediaCatalogInfo LoadMediaGroupTemplate(IFormFile file);
    }
}
