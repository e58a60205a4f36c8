/*
 * Builds the parameter arrays that the job-accounting SQL statements bind to, with one static
 * method per statement shape. Every method takes the IDbController first, so the controller
 * creates the provider's own parameter objects, and the caller passes the returned array to its
 * command. Parameter names are the contract with the statement text, so a renamed parameter here
 * needs the same rename in the SQL. Methods with a variable number of ids route through
 * CreateListParams from the base helper, and the view-value builders number their names with an
 * index suffix.
 */
using VELRITIX.Utility.DomainModel.JobAccounting;
using VELRITIX.Utility.DomainModel.JobAccounting.Data;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using VELRITIX.Utility.DomainModel.JobAccounting.Responses;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.DataAccess.DbController.Common;
using System.Collections.Generic;
using OBROVIK.Utility.Communication.Helpers;

namespace AccountQueries;

/// <summary>
/// Provides helper methods for creating IDbDataParameter arrays for database operations.
/// </summary>
internal class JobAccountingParameterBuilder : BaseDbParamsHelper
{
    #region Parameters of MediaAccount Item

    /// <summary>
    /// Binds one media row for a device. The device id comes from the argument, not from the item,
    /// and MediaSize is bound under the name "paperSize", so the statement must use that name.
    /// </summary>
    internal static IDbDataParameter[] BuildMediaParameters(IDbController dbController,
        string deviceID, AccountMediaItem accountMediaItem)
    {
        return
        [
            dbController.CreateParameter("deviceId", deviceID),
            dbController.CreateParameter("mediaId", accountMediaItem.MediaId),
            dbController.CreateParameter("paperSize", accountMediaItem.MediaSize),
            dbController.CreateParameter("mediaType", accountMediaItem.MediaType)
        ];
    }

    /// <summary>
    /// Binds only type and name of a media list item, plus the device id supplied by the caller; id
    /// and size are not part of this statement.
    /// </summary>
    internal static IDbDataParameter[] BuildMediaListParameters(IDbController dbController,
        string deviceID, AccountMediaListItem accountMediaItem)
    {
        return
        [
            dbController.CreateParameter("deviceId", deviceID),
            dbController.CreateParameter("mediaType", accountMediaItem.MediaType),
            dbController.CreateParameter("mediaName", accountMediaItem.MediaName)
        ];
    }
    #endregion

    #region Parameters of Account Item

    /// <summary>
    /// Binds a full account counter row using snake_case names, unlike the camelCase names of the
    /// media and device builders, so statements must match each set's casing. The status is bound
    /// twice, as AccountStatus and as AccountStatusInt, under separate names. Values are passed as
    /// the Account holds them, with no conversion.
    /// </summary>
    internal static IDbDataParameter[] BuildAccountParameters(IDbController dbController, Account account)
    {
        return
        [
            dbController.CreateParameter("device_id", account.DeviceID),
            dbController.CreateParameter("account_id", account.AccountID),
            dbController.CreateParameter("account_status", account.AccountStatus),
            dbController.CreateParameter("account_status_int", account.AccountStatusInt),
            dbController.CreateParameter("account_name", account.AccountName),
            dbController.CreateParameter("account_subname", account.AccountSubName),
            dbController.CreateParameter("print_total", account.PrintTotal),
            dbController.CreateParameter("print_fullcolor", account.PrintFullColor),
            dbController.CreateParameter("print_singlecolor", account.PrintSingleColor),
            dbController.CreateParameter("print_monocolor", account.PrintMonoColor),
            dbController.CreateParameter("copy_total", account.CopyTotal),
            dbController.CreateParameter("copy_fullcolor", account.CopyFullColor),
            dbController.CreateParameter("copy_singlecolor", account.CopySingleColor),
            dbController.CreateParameter("copy_monocolor", account.CopyMonoColor),
            dbController.CreateParameter("fax_receive", account.FAXReceive),
            dbController.CreateParameter("scan_total", account.ScanTotal),
            dbController.CreateParameter("scan_copy", account.ScanCopy),
            dbController.CreateParameter("scan_fax", account.ScanFAX),
            dbController.CreateParameter("scan_other", account.ScanOther),
            dbController.CreateParameter("fax_transmission_pages", account.FAXTransmissionPages),
            dbController.CreateParameter("fax_transmission_time", account.FAXTransmissionTime),
            dbController.CreateParameter("duplex_1_sided", account.Duplex1Sided),
            dbController.CreateParameter("duplex_2_sided", account.Duplex2Sided),
            dbController.CreateParameter("combine_none", account.CombineNone),
            dbController.CreateParameter("combine_2_in_1", account.Combine2In1),
            dbController.CreateParameter("combine_4_in_1", account.Combine4In1),
            dbController.CreateParameter("ps_1", account.PS1),
            dbController.CreateParameter("ps_2", account.PS2),
            dbController.CreateParameter("ps_3", account.PS3),
            dbController.CreateParameter("ps_4", account.PS4),
            dbController.CreateParameter("ps_5", account.PS5),
            dbController.CreateParameter("ps_other", account.PSOTHER),
            dbController.CreateParameter("updated", account.Updated),
            dbController.CreateParameter("copy_fullcolor_level1", account.CopyFullColorLevel1),
            dbController.CreateParameter("copy_fullcolor_level2", account.CopyFullColorLevel2),
            dbController.CreateParameter("copy_fullcolor_level3", account.CopyFullColorLevel3),
            dbController.CreateParameter("print_fullcolor_level1", account.PrintFullColorLevel1),
            dbController.CreateParameter("print_fullcolor_level2", account.PrintFullColorLevel2),
            dbController.CreateParameter("print_fullcolor_level3", account.PrintFullColorLevel3)
        ];
    }

