/*
 * Defines the contract for the view feature. It covers a folder tree holding views, and creating,
 * editing, cloning, moving and deleting views and folders. It also starts device exports whose
 * output is fetched later by task id. Many mutating members report the outcome as a bool or a
 * nullable int instead of a value object.
 */
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.Enums;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace VELRITIX.Service.View.Services
{
    public interface IViewService
    {
        bool RenameFolder(int folderId, string name);

        int AddFolder(string name, int? parentFolder);

        bool DeleteFolder(int folderId);

        FolderModel GetFolder(int folderId);

        IEnumerable<Node> GetFolders();

        IEnumerable<Node> GetFoldersForDashboard();

        int? AddView(ViewModel model, int folderId);

        bool ImportGroups(ImportFixedGroupsModel importGroupsInfo);

        bool EditView(ViewModel model, int folderId);

        int? CloneView(int viewId, string lang);

        bool DeleteView(int viewId);

        /// <summary>
        /// The first overload exports a view with a chosen column set. The second takes only a
        /// format and locale. Both yield a nullable int asynchronously.
        /// </summary>
        Task<int?> CreateExportTaskAsync(int viewId, ExportFormat exportFormat, IEnumerable<ColumnsTypes> columns, string clientLocale);

        Task<int?> CreateExportTaskAsync(ExportFormat exportFormat, string clientLocale);

        Task<string> GetTempOperationDetails(int taskId);

        /// <summary>
        /// Result retrieval keys on the task id. GetExportResultAsync also needs the view id.
        /// </summary>
        Task<Stream> GenerateResult(int taskId, SubOperationType operationType);

        string GenerateExportFileName(SubOperationType operationType, int viewId, int taskId, string timestamp);

        Task<Stream> GetExportResultAsync(int taskId, int viewId);

        ViewModel GetView(int viewId);

        IEnumerable<ViewModel> GetViews(int folderId);

        IEnumerable<ColumnsTypes> GetColumns(int viewId);

        DeviceViewInfo GetViewBaseInfo(int viewId);

        IEnumerable<string> GetViewDeviceIds(int viewId);

        /// <summary>
        /// The overload with a position also places the folder within its new parent. A null parent
        /// id is allowed by the int? type.
        /// </summary>
        bool UpdateParentFolder(int folderId, int? parentFolderId, int position);

        bool UpdateParentFolderForView(int viewId, int? parentFolderId, int position);

        bool UpdateParentFolder(int folderId, int? parentFolderId);

        /// <summary>
        /// When callers omit isDefaultViewNeeded, it is false.
        /// </summary>
        IEnumerable<ViewListModel> GetViewList(bool isDefaultViewNeeded = false);

        /// <summary>
        /// Exports an explicit list of device ids rather than a view.
        /// </summary>
        Task<int?> CreateExportDevicesTaskAsync(IEnumerable<string> devices, ExportFormat exportFormat, IEnumerable<ColumnsTypes> columns, string clientLocale);

        bool IsFolderExist(string name, int? parentFolderId);

        bool IsViewExist(string name, int? parentFolderId);

        bool EditDynamicView(ViewModel model, int folderId);

        List<int> GetViewsIds(string deviceId);

        /// <summary>
        /// The caller supplies the replacement text, so the interface fixes no substitute string.
        /// </summary>
        string Sanitize(string name, string replacement);
    }
}
