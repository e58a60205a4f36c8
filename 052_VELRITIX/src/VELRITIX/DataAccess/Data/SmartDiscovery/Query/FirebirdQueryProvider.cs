/*
 * Supplies the Firebird form of the smart discovery SQL, with double-quoted identifiers. A history
 * row is inserted with the before values under a task id. The update later fills in the after
 * values for that id. While both after columns are null, the row is listed as unresolved. Once
 * either is set and before_ts is later than @timeAfter, the row is returned as a result.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.SmartDiscovery.Query;

public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
{
	/// <summary>
	/// The parameter names must match those CreateTaskParameters emits when a beforeCount is given.
	/// </summary>
	public override string AddSmartDiscovery => "INSERT INTO \"SmartDiscoveryHistory\" (\"task_id\", \"before_count\", \"before_ts\") VALUES (@taskId, @beforeCount, @beforeTs)";

	/// <summary>
	/// Counts devices whose status column equals 5 (Offline).
	/// </summary>
	public override string DisconnectedDeviceCount => " SELECT COUNT(*) FROM \"Device\" AS D WHERE D.\"status\" = 5 ";

	/// <summary>
	/// The join also matches the device's own ip_address, so only that interface is paired. Devices
	/// without a matching interface still appear, with a null address and a null sortable_ip.
	/// </summary>
	public override string GetDeviceIps => $"SELECT\r\n                \"Device\".\"device_id\",\r\n                \"DeviceNetworkInterfaces\".\"ip_address\",\r\n                \"DeviceNetworkInterfaces\".\"sortable_ip\",\r\n                \"Device\".\"status\"\r\n              FROM \"Device\"\r\n              LEFT JOIN \"DeviceNetworkInterfaces\" ON \"Device\".\"device_id\" = \"DeviceNetworkInterfaces\".\"device_id\" AND \"Device\".\"ip_address\" = \"DeviceNetworkInterfaces\".\"ip_address\"";

	public override string GetSmartDiscoveryResults => "SELECT \"before_count\", \"before_ts\", \"after_count\", \"after_ts\" FROM \"SmartDiscoveryHistory\" WHERE (\"after_count\" IS NOT NULL OR \"after_ts\" IS NOT NULL) AND \"before_ts\" > @timeAfter";

	/// <summary>
	/// A task is unresolved only while both after columns are null.
	/// </summary>
	public override string UnresolvedTaskIds => "SELECT \"task_id\" FROM \"SmartDiscoveryHistory\" AS SDH  WHERE SDH.\"after_count\" IS NULL AND SDH.\"after_ts\" IS NULL ";

	public override string UpdateSmartDiscovery => "UPDATE \"SmartDiscoveryHistory\" SET  \"after_count\" = @afterCount, \"after_ts\" = @afterTs WHERE \"task_id\" = @taskId";
}
