/*
 * Turns rows from an IDataReader into job accounting models: devices, per-account counters, media
 * lists, account ids, saved views and the folder trees that hold them. Each non-private method
 * that takes a reader calls Read itself, so it consumes the reader and expects the column names
 * its query returns. List methods map every row. Scalar methods either stop at the first row or
 * keep the last row's value, and fall back to 0, false or a sentinel when there are no rows.
 * GetAccountViewTree nests FolderModel objects through ParentSearchHelper, GetViewTreeWithNodes
 * groups nodes by parent and nests them with NodesForLevel, and SetView walks a FolderModel tree
 * to load its views through IJobAccountingDataAccess.
 */
using System.Data;
using VELRITIX.Utility.DomainModel.JobAccounting;
using VELRITIX.Utility.DomainModel.JobAccounting.Data;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using VELRITIX.Utility.DomainModel.JobAccounting.Responses;
using VELRITIX.Utility.DomainModel.JobAccounting.Values;
using OBROVIK.DataAccess.DbController.Extensions;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.JobAccounting.ViewModels;
using VELRITIX.Utility.DomainModel.JobAccounting.ViewModels.Node;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Communication.Helpers;
using Constraint = VELRITIX.Utility.DomainModel.JobAccounting.Constraint;

namespace VELRITIX.DataAccess.Data.JobAccounting.Converters;

/// <summary>
/// The class holds no fields, so calls share no state apart from the objects passed in.
/// </summary>
public static class JobAccountingConverter
{
	/// <summary>
	/// Every row is read into the same object, so with several rows the last row's values win. With
	/// no rows the AccountingDevice comes back freshly constructed, not null.
	/// </summary>
	public static AccountingDevice GetAccountingDevice(IDataReader dataReader)
	{
		var retValue = new AccountingDevice();
		while (dataReader.Read())
		{
			// device_id and manage use the plain GetString and GetInt32 rather than the nullable
			// helpers, so the query is expected to return a value for both.
			retValue.DeviceID = dataReader.GetString(dataReader.GetOrdinal("device_id"));
			retValue.Manage = dataReader.GetInt32(dataReader.GetOrdinal("manage"));
			retValue.NumberAccounts = dataReader.GetStringNullable("number_accounts");
			retValue.LimitCounterUnit = dataReader.GetStringNullable("limit_counter_unit");
			retValue.LimitCounterMax = dataReader.GetStringNullable("limit_counter_max");
			retValue.AccountModeMain = dataReader.GetStringNullable("account_mode_main");
			retValue.AccountMode = dataReader.GetStringNullable("account_mode");
			retValue.ErrorReport = dataReader.GetStringNullable("error_report");
			retValue.LimitReport = dataReader.GetStringNullable("limit_report");
			retValue.JobError = dataReader.GetStringNullable("job_error");
			retValue.JobLimit = dataReader.GetStringNullable("job_limit");
			retValue.PrintPermission = dataReader.GetStringNullable("print_permission");
			retValue.CopyCounter = dataReader.GetStringNullable("copy_counter");
			retValue.ManagementType = dataReader.GetStringNullable("management_type");
			retValue.ModelName = dataReader.GetStringNullable("model_name");
			retValue.BaseModelName = dataReader.GetStringNullable("base_model_name");
			retValue.IPAddress = dataReader.GetStringNullable("ip_address");
		}
		
		return retValue;
	}
	
	/// <summary>
	/// Maps one AccountingDevice per row in reader order. Unlike GetAccountingDevice it does not
	/// read ip_address, so IPAddress keeps its default on these items.
	/// </summary>
	public static List<AccountingDevice> GetAccountingDevices(IDataReader dataReader)
	{
		var retValue = new List<AccountingDevice>();
		while (dataReader.Read())
		{
			var accountingDevice = new AccountingDevice
			{
				DeviceID = dataReader.GetString(dataReader.GetOrdinal("device_id")),
				Manage = dataReader.GetInt32(dataReader.GetOrdinal("manage")),
				NumberAccounts = dataReader.GetStringNullable("number_accounts"),
				LimitCounterUnit = dataReader.GetStringNullable("limit_counter_unit"),
				LimitCounterMax = dataReader.GetStringNullable("limit_counter_max"),
				AccountModeMain = dataReader.GetStringNullable("account_mode_main"),
				AccountMode = dataReader.GetStringNullable("account_mode"),
				ErrorReport = dataReader.GetStringNullable("error_report"),
				LimitReport = dataReader.GetStringNullable("limit_report"),
				JobError = dataReader.GetStringNullable("job_error"),
				JobLimit = dataReader.GetStringNullable("job_limit"),
				PrintPermission = dataReader.GetStringNullable("print_permission"),
				CopyCounter = dataReader.GetStringNullable("copy_counter"),
				ManagementType = dataReader.GetStringNullable("management_type"),
				ModelName = dataReader.GetStringNullable("model_name"),
				BaseModelName = dataReader.GetStringNullable("base_model_name"),
			};
			retValue.Add(accountingDevice);
		}

		return retValue;
	}
	