    /// <summary>
    /// Binds the "_r" counter set plus total_counter for one account; device_id and account_id are
    /// included so the statement can address the row the same way as BuildAccountParameters.
    /// </summary>
    internal static IDbDataParameter[] BuildAccountRecordParameters(IDbController dbController, Account account)
    {
        return
        [
            dbController.CreateParameter("device_id", account.DeviceID),
            dbController.CreateParameter("account_id", account.AccountID),
            dbController.CreateParameter("print_total_r", account.PrintTotalR),
            dbController.CreateParameter("print_fullcolor_r", account.PrintFullColorR),
            dbController.CreateParameter("print_singlecolor_r", account.PrintSingleColorR),
            dbController.CreateParameter("copy_total_r", account.CopyTotalR),
            dbController.CreateParameter("copy_fullcolor_r", account.CopyFullColorR),
            dbController.CreateParameter("copy_singlecolor_r", account.CopySinglecolorR),
            dbController.CreateParameter("scan_total_r", account.ScanTotalR),
            dbController.CreateParameter("scan_other_r", account.ScanOtherR),
            dbController.CreateParameter("fax_transmission_r", account.FAXTransmissionR),
            dbController.CreateParameter("fax_transmission_port_r", account.FAXTransmissionPortR),
            dbController.CreateParameter("total_counter", account.TotalCounter)
        ];
    }
    #endregion

    #region Parameters of AccountingDevice


    /// <summary>
    /// Binds the accounting settings of a device; as with media, the device id is a separate
    /// argument rather than a property of the AccountingDevice.
    /// </summary>
    internal static IDbDataParameter[] BuildAccountingDeviceParameters(IDbController dbController,
        string deviceID, AccountingDevice accountingDevice)
    {
        return
        [
            dbController.CreateParameter("deviceId", deviceID),
            dbController.CreateParameter("numberAccounts", accountingDevice.NumberAccounts),
            dbController.CreateParameter("limitCounterUnit", accountingDevice.LimitCounterUnit),
            dbController.CreateParameter("limitCounterMax", accountingDevice.LimitCounterMax),
            dbController.CreateParameter("accountModeMain", accountingDevice.AccountModeMain),
            dbController.CreateParameter("accountMode", accountingDevice.AccountMode),
            dbController.CreateParameter("errorReport", accountingDevice.ErrorReport),
            dbController.CreateParameter("limitReport", accountingDevice.LimitReport),
            dbController.CreateParameter("jobError", accountingDevice.JobError),
            dbController.CreateParameter("jobLimit", accountingDevice.JobLimit),
            dbController.CreateParameter("printPermission", accountingDevice.PrintPermission),
            dbController.CreateParameter("copyCounter", accountingDevice.CopyCounter),
            dbController.CreateParameter("managementType", accountingDevice.ManagementType)
        ];
    }

    /// <summary>
    /// The management type is bound under the short name "manage", the same name
    /// BuildManageParameters uses.
    /// </summary>
    internal static IDbDataParameter[] BuildDeviceManageParameters(IDbController dbController,
        string deviceID, int managementType)
    {
        return
        [
            dbController.CreateParameter("deviceId", deviceID),
            dbController.CreateParameter("manage", managementType)
        ];
    }

    /// <summary>
    /// Single-parameter array, also reused as the extra parameters of BuildAccountIdListParameters.
    /// </summary>
    internal static IDbDataParameter[] BuildDeviceIdParameters(IDbController dbController,
    string deviceID)
    {
        return
        [
            dbController.CreateParameter("deviceId", deviceID)
        ];
    }

