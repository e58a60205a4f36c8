using OBROVIK.DataAccess.DbController.Abstract;
using System;

namespace VELRITIX.DataAccess.Data.DocumentBox.Queries
{
	/// <summary>
	/// Provides queries that are specific to Firebird databases.
	/// </summary>
	internal class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
	{
		/// <inheritdoc />
		public override string DeleteBoxes => "\r\n" +
		"DELETE FROM \"DocumentBoxes\"\r\n" +
		"WHERE \"device_id\" = @deviceId;";

		/// <inheritdoc />
		public override string DeleteDomains => "\r\n" +
		"DELETE FROM \"DeviceDomains\"\r\n" +
		"WHERE \"device_id\" = @deviceId;";

		/// <inheritdoc />
		public override string InsertDomain => "\r\n" +
		"INSERT INTO \"DeviceDomains\"\r\n" +
		"(\"device_id\", " +
		"\"name\")\r\n" +
		"VALUES\r\n" +
		"(@deviceId, @name);";

		/// <inheritdoc />
		public override string InsertBox => "\r\n" +
		"INSERT INTO \"DocumentBoxes\"\r\n" +
		"(\r\n" +
		"    \"device_id\"," +
		"\r\n\t\"number\"," +
		"\r\n\t\"type\"," +
		"\r\n\t\"is_password_required\"," +
		"\r\n\t\"owner\"," +
		"\r\n\t\"authenticate_mode\"," +
		"\r\n\t\"domain\"," +
		"\r\n\t\"capacity\"," +
		"\r\n\t\"used_space\"," +
		"\r\n\t\"lifetime\"," +
		"\r\n\t\"is_shared\"," +
		"\r\n\t\"is_overwritable\"," +
		"\r\n\t\"sub_address\"," +
		"\r\n\t\"files_number\"," +
		"\r\n\t\"to_be_deleted_after_print\"," +
		"\r\n    \"to_be_deleted_after_send\"," +
		"\r\n    \"name\"," +
		"\r\n    \"password\"\r\n)\r\n" +
		"VALUES\r\n" +
		"(\r\n" +
		"    @deviceId,\r\n" +
		"    @number,\r\n" +
		"    @type,\r\n" +
		"    @isPasswordRequired,\r\n" +
		"    @owner,\r\n" +
		"    @authenticateMode,\r\n" +
		"    @domain,\r\n" +
		"    @capacity,\r\n" +
		"    @usedSpace,\r\n" +
		"    @lifetime,\r\n" +
		"    @isShared,\r\n" +
		"    @isOverwritable,\r\n" +
		"    @subAddress,\r\n" +
		"    @filesNumber," +
		"\r\n    @toBeDeletedAfterPrint," +
		"\r\n    @toBeDeletedAfterSend," +
		"\r\n    @name," +
		"\r\n    @password\r\n" +
		");";

		/// <inheritdoc />
		public override string InsertDeviceInfo => "\r\n" +
		"INSERT INTO \"DeviceDocumentBoxInfos\"\r\n" +
		"(\"device_id\", " +
		"\"box_max_quota\")\r\n" +
		"VALUES\r\n" +
		"(@deviceId, @boxMaxQuota);";

		/// <inheritdoc />
		public override string SelectBoxesByType => "\r\n" +
		"SELECT\r\n" +
		"    \"device_id\" AS \"DeviceId\"," +
		"\r\n    \"number\" AS \"Number\"," +
		"\r\n    \"name\" AS \"Name\"," +
		"\r\n    \"owner\" AS \"Owner\"," +
		"\r\n    \"is_password_required\" AS \"IsPasswordRequired\"," +
		"\r\n    \"used_space\" AS \"UsedSpace\"," +
		"\r\n    \"files_number\" AS \"FilesNumber\"    " +
		"\r\nFROM \"DocumentBoxes\"\r\n" +
		"WHERE \"device_id\" = @deviceId AND \r\n      \"type\" = @type;";

		/// <inheritdoc />
		public override string SelectDomains => "\r\n" +
		"SELECT \"name\" AS \"Domain\"\r\n" +
		"FROM \"DeviceDomains\"\r\n" +
		"WHERE \"device_id\" = @deviceId;";

		/// <inheritdoc />
		public override string DeleteDeviceInfo => "\r\n" +
		"DELETE FROM \"DeviceDocumentBoxInfos\"\r\n" +
		"WHERE \"device_id\" = @deviceId;";