	/// <summary>
	/// The paper_size column feeds MediaSize. All three columns are read as required strings.
	/// </summary>
	public static IEnumerable<AccountMediaItem> GetAccountMedia(IDataReader dataReader)
	{
		var retValue = new List<AccountMediaItem>();
		while (dataReader.Read())
		{
			var accountMediaItem = new AccountMediaItem
			{
				MediaId = dataReader.GetString(dataReader.GetOrdinal("media_id")),
				MediaSize = dataReader.GetString(dataReader.GetOrdinal("paper_size")),
				MediaType = dataReader.GetString(dataReader.GetOrdinal("media_type")),
			};
			retValue.Add(accountMediaItem);
		}

		return retValue;
	}
	
	/// <summary>
	/// Here media_type is read as an integer, while GetAccountMedia reads a column of the same name
	/// as a string, so each method fits a different query shape.
	/// </summary>
	public static IEnumerable<AccountMediaListItem> GetAccountMediaList(IDataReader dataReader)
	{
		var retValue = new List<AccountMediaListItem>();
		while (dataReader.Read())
		{
			var accountMediaItem = new AccountMediaListItem
			{
				MediaType = dataReader.GetInt32(dataReader.GetOrdinal("media_type")),
				MediaName = dataReader.GetString(dataReader.GetOrdinal("media_name")),
			};
			retValue.Add(accountMediaItem);
		}

		return retValue;
	}
	
	/// <summary>
	/// One Account per row with the full counter set. Counters go through GetLongNullable, while
	/// ids, names, status and updated use the plain getters and so must be present.
	/// </summary>
	public static List<VELRITIX.Utility.DomainModel.JobAccounting.Data.Account> GetAccountCountersList(IDataReader dataReader)
	{
		var retValue = new List<VELRITIX.Utility.DomainModel.JobAccounting.Data.Account>();
		while (dataReader.Read())
		{
			var accountCounter = new VELRITIX.Utility.DomainModel.JobAccounting.Data.Account
			{
				DeviceID = dataReader.GetString(dataReader.GetOrdinal("device_id")), 
				AccountID = dataReader.GetString(dataReader.GetOrdinal("account_id")),
				AccountStatus = dataReader.GetString(dataReader.GetOrdinal("account_status")),
				AccountStatusInt = dataReader.GetLongNullable("account_status_int"),
				AccountName = dataReader.GetString(dataReader.GetOrdinal("account_name")),
				AccountSubName = dataReader.GetString(dataReader.GetOrdinal("account_subname")),
				PrintTotal = dataReader.GetLongNullable("print_total"),
				PrintFullColor = dataReader.GetLongNullable("print_fullcolor"),
				PrintSingleColor = dataReader.GetLongNullable("print_singlecolor"),
				PrintMonoColor = dataReader.GetLongNullable("print_monocolor"),
				CopyTotal = dataReader.GetLongNullable("copy_total"),
				CopyFullColor = dataReader.GetLongNullable("copy_fullcolor"),
				CopySingleColor = dataReader.GetLongNullable("copy_singlecolor"),
				CopyMonoColor = dataReader.GetLongNullable("copy_monocolor"),
				FAXReceive = dataReader.GetLongNullable("fax_receive"),
				ScanTotal = dataReader.GetLongNullable("scan_total"),
				ScanCopy = dataReader.GetLongNullable("scan_copy"),
				ScanFAX = dataReader.GetLongNullable("scan_fax"),
				ScanOther = dataReader.GetLongNullable("scan_other"),
				FAXTransmissionPages = dataReader.GetLongNullable("fax_transmission_pages"),
				FAXTransmissionTime = dataReader.GetLongNullable("fax_transmission_time"),
				Duplex1Sided = dataReader.GetLongNullable("duplex_1_sided"),
				Duplex2Sided = dataReader.GetLongNullable("duplex_2_sided"),
				CombineNone = dataReader.GetLongNullable("combine_none"),
				Combine2In1 = dataReader.GetLongNullable("combine_2_in_1"),
				Combine4In1 = dataReader.GetLongNullable("combine_4_in_1"),
				PS1 = dataReader.GetLongNullable("ps_1"),
				PS2 = dataReader.GetLongNullable("ps_2"),
				PS3 = dataReader.GetLongNullable("ps_3"),
				PS4 = dataReader.GetLongNullable("ps_4"),
				PS5 = dataReader.GetLongNullable("ps_5"),
				PSOTHER = dataReader.GetLongNullable("ps_other"),
				Updated = dataReader.GetDateTime(dataReader.GetOrdinal("updated")),
				CopyFullColorLevel1 = dataReader.GetLongNullable("copy_fullcolor_level1"),
				CopyFullColorLevel2 = dataReader.GetLongNullable("copy_fullcolor_level2"),
				CopyFullColorLevel3 = dataReader.GetLongNullable("copy_fullcolor_level3"),
				PrintFullColorLevel1 = dataReader.GetLongNullable("print_fullcolor_level1"),
				PrintFullColorLevel2 = dataReader.GetLongNullable("print_fullcolor_level2"),
				PrintFullColorLevel3 = dataReader.GetLongNullable("print_fullcolor_level3"),
			};
			retValue.Add(accountCounter);
		}

		return retValue;
	}

