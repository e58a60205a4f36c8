/*
 * Provides the common base for document-box operations against one device. A factory switch picks
 * a concrete operation subclass from the requested operation type. It passes the subclass the
 * device id, the adaptor parameters, a box controller, an optional second box controller, the
 * device controller, the box data store and a progress callback, and these are kept in read-only
 * fields. Callers then run the operation through Execute with a parameter string. The protected
 * helpers query the device for the box types it supports and for document counts, so subclasses
 * share one way of reading device capabilities.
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
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;

namespace DocumentBoxOperations
{
	internal abstract class DocumentBoxHandler
	{
		protected readonly string DeviceId;

		protected readonly DeviceAdaptorParams DeviceParams;

		protected readonly IDocumentBoxController boxController;

		/// <summary>
		/// Second box controller, filled from the sourceDocumentBoxController argument; nothing in
		/// this class checks it for null.
		/// </summary>
		protected readonly IDocumentBoxController secondaryBoxController;

		protected readonly IDeviceController deviceController;

		protected readonly IDocumentBoxDataAccess documentBoxData;

		/// <summary>
		/// Static encryption instance that subclasses use to decrypt box passwords carried in
		/// operation parameters.
		/// </summary>
		protected readonly IEncryption Encryption = EncryptWithRijndaelAlgorithm.Instance;

		private readonly Action<OperationProgressState> progressCallback;

		private readonly ILogger<DocumentBoxHandler> logger = IoC.Instance().Get<ILogger<DocumentBoxHandler>>();

		protected DocumentBoxHandler(string deviceId, DeviceAdaptorParams deviceIdAdaptorParams, IDocumentBoxController documentBoxController, IDocumentBoxController sourceDocumentBoxController, IDeviceController deviceController, IDocumentBoxDataAccess documentBoxDataAccess, Action<OperationProgressState> updateProgress)
		{
			DeviceId = deviceId;
			DeviceParams = deviceIdAdaptorParams;
			boxController = documentBoxController;
			secondaryBoxController = sourceDocumentBoxController;
			this.deviceController = deviceController;
			documentBoxData = documentBoxDataAccess;
			progressCallback = updateProgress;
		}

		public abstract OperationExecutionResult Execute(string parameters);

		/// <summary>
		/// Maps each listed operation type to one subclass and forwards every argument unchanged.
		/// Any other value throws ArgumentException naming the type, with "operation" as the
		/// parameter name.
		/// </summary>
		public static DocumentBoxHandler CreateHandler(OperationType operationType, string deviceId, DeviceAdaptorParams deviceIdAdaptorParams, IDocumentBoxController documentBoxController, IDocumentBoxController sourceDocumentBoxController, IDeviceController deviceController, IDocumentBoxDataAccess documentBoxDataAccess, Action<OperationProgressState> updateProgress)
		{
			switch (operationType)
			{
			case OperationType.DocumentBoxDeleteItems:
				return new DeleteDocumentsOperation(deviceId, deviceIdAdaptorParams, documentBoxController, sourceDocumentBoxController, deviceController, documentBoxDataAccess, updateProgress);
			case OperationType.DocumentBoxMoveFile:
				return new ApplyLockedBoxesOperation(deviceId, deviceIdAdaptorParams, documentBoxController, sourceDocumentBoxController, deviceController, documentBoxDataAccess, updateProgress);
			case OperationType.DocumentBoxMoveFileFull:
				return new RefreshBoxesOperation(deviceId, deviceIdAdaptorParams, documentBoxController, sourceDocumentBoxController, deviceController, documentBoxDataAccess, updateProgress);
			case OperationType.DocumentBoxLoad:
				return new DocumentBoxOperationBase(deviceId, deviceIdAdaptorParams, documentBoxController, sourceDocumentBoxController, deviceController, documentBoxDataAccess, updateProgress);
			case OperationType.DocumentBoxSave:
				return new DocumentBoxSubmitWorker(deviceId, deviceIdAdaptorParams, documentBoxController, sourceDocumentBoxController, deviceController, documentBoxDataAccess, updateProgress);
			case OperationType.DocumentBoxAddItems:
				return new DocumentBoxAddOperation(deviceId, deviceIdAdaptorParams, documentBoxController, sourceDocumentBoxController, deviceController, documentBoxDataAccess, updateProgress);
			case OperationType.DocumentBoxReset:
				return new PasswordProtectedBoxWorker(deviceId, deviceIdAdaptorParams, documentBoxController, sourceDocumentBoxController, deviceController, documentBoxDataAccess, updateProgress);
			case OperationType.DocumentBoxUpgrade:
				return new DocumentBoxRefreshHandler(deviceId, deviceIdAdaptorParams, documentBoxController, sourceDocumentBoxController, deviceController, documentBoxDataAccess, updateProgress);
			case OperationType.DocumentBoxDownload:
				return new PreviewPagesOperation(deviceId, deviceIdAdaptorParams, documentBoxController, sourceDocumentBoxController, deviceController, documentBoxDataAccess, updateProgress);
			default:
				throw new ArgumentException("Could not create handler for " + Enum.GetName(typeof(OperationType), operationType), "operation");
			}
		}

		/// <summary>
		/// Invokes the callback given at construction without a null check, so a null callback
		/// throws here.
		/// </summary>
		protected void ReportProgress(OperationProgressState messageCode)
		{
			progressCallback(messageCode);
		}

		protected internal bool IsFaxOptionEnabled()
		{
			bool result = false;
			// Reads a device property by its numeric id; the cast assumes the controller returns a
			// RequestResult and throws InvalidCastException otherwise.
			var propertyResult = (RequestResult)deviceController.GetProperty(2104343);
			if (propertyResult.VectorValue != null && propertyResult.VectorValue.Count > 0)
			{
				// Only the first vector entry is checked, and only an exact, case-sensitive "Yes"
				// enables the option; a null or empty vector leaves the result false.
				result = (string)propertyResult.VectorValue[0] == "Yes";
			}

			return result;
		}

		protected bool HasFaxPollingBox()
		{
			IEnumerable<string>? itemTypes = null;
			var propertyResult = (RequestResult)deviceController.GetProperty(2104282);
			if (propertyResult.VectorValue != null && propertyResult.VectorValue.Count > 0)
			{
				// Elements are cast to string lazily, so a non-string element throws only when
				// Contains enumerates below.
				itemTypes = propertyResult.VectorValue.ToArray().Select((object x) => (string)x);
			}

			// True only when the vector exists and holds an entry exactly equal to "FAX Polling
			// Box".
			return itemTypes != null && itemTypes.Contains("FAX Polling Box");
		}

		protected bool HasStampBox()
		{
			return DocumentBoxHelper.IsStampBoxSupported(deviceController);
		}

		protected bool HasFaxRxMemory()
		{
			return DocumentBoxHelper.IsFaxRxMemoryEnabled(deviceController);
		}

		/// <summary>
		/// Builds the list in a fixed order: public box, then one fax receive type and the polling
		/// box (both only under the controller's fax option), then stamp box and fax receive
		/// memory. Example: quota 0, fax option on with the fax property "No", polling present, and
		/// no stamp or memory gives PublicBox, PublicMonoFaxRx, PollingTxBox.
		/// </summary>
		protected IEnumerable<BoxType> GetSupportedBoxTypes()
		{
			List<BoxType> result = new List<BoxType>();
			// Only a quota of exactly -1 leaves out the public box; a quota of 0 still adds it.
			if (GetUserBoxMaxQuota() != -1)
			{
				result.Add(BoxType.PublicBox);
			}

			if (boxController.IsFaxOption())
			{
				// Picks the color receive type when the fax property reads "Yes" and the mono type
				// otherwise, so exactly one fax receive type is added.
				result.Add(IsFaxOptionEnabled() ? BoxType.PublicColorFaxRx : BoxType.PublicMonoFaxRx);
				if (HasFaxPollingBox())
				{
					result.Add(BoxType.PollingTxBox);
				}
			}

			if (HasStampBox())
			{
				result.Add(BoxType.StampBox);
			}

			if (HasFaxRxMemory())
			{
				result.Add(BoxType.FaxRxMemory);
			}

			return result;
		}

		protected int GetUserBoxMaxQuota()
		{
			return boxController.getUserBoxMaxQuotaSize("0");
		}

		protected int CountDocuments(BoxValue box)
		{
			// Fetches the whole document list from the device only to count it. The box number is
			// sent as its decimal string and the password as held on the box value.
			return boxController.getDocList(box.BoxType, box.BoxNumber.ToString(), box.BoxPassword).Documents.Count;
		}

		protected bool IsAuthFailure(string response)
		{
			// Detects authentication failure by a case-sensitive substring search anywhere in the
			// raw response; a null response throws.
			return response.Contains("FAULT_SUB_CODE_TYPE:AUTHENTICATE_FAILED");
		}
	}
}