		/// <inheritdoc />
		public override string UpdateBox => "\r\n" +
		"UPDATE \"DocumentBoxes\"\r\n" +
		"SET\r\n" +
		"    \"is_password_required\" = @isPasswordRequired,\r\n" +
		"    \"owner\" = @owner,\r\n" +
		"    \"authenticate_mode\" = @authenticateMode,\r\n" +
		"    \"domain\" = @domain,\r\n" +
		"    \"capacity\" = @capacity,\r\n" +
		"    \"used_space\" = @usedSpace,\r\n" +
		"    \"lifetime\" = @lifetime,\r\n" +
		"    \"is_shared\" = @isShared,\r\n" +
		"    \"is_overwritable\" = @isOverwritable,\r\n" +
		"    \"sub_address\" = @subAddress,\r\n" +
		"    \"files_number\" = @filesNumber," +
		"\r\n    \"to_be_deleted_after_print\" = @toBeDeletedAfterPrint," +
		"\r\n    \"to_be_deleted_after_send\" = @toBeDeletedAfterSend," +
		"\r\n    \"name\" = @name," +
		"\r\n    \"password\" = @password\r\nWHERE\r\n    \"device_id\" = @deviceId AND\r\n    \"number\" = @number AND\r\n    \"type\" = @type;";

		/// <inheritdoc />
		public override string SelectDeviceInfo => "\r\n" +
		"SELECT FIRST 1 \"box_max_quota\" AS \"BoxMaxQuota\"\r\nFROM \"DeviceDocumentBoxInfos\"\r\nWHERE \"device_id\" = @deviceId;";

		/// <inheritdoc />
		public override string SelectBox => "\r\n" +
		"SELECT FIRST 1\r\n" +
		"    \"device_id\" AS \"DeviceId\"," +
		"\r\n    \"number\" AS \"Number\"," +
		"\r\n    \"type\" AS \"Type\"," +
		"\r\n    \"is_password_required\" AS \"IsPasswordRequired\"," +
		"\r\n    \"owner\" AS \"Owner\"," +
		"\r\n    \"authenticate_mode\" AS \"AuthenticateMode\"," +
		"\r\n    \"domain\" AS \"Domain\"," +
		"\r\n    \"capacity\" AS \"Capacity\"," +
		"\r\n    \"used_space\" AS \"UsedSpace\"," +
		"\r\n    \"lifetime\" AS \"Lifetime\"," +
		"\r\n    \"is_shared\" AS \"IsShared\"," +
		"\r\n    \"is_overwritable\" AS \"IsOverwritable\"," +
		"\r\n    \"sub_address\" AS \"SubAddress\"," +
		"\r\n    \"files_number\" AS \"FilesNumber\"," +
		"\r\n    \"to_be_deleted_after_print\" AS \"ToBeDeletedAfterPrint\"," +
		"\r\n    \"to_be_deleted_after_send\" AS \"ToBeDeletedAfterSend\"," +
		"\r\n    \"name\" AS \"Name\"," +
		"\r\n    \"password\" AS \"Password\"\r\nFROM \"DocumentBoxes\"\r\nWHERE\r\n    \"device_id\" = @deviceId AND\r\n    \"number\" = @number AND\r\n    \"type\" = @type;";

		/// <inheritdoc />
		public override string SelectBoxesByDeviceId => "\r\nSELECT\r\n" +
		"    \"device_id\" AS \"DeviceId\"," +
		"\r\n    \"number\" AS \"Number\"," +
		"\r\n    \"type\" AS \"Type\"," +
		"\r\n    \"is_password_required\" AS \"IsPasswordRequired\"," +
		"\r\n    \"owner\" AS \"Owner\"," +
		"\r\n    \"authenticate_mode\" AS \"AuthenticateMode\"," +
		"\r\n    \"domain\" AS \"Domain\"," +
		"\r\n    \"capacity\" AS \"Capacity\"," +
		"\r\n    \"used_space\" AS \"UsedSpace\"," +
		"\r\n    \"lifetime\" AS \"Lifetime\"," +
		"\r\n    \"is_shared\" AS \"IsShared\"," +
		"\r\n    \"is_overwritable\" AS \"IsOverwritable\"," +
		"\r\n    \"sub_address\" AS \"SubAddress\"," +
		"\r\n    \"files_number\" AS \"FilesNumber\"," +
		"\r\n    \"to_be_deleted_after_print\" AS \"ToBeDeletedAfterPrint\"," +
		"\r\n    \"to_be_deleted_after_send\" AS \"ToBeDeletedAfterSend\"," +
		"\r\n    \"name\" AS \"Name\"," +
		"\r\n    \"password\" AS \"Password\"    " +
		"\r\nFROM \"DocumentBoxes\"\r\nWHERE \"device_id\" = @deviceId";

		/// <inheritdoc />
		public override string SelectForUpdate(VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox[] documentBoxes)
			=> FirebirdQueries.SelectForUpdate(documentBoxes);

		/// <inheritdoc />
		public override string SelectBoxes(VELRITIX.Utility.DomainModel.DocumentBox.LockedDocumentBox[] documentBoxes)
			=> Queries.SelectBoxes(documentBoxes);
	}
}