	/// <summary>
	/// Same mapping as GetAccountCountersList, plus the restriction columns ending in _r and
	/// total_counter, which are read as nullable strings rather than numbers. Any query feeding
	/// this method has to return all of those extra columns.
	/// </summary>
	public static List<VELRITIX.Utility.DomainModel.JobAccounting.Data.Account> GetAccountCountersWithRestrictions(IDataReader dataReader)
	{
		var retValue = new List<Utility.DomainModel.JobAccounting.Data.Account>();
		while (dataReader.Read())
		{
			var accountCounter = new Utility.DomainModel.JobAccounting.Data.Account
			{
				DeviceID = dataReader.GetString(dataReader.GetOrdinal("device_id")), 
				AccountID = dataReader.GetString(dataReader.GetOrdinal("account_id")),
				AccountStatus = dataReader.GetString(dataReader.GetOrdinal("account_status")),
				AccountStatusInt = dataReader.GetLongNullable("account_status_int"),
				AccountName = dataReader.GetString(dataReader.GetOrdinal("account_name")),
				AccountSubName = dataReader.GetString(dataReader.GetOrdinal("account_subname")),
				PrintTotal = dataReader.GetLongNullable("print_total"),
				PrintFullColor = dataReader.GetLongNullable("print_fullcolor"),
				PrintSingleColor = dataReader.GetLongNullable("print_singlecolor"),
				PrintMonoColor = dataReader.GetLongNullable("print_monocolor"),
				CopyTotal = dataReader.GetLongNullable("copy_total"),
				CopyFullColor = dataReader.GetLongNullable("copy_fullcolor"),
				CopySingleColor = dataReader.GetLongNullable("copy_singlecolor"),
				CopyMonoColor = dataReader.GetLongNullable("copy_monocolor"),
				FAXReceive = dataReader.GetLongNullable("fax_receive"),
				ScanTotal = dataReader.GetLongNullable("scan_total"),
				ScanCopy = dataReader.GetLongNullable("scan_copy"),
				ScanFAX = dataReader.GetLongNullable("scan_fax"),
				ScanOther = dataReader.GetLongNullable("scan_other"),
				FAXTransmissionPages = dataReader.GetLongNullable("fax_transmission_pages"),
				FAXTransmissionTime = dataReader.GetLongNullable("fax_transmission_time"),
				Duplex1Sided = dataReader.GetLongNullable("duplex_1_sided"),
				Duplex2Sided = dataReader.GetLongNullable("duplex_2_sided"),
				CombineNone = dataReader.GetLongNullable("combine_none"),
				Combine2In1 = dataReader.GetLongNullable("combine_2_in_1"),
				Combine4In1 = dataReader.GetLongNullable("combine_4_in_1"),
				PS1 = dataReader.GetLongNullable("ps_1"),
				PS2 = dataReader.GetLongNullable("ps_2"),
				PS3 = dataReader.GetLongNullable("ps_3"),
				PS4 = dataReader.GetLongNullable("ps_4"),
				PS5 = dataReader.GetLongNullable("ps_5"),
				PSOTHER = dataReader.GetLongNullable("ps_other"),
				Updated = dataReader.GetDateTime(dataReader.GetOrdinal("updated")),
				CopyFullColorLevel1 = dataReader.GetLongNullable("copy_fullcolor_level1"),
				CopyFullColorLevel2 = dataReader.GetLongNullable("copy_fullcolor_level2"),
				CopyFullColorLevel3 = dataReader.GetLongNullable("copy_fullcolor_level3"),
				PrintFullColorLevel1 = dataReader.GetLongNullable("print_fullcolor_level1"),
				PrintFullColorLevel2 = dataReader.GetLongNullable("print_fullcolor_level2"),
				PrintFullColorLevel3 = dataReader.GetLongNullable("print_fullcolor_level3"),
				PrintTotalR = dataReader.GetStringNullable("print_total_r"),
				PrintFullColorR = dataReader.GetStringNullable("print_fullcolor_r"),
				PrintSingleColorR = dataReader.GetStringNullable("print_singlecolor_r"),
				CopyTotalR = dataReader.GetStringNullable("copy_total_r"),
				CopyFullColorR = dataReader.GetStringNullable("copy_fullcolor_r"),
				CopySinglecolorR = dataReader.GetStringNullable("copy_singlecolor_r"),
				ScanTotalR = dataReader.GetStringNullable("scan_total_r"),
				ScanOtherR = dataReader.GetStringNullable("scan_other_r"),
				FAXTransmissionR = dataReader.GetStringNullable("fax_transmission_r"),
				FAXTransmissionPortR = dataReader.GetStringNullable("fax_transmission_port_r"),
				TotalCounter = dataReader.GetStringNullable("total_counter"),
			};
			retValue.Add(accountCounter);
		}

		return retValue;
	}


