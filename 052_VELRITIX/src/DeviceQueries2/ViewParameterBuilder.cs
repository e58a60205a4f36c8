/*
 * Builds the parameter arrays that the device-list view and folder queries bind. Each static
 * method takes an IDbController and returns parameters made through its CreateParameter or
 * CreateBlobParameter calls, or through the inherited CreateListParams. No state is kept between
 * calls, and every array is built fresh from the arguments. Several builders turn a folder id of 0
 * into null before binding, while others pass a nullable id through unchanged. The per-row
 * builders number their parameter names by index, so a single statement can bind many rows at
 * once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using VELRITIX.DataAccess.Data.DeviceListView;

using OBROVIK.DataAccess.DbController.Common;

using ViewModel = VELRITIX.Utility.DomainModel.DeviceList.ViewModel;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.DataAccess.Data.DeviceListView.Query;
using OBROVIK.Utility.Communication.Helpers;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels;


namespace DeviceQueries2
{
    /// <summary>
    /// Inherits CreateListParams from BaseDbParamsHelper, which ViewIdListParams uses.
    /// </summary>
    internal class ViewParameterBuilder : BaseDbParamsHelper
    {
        internal static IDbDataParameter[] InsertFolderParams(IDbController controller, string name, int? parentFolder)
        {
            // isCustom is fixed at 1 for every folder inserted through this builder, and
            // parentFolder is passed as given, so null is bound without any 0-to-null mapping.
            return new IDbDataParameter[]
            {
                controller.CreateParameter("folderName", name),
                controller.CreateParameter("isCustom", 1),
                controller.CreateParameter("parentFolder", parentFolder)
            };
        }
        internal static IDbDataParameter[] FolderNameParams(IDbController controller, string name, int folderId)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("folderName", name),
                controller.CreateParameter("folderId", folderId)
            };
        }

        internal static IDbDataParameter[] MoveFolderParams(IDbController controller, int folderId, int? parentFolderId, int positionId)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("parentFolderId", parentFolderId),
                controller.CreateParameter("folderId", folderId),
                controller.CreateParameter("positionId", positionId)
            };
        }

        internal static IDbDataParameter[] MoveViewParams(IDbController controller, int viewId, int? parentFolderId, int positionId)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("parentFolderId", parentFolderId),
                controller.CreateParameter("viewId", viewId),
                controller.CreateParameter("positionId", positionId)
            };
        }

        internal static IDbDataParameter[] SetFolderParentParams(IDbController controller, int folderId, int? parentFolderId)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("parentFolderId", parentFolderId),
                controller.CreateParameter("folderId", folderId)
            };
        }

        internal static IDbDataParameter[] FolderIdParams(IDbController controller, int folderId)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("folderId", folderId)
            };
        }

        /// <summary>
        /// A parentFolderId of 0 is bound as null: 0 gives folderId = null and 12 gives folderId =
        /// 12. The view type is stored as its integer enum value.
        /// </summary>
        internal static IDbDataParameter[] InsertViewParams(IDbController controller, ViewModel model, int parentFolderId)
        {
            // When ViewType is Dynamic, the model must really be a DynamicViewModel or the cast
            // throws InvalidCastException. Its Constraint is serialized to JSON, and a null
            // serializer result becomes an empty string, so constraintsJson is never null. Any
            // other view type stores an empty string.
            return new IDbDataParameter[]
            {
                controller.CreateParameter("viewName", model.Name),
                controller.CreateBlobParameter("constraintsJson", model.ViewType == ViewType.Dynamic  ? JsonHelpers.Serialize(((DynamicViewModel)model).Constraint) ?? string.Empty : string.Empty),
                controller.CreateParameter("folderId", parentFolderId == 0 ? null : parentFolderId),
                controller.CreateParameter("view_type",(int)model.ViewType)
            };
        }

        internal static IDbDataParameter[] ViewNameParams(IDbController controller, string name)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("viewName", name)
            };
        }

        /// <summary>
        /// Binds the same name, constraints and type values as InsertViewParams, plus viewId from
        /// model.Id to select the row. A folderId of 0 again becomes null, here under the name
        /// parentFolderId.
        /// </summary>
        internal static IDbDataParameter[] UpdateViewParams(IDbController controller, ViewModel model, int folderId)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("viewName", model.Name),
                controller.CreateBlobParameter("constraintsJson", model.ViewType == ViewType.Dynamic  ? JsonHelpers.Serialize(((DynamicViewModel)model).Constraint) ?? string.Empty : string.Empty),
                controller.CreateParameter("parentFolderId", (folderId == 0 ? null : folderId)),
                controller.CreateParameter("view_type",(int)model.ViewType),
                controller.CreateParameter("viewId", (int)model.Id)
            };
        }

        /// <summary>
        /// folderId is nullable and 0 is mapped to null, so both null and 0 bind as null.
        /// </summary>
        internal static IDbDataParameter[] ViewPositionParams(IDbController controller, int? folderId, int viewId, int positionId)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("parentFolderId", folderId == 0 ? null : folderId),
                controller.CreateParameter("viewId", viewId),
                controller.CreateParameter("positionId", positionId)
            };

        }

        internal static IDbDataParameter[] IdParams(IDbController controller, int viewId)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("id", viewId)
            };
        }

        internal static IDbDataParameterForList ViewIdListParams(IDbController controller, IEnumerable<BasicListViewValue> columns, string columnName)
        {
            // Each value is cast to object to fit the object array that CreateListParams takes.
            // The list is bound under @viewIds, and columnName is handed through unchanged.
            return CreateListParams(controller, columns.Select(s => (object)s).ToArray(), "@viewIds", columnName);
        }

        internal static IDbDataParameter[] ViewValueOrderParams(IDbController controller, IList<string> columns, int viewId)
        {
            // There are three slots per column: viewId, value and order. For columns ["a", "b"]
            // and viewId 7 the array is viewId0=7, value0="a", order0=1, viewId1=7, value1="b",
            // order1=2. An empty list gives an empty array.
            IDbDataParameter[] paremeters = new IDbDataParameter[columns.Count * 3];
            for (int i = 0; i < columns.Count; i++)
            {
                paremeters[3 * i] = controller.CreateParameter($"viewId{i}", viewId);
                paremeters[3 * i + 1] = controller.CreateParameter($"value{i}", columns[i]);
                // order is 1-based and comes from the column's position in the list, so the list
                // order is what gets stored.
                paremeters[3 * i + 2] = controller.CreateParameter($"order{i}", (i + 1));
            }
            return paremeters;
        }

        internal static IDbDataParameter[] ViewValueParams(IDbController controller, IList<string> devices, int viewId)
        {
            // There are two slots per device, viewId then value, both with suffix i. For example,
            // devices ["d1"] with viewId 3 give viewId0=3 and value0="d1".
            IDbDataParameter[] paremeters = new IDbDataParameter[devices.Count * 2];
            for (int i = 0; i < devices.Count; i++)
            {
                paremeters[2 * i] = controller.CreateParameter($"viewId{i}", viewId);
                paremeters[2 * i + 1] = controller.CreateParameter($"value{i}", devices[i]);
            }
            return paremeters;
        }

        internal static IDbDataParameter[] ViewIdParams(IDbController controller, int viewId)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("viewId", viewId)
            };
        }

        internal static IDbDataParameter[] DeviceIdParams(IDbController controller, string device)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("deviceId", device)
            };
        }

        internal static IDbDataParameter[] ParentFolderIdParams(IDbController controller, int? parentFolderId)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("parentFolderId", parentFolderId)
            };
        }

        internal static IDbDataParameter[] ParentFolderNameParams(IDbController controller, int? parentFolderId, string name)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("parentFolderId", parentFolderId),
                controller.CreateParameter("name", name)
            };
        }

        /// <summary>
        /// destinationFolderId and sourceFolderId pass through as given, with no 0-to-null mapping.
        /// The source folder is bound as current_parent_folder.
        /// </summary>
        internal static IDbDataParameter[] FolderMoveParams(IDbController controller, int? destinationFolderId, int? sourceFolderId, int destPosition)
        {
           return new IDbDataParameter[]
            {
                controller.CreateParameter("parentFolderId", destinationFolderId),
                controller.CreateParameter("positionId", destPosition),
                controller.CreateParameter("current_parent_folder", sourceFolderId)
            };
        }

        internal static IDbDataParameter[] FolderPositionParams(IDbController controller, int? destinationFolderId, int sourcePosition)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("parentFolderId", destinationFolderId),
                controller.CreateParameter("positionId", sourcePosition)
            };
        }

        /// <summary>
        /// The view id is bound under nodeId, and the source position under current_position.
        /// </summary>
        internal static IDbDataParameter[] NodePositionParams(IDbController controller, int sourcePosition, int viewId)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("nodeId", viewId),
                controller.CreateParameter("current_position", sourcePosition)
            };
        }

        /// <summary>
        /// folderId 0 becomes null. endName is name with a leading %, so in a SQL LIKE comparison
        /// it matches any value ending in name. For example, "Copy" gives "%Copy", which matches
        /// "My Copy".
        /// </summary>
        internal static IDbDataParameter[] FolderEndNameParams(IDbController controller, int? folderId, string name)
        {
            return new IDbDataParameter[]
            {
                controller.CreateParameter("parentFolderId", folderId == 0 ? null : folderId),
                controller.CreateParameter("@endName", "%" + name)
            };
        }
    }
}
