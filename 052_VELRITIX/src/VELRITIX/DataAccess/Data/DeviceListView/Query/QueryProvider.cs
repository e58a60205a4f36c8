/*
 * Holds the SQL text for the device-list view, folder and device lookups. Subclasses supply the
 * abstract statements, and the concrete ones here are shared by every subclass. Parameter names in
 * the text must match the names the parameter builders create, such as @deviceId, @viewName and
 * @viewId from DeviceIdParams, ViewNameParams and ViewIdParams.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.DeviceListView.Query
{
    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string InsertViewFolder { get; } 
        public abstract string UpdateViewFolderName { get; }
        public abstract string DeleteFolder { get; } 
        public abstract string GetViewFolderWithViews { get; }
        public abstract string GetFolderId { get; }
        public abstract string InsertView { get; }
        public abstract string DeleteView { get; }
        public abstract string DeleteViewDevices { get; }
        public abstract string DeleteViewColumns { get; }
        public abstract string EditView { get; }
        public abstract string EditDynamicView { get; }
        public string SelectStaticViewsIdsThatContainDevice =>
        @"
SELECT vd.""view_id""
FROM ""ViewDevices"" vd
WHERE vd.""device_id""=@deviceId";

        /// <summary>
        /// Joins each DeviceListView row to its ViewTree node for name, parent folder and position,
        /// and keeps only view_type 1 and 4. Those values must stay in step with the integers
        /// written from (int)model.ViewType.
        /// </summary>
        public string SelectDynamicViews =>
        @"
SELECT d.""view_id"", v.""name"" AS view_name, d.""view_type"", d.""constraints_json"", v.""parent_folder_id"",  v.""position""
FROM ""DeviceListView"" as d
    INNER JOIN ""ViewTree"" as v On d.""view_id"" = v.""view_id""
WHERE d.""view_type"" in (1, 4)";

        public string GetDeviceIdsBySerialNumber =>
@"SELECT ""device_id"", ""serial_number""
              FROM ""DeviceBaseInfo""
              WHERE ""serial_number"" IN (@selectors)";

        /// <summary>
        /// The join requires the interface IP to equal the device's ip_address, so a host name is
        /// matched only on the interface whose address is the device's own.
        /// </summary>
        public string GetDeviceIdsByHostNames =>
@"SELECT ""Device"".""device_id"", ""host_name""
              FROM ""DeviceNetworkInterfaces""
              INNER JOIN ""Device"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              WHERE ""DeviceNetworkInterfaces"".""host_name"" IN (@selectors)";

        public string GetDeviceIdsByIpAddresses =>
@"SELECT ""device_id"", ""ip_address""
              FROM ""Device""
              WHERE ""ip_address"" IN (@selectors)";

        /// <summary>
        /// Root-level views are ViewTree rows with no folder_id and no parent_folder_id but a
        /// non-null view_id. Rows without a view_id are excluded.
        /// </summary>
        public string GetRootLevelViewIdByName =>
@"SELECT ""view_id""
              FROM ""ViewTree""
              WHERE ""name"" = @viewName AND ""folder_id"" IS NULL AND ""parent_folder_id"" IS NULL AND ""view_id"" IS NOT NULL";

        public string SelectDeviceIdsForView =>
@"SELECT ""device_id""
              FROM ""ViewDevices""
              WHERE ""view_id"" = @viewId";

        public abstract string SelectViewByViewIdQuery { get; }
        public abstract string SelectViewByFolderIdQuery { get; }
        public abstract string SelectRootViews { get; }
        public abstract string SelectViewFolderIdQuery { get; }
        public abstract string SelectDevicesByViewId { get; }
        public abstract string SelectColumnsByViewId { get; }
        public abstract string SelectAllDeviceIds { get; }
        public abstract string CheckDeviceExistance { get; }
        public abstract string IsViewExists { get; }
        public abstract string SelectFolders { get; }
        public abstract string SelectViewByFolderIdWithViewTypeFilter { get; }
        /// <summary>
        /// These take a row count because the statement text varies with the number of rows. This
        /// matches the per-index parameters from ViewValueOrderParams (three per column) and
        /// ViewValueParams (two per device).
        /// </summary>
        public abstract string InsertViewColumns(int columnsCount);
        public abstract string InsertViewDevices(int devicesCount);
        public abstract string UpdateFolder { get; }
        public abstract string UpdateParentFolder { get; }
        public abstract string GetParentFoldeId { get; }
        public abstract string GetParentFoldeIdByViewId { get; }
        public abstract string SelectAllFolders { get; }
        public abstract string UpdateParentFolderId { get; }
        public abstract string MoveView { get; }
        public abstract string CountOfCopiesView { get; }
        public abstract string CheckViewName { get; }
        public abstract string CheckFolderName { get; }

    }
}