	/// <summary>
	/// Maps only account id, name and subname for each row, with no device or counter data.
	/// </summary>
	public static List<DeviceAccountBase> GetAccountsFromOtherDevices(IDataReader dataReader)
	{
		var retValue = new List<DeviceAccountBase>();
		while (dataReader.Read())
		{
			var accountCounter = new Utility.DomainModel.JobAccounting.Responses.DeviceAccountBase
			{
				AccountId = dataReader.GetString(dataReader.GetOrdinal("account_id")),
				AccountName = dataReader.GetString(dataReader.GetOrdinal("account_name")),
				AccountSubName = dataReader.GetString(dataReader.GetOrdinal("account_subname")),
			};
			retValue.Add(accountCounter);
		}

		return retValue;
	}
	
	public static List<String> GetAccounts(IDataReader dataReader)
	{
		var retValue = new List<string>();
		while (dataReader.Read())
		{
			var accountName = dataReader.GetString(dataReader.GetOrdinal("account_id"));
			retValue.Add(accountName);
		}

		// Sorts ids numerically with two fixed tail slots: non-numeric ids get int.MaxValue - 1
		// and the literal "Other" gets int.MaxValue. Example: reader order "Other", "12", "abc",
		// "3" sorts to "3", "12", "abc", "Other". OrderBy is stable, so several non-numeric ids
		// keep their reader order.
		return retValue.OrderBy(x =>
		{
			// The comparison is case-sensitive, so a lower-case "other" is treated as an ordinary
			// non-numeric id.
			if (x == "Other")
			{
				return int.MaxValue;
			}
			if (!int.TryParse(x, out var converted))
			{
				return int.MaxValue - 1;
			}
			return converted;
		}).ToList();
	}
	
	/// <summary>
	/// Rows for which FromViewParameters returns null are dropped rather than added as null
	/// entries. That happens for a null view_id, an unknown view_type, or a dynamic view whose
	/// constraints have no filters.
	/// </summary>
	public static IEnumerable<AccountViewModel> GetViewParameters(IDataReader dataReader)
	{
		var retValue = new List<AccountViewModel>();
		while (dataReader.Read())
		{
			var view = FromViewParameters(dataReader);
			if (view != null)
				retValue.Add(view);
		}

		return retValue;
	}
	
