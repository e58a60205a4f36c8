/*
 * Stores and reads a tree of device-list folders and views: static views, which hold an explicit
 * list of device ids, and dynamic views, each with its own list of columns. Each public method
 * opens its own controller from DatabaseFactory with Settings and ConnectionString, builds
 * parameters through ViewParameterBuilder, runs SQL text taken from queryProvider, and maps rows
 * with DeviceListReader. Writes report success through the affected row count or a parsed scalar
 * id. The private helpers InsertViewDevices and InsertViewColumns write child rows on the
 * controller the caller passes in, so they run on the caller's connection. GetView combines
 * GetViewBaseInfo, GetColumns and GetViewDevices, and each of these opens a separate connection.
 */
#pragma warning disable SA1512
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DeviceQueries2;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.DeviceListView.Query;
using VELRITIX.DataAccess.Data.Helpers;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.Enums;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.DataAccess.Data.DeviceListView
{
    /// <summary>
    /// Settings and ConnectionString, used by every method here, are not declared in this class and
    /// come from BaseDataAccess.
    /// </summary>
    public class ViewDataAccess : BaseDataAccess, IViewDataAccess
    {
        /// <summary>
        /// This is a localization key, not display text. CloneView resolves it for the caller's
        /// language and uses the result as a format string: argument 0 is the copy-count suffix and
        /// argument 1 is the original view name.
        /// </summary>
        private const string strCopyOf = "str_lbl_copy-of";
        /// <summary>
        /// Lazy, so the logger is resolved from IoC at its first use rather than when the object is
        /// built.
        /// </summary>
        private readonly Lazy<ILogger<ViewDataAccess>> lazyLogger = IoC.Instance().GetLazy<ILogger<ViewDataAccess>>();

        /// <summary>
        /// Resolved lazily like the logger. Only CloneView uses it.
        /// </summary>
        private readonly Lazy<ILocalizer> lazyLocalizer = IoC.Instance().GetLazy<ILocalizer>();

        /// <summary>
        /// Set once in the constructor. Every SQL text and script builder used by this class comes
        /// from here.
        /// </summary>
        private QueryProvider queryProvider;

        /// <summary>
        /// The type arguments name the MsSql and Firebird providers, and the factory picks one from
        /// Settings. InsertViewDevices later tests for the Firebird type to choose its chunk size.
        /// </summary>
        public ViewDataAccess() => queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);

        public ILogger<ViewDataAccess> logger => lazyLogger.Value;

        /// <summary>
        /// The insert query must return the new id as its scalar. The (int) unboxing cast accepts
        /// only a boxed int, so a null or a value of another numeric type throws instead of
        /// returning.
        /// </summary>
        public int AddFolder(string folderName, int? parentFolder)
        {
            int folderId;

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.InsertFolderParams(controller, folderName, parentFolder);
                folderId = (int)controller.ExecuteScalar(queryProvider.InsertViewFolder, parameters);
            }

            return folderId;
        }

        public bool DeleteFolder(int folderId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.FolderIdParams(controller, folderId);
                // The parent id is read before the delete, because the folder row is gone
                // afterwards.
                var parentFolderId = controller.Select(queryProvider.GetParentFoldeId, parameters, DeviceListReader.ReadParentFolderId);
                // A fresh parameter set is built for each command rather than reusing the previous
                // one.
                parameters = ViewParameterBuilder.FolderIdParams(controller, folderId);
                // When no row was deleted, the method returns false right away and the parent
                // update below never runs.
                if (controller.ExecuteNonQuery(queryProvider.DeleteFolder, parameters) == 0)
                {
                    logger.LogError($"Folder was not deleted");
                    return false;
                }

                // The follow-up update is keyed on the former parent's id read above, not on the
                // deleted folder.
                parameters = ViewParameterBuilder.FolderIdParams(controller, parentFolderId);
                controller.ExecuteNonQuery(queryProvider.UpdateParentFolder, parameters);
            }

            return true;
        }

        /// <summary>
        /// Success means at least one row was updated. An unknown folder id gives a zero row count,
        /// which is logged as an error and returned as false.
        /// </summary>
        public bool RenameFolder(int folderId, string name)
        {
            var rowCount = 0;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.FolderNameParams(controller, name, folderId);
                rowCount = controller.ExecuteNonQuery(queryProvider.UpdateViewFolderName, parameters);
            }

            if (rowCount == 0)
            {
                logger.LogError($"Folder was not renamed");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Moves a folder under parentFolderId and sets its position in one UpdateFolder statement.
        /// Unlike RenameFolder, a zero row count returns false without logging.
        /// </summary>
        public bool UpdateParentFolder(int folderId, int? parentFolderId, int position)
        {
            var rowCount = 0;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.MoveFolderParams(controller, folderId, parentFolderId, position);
                rowCount = controller.ExecuteNonQuery(queryProvider.UpdateFolder, parameters);
            }

            if (rowCount == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Changes only the parent, through the separate UpdateParentFolderId query. No position is
        /// written.
        /// </summary>
        public bool UpdateParentFolder(int folderId, int? parentFolderId)
        {
            var rowCount = 0;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.SetFolderParentParams(controller, folderId, parentFolderId);
                rowCount = controller.ExecuteNonQuery(queryProvider.UpdateParentFolderId, parameters);
            }

            if (rowCount == 0)
            {
                return false;
            }

            return true;
        }

        public FolderModel GetFolder(int folderId)
        {
            FolderModel folder;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.FolderIdParams(controller, folderId);
                // The query can return several tree rows, and only the node whose Id equals
                // folderId is kept. When none matches, folder is null.
                folder = controller.Select(queryProvider.GetViewFolderWithViews, parameters, DeviceListReader.ReadFolderTree).FirstOrDefault(x => x.Id == folderId);
                // LoadFolderViews receives this instance, so loading the folder's views goes back
                // through this class.
                DeviceListReader.LoadFolderViews(this, folder);
            }

            return folder;
        }

        public IEnumerable<Node> GetFolders()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Reads every folder and lets ReadNodeTree turn the rows into nodes.
                return controller.Select(queryProvider.SelectAllFolders, DeviceListReader.ReadNodeTree);
            }
        }

        public IEnumerable<Node> GetFolders(IEnumerable<BasicListViewValue> views)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The folders are read as a flat list first. BuildNodeTree then combines them with
                // the given views into the returned tree, receiving this instance as well.
                var listNodes = controller.Select(queryProvider.SelectFolders, DeviceListReader.ReadFolderNodes);
                return DeviceListReader.BuildNodeTree(this, listNodes, views);
            }
        }

        public bool IsViewExists(int viewId)
        {
            bool isViewExists;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.IdParams(controller, viewId);
                // The scalar goes through Convert.ToInt64 and only the exact value 1 counts as
                // found. For example, 1 gives true, while 0 or 2 give false, and a null scalar
                // converts to 0, giving false.
                isViewExists = Convert.ToInt64(controller.ExecuteScalar(queryProvider.IsViewExists, parameters)) == 1;
            }

            return isViewExists;
        }

        public int? AddView(ViewModel view, int folderId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The insert parameters are built first but only used after the device check below
                // passes.
                var parametersView = ViewParameterBuilder.InsertViewParams(controller, view, folderId);
                var staticView = view as StaticViewModel;
                // The device list of a static view is checked before the view row is inserted, so
                // returning null here leaves no row behind.
                if (view.ViewType == ViewType.Static && (staticView.DeviceIds == null || !staticView.DeviceIds.Any() || !IsValidateDeviceExists(controller, staticView.DeviceIds, queryProvider.CheckDeviceExistance)))
                {
                    return null;
                }

                // The new id is parsed from the scalar's text, so the id may come back as any
                // numeric type. A null or unparsable scalar returns null, and no devices or
                // columns are written.
                var scalarResult = controller.ExecuteScalar(queryProvider.InsertView, parametersView);
                if (scalarResult == null || !int.TryParse(scalarResult.ToString(), out var viewId))
                {
                    return null;
                }

                // Device rows are written only for static views. InsertViewDevices commits them in
                // its own transaction on this controller.
                if (view.ViewType == ViewType.Static)
                {
                    InsertViewDevices(controller, staticView.DeviceIds, viewId);
                }

                // Columns are written for every view type, after the view row and its devices
                // exist.
                InsertViewColumns(controller, view.Columns, viewId);

                return viewId;
            }
        }

        /// <summary>
        /// Collects the distinct non-blank device selectors of all groups and resolves them to
        /// device ids in one query. For each valid group, it then finds a root-level view with the
        /// same name or creates a static one, and adds only the matched devices the view does not
        /// already hold. Returns true only if at least one group gained at least one device.
        /// </summary>
        public bool ImportGroups(ImportFixedGroupsModel importGroupsInfo)
        {
            if (importGroupsInfo == null)
            {
                logger.LogError("ImportGroups(): Skip groups importing since provided information is empty");
                return false;
            }

            if (importGroupsInfo.Groups == null || importGroupsInfo.Groups.Count == 0)
            {
                logger.LogError("ImportGroups(): Skip groups importing since provided information doesn't contain group to import");
                return false;
            }

            logger.LogDebug($"ImportGroups(): Start importing {importGroupsInfo.Groups.Count} groups. Select devices by their {importGroupsInfo.SelectorType.ToString()}");

            // Only these three selector types pass. The if-chains below rely on this, so past this
            // point the SQL text and the row reader are always set.
            if (importGroupsInfo.SelectorType != DeviceSelectorType.SerialNumber && importGroupsInfo.SelectorType != DeviceSelectorType.HostName && importGroupsInfo.SelectorType != DeviceSelectorType.IpAddress)
            {
                logger.LogError($"ImportGroups(): Unknown selector type {importGroupsInfo.SelectorType.ToString()}");
                return false;
            }

            // The HashSet removes duplicates across groups with the default ordinal,
            // case-sensitive comparison. For example, groups {A, B} and {B, C} give three
            // selectors, while "a" and "A" stay two.
            var allImportedDevices = new HashSet<string>();
            // Null groups and null device lists are skipped here. The per-group loop checks them
            // again before importing.
            foreach (var groupInfo in importGroupsInfo.Groups.Where(x => x != null && x.Devices != null))
            {
                foreach (var device in groupInfo.Devices.Where(x => !string.IsNullOrWhiteSpace(x)))
                {
                    allImportedDevices.Add(device);
                }
            }

            logger.LogDebug($"ImportGroups(): {allImportedDevices.Count} devices are expected to be imported: [{string.Join("], [", allImportedDevices)}]");

            bool isAtLeastOneGroupImportedSuccessfully = false;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                Dictionary<string, string> existingDevices = null;
                string getDeviceIdBySelectorSql = null;

                if (importGroupsInfo.SelectorType == DeviceSelectorType.SerialNumber)
                {
                    getDeviceIdBySelectorSql = this.queryProvider.GetDeviceIdsBySerialNumber;
                }
                else if (importGroupsInfo.SelectorType == DeviceSelectorType.HostName)
                {
                    getDeviceIdBySelectorSql = this.queryProvider.GetDeviceIdsByHostNames;
                }
                else if (importGroupsInfo.SelectorType == DeviceSelectorType.IpAddress)
                {
                    getDeviceIdBySelectorSql = this.queryProvider.GetDeviceIdsByIpAddresses;
                }

                // The reader builds a dictionary whose key is the device id and whose value is the
                // matched selector text. The group loop relies on this, matching on Value and
                // inserting Key.
                Func<IDataReader, Dictionary<string, string>> getExistingDevicesViaSelector;
                if (importGroupsInfo.SelectorType == DeviceSelectorType.SerialNumber)
                {
                    getExistingDevicesViaSelector = DeviceListReader.ReadSerialNumbers;
                }
                else if (importGroupsInfo.SelectorType == DeviceSelectorType.HostName)
                {
                    getExistingDevicesViaSelector = DeviceListReader.ReadHostNames;
                }
                else if (importGroupsInfo.SelectorType == DeviceSelectorType.IpAddress)
                {
                    getExistingDevicesViaSelector = DeviceListReader.ReadIpAddresses;
                }
                else
                {
                    getExistingDevicesViaSelector = null;
                }

                // When the selector count fits the database's parameter limit, each selector is
                // bound as its own parameter in place of "@selectors". Otherwise
                // DataAccessUnlimitedHelper builds a query suited to larger sets.
                if (BaseUnlimitedHelper.IsWithinParameterLimit(controller.GetDatabaseName(), allImportedDevices.Count, 1))
                {
                    var ctrl = controller;
                    var queryBuilder = BaseDbParamsHelper.CreateListParams(controller, allImportedDevices.ToArray(), "@selectors", getDeviceIdBySelectorSql);
                    existingDevices = ctrl.Select(queryBuilder.Query, queryBuilder.ParametersArray, getExistingDevicesViaSelector);
                }
                else
                {
                    var unlimitedHelper = new DataAccessUnlimitedHelper(controller);
                    var selectors = allImportedDevices.Select(x => new DeviceKey<string>(x));
                    var unlimitedDeviceSerialNumbersQuery = unlimitedHelper.GetSelectUnlimitedQuery(selectors, getDeviceIdBySelectorSql, "@selectors");
                    existingDevices = controller.Select(unlimitedDeviceSerialNumbersQuery, getExistingDevicesViaSelector);
                }

                // If no selector matched a device, the method returns false before any group is
                // looked up or created.
                if (existingDevices == null || existingDevices.Count == 0)
                {
                    logger.LogWarning($"ImportGroups(): Skip importing groups for there is no existing device found");
                    return false;
                }

                logger.LogDebug($"ImportGroups(): {existingDevices.Count} existing devices found: [{string.Join("], [", existingDevices.Select(x => $"{x.Key}, {x.Value}"))}]");

                // The column list of the view whose id is 1 is read once. Every group created
                // below gets these columns, while existing groups keep their own.
                var parameterStaticGroup = ViewParameterBuilder.IdParams(controller, 1);
                var existingColumns = controller.Select(this.queryProvider.SelectColumnsByViewId, parameterStaticGroup, DeviceListReader.ReadColumnTypes);
                // Each check below skips only the current group with continue, so one bad entry
                // does not stop the others.
                foreach (var groupInfo in importGroupsInfo.Groups)
                {
                    if (groupInfo == null)
                    {
                        logger.LogWarning($"ImportGroups(): Skip importing a group for it is NULL");
                        continue;
                    }

                    if (String.IsNullOrWhiteSpace(groupInfo.Name))
                    {
                        logger.LogWarning($"ImportGroups(): Skip importing a group for its name is not specified");
                        continue;
                    }

                    // The name-length limit is 64 characters: a 64-character name is accepted and
                    // a 65-character name is skipped.
                    if (groupInfo.Name.Length > 64)
                    {
                        logger.LogWarning($"ImportGroups(): Skip importing a group for name \"{groupInfo.Name}\" because the name is longer than 64 characters");
                        continue;
                    }

                    if (groupInfo.Devices == null || groupInfo.Devices.Count == 0)
                    {
                        logger.LogWarning($"ImportGroups(): Skip importing a '{groupInfo.Name}' group for it doesn't contain devices");
                        continue;
                    }

                    // The group needs at least one of its selectors among the matched ones.
                    // Contains is an exact string match against the group's own list.
                    if (!existingDevices.Any(x => groupInfo.Devices.Contains(x.Value)))
                    {
                        logger.LogWarning($"ImportGroups(): Skip importing a '{groupInfo.Name}' group for there is no existing devices to be imported to it");
                        continue;
                    }

                    logger.LogDebug($"ImportGroups(): Start importing '{groupInfo.Name}'. {groupInfo.Devices.Count} devices: [{string.Join("], [", groupInfo.Devices)}]");

                    int groupId;
                    var groupParameters = ViewParameterBuilder.ViewNameParams(controller, groupInfo.Name);
                    // Only a root-level view with this exact name is reused. If one exists, the
                    // imported devices are merged into it instead of creating a duplicate.
                    var existingGroupIdObj = controller.ExecuteScalar(this.queryProvider.GetRootLevelViewIdByName, groupParameters);

                    if (existingGroupIdObj == null || !int.TryParse(existingGroupIdObj.ToString(), out groupId))
                    {
                        logger.LogDebug($"ImportGroups(): Group '{groupInfo.Name}'. The group doesn't exist");

                        var groupModel = new StaticViewModel() { Name = groupInfo.Name };
                        // The new group is a StaticViewModel that has only a name, inserted with
                        // folder id 0.
                        var parametersView = ViewParameterBuilder.InsertViewParams(controller, groupModel, 0);
                        var existingGroupId = controller.ExecuteScalar(this.queryProvider.InsertView, parametersView);
                        if (existingGroupId == null || !int.TryParse(existingGroupId.ToString(), out groupId))
                        {
                            logger.LogWarning($"ImportGroups(): Unable to create a group '{groupInfo.Name}'");
                            continue;
                        }

                        logger.LogDebug($"ImportGroups(): Group '{groupInfo.Name}'. A group with ID = {groupId} has been created");
                        this.InsertViewColumns(controller, existingColumns, groupId);
                        logger.LogDebug($"ImportGroups(): Group '{groupInfo.Name}'. Columns for newly-created group have been added");
                    }
                    else
                    {
                        logger.LogDebug($"ImportGroups(): Group '{groupInfo.Name}'. Existing group ID = {groupId}");
                    }

                    var parametersViewDevices = ViewParameterBuilder.ViewIdParams(controller, groupId);
                    // The group's current devices are read so that running the same import again
                    // adds only the missing ones.
                    var devicesInGroup = controller.Select(this.queryProvider.SelectDeviceIdsForView, parametersViewDevices, DeviceListReader.ReadDeviceIds);
                    logger.LogDebug($"ImportGroups(): Group '{groupInfo.Name}'. Current devices: [{string.Join("], [", devicesInGroup)}]");

                    // For example, if existingDevices is {d1: S1, d2: S2, d3: S3}, the group lists
                    // S1 and S2, and the view already holds d1, then only d2 is new. The query is
                    // lazy and is evaluated again by Count, the log line and InsertViewDevices.
                    IEnumerable<string> newDevices = existingDevices.Where(x => groupInfo.Devices.Contains(x.Value) && !devicesInGroup.Contains(x.Key)).Select(x => x.Key);
                    // A group with nothing new does not count as a success, so repeating an
                    // identical import returns false.
                    if (newDevices.Count() == 0)
                    {
                        logger.LogWarning($"ImportGroups(): Group '{groupInfo.Name}'. No new devices should be added");
                    }
                    else
                    {
                        logger.LogDebug($"ImportGroups(): Group '{groupInfo.Name}'. Devices to add: [{string.Join("], [", newDevices)}]");
                        this.InsertViewDevices(controller, newDevices, groupId);
                        isAtLeastOneGroupImportedSuccessfully = true;
                        logger.LogDebug($"ImportGroups(): Group '{groupInfo.Name}'. Devices have been succesfully added");
                    }
                }
            }

            return isAtLeastOneGroupImportedSuccessfully;
        }

        /// <summary>
        /// view.Id must be set, because Id.Value is read right after the update. If the update
        /// matches no row, the method returns false and the columns and devices are left untouched.
        /// </summary>
        public bool EditView(ViewModel view, int folderId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parametersView = ViewParameterBuilder.UpdateViewParams(controller, view, folderId);
                if (controller.ExecuteNonQuery(queryProvider.EditView, parametersView) == 0)
                {
                    logger.LogDebug($"View was not updated");
                    return false;
                }

                var parametersForDelete = ViewParameterBuilder.IdParams(controller, view.Id.Value);
                // The columns are replaced as a whole: all existing rows are deleted, then the new
                // list is inserted.
                controller.ExecuteNonQuery(queryProvider.DeleteViewColumns, parametersForDelete);

                InsertViewColumns(controller, view.Columns, view.Id.Value);
                var staticView = view as StaticViewModel;
                // The device list is replaced only when the model is static, has a non-null list,
                // and every id in it exists. An empty or partly unknown list leaves the old
                // devices in place while the method still returns true.
                if (staticView != null && view.Id.HasValue && staticView.DeviceIds != null && this.IsValidateDeviceExists(controller, staticView.DeviceIds, queryProvider.CheckDeviceExistance))
                {
                    var parameters = ViewParameterBuilder.IdParams(controller, view.Id.Value);
                    controller.ExecuteNonQuery(queryProvider.DeleteViewDevices, parameters);
                    // InsertViewDevices commits its own transaction before the map cleanup below
                    // runs.
                    this.InsertViewDevices(controller, staticView.DeviceIds, view.Id.Value);
                    // This literal SQL does not come from queryProvider. It removes MapViewDevices
                    // rows for maps whose group_id is this view when the device is no longer among
                    // the view's ViewDevices.
                    controller.ExecuteNonQuery($@"
            DELETE FROM ""MapViewDevices""
            WHERE ""map_id"" IN (SELECT ""id"" FROM ""MapView"" WHERE ""group_id""=@id)
                AND ""device_id"" NOT IN (SELECT ""device_id"" FROM ""ViewDevices"" WHERE ""view_id""=@id)", parameters);
                }

                return true;
            }
        }

        /// <summary>
        /// Same as EditView, but it uses the EditDynamicView query and only replaces columns. The
        /// device rows are never touched.
        /// </summary>
        public bool EditDynamicView(ViewModel view, int folderId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parametersView = ViewParameterBuilder.UpdateViewParams(controller, view, folderId);
                if (controller.ExecuteNonQuery(queryProvider.EditDynamicView, parametersView) == 0)
                {
                    logger.LogDebug($"View was not updated");
                    return false;
                }

                var parametersForDelete = ViewParameterBuilder.IdParams(controller, view.Id.Value);
                controller.ExecuteNonQuery(queryProvider.DeleteViewColumns, parametersForDelete);
                InsertViewColumns(controller, view.Columns, view.Id.Value);

                return true;
            }
        }

        public bool UpdateParentFolderForView(int viewId, int? parentFolderId, int position)
        {
            var rowCount = 0;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // ViewPositionParams takes the parent folder first and the view id second, which
                // differs from the order of this method's arguments.
                var parameters = ViewParameterBuilder.ViewPositionParams(controller, parentFolderId, viewId, position);
                rowCount = controller.ExecuteNonQuery(queryProvider.MoveView, parameters);
            }

            if (rowCount == 0)
            {
                logger.LogDebug($"View was not updated");
                return false;
            }

            return true;
        }

        public int? CloneView(int viewId, string lang, FeatureSet featureSet)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // This parameter set is used again later to read the source view's devices.
                var parameterForView = ViewParameterBuilder.IdParams(controller, viewId);
                // GetView opens its own connections next to this controller. The columns it
                // returns are already filtered by featureSet, so columns not supported by the
                // caller's features are not copied.
                var view = GetView(viewId, featureSet);
                if (view == null)
                {
                    return null;
                }

                var viewFolderparameters = ViewParameterBuilder.IdParams(controller, viewId);
                // The folder the clone is inserted into is read through a separate query. The copy
                // count below uses view.FolderId instead.
                var viewFolderId = controller.Select(queryProvider.SelectViewFolderIdQuery, viewFolderparameters, DeviceListReader.ReadParentFolderId);
                var parameterCopies = ViewParameterBuilder.FolderEndNameParams(controller, view.FolderId, view.Name);
                var existingPastedCopiesCount = controller.Select(queryProvider.CountOfCopiesView, parameterCopies, DeviceListReader.ReadCountText);

                // An empty count adds no suffix, and a count of "2" becomes "(2)".
                if (!string.IsNullOrEmpty(existingPastedCopiesCount))
                {
                    existingPastedCopiesCount = "(" + existingPastedCopiesCount + ")";
                }

                var language = this.lazyLocalizer.Value.Get(lang);
                // The view's name is overwritten here, so the insert below writes the localized
                // copy name.
                view.Name = string.Format(language.Localize(strCopyOf), existingPastedCopiesCount, view.Name);

                var parametersView = ViewParameterBuilder.InsertViewParams(controller, view, viewFolderId);
                var newViewId = controller.ExecuteScalar(queryProvider.InsertView, parametersView);
                if (newViewId == null || !int.TryParse(newViewId.ToString(), out var newViewIdNumber))
                {
                    return null;
                }

                // Devices are copied for every view type. When the source has no device rows,
                // InsertViewDevices returns without writing anything.
                var devicesList = controller.Select(queryProvider.SelectDevicesByViewId, parameterForView, DeviceListReader.ReadDeviceIds);
                this.InsertViewDevices(controller, devicesList, newViewIdNumber);
                this.InsertViewColumns(controller, view.Columns, newViewIdNumber);

                return newViewIdNumber;
            }
        }

        public bool DeleteView(int viewId)
        {
            // The delete block reports no count of the rows it removed, so a missing view is
            // found here.
            if (!IsViewExists(viewId))
            {
                return false;
            }

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parametersViewId = ViewParameterBuilder.IdParams(controller, viewId);
                // The parent is read before the delete so that the follow-up update can still find
                // it.
                var parentFolder = controller.Select(queryProvider.GetParentFoldeIdByViewId, parametersViewId, DeviceListReader.ReadParentFolderId);

                var parameters = ViewParameterBuilder.IdParams(controller, viewId);
                if (controller.ExecuteNonQuery(queryProvider.DeleteView, parameters) == 0)
                {
                    logger.LogError($"View was not deleted");
                    return false;
                }

                // This is the same parent follow-up update that DeleteFolder runs.
                var parametersForUpdate = ViewParameterBuilder.FolderIdParams(controller, parentFolder);
                controller.ExecuteNonQuery(queryProvider.UpdateParentFolder, parametersForUpdate);
            }

            return true;
        }

        public ViewModel GetView(int viewId, FeatureSet featureSet)
        {
            // Returns null when no view has this id. Otherwise the columns are filtered by
            // featureSet, and static views also get their device ids.
            ViewModel view = GetViewBaseInfo(viewId);
            if (view != null)
            {
                view.Columns = GetColumns(viewId, featureSet);
                if (view.ViewType == ViewType.Static)
                {
                    (view as StaticViewModel).DeviceIds = GetViewDevices(viewId);
                    return view as StaticViewModel;
                }
            }

            return view;
        }

        public IEnumerable<ViewModel> GetViews(int folderId)
        {
            IEnumerable<ViewModel> result;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.IdParams(controller, folderId);
                // Reads the views of one folder as full view models. GetViewsNode runs the same
                // query through a different reader.
                result = controller.Select(queryProvider.SelectViewByFolderIdQuery, parameters, DeviceListReader.ReadViews);
            }

            return result;
        }

        public IEnumerable<ViewNode> GetViewsNode(int folderId)
        {
            IEnumerable<ViewNode> result;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.IdParams(controller, folderId);
                // This is the same query as GetViews, but the rows are mapped to tree nodes
                // instead of view models.
                result = controller.Select(queryProvider.SelectViewByFolderIdQuery, parameters, DeviceListReader.ReadViewNodes);
            }

            return result;
        }

        public IEnumerable<ViewNode> GetRootViews()
        {
            IEnumerable<ViewNode> result;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                result = controller.Select(queryProvider.SelectRootViews, DeviceListReader.ReadViewNodes);
            }

            return result;
        }

        public ViewModel GetViewBaseInfo(int viewId)
        {
            ViewModel view;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.IdParams(controller, viewId);
                // Only the first row is kept. The result is null when the id is unknown.
                view = controller.Select(queryProvider.SelectViewByViewIdQuery, parameters, DeviceListReader.ReadViews).FirstOrDefault();
            }

            return view;
        }

        public bool FolderExist(int folderId)
        {
            int value;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.IdParams(controller, folderId);
                value = controller.Select(queryProvider.GetFolderId, parameters, DeviceListReader.ReadFolderId);
            }

            // A folder id of zero read back is treated as absent.
            return value != 0;
        }

        public IEnumerable<ViewNode> GetViewsNode(int folderId, IEnumerable<BasicListViewValue> ignoreViews)
        {
            IEnumerable<ViewNode> result;

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // ViewIdListParams builds the query text and one parameter per entry of
                // ignoreViews. The folder id is then added as the "id" parameter for the same
                // query.
                var paramsList = ViewParameterBuilder.ViewIdListParams(controller, ignoreViews, queryProvider.SelectViewByFolderIdWithViewTypeFilter);
                List<IDbDataParameter> parameters = paramsList.ParametersArray.ToList();
                parameters.Add(controller.CreateParameter("id", folderId));

                result = controller.Select(paramsList.Query, parameters.ToArray(), DeviceListReader.ReadViewNodes);
            }

            return result;
        }

        public bool IsFolderExists(int? parentFolderId, string name)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.ParentFolderNameParams(controller, parentFolderId, name);

                // True as soon as the check query returns any row. parentFolderId may be null.
                return controller.Select(queryProvider.CheckFolderName, parameters, DeviceListReader.HasAnyRow);
            }
        }

        public bool IsViewExists(int? parentFolderId, string name)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.ParentFolderNameParams(controller, parentFolderId, name);
                return controller.Select(queryProvider.CheckViewName, parameters, DeviceListReader.HasAnyRow);
            }
        }

        public List<int> GetViewsIds(string deviceId)
        {
            // A whitespace-only id is rejected with ArgumentNullException, just like null.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                throw new ArgumentNullException(nameof(deviceId));
            }

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.DeviceIdParams(controller, deviceId);

                // Despite its name, this list holds view ids. It starts with the static views
                // whose device rows contain the device.
                List<int> deviceIds = controller.Select(queryProvider.SelectStaticViewsIdsThatContainDevice, parameters, DeviceListReader.ReadViewIds);

                var views = controller.Select(queryProvider.SelectDynamicViews, DeviceListReader.ReadViews);
                // The device data access is resolved from IoC on every call. It checks each
                // dynamic view's conditions against the device on this same controller.
                var devicesAccess = IoC.Instance().Get<IDeviceDataAccess>();
                foreach (var view in views)
                {
                    var dynamicView = view as DynamicViewModel;
                    // Dynamic views are included only when their conditions match the device. A
                    // DefaultViewModel row is always included, and its id follows the static ids
                    // in query order.
                    if ((dynamicView != null && devicesAccess.IsDynamicViewContainsDevice(dynamicView, deviceId, controller)) ||
                        view is DefaultViewModel)
                    {
                        deviceIds.Add(view.Id.Value);
                    }
                }

                return deviceIds;
            }
        }

        /// <summary>
        /// A null or empty list writes nothing. The list is materialized once, so a lazy caller
        /// query is evaluated only here.
        /// </summary>
        private void InsertViewDevices(OBROVIK.DataAccess.DbController.Controller.IDbController controller, IEnumerable<string> devicesList, int viewId)
        {
            if (devicesList == null)
            {
                return;
            }

            var deviceIds = devicesList.ToList();
            if (deviceIds.Count == 0)
            {
                return;
            }

            // A Firebird script takes at most 255 SELECTs in its UNION, so its chunks are smaller.
            var parts = SplitIntoLimitedGroups(deviceIds, queryProvider is FirebirdQueryProvider ? 200 : 1000);

            // One transaction covers every chunk and is committed after the last one. If a chunk
            // throws, Commit is never reached.
            controller.BeginTransaction();
            foreach (var part in parts)
            {
                // The script is built for each chunk, matching the parameters bound for it.
                var script = queryProvider.InsertViewDevices(part.Count);
                var parameters = ViewParameterBuilder.ViewValueParams(controller, part, viewId);
                controller.ExecuteNonQuery(script, parameters);
            }

            controller.Commit();
        }

        private void InsertViewColumns(OBROVIK.DataAccess.DbController.Controller.IDbController controller, IEnumerable<ColumnsTypes> columnsList, int viewId)
        {
            if (columnsList == null)
            {
                return;
            }

            // Each column enum becomes the text of its numeric value. For example, a column whose
            // value is 5 is bound as "5".
            var columns = columnsList.Select(x => ((int)x).ToString()).ToList();
            if (columns.Count == 0)
            {
                return;
            }

            // Unlike device inserts, columns go in one script sized to their count, with no
            // chunking and no transaction of its own.
            var strScript = queryProvider.InsertViewColumns(columns.Count);
            var parameters = ViewParameterBuilder.ViewValueOrderParams(controller, columns, viewId);
            controller.ExecuteNonQuery(strScript, parameters);
        }

        /// <summary>
        /// Cuts the list into consecutive copies of at most maxGroupSize items. For example, five
        /// ids with a size of 2 give groups of 2, 2 and 1, and an empty list gives no groups.
        /// </summary>
        private static List<List<string>> SplitIntoLimitedGroups(List<string> ids, int maxGroupSize = 1000)
        {
            var result = new List<List<string>>();
            for (var i = 0; i < ids.Count; i += maxGroupSize)
            {
                result.Add(ids.GetRange(i, Math.Min(maxGroupSize, ids.Count - i)));
            }

            return result;
        }

        private bool IsValidateDeviceExists(OBROVIK.DataAccess.DbController.Controller.IDbController controller, IEnumerable<string> deviceIds, string strQueryValidation)
        {
            var devicesIdsList = deviceIds.ToList();
            if (devicesIdsList.Count != 0)
            {
                var sqlTextBuilder = new StringBuilder(strQueryValidation);
                var parameters = new IDbDataParameter[devicesIdsList.Count];
                for (var i = 0; i < devicesIdsList.Count; i++)
                {
                    sqlTextBuilder.Append($"@value{i},");
                    parameters[i] = controller.CreateParameter($"value{i}", devicesIdsList[i]);
                }

                // This removes the trailing comma left by the last placeholder before the closing
                // bracket is added.
                sqlTextBuilder.Length -= 1;
                sqlTextBuilder.Append(" )");
                var scalarResult = controller.ExecuteScalar(sqlTextBuilder.ToString(), parameters);
                if (scalarResult != null)
                {
                    int.TryParse(scalarResult.ToString(), out var outcome);
                    return outcome == devicesIdsList.Count;
                }
            }

            return false;
        }

        /// <summary>
        /// The stored column list is passed through RemoveUnsupported with the caller's featureSet
        /// before it is returned.
        /// </summary>
        public IEnumerable<ColumnsTypes> GetColumns(int viewId, FeatureSet featureSet)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.IdParams(controller, viewId);
                var columns = controller.Select(queryProvider.SelectColumnsByViewId, parameters, DeviceListReader.ReadColumnTypes);
                columns.RemoveUnsupported(featureSet);
                return columns;
            }
        }

        /// <summary>
        /// Uses its own connection and serves GetView, which assigns the result to a static view's
        /// DeviceIds.
        /// </summary>
        private IEnumerable<string> GetViewDevices(int viewId)
        {
            IEnumerable<string> result;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = ViewParameterBuilder.IdParams(controller, viewId);
                result = controller.Select(queryProvider.SelectDevicesByViewId, parameters, DeviceListReader.ReadDeviceIds);
            }

            return result;
        }
    }
}