    /// <summary>
    /// The flag is bound as the string "1" or "0", not as a bool or int: true gives "1", false
    /// gives "0".
    /// </summary>
    internal static IDbDataParameter[] BuildManageParameters(IDbController dbController, bool useDefaultManage)
    {
        return
        [
            dbController.CreateParameter("manage", useDefaultManage ? "1" : "0")
        ];
    }

    internal static IDbDataParameterForList BuildAccountIdListParameters(IDbController dbController,
       string paramSortColumnName, string deviceID,
       List<string> accountIdList)
    {
        // List<string>.ToArray gives a string[], which array covariance lets "as object[]" convert
        // without a null result; a null list throws here before any parameter exists. The ids, the
        // "@accountIds" placeholder, the sort column and the device-id parameters are handed to
        // CreateListParams together.
        return BaseDbParamsHelper.CreateListParams(dbController, accountIdList.ToArray() as object[],
                     "@accountIds", paramSortColumnName,
                     BuildDeviceIdParameters(dbController, deviceID));
    }

    #endregion

    #region Parameters for AccountView
    /// <summary>
    /// Binds a single integer under the generic name "id".
    /// </summary>
    internal static IDbDataParameter[] BuildIdParameters(IDbController dbController, int id)
    {
        return
        [
            dbController.CreateParameter("id", id)
        ];
    }

    /// <summary>
    /// Dynamic views store their serialized Constraint as a blob; a null serialization and any
    /// other view type both store an empty string. The cast assumes a Dynamic view is a
    /// DynamicViewModel and throws otherwise. A folderId of 0 is bound as a database null, so 7
    /// stays 7 but 0 becomes null. Id!.Value throws when the view has no Id yet, so this builder
    /// only suits views that already have one.
    /// </summary>
    internal static IDbDataParameter[] BuildAccountViewParameters(IDbController dbController, AccountViewModel account, int folderId)
    {
        return
        [
            dbController.CreateParameter("viewName", account.Name),
            dbController.CreateBlobParameter("constraintsJson", account.ViewType is AccountViewType.Dynamic
                ? JsonHelpers.Serialize(((DynamicViewModel)account).Constraint) ?? string.Empty
                : string.Empty),
            dbController.CreateParameter("parentFolderId", folderId == 0 ? null : folderId),
            dbController.CreateParameter("view_type", (int)account.ViewType),
            dbController.CreateParameter("viewId", account.Id!.Value),
        ];
    }
    /// <summary>
    /// Both a null and a 0 parentFolderId are bound as null, matching the 0-to-null rule of the
    /// view builders.
    /// </summary>
    internal static IDbDataParameter[] BuildViewPositionParameters(
            IDbController dbController,
            int? parentFolderId,
            int viewId,
            int positionId)
    {
        return
        [
            dbController.CreateParameter("parentFolderId", parentFolderId == 0 ? null : parentFolderId),
            dbController.CreateParameter("viewId", viewId),
            dbController.CreateParameter("positionId", positionId)
        ];
    }

    /// <summary>
    /// Unlike BuildViewPositionParameters, parentFolderId is passed through unchanged, so a 0 here
    /// is bound as 0, not null.
    /// </summary>
    internal static IDbDataParameter[] BuildFolderPositionParameters(
            IDbController dbController,
            int folderId,
            int? parentFolderId,
            int positionId)
    {
        return
        [
            dbController.CreateParameter("parentFolderId", parentFolderId),
            dbController.CreateParameter("folderId", folderId),
            dbController.CreateParameter("positionId", positionId)
        ];
    }

    /// <summary>
    /// Offset and batch size are bound as given; no range check is made, so callers supply
    /// non-negative values.
    /// </summary>
    internal static IDbDataParameter[] BuildPagingParameters(
        IDbController dbController,
        int offset, int batchSize)
    {
        return
        [
            dbController.CreateParameter("offset", offset),
            dbController.CreateParameter("batch_size", batchSize)
        ];
    }

    /// <summary>
    /// A null parentFolderId is bound as a database null; 0 is not mapped to null here.
    /// </summary>
    internal static IDbDataParameter[] BuildFolderNameParameters(
        IDbController dbController,
        int? parentFolderId, string name)
    {
        return [
            dbController.CreateParameter("parentFolderId", parentFolderId),
            dbController.CreateParameter("name", name)
        ];
    }