	/// <summary>
	/// Only the first row counts, because the return inside the loop ends things after one Read. A
	/// missing row and a null parent_folder_id both yield 0, so a caller cannot tell them apart.
	/// </summary>
	public static int GetFolderId(IDataReader dataReader)
	{
		while (dataReader.Read())
		{
			return dataReader.GetIntNullable("parent_folder_id") ?? 0;
		}

		return 0;
	}
	
	public static List<AccountColumnsTypes> GetColumns(IDataReader dataReader)
	{
		var retValue = new List<AccountColumnsTypes>();
		while (dataReader.Read())
		{
			// The integer column_id is cast straight to AccountColumnsTypes. C# allows that cast
			// for any integer, so ids outside the enum pass through as unnamed values.
			var columns = dataReader.GetInt32(dataReader.GetOrdinal("column_id"));
			retValue.Add((AccountColumnsTypes)columns);
		}

		return retValue;
	}
	
	/// <summary>
	/// Builds one AccountRow per row, with a property for each name in dbColumnNames. Every such
	/// name must be a column of the result set, since GetOrdinal resolves it by name.
	/// </summary>
	public static AccountPage GetAccountsForViewPage(IDataReader dataReader, IEnumerable<string> dbColumnNames)
	{
		var model = new List<AccountRow>();
		
		while (dataReader.Read())
		{
			var accountIdValue = dataReader.GetValue(dataReader.GetOrdinal("account_id"));

			var accountRow = new AccountRow
			{
				AccountId = accountIdValue.ToString() != "other" ? accountIdValue.ToString() : "Other",
			};
			var properties = new Dictionary<AccountColumnsTypes, AccountPropertyValue>();
			foreach (var account in dbColumnNames)
			{
				var value = dataReader.GetValue(dataReader.GetOrdinal(account));

				// Maps the database column name back to its column type by scanning
				// ColumnIdToDbNameMap for the entry whose value equals the name. The string
				// comparison is exact and case-sensitive.
				var enumValue = AccountUtilities.ColumnIdToDbNameMap
					.FirstOrDefault(x => x.Value == account)
					.Key;

				// The AccountId column takes the already normalised accountRow.AccountId, so
				// "other" appears as "Other" in the properties too.
				if (enumValue == AccountColumnsTypes.AccountId)
				{
					properties.Add(enumValue, new AccountPropertyValue { Id = (int)enumValue, Value = accountRow.AccountId});
				}
				else
				{
					// GetValue returns DBNull.Value for a database null, and DBNull's ToString is
					// empty, so nulls become string.Empty here. properties.Add throws if two
					// requested names map to the same column type.
					properties.Add(enumValue, new AccountPropertyValue { Id = (int)enumValue, Value = value != null ? value.ToString() : string.Empty });
				}
			}

			accountRow.Properties = properties;
			model.Add(accountRow);
		}
		
		return new AccountPage() { Rows = model.ToList() };
	}
	
	/// <summary>
	/// Keeps the account_count of the last row read, or 0 when the reader has no rows.
	/// </summary>
	internal static int GetAccountCount(IDataReader dataReader)
	{
		var retValue = 0;
		while (dataReader.Read())
		{
			retValue = dataReader.GetInt32(dataReader.GetOrdinal("account_count"));
		}

		return retValue;
	}
	
	/// <summary>
	/// Same pattern on the count column: the last row wins, and an empty reader gives 0.
	/// </summary>
	public static int GetUniqueAccountsCount(IDataReader dataReader)
	{
		var retValue = 0;
		while (dataReader.Read())
		{
			retValue = dataReader.GetInt32(dataReader.GetOrdinal("count"));
		}

		return retValue;
	}
	
	public static balancePatterns GetBalancePattern(IDataReader dataReader)
	{
		// Only the first row is read. Enum.TryParse ignores case here and also accepts numeric
		// text, so "2" parses to value 2 even if no member has that value.
		if(dataReader.Read() && Enum.TryParse<balancePatterns>(dataReader.GetStringNullable("copy_counter"), true, out var balancePattern))
		{
			return balancePattern;
		}

		// -1 is the no-result value. It is returned when there is no row, when copy_counter is
		// null or empty, or when the text is not a balance pattern, so callers compare against it
		// rather than against a named member.
		return (balancePatterns)(-1);
	}
	
	/// <summary>
	/// Collects device_id from every row in reader order, without removing duplicates.
	/// </summary>
	public static IEnumerable<string> GetManagedDevicesForAccounts(IDataReader dataReader)
	{
		var retValue = new List<string>();
		while (dataReader.Read())
		{
			retValue.Add(dataReader.GetString(dataReader.GetOrdinal("device_id")));
		}
		
		return retValue;
	}

