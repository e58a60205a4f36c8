using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.Enums;
using VELRITIX.Utility.DomainModel.DeviceList.Exceptions;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using System.IO;
using System.Text.RegularExpressions;

namespace VELRITIX.Service.View.Services
{
    /// <summary>
    /// ViewService service class
    /// </summary>
    public class ViewService : IViewService
    {
        private readonly IViewDataAccess _viewDataAccess;
        private readonly ILogger<ViewService> _logger;
        private readonly IRegistryClient _registryClient;
        private readonly ITaskManagerClient _taskManagerClient = IoC.Instance().Get<ITaskManagerClient>();
        /// <summary>
        /// The feature set is read once per process when the type is first used. Changes to feature
        /// state made later are not seen by any instance.
        /// </summary>
        private static readonly OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet _featureSet =
            IoC.Instance().Get<OBROVIK.Utility.FeatureSupport.IFeatureStateProvider>().GetFeatureState().FeatureSet;

        public ViewService(ILogger<ViewService> logger, IRegistryClient registryClient, IViewDataAccess viewDataAccess)
        {
            _viewDataAccess = viewDataAccess;
            _logger = logger;
            _registryClient = registryClient;
        }

        /// <summary>
        /// This constructor sets only the data access object. The logger, the registry client and
        /// everything that logs through them need the other constructor.
        /// </summary>
        public ViewService()
        {
            _viewDataAccess = IoC.Instance().Get<IViewDataAccess>();
        }

        /// <summary>
        /// Add new view to exists folder
        /// </summary>
        /// <param name="model">View model</param>
        /// <param name="folderId">The id of the parent folder</param>
        /// <returns>The id of the new view</returns>
        public int? AddView(ViewModel model, int folderId)
        {
            return _viewDataAccess.AddView(model, folderId);
        }

        /// <summary>
        /// Import views and folders
        /// </summary>
        /// <param name="importGroupsInfo">The import model</param>
        public bool ImportGroups(ImportFixedGroupsModel importGroupsInfo)
        {
            return _viewDataAccess.ImportGroups(importGroupsInfo);
        }

        /// <summary>
        /// Edit existing fixed view
        /// </summary>
        /// <param name="model">View model</param>
        /// <param name="folderId">The id of the parent folder</param>
        /// <returns>True when the operation success</returns>
        public bool EditView(ViewModel model, int folderId)
        {
            return _viewDataAccess.EditView(model, folderId);
        }


        /// <summary>
        /// Edit existing dynamic view
        /// </summary>
        /// <param name="model">View model</param>
        /// <param name="folderId">The id of the parent folder</param>
        /// <returns>True when the operation success</returns>
        public bool EditDynamicView(ViewModel model, int folderId)
        {
            return _viewDataAccess.EditDynamicView(model, folderId);
        }

        /// <summary>
        /// Clone view to a new one
        /// </summary>
        /// <param name="viewId">The id of the view to clone</param>
        /// <param name="lang">The locale name</param>
        /// <returns>The id of the new view</returns>
        public int? CloneView(int viewId, string lang)
        {
            return _viewDataAccess.CloneView(viewId, lang, _featureSet);
        }

        /// <summary>
        /// Delete the view by id
        /// </summary>
        /// <param name="viewId">id of the view</param>
        /// <returns>True when the operation success</returns>
        public bool DeleteView(int viewId)
        {
            return _viewDataAccess.DeleteView(viewId);
        }

