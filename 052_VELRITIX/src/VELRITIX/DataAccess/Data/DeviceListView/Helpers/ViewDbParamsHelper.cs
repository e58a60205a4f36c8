/*
 * Builds the parameter arrays that view and folder queries in the device list view take, each
 * static method turning its arguments into named parameters through the supplied IDbController.
 * Most methods return a fixed array, while the column and device methods build index-suffixed
 * names so many rows fit in one array, and CreateViewTypeParams hands its list to the inherited
 * CreateListParams together with the query text. A folder id of 0 becomes null in the view insert
 * and edit builders and in GetCountViews, while the folder-only builders pass the given id
 * unchanged.
 */
using System.Collections.Generic;
using System.Data;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Communication.Helpers;
using System.Linq;

namespace VELRITIX.DataAccess.Data.DeviceListView.Helpers
{
    internal class ViewDbParamsHelper: BaseDbParamsHelper
    {
        /// <summary>
        /// The isCustom flag is always set to 1 here, so every folder created with these parameters
        /// is marked custom; a null parentFolder is passed straight to CreateParameter.
        /// </summary>
        internal static IDbDataParameter[] CreateViewFolderInsertParams(IDbController dbController, string folderName, int? parentFolder)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("folderName", folderName),
                dbController.CreateParameter("isCustom", 1),
                dbController.CreateParameter("parentFolder", parentFolder)
            };
        }

        internal static IDbDataParameter[] CreateViewFolderUpdateNameParams(IDbController dbController, string folderName, int folderId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("folderName", folderName),
                dbController.CreateParameter("folderId", folderId)
            };
        }

        /// <summary>
        /// Two overloads share this name; this one adds positionId, while the overload without a
        /// position argument supplies only parentFolderId and folderId.
        /// </summary>
        internal static IDbDataParameter[] UpdateParentFolder(IDbController dbController, int id, int? parentId, int position)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("parentFolderId", parentId),
                dbController.CreateParameter("folderId", id),
                dbController.CreateParameter("positionId", position)
            };
        }

        /// <summary>
        /// Same shape as UpdateParentFolder, but the id is bound as viewId instead of folderId.
        /// </summary>
        internal static IDbDataParameter[] UpdateParentFolderForView(IDbController dbController, int id, int? parentId, int position)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("parentFolderId", parentId),
                dbController.CreateParameter("viewId", id),
                dbController.CreateParameter("positionId", position)
            };
        }

        internal static IDbDataParameter[] UpdateParentFolder(IDbController dbController, int id, int? parentId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("parentFolderId", parentId),
                dbController.CreateParameter("folderId", id)
            };
        }

        internal static IDbDataParameter[] CreateViewFolderIdParams(IDbController dbController, int folderId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("folderId", folderId)
            };
        }

        /// <summary>
        /// constraintsJson is serialized only for a DynamicView, and such a view must be a
        /// DynamicViewModel for the cast to reach its Constraint; other view types get an empty
        /// string, and the ?? covers a null serialization result. A folderId of 0 becomes null, so
        /// 0 binds null and 7 binds 7.
        /// </summary>
        internal static IDbDataParameter[] CreateViewInsertParams(IDbController dbController, ViewModel view, int folderId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("viewName", view.Name),
                dbController.CreateBlobParameter("constraintsJson", ((view.ViewType != ViewType.DynamicView) ? string.Empty : JsonHelpers.Serialize((view as DynamicViewModel).Constraint)) ?? string.Empty),
                dbController.CreateParameter("folderId", (folderId == 0) ? ((int?)null) : folderId),
                dbController.CreateParameter("view_type", (int)view.ViewType)
            };
        }

        internal static IDbDataParameter[] CreateViewNameParams(IDbController dbController, string viewName)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("viewName", viewName),
            };
        }

        /// <summary>
        /// Mirrors the insert builder but binds the folder as parentFolderId and adds viewId from
        /// view.Id.Value, which throws if Id has no value, so the view must already carry its id.
        /// </summary>
        internal static IDbDataParameter[] CreateViewEditParams(IDbController dbController, ViewModel view, int folderId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("viewName", view.Name),
                dbController.CreateBlobParameter("constraintsJson", ((view.ViewType != ViewType.DynamicView) ? string.Empty : JsonHelpers.Serialize((view as DynamicViewModel).Constraint)) ?? string.Empty),
                dbController.CreateParameter("parentFolderId", (folderId == 0) ? ((int?)null) : folderId),
                dbController.CreateParameter("view_type", (int)view.ViewType),
                dbController.CreateParameter("viewId", view.Id.Value)
            };
        }

        /// <summary>
        /// Because folderId is nullable, null compares unequal to 0 and is passed on as null, 0 is
        /// also turned into null, and 3 stays 3.
        /// </summary>
        internal static IDbDataParameter[] CreateViewEditParams(IDbController dbController, int? folderId, int viewId, int position)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("parentFolderId", (folderId == 0) ? ((int?)null) : folderId),
                dbController.CreateParameter("viewId", viewId),
                dbController.CreateParameter("positionId", position)
            };
        }

        internal static IDbDataParameter[] CreateViewIdParams(IDbController dbController, int id)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("id", id),
            };
        }

        internal static IDbDataParameterForList CreateViewTypeParams(IDbController dbController, IEnumerable<BasicListViewValue> views, string query)
        {
            return CreateListParams(dbController, views.Select(v => (object)v).ToArray(), "@viewIds", query, (IEnumerable<IDbDataParameter>)null);
        }

        /// <summary>
        /// Three parameters per column, named with the column index so the names stay unique; order
        /// is the 1-based position in the list. Columns a and b give viewId0, value0, order0=1,
        /// viewId1, value1, order1=2 in a six-slot array; an empty list gives an empty array.
        /// </summary>
        internal static IDbDataParameter[] CreateAddViewColumnsQueryParameters(IDbController dbController, IList<string> columns, int viewId)
        {
            var parameters = new IDbDataParameter[columns.Count * 3];

            for (var i = 0; i < columns.Count; i++)
            {
                parameters[i * 3] = dbController.CreateParameter($"viewId{i}", viewId);
                parameters[1 + i * 3] = dbController.CreateParameter($"value{i}", columns[i]);
                parameters[2 + i * 3] = dbController.CreateParameter($"order{i}", i + 1);
            }

            return parameters;
        }

        /// <summary>
        /// Same layout as the column builder, with two slots per device and no order: devices x and
        /// y give viewId0, value0, viewId1, value1, every viewId holding the same id.
        /// </summary>
        internal static IDbDataParameter[] CreateAddViewDevicesQueryParameters(IDbController dbController, IList<string> devices, int viewId)
        {
            var parameters = new IDbDataParameter[devices.Count * 2];

            for (var i = 0; i < devices.Count; i++)
            {
                parameters[i * 2] = dbController.CreateParameter($"viewId{i}", viewId);
                parameters[1 + i * 2] = dbController.CreateParameter($"value{i}", devices[i]);
            }

            return parameters;
        }

        internal static IDbDataParameter[] CreateViewId(IDbController dbController, int viewId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("viewId", viewId),
            };
        }

        internal static IDbDataParameter[] CreateDeviceIdParam(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceId", deviceId),
            };
        }

        internal static IDbDataParameter[] CreateParentFolderId(IDbController dbController, int? parentFolderId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("parentFolderId", parentFolderId),
            };
        }
        
        internal static IDbDataParameter[] UpdatingFolder(IDbController dbController, int? parentFolderId, int? currentParentFolder, int position)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("parentFolderId", parentFolderId),
                dbController.CreateParameter("positionId", position),
                dbController.CreateParameter("current_parent_folder", currentParentFolder)
            };
        }

        internal static IDbDataParameter[] UpdateNewParentFolder(IDbController dbController, int? parentId, int position)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("parentFolderId", parentId),
                dbController.CreateParameter("positionId", position)
            };
        }

        /// <summary>
        /// This overload is chosen for two plain ints: a call like UpdateNewParentFolder(db, 2, 9)
        /// binds current_position 2 and nodeId 9, while an int? first argument selects the
        /// parentFolderId overload, so argument types and order matter.
        /// </summary>
        internal static IDbDataParameter[] UpdateNewParentFolder(IDbController dbController, int currentPosition, int nodeId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("nodeId", nodeId),
                dbController.CreateParameter("current_position", currentPosition)
            };
        }

        /// <summary>
        /// parentId 0 becomes null and null stays null; the name is prefixed with %, so Copy gives
        /// %Copy, and a null name gives just %.
        /// </summary>
        internal static IDbDataParameter[] GetCountViews(IDbController dbController, int? parentId, string name)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("parentFolderId", (parentId != 0) ? parentId : null),
                dbController.CreateParameter("@endName", "%"+name)
            };
        }

        /// <summary>
        /// Unlike GetCountViews, parentId is passed as given, so 0 is bound as 0 rather than null.
        /// </summary>
        internal static IDbDataParameter[] CheckName(IDbController dbController, int? parentId, string name)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("parentFolderId", parentId),
                dbController.CreateParameter("name", name)
            };
        }
    }
}
