/*
 * Builds the Firebird SQL text for reading document boxes. It has a one-row quota lookup per
 * device and a one-row box lookup by device, number and type, where aliases give the snake_case
 * columns PascalCase names. It also builds a locking select over a device's boxes. That select
 * uses indexed parameters @number0, @type0, @number1 and so on, so the caller must bind one
 * number/type pair per array element, using the same index order as the array.
 */
using System.Text;

namespace VELRITIX.DataAccess.Data.DocumentBox.Queries
{
    internal static class FirebirdQueries
    {
        public const string SelectDeviceInfo = @"
SELECT FIRST 1 ""box_max_quota"" AS ""BoxMaxQuota""
FROM ""DeviceDocumentBoxInfos""
WHERE ""device_id"" = @deviceId;";

        public const string SelectBox = @"
SELECT FIRST 1
    ""device_id"" AS ""DeviceId"",
    ""number"" AS ""Number"",
    ""type"" AS ""Type"",
    ""is_password_required"" AS ""IsPasswordRequired"",
    ""owner"" AS ""Owner"",
    ""authenticate_mode"" AS ""AuthenticateMode"",
    ""domain"" AS ""Domain"",
    ""capacity"" AS ""Capacity"",
    ""used_space"" AS ""UsedSpace"",
    ""lifetime"" AS ""Lifetime"",
    ""is_shared"" AS ""IsShared"",
    ""is_overwritable"" AS ""IsOverwritable"",
    ""sub_address"" AS ""SubAddress"",
    ""files_number"" AS ""FilesNumber"",
    ""to_be_deleted_after_print"" AS ""ToBeDeletedAfterPrint"",
    ""to_be_deleted_after_send"" AS ""ToBeDeletedAfterSend"",
    ""name"" AS ""Name"",
    ""password"" AS ""Password""
FROM ""DocumentBoxes""
WHERE
    ""device_id"" = @deviceId AND
    ""number"" = @number AND
    ""type"" = @type;";

        /// <summary>
        /// The base locking query has no terminator and ends in a space, so SelectForUpdate can
        /// append " AND (...)" followed by the FOR UPDATE clause.
        /// </summary>
        private const string SelecBoxes = @"
SELECT ""number""
FROM ""DocumentBoxes""
WHERE ""device_id"" = @deviceId ";

        /// <summary>
        /// WITH LOCK locks each row as it is fetched, so the caller reads every row; it takes no aggregate.
        /// </summary>
        public static string SelectForUpdate(VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox[] documentBoxes)
        {
            var sb = new StringBuilder();
            for (var i = 0; i < documentBoxes.Length; i++)
            {
                // Each box becomes one bracketed term whose parameter names carry the loop index.
                // For two boxes the text is "(number = @number0 AND type = @type0) OR (number =
                // @number1 AND type = @type1)".
                sb.AppendLine($@"(""number"" = @number{i} AND ""type"" = @type{i})");

                // OR goes only between terms, so the last term has no trailing OR that would leave
                // the condition incomplete.
                if (i < documentBoxes.Length - 1)
                    sb.AppendLine("OR");
            }

            // An empty array would produce "AND ()", which is not valid SQL. Instead, the query
            // locks every box row of the device and needs only @deviceId.
            return documentBoxes.Length == 0
                ? @"
SELECT ""number""
FROM ""DocumentBoxes""
WHERE ""device_id"" = @deviceId  FOR UPDATE WITH LOCK;" 
                : SelecBoxes + $" AND ({sb}) FOR UPDATE WITH LOCK;";
        }
    }
}
