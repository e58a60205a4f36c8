/*
 * Supplies the SQL Server form of the same six statements, using bracketed or bare identifiers.
 * The device IP query is the same text as in the Firebird provider, with double-quoted
 * identifiers. SQL Server reads these as identifiers under its default QUOTED_IDENTIFIER setting.
 * The column names, parameter names and status value must stay in step with the Firebird provider,
 * because the converter and parameter helper serve both.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.SmartDiscovery.Query;

public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
{
	public override string AddSmartDiscovery => "\r\n                            INSERT INTO [SmartDiscoveryHistory]\r\n                            ([task_id], [before_count], [before_ts])\r\n                            VALUES\r\n                            (@taskId, @beforeCount, @beforeTs)\r\n                        ";

	/// <summary>
	/// Counts devices with status value 5, the same value the Firebird provider uses.
	/// </summary>
	public override string DisconnectedDeviceCount => " \r\n                            SELECT COUNT(*) FROM Device AS D WHERE D.[status] = 5  \r\n                        ";

	public override string GetDeviceIps => $"SELECT\r\n                \"Device\".\"device_id\",\r\n                \"DeviceNetworkInterfaces\".\"ip_address\",\r\n                \"DeviceNetworkInterfaces\".\"sortable_ip\",\r\n                \"Device\".\"status\"\r\n              FROM \"Device\"\r\n              LEFT JOIN \"DeviceNetworkInterfaces\" ON \"Device\".\"device_id\" = \"DeviceNetworkInterfaces\".\"device_id\" AND \"Device\".\"ip_address\" = \"DeviceNetworkInterfaces\".\"ip_address\"";

	public override string GetSmartDiscoveryResults => "SELECT before_count, before_ts, after_count, after_ts FROM SmartDiscoveryHistory WHERE (after_count IS NOT NULL OR after_ts IS NOT NULL) AND before_ts > @timeAfter";

	/// <summary>
	/// A row stays unresolved until the update sets its after columns.
	/// </summary>
	public override string UnresolvedTaskIds => " \r\n                            SELECT task_id \r\n                            FROM SmartDiscoveryHistory AS SDH \r\n                            WHERE SDH.[after_count] IS NULL\r\n                            AND SDH.[after_ts] IS NULL\r\n                       ";

	/// <summary>
	/// Sets the after values on every history row that has the given task_id.
	/// </summary>
	public override string UpdateSmartDiscovery => "\r\n                            UPDATE SmartDiscoveryHistory\r\n                            SET  [after_count] = @afterCount, [after_ts] = @afterTs\r\n                            WHERE [task_id] = @taskId\r\n                       ";
}
