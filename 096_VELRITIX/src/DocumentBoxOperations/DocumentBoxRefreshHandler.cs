/*
 * Refreshes the stored document lists of document boxes from the device. With a JSON parameter it
 * refreshes one box: it reads the box type, number and encrypted password, decrypts the password,
 * lists the box's documents on the device, and replaces the stored documents for that box. Without
 * a parameter it walks every stored box of the device that needs no password and does the same
 * with an empty password. Each device document is copied field by field into a
 * DocumentBoxDocument. Any exception becomes a failure result instead of propagating.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using Newtonsoft.Json;

namespace DocumentBoxOperations;

internal class DocumentBoxRefreshHandler : DocumentBoxHandler
{
    public DocumentBoxRefreshHandler(string deviceId, DeviceAdaptorParams deviceIdAdaptorParams, IDocumentBoxController documentBoxController, IDocumentBoxController sourceDocumentBoxController, IDeviceController deviceController, IDocumentBoxDataAccess documentBoxDataAccess, Action<OperationProgressState> updateProgress) : base(deviceId, deviceIdAdaptorParams, documentBoxController, sourceDocumentBoxController, deviceController, documentBoxDataAccess, updateProgress)
    {
    }

    /// <summary>
    /// DeviceCall progress is reported only on the all-boxes path; Completed is reported only when
    /// everything succeeds.
    /// </summary>
    public override OperationExecutionResult Execute(string parameters)
    {
        try
        {
            // Any non-null string, even an empty one, takes the single-box path; only null selects
            // the all-boxes refresh.
            if (parameters != null)
            {
                LockedDocumentBox box = JsonConvert.DeserializeObject<LockedDocumentBox>(parameters);

                // The stored BoxType is converted to the controller's BoxKind for the device
                // calls, while the stored records keep the original BoxType.
                var boxType = ToBoxKind(box.BoxType);
                // The password arrives encrypted in the parameters and is decrypted with the base
                // class's encryption instance before any device call.
                var boxPassword = Encryption.Decrypt(box.BoxPassword);

                DocumentListValue documentList = boxController.getDocList(boxType,
                    box.BoxNumber.ToString(),
                    boxPassword);

                ThumbnailListValue documentThum = new ThumbnailListValue();

                // ReSharper disable once UnusedVariable
                var bitmapBuffer = boxController.getThumbnail(boxType,
                    box.BoxNumber.ToString(),
                    boxPassword,
                    new DocumentValue(),
                    documentList);

                // A null list or a null document collection yields an empty list, so
                // ReplaceDocuments is still called for the box.
                List<DocumentBoxDocument> documentBoxDocuments = (documentList?.Documents ?? new())
                    .Select(x => CreateDocument(DeviceId, box.BoxNumber, box.BoxType, x)).ToList();

                documentBoxData.ReplaceDocuments(DeviceId, box.BoxNumber, box.BoxType, documentBoxDocuments);
            }
            else
            {
                // Password-protected boxes are skipped because this path sends an empty password
                // for every box.
                var boxes = documentBoxData
                    .GetBoxesDetails(DeviceId)
                    .Where(x => !x.IsPasswordRequired).ToList();

                ReportProgress(OperationProgressState.DeviceCall);
                foreach (var documentBoxFromStorage in boxes)
                {
                    var boxType = ToBoxKind(documentBoxFromStorage.Type);
                    var boxNumber = documentBoxFromStorage.Number.ToString();

                    DocumentListValue documentList = boxController.getDocList(boxType,
                        boxNumber,
                        string.Empty);

                    ThumbnailListValue documentThum = new ThumbnailListValue();

                    // ReSharper disable once UnusedVariable
                    var bitmapBuffer = boxController.getThumbnail(boxType,
                        boxNumber,
                        string.Empty,
                        new DocumentValue(),
                        documentList);

                    List<DocumentBoxDocument> documentBoxDocuments = (documentList?.Documents ?? new())
                        .Select(x => CreateDocument(DeviceId, documentBoxFromStorage.Number, documentBoxFromStorage.Type, x)).ToList();

                    // Each box is replaced on its own, so an exception partway through leaves
                    // earlier boxes already updated and later ones untouched.
                    documentBoxData.ReplaceDocuments(DeviceId, documentBoxFromStorage.Number, documentBoxFromStorage.Type, documentBoxDocuments);
                }
            }

            ReportProgress(OperationProgressState.Completed);
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Success,
                StatusInfo = OperationStatusInfo.Success
            };
        }
        catch (Exception e)
        {
            // Any exception, such as bad JSON, a failed decrypt or a device error, becomes a
            // Failure result with the full exception text under "Result", and Completed is not
            // reported.
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Failure,
                StatusInfo = OperationStatusInfo.AmqpReceiveError,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    AdditionalParams = new Dictionary<string, string> { { "Result", e.ToString() } }
                }
            };
        }
    }

    /// <summary>
    /// Converts the stored box type to the kind the controller expects; any unlisted value falls
    /// back to PublicBox.
    /// </summary>
    private static BoxKind ToBoxKind(BoxType boxType)
    {
        switch (boxType)
        {
            case BoxType.PublicBox:
                return BoxKind.PublicBox;
            case BoxType.PublicMonoFaxRx:
                return BoxKind.PublicMonoFaxRx;
            case BoxType.PollingTxBox:
                return BoxKind.PollingTxBox;
            case BoxType.PublicColorFaxRx:
                return BoxKind.PublicMonoFaxRx;
            case BoxType.StampBox:
                return BoxKind.StampBox;
            case BoxType.FaxRxMemory:
                return BoxKind.FaxRxMemB;
            default:
                return BoxKind.PublicBox;
        }
    }

    /// <summary>
    /// Copies the device document's fields one to one, putting the thumbnail value into FilePath.
    /// Resolution and Color use explicit byte casts, which in an unchecked context keep only the
    /// low 8 bits, so 300 would become 44.
    /// </summary>
    private static DocumentBoxDocument CreateDocument(string deviceId, int boxNumber, BoxType boxType, DocumentValue document)
    {
        return new DocumentBoxDocument
        {
            DeviceId = deviceId,
            BoxNumber = boxNumber,
            BoxType = boxType,
            DocumentName = document.DocumentName,
            DateTime = document.DocumentCreated,
            PageCount = document.DocumentPage,
            StoringSize = document.DocumentPageSize,
            DocumentSize = document.DocumentSize,
            Resolution = (byte)document.DocumentResolution,
            Color = (byte)document.DocumentColor,
            DocumentType = document.OrginalDataType,
            FilePath = document.Thumbnail
        };
    }
}