	public static List<AccountSourceInfo> AccountSourceInfoFrom(IDataReader dataReader)
	{
		var retVal = new List<AccountSourceInfo>();
		while (dataReader.Read())
		{
			var accountSourceInfo = SourceInfoFrom(dataReader);
			retVal.Add(accountSourceInfo);
		}


		// Same ordering as GetAccounts but keyed on AccountId: numeric ids ascending, then
		// non-numeric ids in reader order, then "Other". Rows that share a numeric id keep their
		// reader order.
		return retVal.OrderBy(x =>
		{
			if (x.AccountId == "Other")
			{
				return int.MaxValue;
			}
			if (!int.TryParse(x.AccountId, out var converted))
			{
				return int.MaxValue - 1;
			}
			return converted;
		}).ToList();
	}

	/// <summary>
	/// Returns account_name of every row, in reader order.
	/// </summary>
	public static List<string> GetAccountInfo(IDataReader dataReader)
	{
		var retVal = new List<string>();
		while (dataReader.Read())
		{
			retVal.Add(dataReader.GetString(dataReader.GetOrdinal("account_name")));
		}

		return retVal;
	}
	
	/// <summary>
	/// Maps the current row to a view model without advancing the reader. GetViewParameters calls
	/// it once after each Read.
	/// </summary>
	private static AccountViewModel? FromViewParameters(IDataReader dataReader)
	{
		// A null view_id marks a row without a view, so null is returned and the caller skips the
		// row.
		if (dataReader.IsDBNull(dataReader.GetOrdinal("view_id")))
		{
			return null;
		}
		
		// view_type picks the subclass first, because Id, Name, Position and FolderId are then set
		// through the shared AccountViewModel type.
		var viewType = (AccountViewType) dataReader.GetInt32(dataReader.GetOrdinal("view_type"));
		
		AccountViewModel? accountViewModel;
		switch (viewType)
		{
			case AccountViewType.DefaultView:
				accountViewModel = new DefaultAccountViewModel();
				break;
			case AccountViewType.Dynamic:
				var constraints = dataReader.GetString(dataReader.GetOrdinal("constraints_json"));
				// The JSON in constraints_json is turned into a Constraint. If that yields null,
				// or a constraint without Filters, the whole row is discarded.
				var constraint = constraints.CreateFromJsonString<Constraint>();
				if (constraint?.Filters == null)
				{
					return null;
				}
				accountViewModel = new DynamicViewModel()
				{
					Constraint = constraint
				};
				break;
			case AccountViewType.Static:
				accountViewModel = new StaticViewModel();
				break;
			// Any view_type value outside the three handled cases drops the row.
			default:
				return null;
		}


		accountViewModel.Id = dataReader.GetInt32(dataReader.GetOrdinal("view_id"));
		accountViewModel.Name = dataReader.GetString(dataReader.GetOrdinal("view_name"));

		var folderId = dataReader.GetIntNullable("parent_folder_id");
		accountViewModel.Position = dataReader.GetInt32(dataReader.GetOrdinal("position"));
		// A null parent_folder_id becomes folder 0, the same value GetFolderId returns for no
		// parent.
		accountViewModel.FolderId = folderId ?? 0;

		return accountViewModel;
	}

	/// <summary>
	/// Same mapping as GetManagedDevicesForAccounts: the device_id of every row in reader order.
	/// </summary>
	public static List<string> DeviceIdsConverter(IDataReader dataReader)
	{
		var retVal = new List<string>();
		while (dataReader.Read())
		{
			retVal.Add(dataReader.GetString(dataReader.GetOrdinal("device_id")));
		}
		return retVal;
	}

	/// <summary>
	/// The manage value of the last row wins, and 0 is returned when the reader is empty.
	/// </summary>
	public static int ManageDeviceConverter(IDataReader dataReader)
	{
		var retVal = 0;
		while (dataReader.Read())
		{
			retVal = dataReader.GetInt32(dataReader.GetOrdinal("manage"));
		}

		return retVal;
	}

	/// <summary>
	/// Returns true as soon as one row exists. The reader advances at most once, and the row's
	/// values are never read.
	/// </summary>
	public static bool NameExist(IDataReader dataReader)
	{
		while (dataReader.Read())
		{
			return true;
		}

		return false;
	}
    