        /// <summary>
        /// Create and execute a new task for export a view 
        /// Returns task id, use it to cancel the task
        /// </summary>
        /// <param name="viewId">View id to export</param>
        /// <param name="exportFormat">The format of the file to create</param>
        /// <param name="columns">Export columns</param>
        /// <param name="clientLocale">The locale name of the user</param>
        public async Task<int?> CreateExportTaskAsync(int viewId, ExportFormat exportFormat, IEnumerable<ColumnsTypes> columns, string clientLocale)
        {
            // IDs of zero or less are rejected before any data access is made.
            if (viewId <= 0)
            {
                _logger.LogError("CreateExportTaskAsync() has failed. A view ID cannot be less or equal 0");
                throw new ArgumentException("A view ID cannot be less or equal 0");
            }

            var viewModel = GetView(viewId);

            // A missing view is reported as ViewNotFoundException, not as a null task ID.
            if (viewModel == null)
            {
                _logger.LogError("CreateExportTaskAsync() has failed. View model cannot be found.");
                throw new ViewNotFoundException(viewId);
            }

            var deviceDataAccess = IoC.Instance().Get<IDeviceDataAccess>();

            // get device ids from device group
            var deviceIds = viewModel.ViewType != ViewType.Recycle
                    ? deviceDataAccess.GetDeviceIdsForView(viewModel)
                    : deviceDataAccess.GetDeletedDeviceIds();

            // With no columns requested, an ordinary view exports its own saved columns. The
            // recycle view uses the fixed set of deleted-device columns instead.
            if (columns == null || !columns.Any())
            {
                columns = viewModel.ViewType != ViewType.Recycle ?
                    _viewDataAccess.GetColumns(viewId, _featureSet) :
                    ColumnIdToDbNameConverter.DeletedDevicesColumns;
            }

            var targets = new List<OperationTarget>();
            // Only the first device ID becomes a task target: the loop stops after one pass, so
            // targets holds at most one entry. When the view has no devices, targets stays empty
            // and the task is still scheduled.
            foreach (var deviceId in deviceIds)
            {
                targets.Add(new OperationTarget
                {
                    Target = deviceId,
                    TargetType = TargetType.Device
                });
                break;
            }

            var paramObj = new ExportViewParams
            {
                Id = viewModel.Id,
                Name = viewModel.Name,
                ViewType = viewModel.ViewType,
                Columns = columns,
                ExportFormat = exportFormat,
                ClientLocale = clientLocale
            };

            var operation = new Operation
            {
                Type = OperationType.ExportView,
                Parameters = JsonHelpers.Serialize(paramObj)
            };

            // The task runs once and at once: it is not persistent, it has no retries, and the
            // trigger is Immediate.
            var task = new ScheduleTaskRequest
            {
                TaskName = "Export view",
                Description = "Export view task",
                Persistent = false,
                Retries = 0,
                RetryInterval = 0,
                Targets = targets,
                TaskType = TaskType.Expert,
                Schedule = TaskTrigger.Immediate,
                Operations = new List<Operation> { operation }
            };

            return await IoC.Instance().Get<ITaskManagerClient>().ScheduleTask(task);
        }

        /// <summary>
        /// Create and execute a new task for export all deleted devices 
        /// Returns task id, use it to cancel the task
        /// </summary>
        /// <param name="exportFormat">The format of the file to create</param>
        /// <param name="clientLocale">The locale name of the user</param>
        public async Task<int?> CreateExportTaskAsync(ExportFormat exportFormat, string clientLocale)
        {
            var deviceDataAccess = IoC.Instance().Get<IDeviceDataAccess>();

            var deletedColumns = ColumnIdToDbNameConverter.DeletedDevicesColumns;

            // get device ids from device group
            var deletedDeviceIds = deviceDataAccess.GetDeletedDeviceIds();

            var targets = new List<OperationTarget>();
            // As in the view export, at most one deleted device becomes a target, and an empty
            // recycle bin gives no targets.
            foreach (var deletedDeviceId in deletedDeviceIds)
            {
                targets.Add(new OperationTarget
                {
                    Target = deletedDeviceId,
                    TargetType = TargetType.Device
                });
                break;
            }

            // This export belongs to no view, so Id and Name stay unset. The task reads the
            // devices through ViewType.Recycle.
            var paramObj = new ExportViewParams
            {
                ViewType = ViewType.Recycle,
                Columns = deletedColumns,
                ExportFormat = exportFormat,
                ClientLocale = clientLocale
            };

            var operation = new Operation
            {
                Type = OperationType.ExportView,
                Parameters = JsonHelpers.Serialize(paramObj)
            };

            var task = new ScheduleTaskRequest
            {
                TaskName = "Export view",
                Description = "Export view task",
                Persistent = false,
                Retries = 0,
                RetryInterval = 0,
                Targets = targets,
                TaskType = TaskType.Expert,
                Schedule = TaskTrigger.Immediate,
                Operations = new List<Operation> { operation }
            };

            return await IoC.Instance().Get<ITaskManagerClient>().ScheduleTask(task);
        }

