using VELRITIX.Utility.DomainModel.DocumentBox;
using System;
using System.Text;
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.DocumentBox.Queries
{
	/// <summary>
	/// Offers raw queries without vendor specifics.
	/// </summary>
	internal static class Queries
	{
		/// <summary>
		/// A SQL deletion query string for this type of database and its different features.
		/// string => DELETE-Part + WHERE-Part.
		/// </summary>
		public const string DeleteBoxes = "\r\n" +
		"DELETE FROM \"DocumentBoxes\"\r\n" +
		"WHERE \"device_id\" = @deviceId;";

		/// <summary>
		/// A SQL deletion query string for this type of database and its different features.
		/// string => DELETE-Part + WHERE-Part.
		/// </summary>
		public const string DeleteDomains = "\r\n" +
		"DELETE FROM \"DeviceDomains\"\r\n" +
		"WHERE \"device_id\" = @deviceId;";

		/// <summary>
		/// A SQL insertion query string for this type of database and its different features.
		/// string => INSERT-Part + USER-SPECIFIC-PART.
		/// </summary>
		public const string InsertDomain = "\r\n" +
		"INSERT INTO \"DeviceDomains\"\r\n" +
		"(\"device_id\", \"name\")\r\n" +
		"VALUES\r\n" +
		"(@deviceId, @name);";

		/// <summary>
		/// A SQL insertion query string for this type of database and its different features.
		/// string => INSERT-Part + USER-SPECIFIC-PART.
		/// </summary>
		public const string InsertBox = "\r\n" +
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

		/// <summary>
		/// A SQL insertion query string for this type of database and its different features.
		/// string => INSERT-Part + USER-SPECIFIC-PART.
		/// </summary>
		public const string InsertDeviceInfo = "\r\n" +
		"INSERT INTO \"DeviceDocumentBoxInfos\"\r\n" +
		"(\"device_id\", \"box_max_quota\")\r\n" +
		"VALUES\r\n" +
		"(@deviceId, @boxMaxQuota);";

		/// <summary>
		/// A SQL selection query string for this type of database and its different features.
		/// string => SELECT-Part + WHERE-Part.
		/// </summary>
		public const string SelectBoxesByType = "\r\n" +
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

		/// <summary>
		/// A SQL selection query string for this type of database and its different features.
		/// string => SELECT-Part + WHERE-Part + USER-SPECIFIC-PART(";"/"AND (...);").
		/// </summary>
		public const string SelectBoxesByDeviceId = "\r\nSELECT\r\n" +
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
		"\r\nFROM \"DocumentBoxes\"\r\n" +
		"WHERE \"device_id\" = @deviceId";

		/// <summary>
		/// A SQL selection query string for this type of database and its different features.
		/// string => SELECT-Part + WHERE-Part.
		/// </summary>
		public const string SelectDomains = "\r\n" +
		"SELECT \"name\" AS \"Domain\"\r\n" +
		"FROM \"DeviceDomains\"\r\n" +
		"WHERE \"device_id\" = @deviceId;";

		/// <summary>
		/// A SQL deletion query string for this type of database and its different features.
		/// string => DELETE-Part + WHERE-Part.
		/// </summary>
		public const string DeleteDeviceInfo = "\r\n" +
		"DELETE FROM \"DeviceDocumentBoxInfos\"\r\n" +
		"WHERE \"device_id\" = @deviceId;";

		/// <summary>
		/// A SQL update query string for this type of database and its different features.
		/// string => UPDATE-Part + WHERE-Part.
		/// </summary>
		public const string UpdateBox = "\r\n" +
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

		/// <summary>
		/// Generates a SQL query to select DocumentBoxes based on the provided array of document boxes.
		/// </summary>
		/// <param name="documentBoxes">An array of LockedDocumentBox objects to be used in the query.</param>
		/// <returns>A SQL string that can be used to select DocumentBoxes matching the specified criteria.</returns>
		public static string SelectBoxes(LockedDocumentBox[] documentBoxes)
		{
			// Builds the same indexed OR chain as MsSqlQueries.SelectForUpdate, with one (number,
			// type) pair per locked box. The placeholder names number{i} and type{i} are shared
			// with CreateBoxesDetailsParameters, which yields them in the same index order.
			var stringBuilder = new StringBuilder();

			// The position i in the array decides which parameter pair a box binds to. Reordering
			// or filtering the array between building this text and building the parameters would
			// bind the wrong values.
			for (var i = 0; i < documentBoxes.Length; i++)
			{
				stringBuilder.AppendLine($"(\"number\" = @number{i} AND \"type\" = @type{i})");
				// An OR line is written only between two conditions, never after the last one.
				if (i < documentBoxes.Length - 1)
				{
					stringBuilder.AppendLine("OR");
				}
			}

			// Unlike SelectForUpdate, there is no special case for an empty array. Zero boxes
			// yield "AND ();", which is not valid SQL, so callers must pass at least one box. The
			// parentheses keep the ORs inside the device_id filter. SelectBoxesByDeviceId is left
			// without ";" so that this suffix can be appended to it.
			return $"{SelectBoxesByDeviceId} AND ({stringBuilder});";
		}
	}

	/// <summary>
	/// Provides SQL queries for database operations.
	/// </summary>
	/// <remarks>
	/// This abstract class serves as a base for querying databases, containing properties and methods
	/// for executing specific SQL operations related to document boxes and device information. 
	/// </remarks>
	internal abstract class QueryProvider : IQueryProviderType
	{
		/// <inheritdoc cref="Queries.DeleteBoxes"/>
		public abstract string DeleteBoxes { get; }

		/// <inheritdoc cref="Queries.DeleteDomains"/>
		public abstract string DeleteDomains { get; }

		/// <inheritdoc cref="Queries.InsertDomain"/>
		public abstract string InsertDomain { get; }

		/// <inheritdoc cref="Queries.InsertBox"/>
		public abstract string InsertBox { get; }

		/// <inheritdoc cref="Queries.InsertDeviceInfo"/>
		public abstract string InsertDeviceInfo { get; }

		/// <inheritdoc cref="Queries.SelectBoxesByType"/>
		public abstract string SelectBoxesByType { get; }

		/// <inheritdoc cref="Queries.SelectDomains"/>
		public abstract string SelectDomains { get; }

		/// <inheritdoc cref="Queries.DeleteDeviceInfo"/>
		public abstract string DeleteDeviceInfo { get; }

		/// <inheritdoc cref="Queries.UpdateBox"/>
		public abstract string UpdateBox { get; }

		/// <inheritdoc cref="MsSqlQueries.SelectDeviceInfo"/>
		public abstract string SelectDeviceInfo { get; }

		/// <inheritdoc cref="MsSqlQueries.SelectBox"/>
		public abstract string SelectBox { get; }

		/// <inheritdoc cref="Queries.SelectBoxes(LockedDocumentBox[])"/>
		public abstract string SelectBoxes(LockedDocumentBox[] documentBoxes);

		/// <inheritdoc cref="Queries.SelectBoxesByDeviceId"/>
		public abstract string SelectBoxesByDeviceId { get; }

		/// <inheritdoc cref="MsSqlQueries.SelectForUpdate(VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox[])"/>
		public abstract string SelectForUpdate(VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox[] documentBoxes);
	}
}