	/// <summary>
	/// Returns the first row's folder_id, or 0 when there is no row or the id is null.
	/// </summary>
	public static int GetId(IDataReader dataReader)
	{
		while (dataReader.Read())
		{
			return dataReader.GetIntNullable("folder_id") ?? 0;
		}

		return 0;
	}

	/// <summary>
	/// Rebuilds the folder hierarchy as FolderModel objects keyed by id. Nesting only works when a
	/// parent row is read before its children; a child whose parent is not yet in the tree is
	/// stored at the top level and stays there. Example: rows 1 (no parent), 2 (parent 1), 3
	/// (parent 2) give root 1 with 2 under it and 3 under 2. If row 2 came before row 1, both would
	/// end up as roots.
	/// </summary>
	public static IEnumerable<FolderModel> GetAccountViewTree(IDataReader dataReader)
	{
		var retVal = new Dictionary<int, FolderModel>();
		while (dataReader.Read())
		{
			var folderId = dataReader.GetInt32(dataReader.GetOrdinal("folder_id"));
			// Only top-level keys are checked here, so a repeated row for a nested folder builds a
			// new object. The Subfolders check below keeps that object from being added twice.
			if (!retVal.ContainsKey(folderId))
			{
				// CustomView is true only when is_custom_folder holds the byte 1. A null
				// parent_folder_id marks a root folder.
				var folder = new FolderModel
				{
					Id = folderId,
					Name = dataReader.GetString(dataReader.GetOrdinal("name")),
					CustomView = dataReader.GetByte(dataReader.GetOrdinal("is_custom_folder")) == 1,
					ParentFolder = dataReader.GetIntNullable("parent_folder_id"),
					Position = dataReader.GetInt32(dataReader.GetOrdinal("position"))
				};

				if (folder.ParentFolder != null)
				{
					// The parent is searched for across the whole tree, not just the top level, so
					// a folder can attach at any depth.
					var parentFolder = ParentSearchHelper(folder.ParentFolder, retVal);
					if (parentFolder != null)
					{
						if (!parentFolder.Subfolders.ContainsKey(folder.Id))
						{
							parentFolder.Subfolders.Add(folder.Id, folder);
						}

						// The parent may sit deep inside Subfolders; only a parent without a
						// parent of its own is put into the top-level dictionary, so a nested
						// parent stays only under its own parent.
						if (parentFolder.ParentFolder == null && !retVal.ContainsKey(parentFolder.Id))
						{
							retVal.Add(parentFolder.Id, parentFolder);
						}
					}
					else
					{
						// The parent id is set but not found among the folders read so far, so the
						// folder is kept as a root rather than dropped.
						retVal.Add(folder.Id, folder);
					}
				}
				else
				{
					retVal.Add(folder.Id, folder);
				}
			}
		}

		return retVal.Values;
	}

	/// <summary>
	/// Fills Views on a folder and on all its descendants in Folders, depth first. Children are
	/// loaded before their parent, with one GetViews call per folder.
	/// </summary>
	public static void SetView(IJobAccountingDataAccess jobAccountingDataAccess, FolderModel folder)
	{

		// A null folder, or a folder whose Folders is null, gets no views loaded at all, not even
		// its own.
		if (folder == null || folder.Folders == null)
		{
			return;
		}

		if (folder.Folders.Count > 0)
		{
			foreach (var child in folder.Folders)
			{
				SetView(jobAccountingDataAccess, child);
			}
		}

		// AddRange appends, so calling SetView twice on the same tree adds each folder's views
		// twice.
		folder.Views.AddRange(jobAccountingDataAccess.GetViews(folder.Id));


	}
	
