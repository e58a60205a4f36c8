using VELRITIX.Utility.DomainModel.DocumentBox;
using OBROVIK.DataAccess.DbController.Abstract;
using System;
using System.Text;

namespace VELRITIX.DataAccess.Data.DocumentBox.Queries
{
	/// <summary>
	/// Provides SQL queries related to document box data, including update checks and selection of specific box details.
	/// </summary>
	/// <remarks>This static class encapsulates SQL queries used for managing document boxes. The queries include
	/// checks for updating and selecting details based on the provided document boxes.</remarks>
	internal static class MsSqlQueries
	{
		/// <summary>
		/// A SQL selection query string for this type of database and its different features.
		/// string => SELECT-Part + WHERE-Part.
		/// </summary>
		public const string SelectDeviceInfo = "\r\n" +
		"SELECT TOP 1 \"box_max_quota\" AS \"BoxMaxQuota\"\r\n" +
		"FROM \"DeviceDocumentBoxInfos\"\r\n" +
		"WHERE \"device_id\" = @deviceId;";

		/// <summary>
		/// A SQL selection query string for this type of database and its different features.
		/// string => SELECT-Part + WHERE-Part.
		/// </summary>
		public const string SelectBox = "\r\n" +
		"SELECT TOP 1\r\n" +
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
		"\r\n    \"password\" AS \"Password\"\r\n" +
		"FROM \"DocumentBoxes\"\r\n" +
		"WHERE\r\n" +
		"    \"device_id\" = @deviceId AND\r\n" +
		"    \"number\" = @number AND\r\n" +
		"    \"type\" = @type;";

		/// <summary>
		/// SELECT-Part + WHERE-PART + USER-SPECIFIC-WHERE-PART START(without ;).
		/// </summary>
		private const string SelecBoxes = "\r\n" +
		"SELECT COUNT(*)\r\n" +
		"FROM \"DocumentBoxes\" WITH (UPDLOCK) \r\n" +
		"WHERE \"device_id\" = @deviceId ";

		/// <summary>
		/// Generates a SQL query to select DocumentBoxes by building a condition for the specified document boxes.
		/// </summary>
		/// <remarks>The generated SQL includes a count of matching DocumentBoxes and takes update locks on the rows.</remarks>
		/// <param name="documentBoxes">An array of DocumentBox objects to include in the SQL query.</param>
		/// <returns>A SQL query string that filters DocumentBoxes based on the provided document boxes. If the array is empty, a general query is returned.</returns>
		public static string SelectForUpdate(VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox[] documentBoxes)
		{
			// Builds one parenthesised key condition per box, joined by OR lines. For two boxes
			// the text is "(number = @number0 AND type = @type0)", "OR", "(number = @number1 AND
			// type = @type1)". The indexed names must match the ones CreateBoxesDetailsParameters
			// yields for the same position in the list.
			var stringBuilder = new StringBuilder();

			// The index i is the only link between a box and its @number{i}/@type{i} placeholders,
			// so the boxes must be passed in the same order here and when the parameters are
			// built.
			for (var i = 0; i < documentBoxes.Length; i++)
			{
				stringBuilder.AppendLine($"(\"number\" = @number{i} AND \"type\" = @type{i})");
				// OR goes only between conditions, so the last condition is never followed by a
				// dangling OR that would make the SQL invalid.
				if (i < documentBoxes.Length - 1)
				{
					stringBuilder.AppendLine("OR");
				}
			}

			// With no boxes, the method returns the base text with no closing ";", which counts
			// and update-locks every row of the device. Otherwise the OR group is wrapped in
			// parentheses, so that OR cannot escape the device_id filter. A caller that counts the
			// result against the number of boxes passed gets a match only if every key exists
			// once.
			return documentBoxes.Length == 0 ? SelecBoxes : $"{SelecBoxes} AND ({stringBuilder});";
		}
	}

	/// <summary>
	/// Provides MS SQL queries that are specific for MS SQL databases.
	/// </summary>
	internal class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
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
		"(\"device_id\", \"name\")\r\n" +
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
		"\r\n    \"password\"" +
		"\r\n)\r\n" +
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
		"(\"device_id\", \"box_max_quota\")\r\n" +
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
		"\r\n    \"files_number\" AS \"FilesNumber\"    \r\n" +
		"FROM \"DocumentBoxes\"\r\n" +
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
		"\r\n    \"password\" = @password\r\n" +
		"WHERE\r\n" +
		"    \"device_id\" = @deviceId AND\r\n" +
		"    \"number\" = @number AND\r\n" +
		"    \"type\" = @type;";

		/// <inheritdoc />
		public override string SelectDeviceInfo => MsSqlQueries.SelectDeviceInfo;

		/// <inheritdoc />
		public override string SelectBox => MsSqlQueries.SelectBox;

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
		"\r\n    \"password\" AS \"Password\"    \r\n" +
		"FROM \"DocumentBoxes\"\r\nWHERE \"device_id\" = @deviceId";

		/// <inheritdoc />
		public override string SelectForUpdate(VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox[] documentBoxes)
			=> MsSqlQueries.SelectForUpdate(documentBoxes);

		/// <inheritdoc />
		public override string SelectBoxes(VELRITIX.Utility.DomainModel.DocumentBox.LockedDocumentBox[] documentBoxes)
			=> Queries.SelectBoxes(documentBoxes);
	}
}
