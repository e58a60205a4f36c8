/*
 * Declares the document box operations, which the activator binds to a single shared
 * DocumentBoxService. These cover reading boxes and documents, submitting and locking boxes,
 * automatic configuration, downloads, and CSV, XML and binary import and export. The alias below
 * makes DocumentBox mean the domain model type inside this namespace, not the
 * VELRITIX.Service.DocumentBox namespace.
 */
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace VELRITIX.Service.DocumentBox.Services
{
    using DocumentBox = VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox;

    public interface IDocumentBoxService
    {
        /// <summary>
        /// The methods that take createdBy all complete asynchronously with a nullable int, while
        /// the methods without it return their data directly.
        /// </summary>
        Task<int?> GetBoxesBaseInfo(string deviceId, string createdBy);
        Task<int?> GetDocumentBoxes(string deviceId, string createdBy);
        IEnumerable<BoxType> GetBoxTypes(string deviceId);
        DocumentBoxConstraints GetDeviceDependentProperties(string deviceId);
        IEnumerable<DocumentBoxBase> GetBoxes(string deviceId, BoxType boxType);
        DocumentBox GetDocumentBox(string deviceId, LockedDocumentBox documentBox);
        /// <summary>
        /// Both GetBoxesDetails overloads exist; one narrows the request to given locked boxes, and
        /// GetBoxesResult below follows the same pair.
        /// </summary>
        Task<int?> GetBoxesDetails(string deviceId, IEnumerable<LockedDocumentBox> documentBoxes, string createdBy);
        Task<int?> GetBoxesDetails(string deviceId, string createdBy);
        IEnumerable<DocumentBox> GetBoxesResult(string deviceId, IEnumerable<LockedDocumentBox> documentBoxes);
        IEnumerable<DocumentBox> GetBoxesResult(string deviceId);
        Task<int?> SubmitBoxes(string deviceId, SubmittingData submittingData, string createdBy);
        Task<int?> GetLockedDocumentBox(string deviceId, LockedDocumentBox lockedDocumentBox, string createdBy);

        string GetAutomaticConfigurationDocumentBoxInfo(DocumentBoxConfigurationInfo documentBoxInfo, int? taskId, string replicateDeviceId);
        DocumentBoxConfigurationInfo GetAutomaticConfigurationModel(string operationParams);
        DocumentBoxConfigurationInfo GetAutomaticConfigurationModelForSubmit(string operationParams);
        bool EnableTask(int taskId);
        DownloadedDocumentResult DownloadDocument(string deviceId, DownloadDocumentRequest request);
        IReadOnlyCollection<string> GetSupportedDownloadFormats(string deviceId, int boxType, int documentColor);
        /// <summary>
        /// The CSV path uses UploadFile and Import, which are asynchronous, and Export, which
        /// writes boxes for one device and a user language to a stream.
        /// </summary>
        Task<UploadCsvFileResponse> UploadFile(IFormFile file);
        Task<IReadOnlyCollection<DocumentBox>> Import(ImportCsvRequest request);
        Stream Export(string deviceId, DocumentBox[] boxes, string userLanguage);
        /// <summary>
        /// ImportXml and ExportXml work directly on streams and DocumentBox items, and take no
        /// device id.
        /// </summary>
        IReadOnlyCollection<DocumentBox> ImportXml(Stream stream);
        Stream ExportXml(DocumentBox[] boxes);
        Stream ExportDocBinary(string deviceId);
        Stream ExportSysBinary(string deviceId);
        /// <summary>
        /// Takes many destination ids and returns a list, while CheckImportExportSupport answers
        /// for one device id.
        /// </summary>
        List<string> GetImportExportSupportedDeviceIDs(IEnumerable<string> destinationIDs);
        bool CheckImportExportSupport(string deviceId);
        bool CheckVisibleCDDSupport(string deviceId);
        IReadOnlyCollection<DocumentBoxDocument> GetDocumentList(string deviceId, LockedDocumentBox box);
        Task<DocumentThumbnail> GetThumbnail(string uniqueFileId);
        Task<int?> GetDocumentPages(string deviceId, DocumentPagesRequest pageRequest, string createdBy);
        Task<DocumentPage> GetPagePreview(PageRequest pageRequest);
    }
}