	/// <summary>
	/// Reads views and folders from one result set, then nests them: nodes are grouped by
	/// ParentFolder, and NodesForLevel starts from the group with no parent. Example: folder 1
	/// (root), view 7 (parent 1) and folder 2 (parent 1) give root 1 holding view 7 and folder 2,
	/// in that reader order.
	/// </summary>
	public static IEnumerable<Node> GetViewTreeWithNodes(IDataReader dataReader)
	{
		var nodes = new List<Node>();
		while (dataReader.Read())
		{
			var folderId = dataReader.GetIntNullable("folder_id");
			if (folderId == null)
			{
				// without a folder id the row is a view
				var viewNode = new ViewNode
				{
					Id = dataReader.GetInt32(dataReader.GetOrdinal("view_id")),
					Name = dataReader.GetString(dataReader.GetOrdinal("name")),
					Position = dataReader.GetInt32(dataReader.GetOrdinal("position")),
					ParentFolder = dataReader.GetIntNullable("parent_folder_id"),
					Type = dataReader.GetEnum<AccountViewType>("view_type")
				};
				nodes.Add(viewNode);
			}
			else
			{
				// if folderId != null then it's a folder node, nodes will be child nodes
				var folder = new FolderNode
				{
					Id = (int)folderId,
					Name = dataReader.GetString(dataReader.GetOrdinal("name")),
					Position = dataReader.GetInt32(dataReader.GetOrdinal("position")),
					ParentFolder = dataReader.GetIntNullable("parent_folder_id")
				};
				nodes.Add(folder);
			}
		}

		// GroupBy keeps groups, and the members within each group, in the order they were read. So
		// sibling order is the reader order, except that the default folder is moved to the front.
		var groupedNodes = nodes
			.GroupBy(x => x.ParentFolder)
			.Select(x => x.ToList())
			.ToList();

		var nestedNodes = NodesForLevel(groupedNodes);

		return nestedNodes.ToList();
	}

	/// <summary>
	/// decimal.Parse uses the current culture, so how text such as "0.8" is read depends on the
	/// running thread's decimal separator. Non-numeric text throws FormatException. The last row
	/// wins, and an empty reader gives 0.
	/// </summary>
	public static decimal GetWarningLevel(IDataReader dataReader)
	{
		decimal retVal = 0;
		while (dataReader.Read())
		{
			retVal = decimal.Parse(dataReader.GetString(dataReader.GetOrdinal("value")));
		}
		return retVal;
	}


	/// <summary>
	/// Returns the children of the folder whose id is level, or the roots when level is null,
	/// recursing into each folder to fill its Nodes. A node whose non-null ParentFolder matches no
	/// folder node is never reached, so it is left out of the result.
	/// </summary>
	private static IEnumerable<Node> NodesForLevel(List<List<Node>> listNodes, int? level = null)
	{
		// Every group from GroupBy holds at least one node, so the first node's ParentFolder
		// identifies the parent of the whole group.
		var levelNodes = listNodes.FirstOrDefault(x => x.FirstOrDefault()?.ParentFolder == level);
		var levelNodesList = new List<Node>();

		if (levelNodes is null)
		{
			return levelNodesList;
		}

		foreach (var child in levelNodes)
		{
			// Only folders recurse; views are added as leaves in reader order.
			if (child is FolderNode folder)
			{
				folder.Nodes = NodesForLevel(listNodes, folder.Id).ToList();

				// if is default folder, insert at first position of list
				if (child.Id == (int)DefaultFolders.Default)
				{
					levelNodesList.Insert(0, child);
				}
				else
				{
					levelNodesList.Add(child);
				}
			}
			else
			{
				levelNodesList.Add(child);
			}
		}

		return levelNodesList;
	}

	/// <summary>
	/// Reads the device, account id and account name of the current record.
	/// </summary>
	private static AccountSourceInfo SourceInfoFrom(IDataReader dataReader)
	{
		// This helper does not call Read; AccountSourceInfoFrom advances the reader before each
		// call.
		return new AccountSourceInfo
		{
			DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id")),
			AccountId = dataReader.GetString(dataReader.GetOrdinal("account_id")),
			AccountName = dataReader.GetString(dataReader.GetOrdinal("account_name"))
		};
	}

	/// <summary>
	/// Search for parent folder
	/// </summary>
	/// <param name="parentFolderId">Parent folder id</param>
	/// <param name="folders">Dictionary with folders.</param>
	private static FolderModel ParentSearchHelper(int? parentFolderId, Dictionary<int, FolderModel> folders)
	{
		// Depth-first search: each top-level key is compared before the search descends into that
		// folder's Subfolders, and the first match in that order is returned. A null
		// parentFolderId never equals an int key, so it yields null.
		foreach (var item in folders)
		{
			if (item.Key == parentFolderId)
			{
				return item.Value;
			}
			if (item.Value.Subfolders != null)
			{
				var folder = ParentSearchHelper(parentFolderId, item.Value.Subfolders);
				if (folder != null)
				{
					return folder;
				}
			}
		}

		// Null tells GetAccountViewTree that the parent has not been read yet, so the folder is
		// stored at the top level.
		return null;
	}

}