        /// <summary>
        /// Create and execute a new task for export a list of devices 
        /// Returns task id, use it to cancel the task
        /// </summary>
        /// <param name="devices">devices list to export</param>
        /// <param name="exportFormat">The format of the file to create</param>
        /// <param name="columns">Export columns</param>
        /// <param name="clientLocale">The locale name of the user</param>
        public async Task<int?> CreateExportDevicesTaskAsync(IEnumerable<string> devices, ExportFormat exportFormat, IEnumerable<ColumnsTypes> columns, string clientLocale)
        {
            // Rejecting an empty list here is what allows First() below to always find an element.
            if (devices == null || !devices.Any())
            {
                _logger.LogError("CreateExportDevicesTaskAsync() has failed. No any device.");
                throw new ArgumentException("No devices");
            }

            var targets = new List<OperationTarget>
            {
                new OperationTarget
                {
                    // The first device is the only task target. The full list goes to the task
                    // through DeviceIds in the serialized parameters.
                    Target = devices.Select(d => d).First(),
                    TargetType = TargetType.Device
                }
            };

            var paramObj = new ExportDevicesWithColumns
            {
                Columns = columns,
                ExportFormat = exportFormat,
                ClientLocale = clientLocale,
                DeviceIds = devices
            };

            var operation = new Operation
            {
                Type = OperationType.ExportDevicesWithColumns,
                Parameters = JsonHelpers.Serialize(paramObj)
            };

            var task = new ScheduleTaskRequest
            {
                TaskName = "Export devices with columns",
                Description = "Export devices with columns task",
                Persistent = false,
                Retries = 0,
                RetryInterval = 0,
                Targets = targets,
                TaskType = TaskType.Expert,
                Schedule = TaskTrigger.Immediate,
                Operations = new List<Operation> { operation }
            };

            return await IoC.Instance().Get<ITaskManagerClient>().ScheduleTask(task);
        }

        /// <summary>
        /// Get temp operation details
        /// </summary>
        /// <param name="taskId">Task id</param>
        /// <returns>The result of the export group operation</returns>
        public async Task<string> GetTempOperationDetails(int taskId)
        {
            return await _taskManagerClient.GetResultForTempOperation(taskId, SubOperationType.ExportGroup);
        }

        /// <summary>
        /// Download export file
        /// </summary>
        /// <param name="taskId">Task id</param>
        /// <param name="operationType">The operation type</param>
        /// <returns>The file stream</returns>
        public async Task<Stream> GenerateResult(int taskId, SubOperationType operationType)
        {
            var filePath = await _taskManagerClient.GetResultForTempOperation(taskId, operationType);

            // The file path is the stored result of the temp operation for the given sub-operation
            // type.
            return (await IoC.Instance().Get<IFileStorage>().RetrieveFile(filePath)).FileStream;
        }

        public string GenerateExportFileName(SubOperationType operationType, int viewId, int taskId, string timestamp)
        {
            var view = GetView(viewId);

            // A null timestamp is replaced by an empty string so that Sanitize never receives
            // null. With no timestamp, a name such as "Office_.zip" keeps its trailing underscore.
            timestamp = timestamp ?? string.Empty;

            switch (operationType)
            {
                // The file name is built from the view name only when the view still exists.
                // Otherwise the task ID keeps the name unique.
                case SubOperationType.ExportGroup:
                    if (view != null)
                    {
                        // View names get "_" for invalid characters, while the timestamp just
                        // loses them. Because of this, a timestamp such as "10:30" turns into
                        // "1030".
                        return $"{Sanitize(view.Name, "_")}_{Sanitize(timestamp, string.Empty)}.zip";
                    }
                    return $"DownloadGroup-{taskId}.zip";

                case SubOperationType.ExportDevicesWithColumns:
                    if (view != null)
                    {
                        return $"{Sanitize(view.Name, "_")}_SelectedDevices_{Sanitize(timestamp, string.Empty)}.zip";
                    }
                    return $"ExportDeviceWithColumns-{taskId}.zip";

                // Only group exports and device-with-columns exports have a file name pattern, and
                // any other operation type is rejected here.
                default:
                    throw new ArgumentException($"Error occurred while generating of export file name: Invalid operation type {operationType}");
            }
        }

        /// <summary>
        /// Get export result
        /// </summary>
        /// <param name="taskId">Task id</param>
        /// <param name="viewId">View id</param>
        /// <returns>Export result</returns>
        public async Task<Stream> GetExportResultAsync(int taskId, int viewId)
        {
            // The export worker stores the file, zipped, and gives its id as the result of
            // the task; a task without that result gives a null stream, not an empty file.
            var fileId = await _taskManagerClient.GetResultForTempOperation(taskId, SubOperationType.ExportView);
            if (string.IsNullOrEmpty(fileId))
                return null;
            var zip = (await IoC.Instance().Get<IFileStorage>().RetrieveFile(fileId)).FileStream;
            return new OBROVIK.Utility.Common.Compression.FrameworkZipService().Extract(zip).Values.FirstOrDefault();
        }

