using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node;
using OBROVIK.Utility.DomainModel.FeatureSupport;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Data access for device list views and the folders that hold them. A folder id of null as
    /// parent places a folder or view at the root, and names are checked for uniqueness within one
    /// parent folder.
    /// </summary>
    public interface IViewDataAccess
    {
        /// <summary>
        /// Returns the new folder's id; a null parent places the folder at the root level.
        /// </summary>
        int AddFolder(string folderName, int? parentFolder);

        bool DeleteFolder(int folderId);

        bool RenameFolder(int folderId, string name);

        /// <summary>
        /// Moves the folder under the given parent at the given position; false when no row was
        /// updated.
        /// </summary>
        bool UpdateParentFolder(int folderId, int? parentFolderId, int position);

        /// <summary>
        /// Re-parents the folder without passing a position; false when no row was updated.
        /// </summary>
        bool UpdateParentFolder(int folderId, int? parentFolderId);

        FolderModel GetFolder(int folderId);

        bool FolderExist(int folderId);

        IEnumerable<Node> GetFolders();

        IEnumerable<Node> GetFolders(IEnumerable<BasicListViewValue> views);

        /// <summary>
        /// True only when the existence query returns exactly 1.
        /// </summary>
        bool IsViewExists(int viewId);

        /// <summary>
        /// Returns null when the view row cannot be created or, for a static view, when its device
        /// list is empty or names a device that does not exist.
        /// </summary>
        int? AddView(ViewModel view, int folderId);

        /// <summary>
        /// Import Static Groups
        /// </summary>
        bool ImportGroups(ImportFixedGroupsModel importGroupsInfo);

        bool EditView(ViewModel view, int folderId);

        bool EditDynamicView(ViewModel view, int folderId);

        bool UpdateParentFolderForView(int viewId, int? parentFolderId, int position);

        /// <summary>
        /// The clone is named from the localized copy-of label for the given language and keeps the
        /// source view's columns and devices.
        /// </summary>
        int? CloneView(int viewId, string lang, FeatureSet featureSet);

        bool DeleteView(int viewId);

        ViewModel GetView(int viewId, FeatureSet featureSet);

        IEnumerable<ViewModel> GetViews(int folderId);

        IEnumerable<ViewNode> GetViewsNode(int folderId);

        /// <summary>
        /// Gets Root Views
        /// </summary>
        IEnumerable<ViewNode> GetRootViews();

        /// <summary>
        /// Reads only the view row, without columns or member devices.
        /// </summary>
        ViewModel GetViewBaseInfo(int viewId);

        IEnumerable<ViewNode> GetViewsNode(int folderId, IEnumerable<BasicListViewValue> ignoreViews);

        bool IsFolderExists(int? parentFolderId, string name);

        /// <summary>
        /// Name clash check within one parent folder, where null means the root.
        /// </summary>
        bool IsViewExists(int? parentFolderId, string name);

        /// <summary>
        /// To find all the views (Static/Dynamic) and folders which contain a device in it.
        /// Get all the static views ids which contains the device
        /// Get all the dynamic views then use the decision to find if dynamic view contains or non-contains the device
        /// </summary>
        /// <param name="deviceId">A deviceId to take into acoount to find its presence in Views</param>
        /// <returns>
        /// Views ids
        /// </returns>
        List<int> GetViewsIds(string deviceId);

        IEnumerable<ColumnsTypes> GetColumns(int viewId, FeatureSet featureSet);
    }
}