    /// <summary>
    /// isCustom is always bound as 1, so folders created through this builder are marked custom
    /// regardless of the caller.
    /// </summary>
    internal static IDbDataParameter[] BuildCustomFolderParameters(IDbController dbController,
        string folderName, int? parentFolder)
    {
        return
        [
            dbController.CreateParameter("folderName", folderName),
            dbController.CreateParameter("isCustom", 1),
            dbController.CreateParameter("parentFolder", parentFolder)
        ];
    }

    /// <summary>
    /// Pairs a folder name with the id of the folder it applies to.
    /// </summary>
    internal static IDbDataParameter[] BuildFolderNameIdParameters(IDbController dbController, string folderName, int folderId)
    {
        return
        [
            dbController.CreateParameter("folderName", folderName),
            dbController.CreateParameter("folderId", folderId)
        ];
    }

    /// <summary>
    /// Single folder-id parameter.
    /// </summary>
    internal static IDbDataParameter[] BuildFolderIdParameters(IDbController dbController, int folderId)
    {
        return
        [
            dbController.CreateParameter("folderId", folderId)
        ];
    }

    /// <summary>
    /// Same constraint and folder handling as BuildAccountViewParameters, but the folder is bound
    /// as "folderId" and no viewId is bound, so account.Id may be null here.
    /// </summary>
    internal static IDbDataParameter[] BuildFolderViewParameters(IDbController dbController, AccountViewModel account, int folderId)
    {
        return
        [
            dbController.CreateParameter("viewName", account.Name),
            dbController.CreateBlobParameter("constraintsJson", account.ViewType is AccountViewType.Dynamic
                ? JsonHelpers.Serialize(((DynamicViewModel)account).Constraint) ?? string.Empty
                : string.Empty),
            dbController.CreateParameter("folderId", folderId == 0 ? null : folderId),
            dbController.CreateParameter("view_type", (int)account.ViewType)
        ];
    }

    /// <summary>
    /// Builds one viewId/value pair per value for statements with numbered placeholders.
    /// </summary>
    internal static IDbDataParameter[] BuildViewValueParameters(
        IDbController dbController, IList<string> values,int viewId)
    {
        // Two slots per value; an empty list yields an empty array.
        var parameters = new IDbDataParameter[values.Count * 2];

        for (var i = 0; i < values.Count; i++)
        {
            // Pair i occupies slots 2i and 2i+1. For values ["a","b"] and viewId 5 the result is
            // viewId0=5, value0="a", viewId1=5, value1="b".
            parameters[2 * i] = dbController.CreateParameter($"viewId{i}", viewId);
            parameters[2 * i + 1] = dbController.CreateParameter($"value{i}", values[i]);
        }
        return parameters;
    }

    /// <summary>
    /// Like BuildViewValueParameters but adds a position for each value, keeping the list order in
    /// the database.
    /// </summary>
    internal static IDbDataParameter[] BuildViewValueOrderParameters(
       IDbController dbController, IList<string> values, int viewId)
    {
        // Three slots per value, laid out as viewId, value, order for each index.
        var parameters = new IDbDataParameter[values.Count * 3];

        for (var i = 0; i < values.Count; i++)
        {
            parameters[3 * i] = dbController.CreateParameter($"viewId{i}", viewId);
            parameters[3 * i + 1] = dbController.CreateParameter($"value{i}", values[i]);
            // Order is 1-based: for values ["x","y"] and viewId 3 the slots are viewId0=3,
            // value0="x", order0=1, viewId1=3, value1="y", order1=2.
            parameters[3 * i + 2] = dbController.CreateParameter($"order{i}", i + 1);
        }
        return parameters;
    }
    #endregion

    #region Parameters of AccountCounters

    /// <summary>
    /// The warning level is bound as the string passed in, with no parsing.
    /// </summary>
    internal static IDbDataParameter[] BuildWarningLevelParameters(IDbController dbController,
        string warningLevel)
    {
        return
        [
            dbController.CreateParameter("warningLevel", warningLevel)
        ];
    }

    internal static IDbDataParameterForList BuildAccountIdsListParameters(IDbController dbController,
           string[] accountIds, string paramSortColumnName)
    {
        // A string[] converts to object[] through array covariance; a null accountIds array
        // reaches CreateListParams as null. No extra parameters are added, unlike the
        // device-scoped BuildAccountIdListParameters.
        return BaseDbParamsHelper.CreateListParams(dbController, accountIds as object[],
                         "@accountIds", paramSortColumnName, null);
    }
    /// <summary>
    /// Single account-id parameter, named in camelCase unlike the "account_id" of the account row
    /// builders.
    /// </summary>
    internal static IDbDataParameter[] BuildAccountIdParameters(IDbController dbController, string accountId)
    {
        return
        [
            dbController.CreateParameter("accountId", accountId)
        ];
    }
    #endregion
}
