using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.Abstract
{
    #pragma warning disable 1591
    /// <summary>
    /// Data access for device list views and the folders that hold them. A folder id of null as
    /// parent places a folder or view at the root, and names are checked for uniqueness within one
    /// parent folder.
    /// </summary>
    public interface IViewDataAccess
    {
        /// <summary>
        /// Returns the id of the new folder; a null parent folder creates it at the root.
        /// </summary>
        int AddFolder(string name, int? parentFolder);

        bool DeleteFolder(int folderId);
        
        FolderModel GetFolder(int folderId);
        
        IEnumerable<Node> GetFolders();
       
        IEnumerable<Node> GetFolders(IEnumerable<VELRITIX.Utility.DomainModel.DeviceList.ViewModels.BasicListViewValue> views);
        
        bool RenameFolder(int folderId, string name);

        /// <summary>
        /// Checks by id; the overload taking a parent folder and a name checks for a name clash
        /// instead.
        /// </summary>
        bool IsViewExists(int viewId);

        /// <summary>
        /// Returns null when the view was not added, otherwise the new view id.
        /// </summary>
        int? AddView(ViewModel view, int folderId);

        bool ImportGroups(ImportFixedGroupsModel importGroupsInfo);

        bool EditView(ViewModel view, int folderId);

        /// <summary>
        /// Returns null when the view was not cloned. The language and feature set are passed
        /// because the copy is built from the full view, not just its base record.
        /// </summary>
        int? CloneView(int viewId, string lang, FeatureSet featureSet);

        bool DeleteView(int viewId);
        
        ViewModel GetView(int viewId, FeatureSet featureSet);
        
        IEnumerable<ViewModel> GetViews(int folderId);

        IEnumerable<ColumnsTypes> GetColumns(int viewId, FeatureSet featureSet);

        /// <summary>
        /// Loads the view record without the feature set, so feature-dependent columns are not
        /// resolved.
        /// </summary>
        ViewModel GetViewBaseInfo(int viewId);

        bool FolderExist(int folderId);

        /// <summary>
        /// This overload also sets the position among siblings; the one without a position only
        /// changes the parent.
        /// </summary>
        bool UpdateParentFolder(int folderId, int? parentFolderId, int position);
        
        IEnumerable<ViewNode> GetViewsNode(int folderId);
        
        IEnumerable<ViewNode> GetViewsNode(int folderId, IEnumerable<VELRITIX.Utility.DomainModel.DeviceList.ViewModels.BasicListViewValue> views);

        IEnumerable<ViewNode> GetRootViews();

        bool UpdateParentFolder(int folderId, int? parentFolderId);

        bool UpdateParentFolderForView(int viewId, int? parentFolderId, int position);

        /// <summary>
        /// Name clash check within one parent folder, where null means the root.
        /// </summary>
        bool IsViewExists(int? parentFolderId, string name);

        bool IsFolderExists(int? parentFolderId, string name);

        bool EditDynamicView(ViewModel view, int folderId);

        List<int> GetViewsIds(string deviceId);
    }
    #pragma warning restore 1591
}