        /// <summary>
        ///     Get a View by id
        /// </summary>
        /// <param name="viewId">id of the view</param>
        /// <returns>ViewModel</returns>
        public ViewModel GetView(int viewId)
        {
            return _viewDataAccess.GetView(viewId, _featureSet);
        }

        /// <summary>
        ///     Get views by folder id
        /// </summary>
        /// <param name="folderId">id of the folder</param>
        /// <returns>List of view models</returns>
        public IEnumerable<ViewModel> GetViews(int folderId)
        {
            return _viewDataAccess.GetViews(folderId);
        }

        /// <summary>
        /// Get columns of the view
        /// </summary>
        /// <param name="viewId">The view Id</param>
        /// <returns>The column types</returns>
        public IEnumerable<ColumnsTypes> GetColumns(int viewId)
        {
            return _viewDataAccess.GetColumns(viewId, _featureSet);
        }

        /// <summary>
        /// Get the view base info
        /// </summary>
        /// <param name="viewId">The view Id</param>
        /// <returns>The views base info</returns>
        public DeviceViewInfo GetViewBaseInfo(int viewId)
        {
            // A missing view returns null, not a count of zero.
            var view = GetView(viewId);

            if (view == null)
            {
                return null;
            }

            var devicesCount = IoC.Instance().Get<IDeviceDataAccess>().GetDeviceCount(view);

            return new DeviceViewInfo
            {
                ViewName = view.Name,
                NumberOfDevices = devicesCount
            };
        }

        /// <summary>
        /// Get device ids of the view
        /// </summary>
        /// <param name="viewId">The view Id</param>
        /// <returns>The device ids</returns>
        public IEnumerable<string> GetViewDeviceIds(int viewId)
        {
            var view = GetView(viewId);

            // A missing view gives null rather than an empty list, so callers must tell the two
            // apart.
            if (view == null)
            {
                _logger.LogWarning($"GetViewDeviceIds(): View with ID = '{viewId}' is not found");
                return null;
            }

            _logger.LogDebug($"GetViewDeviceIds(): View with ID = '{viewId}' is {view.ViewType}");

            return IoC.Instance().Get<IDeviceDataAccess>().GetDeviceIdsForView(view);
        }

        /// <summary>
        /// Add new folder
        /// <param name="name">Folder name</param>
        /// <param name="parentFolder">The id of the parent folder or null when parent folder is root</param>
        /// <returns>Folder id</returns>
        /// </summary>
        public int AddFolder(string name, int? parentFolder)
        {
            // A null parentFolder means the root and skips the existence check.
            if (parentFolder != null && !_viewDataAccess.FolderExist((int)parentFolder))
            {
                _logger.LogDebug($"AddFolder. Parent folder id was not found");
                throw new ArgumentException("Folder id was not found");
            }
            return _viewDataAccess.AddFolder(name, parentFolder);
        }

        /// <summary>
        /// Delete the folder
        /// Only empty folders can be removed
        /// <param name="folderId">Folder id</param>
        /// <returns>True when the operation success</returns>
        /// </summary>
        public bool DeleteFolder(int folderId)
        {
            return _viewDataAccess.DeleteFolder(folderId);
        }

        /// <summary>
        /// Get folder info
        /// </summary>
        /// <param name="folderId">Folder id</param>
        /// <returns>Folder object</returns>
        public FolderModel GetFolder(int folderId)
        {
            return _viewDataAccess.GetFolder(folderId);
        }

        /// <summary>
        /// Get a list of folders
        /// Root folder is the first element of the list, and id = 1
        /// </summary>
        /// <returns>Nodes list (folders and views)</returns>
        public IEnumerable<Node> GetFolders()
        {
            return _viewDataAccess.GetFolders();
        }

        /// <summary>
        /// The folder tree the dashboard offers: the same folders and views as GetFolders.
        /// </summary>
        public IEnumerable<Node> GetFoldersForDashboard()
        {
            return _viewDataAccess.GetFolders();
        }

        /// <summary>
        /// Rename the folder
        /// </summary>
        /// <param name="folderId">Folder id</param>
        /// <param name="name">The new name of the folder</param>
        /// <returns>True when the operation success</returns>
        public bool RenameFolder(int folderId, string name)
        {
            return _viewDataAccess.RenameFolder(folderId, name);
        }

        /// <summary>
        /// Update parent folder for the folder
        /// </summary>
        /// <param name="folderId">Folder id</param>
        /// <param name="parentFolderId">The parent folder id</param>
        /// <param name="position">Position in the child list of the parent.</param>
        /// <returns>True when the operation success</returns>
        public bool UpdateParentFolder(int folderId, int? parentFolderId, int position)
        {
            return _viewDataAccess.UpdateParentFolder(folderId, parentFolderId, position);
        }

        /// <summary>
        /// Update parent folder for the view
        /// </summary>
        /// <param name="viewId">View id</param>
        /// <param name="parentFolderId">The parent folder id</param>
        /// <param name="position">Position in the child list of the parent.</param>
        /// <returns>True when the operation success</returns>
        public bool UpdateParentFolderForView(int viewId, int? parentFolderId, int position)
        {
            return _viewDataAccess.UpdateParentFolderForView(viewId, parentFolderId, position);
        }

        /// <summary>
        /// Update parent folder
        /// </summary>
        /// <param name="folderId">Folder id</param>
        /// <param name="parentFolderId">The parent folder id</param>
        /// <returns>True when the operation success</returns>
        public bool UpdateParentFolder(int folderId, int? parentFolderId)
        {
            return _viewDataAccess.UpdateParentFolder(folderId, parentFolderId);
        }

        /// <summary>
        /// Get View List.
        /// Get list of all views which is shows at left site 'Group window' at client
        /// </summary>
        /// <param name="isDefaultViewNeeded">
        /// true - include to a result Default view
        /// false - exclude Deafult View from the result
        /// </param>
        /// <returns>ViewListModelList of ViewListModel</returns>
        public IEnumerable<ViewListModel> GetViewList(bool isDefaultViewNeeded = false)
        {
            var foldersNodes = this.GetFolders();
            var result = new List<ViewListModel>();

            ConvertToArray(foldersNodes, 0, isDefaultViewNeeded, result);

            return result;
        }

        /// <summary>
        /// Convert to array
        /// </summary>
        /// <param name="foldersNodes">folder nodes</param>
        /// <param name="parentFolderId">The parent folder id</param>
        /// <param name="isDefaultViewNeeded">
        /// true - include to a result Default view
        /// false - exclude Deafult View from the result
        /// </param>
        /// <param name="result">result</param>
        private void ConvertToArray(IEnumerable<Node> foldersNodes, int parentFolderId, bool isDefaultViewNeeded, List<ViewListModel> result)
        {
            foreach (var node in foldersNodes)
            {
                if (node is ViewNode)
                {
                    // in the root folder only the Default View is taken, and only when it is needed
                    if (parentFolderId != 1 || (node.Id == 1 && isDefaultViewNeeded))
                    {
                        // Each kept view costs one view lookup and one full device ID query to
                        // fill DeviceCount.
                        var view = GetView(node.Id);
                        result.Add(new ViewListModel
                        {
                            ViewId = view.Id,
                            Name = view.Name,
                            DeviceCount = GetViewDeviceIds(view.Id.Value).Count()
                        });
                    }
                }
                else if (node is FolderNode)
                {
                    // Nested folders are walked depth first, so views appear in result in tree
                    // order, each subfolder's views in place.
                    ConvertToArray((node as FolderNode).Nodes, node.Id, isDefaultViewNeeded, result);
                }
            }
        }

        public bool IsFolderExist(string name, int ? parentFolderId)
        {
            return _viewDataAccess.IsFolderExists(parentFolderId, name);
        }

        public bool IsViewExist(string name, int ? parentFolderId)
        {
            return _viewDataAccess.IsViewExists(parentFolderId, name);
        }

        public List<int> GetViewsIds(string deviceId)
        {
            // Whitespace-only IDs are rejected as well as null ones, all with
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                throw new ArgumentNullException(nameof(deviceId));
            }

            return this._viewDataAccess.GetViewsIds(deviceId);
        }

        public string Sanitize(string name, string replacement)
        {

            // Escaping lets the invalid characters sit inside a regex character class without any
            // of them being read as class syntax.
            var invalidFileNameChars = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            // The first alternative takes any invalid characters followed by trailing dots at the
            // end of the name, and the second takes each run of invalid characters. For example,
            // with "_" as the replacement, "a:b." becomes "a_b_": the ":" is replaced by the
            // second alternative and the final "." by the first.
            var invalidReStr = string.Format(@"([{0}]*\.+$)|([{0}]+)", invalidFileNameChars);
            // A null name makes Regex.Replace throw. GenerateExportFileName passes only a view
            // name or a timestamp already defaulted to an empty string.
            return Regex.Replace(name, invalidReStr, replacement);
        }        
    }
}
