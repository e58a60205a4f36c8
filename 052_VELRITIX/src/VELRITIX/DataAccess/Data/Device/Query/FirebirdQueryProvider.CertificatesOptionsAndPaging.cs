/*
 * Supplies Firebird SQL text for device counters, certificates, optional functions, toner
 * predictions, alerts, network settings and paged device lists, as overrides of QueryProvider
 * members. Most members are fixed strings with named @ parameters that callers bind by name; three
 * builder methods assemble paging queries from caller-supplied SQL fragments and integers. Every
 * identifier is double-quoted, which Firebird treats as case-sensitive, so names must match the
 * schema's spelling exactly. Upserts use Firebird's UPDATE OR INSERT ... MATCHING, and paging uses
 * FIRST/SKIP instead of OFFSET/FETCH.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Device.Query
{
    /// <summary>
    /// Provides methods to get Firebird query strings
    /// </summary>
    internal sealed partial class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        #region Gateway specific queries
        /// <summary>
        /// Overwrites every listed counter column of one DeviceCounter row, located by its own "id"
        /// rather than by device_id. Each column is assigned from its parameter, so a caller must
        /// bind every parameter name below. A value it leaves out replaces the stored count rather
        /// than keeping it.
        /// </summary>
        internal override string UpdateCountersGateway =>
            @"UPDATE ""DeviceCounter""
              SET ""copier_black_and_white"" = @copier_black_and_white
                  ,""copier_full_color"" = @copier_full_color
                  ,""copier_full_color_low"" = @copier_full_color_low
                  ,""copier_full_color_middle"" = @copier_full_color_middle
                  ,""copier_full_color_high"" = @copier_full_color_high
                  ,""copier_single_color"" = @copier_single_color
                  ,""printer_black_and_white"" = @printer_black_and_white
                  ,""printer_full_color"" = @printer_full_color
                  ,""printer_full_color_low"" = @printer_full_color_low
                  ,""printer_full_color_middle"" = @printer_full_color_middle
                  ,""printer_full_color_high"" = @printer_full_color_high
                  ,""fax_black_and_white"" = @fax_black_and_white
                  ,""total_total"" = @total_total
                  ,""a3_black_and_white"" = @a3_black_and_white
                  ,""a3_full_color"" = @a3_full_color
                  ,""a3_full_color_low"" = @a3_full_color_low
                  ,""a3_full_color_middle"" = @a3_full_color_middle
                  ,""a3_full_color_high"" = @a3_full_color_high
                  ,""a3_single_color"" = @a3_single_color
                  ,""b4_black_and_white"" = @b4_black_and_white
                  ,""b4_full_color"" = @b4_full_color
                  ,""b4_full_color_low"" = @b4_full_color_low
                  ,""b4_full_color_middle"" = @b4_full_color_middle
                  ,""b4_full_color_high"" = @b4_full_color_high
                  ,""b4_single_color"" = @b4_single_color
                  ,""a4_black_and_white"" = @a4_black_and_white
                  ,""a4_full_color"" = @a4_full_color
                  ,""a4_full_color_low"" = @a4_full_color_low
                  ,""a4_full_color_middle"" = @a4_full_color_middle
                  ,""a4_full_color_high"" = @a4_full_color_high
                  ,""a4_single_color"" = @a4_single_color
                  ,""b5_black_and_white"" = @b5_black_and_white
                  ,""b5_full_color"" = @b5_full_color
                  ,""b5_full_color_low"" = @b5_full_color_low
                  ,""b5_full_color_middle"" = @b5_full_color_middle
                  ,""b5_full_color_high"" = @b5_full_color_high
                  ,""b5_single_color"" = @b5_single_color
                  ,""a5_black_and_white"" = @a5_black_and_white
                  ,""a5_full_color"" = @a5_full_color
                  ,""a5_full_color_low"" = @a5_full_color_low
                  ,""a5_full_color_middle"" = @a5_full_color_middle
                  ,""a5_full_color_high"" = @a5_full_color_high
                  ,""a5_single_color"" = @a5_single_color
                  ,""folio_black_and_white"" = @folio_black_and_white
                  ,""folio_full_color"" = @folio_full_color
                  ,""folio_full_color_low"" = @folio_full_color_low
                  ,""folio_full_color_middle"" = @folio_full_color_middle
                  ,""folio_full_color_high"" = @folio_full_color_high
                  ,""folio_single_color"" = @folio_single_color
                  ,""ledger_black_and_white"" = @ledger_black_and_white
                  ,""ledger_full_color"" = @ledger_full_color
                  ,""ledger_full_color_low"" = @ledger_full_color_low
                  ,""ledger_full_color_middle"" = @ledger_full_color_middle
                  ,""ledger_full_color_high"" = @ledger_full_color_high
                  ,""ledger_single_color"" = @ledger_single_color
                  ,""legal_black_and_white"" = @legal_black_and_white
                  ,""legal_full_color"" = @legal_full_color
                  ,""legal_full_color_low"" = @legal_full_color_low
                  ,""legal_full_color_middle"" = @legal_full_color_middle
                  ,""legal_full_color_high"" = @legal_full_color_high
                  ,""legal_single_color"" = @legal_single_color
                  ,""letter_black_and_white"" = @letter_black_and_white
                  ,""letter_full_color"" = @letter_full_color
                  ,""letter_full_color_low"" = @letter_full_color_low
                  ,""letter_full_color_middle"" = @letter_full_color_middle
                  ,""letter_full_color_high"" = @letter_full_color_high
                  ,""letter_single_color"" = @letter_single_color
                  ,""statement_black_and_white"" = @statement_black_and_white
                  ,""statement_full_color"" = @statement_full_color
                  ,""statement_full_color_low"" = @statement_full_color_low
                  ,""statement_full_color_middle"" = @statement_full_color_middle
                  ,""statement_full_color_high"" = @statement_full_color_high
                  ,""statement_single_color"" = @statement_single_color
                  ,""banner1_black_and_white"" = @banner1_black_and_white
                  ,""banner1_full_color"" = @banner1_full_color
                  ,""banner1_full_color_low"" = @banner1_full_color_low
                  ,""banner1_full_color_middle"" = @banner1_full_color_middle
                  ,""banner1_full_color_high"" = @banner1_full_color_high
                  ,""banner1_single_color"" = @banner1_single_color
                  ,""banner2_black_and_white"" = @banner2_black_and_white
                  ,""banner2_full_color"" = @banner2_full_color
                  ,""banner2_full_color_low"" = @banner2_full_color_low
                  ,""banner2_full_color_middle"" = @banner2_full_color_middle
                  ,""banner2_full_color_high"" = @banner2_full_color_high
                  ,""banner2_single_color"" = @banner2_single_color
                  ,""other1_black_and_white"" = @other1_black_and_white
                  ,""other1_full_color"" = @other1_full_color
                  ,""other1_full_color_low"" = @other1_full_color_low
                  ,""other1_full_color_middle"" = @other1_full_color_middle
                  ,""other1_full_color_high"" = @other1_full_color_high
                  ,""other1_single_color"" = @other1_single_color
                  ,""other2_black_and_white"" = @other2_black_and_white
                  ,""other2_full_color"" = @other2_full_color
                  ,""other2_full_color_low"" = @other2_full_color_low
                  ,""other2_full_color_middle"" = @other2_full_color_middle
                  ,""other2_full_color_high"" = @other2_full_color_high
                  ,""other2_single_color"" = @other2_single_color
                  ,""simplex_total"" = @simplex_total
                  ,""duplex_total"" = @duplex_total
                  ,""oneinone_total"" = @oneinone_total
                  ,""twoinone_total"" = @twoinone_total
                  ,""fourinone_total"" = @fourinone_total
                  ,""copier_total_scaned"" = @copier_total_scaned
                  ,""fax_total_scaned"" = @fax_total_scaned
                  ,""other_total_scaned"" = @other_total_scaned
                  ,""total_black_white"" = @total_black_white
                  ,""total_copier"" = @total_copier
                  ,""total_full_color"" = @total_full_color
                  ,""full_color_level1"" = @full_color_level1
                  ,""full_color_level2"" = @full_color_level2
                  ,""full_color_level3"" = @full_color_level3
                  ,""total_single_color"" = @total_single_color
                  ,""total_printed"" = @total_printed
                  ,""total_scanned"" = @total_scanned
                  ,""duplex_one_side"" = @duplex_one_side
                  ,""duplex_two_side"" = @duplex_two_side
                  ,""a3_total"" = @a3_total
                  ,""b4_total"" = @b4_total
                  ,""a4_total"" = @a4_total
                  ,""b5_total"" = @b5_total
                  ,""a5_total"" = @a5_total
                  ,""folio_total"" = @folio_total
                  ,""ledger_total"" = @ledger_total
                  ,""legal_total"" = @legal_total
                  ,""letter_total"" = @letter_total
                  ,""statement_total"" = @statement_total
                  ,""banner1_total"" = @banner1_total
                  ,""banner2_total"" = @banner2_total
                  ,""other1_total"" = @other1_total
                  ,""other2_total"" = @other2_total
                  ,""added_time"" = @added_time
                  ,""copier_sum"" = @copier_sum
                  ,""copier_two_color"" = @copier_two_color
                  ,""printer_sum"" = @printer_sum
                  ,""printer_two_color"" = @printer_two_color
                  ,""printer_single_color"" = @printer_single_color
                  ,""fax_total"" = @fax_total
                  ,""fax_sum"" = @fax_sum
                  ,""other_total"" = @other_total
                  ,""other_sum"" = @other_sum
                  ,""other_full_color"" = @other_full_color
                  ,""other_two_color"" = @other_two_color
                  ,""other_single_color"" = @other_single_color
                  ,""total_sum"" = @total_sum
                  ,""total_two_color"" = @total_two_color
                  ,""total_low"" = @total_low
                  ,""total_middle"" = @total_middle
                  ,""total_high"" = @total_high
                  ,""large_total"" = @large_total
                  ,""large_black_white"" = @large_black_white
                  ,""large_sum"" = @large_sum
                  ,""large_full_color"" = @large_full_color
                  ,""large_two_color"" = @large_two_color
                  ,""large_single_color"" = @large_single_color
                  ,""duplex_large"" = @duplex_large
                  ,""duplex_double_click"" = @duplex_double_click
                  ,""scanned_copier_black_white"" = @scanned_copier_black_white
                  ,""scanned_copier_sum"" = @scanned_copier_sum
                  ,""scanned_fax_black_white"" = @scanned_fax_black_white
                  ,""scanned_fax_sum"" = @scanned_fax_sum
                  ,""scanned_email_total"" = @scanned_email_total
                  ,""scanned_email_black_white"" = @scanned_email_black_white
                  ,""scanned_email_sum"" = @scanned_email_sum
                  ,""scanned_net_total"" = @scanned_net_total
                  ,""scanned_net_black_white"" = @scanned_net_black_white
                  ,""scanned_net_sum"" = @scanned_net_sum
                  ,""scanned_total_black_white"" = @scanned_total_black_white
                  ,""scanned_total_sum"" = @scanned_total_sum
                  ,""usage_print_total"" = @usage_print_total
                  ,""usage_print_black_white"" = @usage_print_black_white
                  ,""usage_print_sum"" = @usage_print_sum
                  ,""usage_print_full_color"" = @usage_print_full_color
                  ,""usage_print_two_color"" = @usage_print_two_color
                  ,""usage_print_single_color"" = @usage_print_single_color
                  ,""usage_scan_total"" = @usage_scan_total
                  ,""usage_scan_black_white"" = @usage_scan_black_white
                  ,""usage_scan_sum"" = @usage_scan_sum
                  ,""usage_professional_total"" = @usage_professional_total
                  ,""usage_professional_accent_total"" = @usage_professional_accent_total
                  ,""usage_office_total"" = @usage_office_total
                  ,""usage_office_accent_total"" = @usage_office_accent_total
                  ,""other_develop_total"" = @other_develop_total
                  ,""other_develop_black_white"" = @other_develop_black_white
                  ,""other_develop_sum"" = @other_develop_sum
                  ,""other_staple_total"" = @other_staple_total
                  ,""other_double_click_total"" = @other_double_click_total
                  ,""other_double_click_black_white"" = @other_double_click_black_white
                  ,""other_double_click_sum"" = @other_double_click_sum
                  ,""other_double_click_full_color"" = @other_double_click_full_color
                  ,""other_double_click_two_color"" = @other_double_click_two_color
                  ,""other_double_click_single_color"" = @other_double_click_single_color
                  ,""other_fax_send_total"" = @other_fax_send_total
                  ,""other_fax_receive_total"" = @other_fax_receive_total
                  ,""other_configuration_total"" = @other_configuration_total
                  ,""other_linear_feet_total"" = @other_linear_feet_total
                  ,""life_count_total"" = @life_count_total
                  ,""color_life_count_total"" = @color_life_count_total
                  ,""other_black_white"" = @other_black_white
              WHERE ""id"" = @id";

        /// <summary>
        /// Creates a DeviceCounter row for a device with only the general totals, the copier and
        /// printer black-and-white counts and the scan totals. Columns that are not listed get no
        /// value from this statement.
        /// </summary>
        internal override string InsertGeneralCounters =>
            @"INSERT INTO ""DeviceCounter""
                  (""device_id""
                  ,""total_black_white""
                  ,""total_copier""
                  ,""fax_black_and_white""
                  ,""total_printed""
                  ,""total_total""
                  ,""total_scanned""
                  ,""total_full_color""
                  ,""full_color_level1""
                  ,""full_color_level2""
                  ,""full_color_level3""
                  ,""total_single_color""
                  ,""copier_total_scaned""
                  ,""fax_total_scaned""
                  ,""other_total_scaned""
                  ,""copier_black_and_white""
                  ,""printer_black_and_white"")
              VALUES
                  (@device_id
                  ,@total_black_white
                  ,@total_copier
                  ,@fax_black_and_white
                  ,@total_printed
                  ,@total_total
                  ,@total_scanned
                  ,@total_full_color
                  ,@full_color_level1
                  ,@full_color_level2
                  ,@full_color_level3
                  ,@total_single_color
                  ,@copier_total_scaned
                  ,@fax_total_scaned
                  ,@other_total_scaned
                  ,@copier_black_and_white
                  ,@printer_black_and_white)";

        /// <summary>
        /// Returns all certificate rows of one device sorted by certificate_number, so callers see
        /// them in slot order and not in insertion order.
        /// </summary>
        internal override string SelectDeviceCertificates =>
            @"SELECT *
              FROM ""DeviceCertificates""
              WHERE ""device_id"" = @device_id
              ORDER BY ""certificate_number""";

        /// <summary>
        /// Removes every certificate row of one device. Nothing else is filtered, so all of the
        /// device's stored certificates go.
        /// </summary>
        internal override string DeleteDeviceCertificates =>
            @"DELETE
              FROM ""DeviceCertificates""
              WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Deletes a device's SCEP rows whose cert_id no longer appears among that device's
        /// certificate thumbprints. The IS NOT NULL filter matters: one NULL in a NOT IN list makes
        /// the test unknown for every row, and nothing would be deleted. If
        /// DeleteDeviceCertificates has already run for the device, the subquery is empty, so every
        /// SCEP row of the device is removed.
        /// </summary>
        internal override string DeleteSCEPDeviceCertificates =>
            @"DELETE
              FROM ""SCEPCertificatesDevice""
              WHERE ""device_id"" = @device_id
                AND ""cert_id"" NOT IN (SELECT ""thumbprint"" FROM ""DeviceCertificates"" WHERE ""device_id"" = @device_id AND ""thumbprint"" IS NOT NULL)";

        /// <summary>
        /// Adds one certificate row per execution. Thumbprint may be NULL here, and such rows are
        /// ignored by the SCEP cleanup subquery above.
        /// </summary>
        internal override string InsertDeviceCertificates =>
            @"INSERT INTO ""DeviceCertificates""
                  (""device_id""
                  ,""certificate_number""
                  ,""thumbprint""
                  ,""status""
                  ,""scep_status""
                  ,""assigned_protocols""
                  ,""subject""
                  ,""expiration_date""
                  ,""content"")
              VALUES
                  (@device_id
                  ,@certificate_number
                  ,@thumbprint
                  ,@status
                  ,@scep_status
                  ,@assigned_protocols
                  ,@subject
                  ,@expiration_date
                  ,@content)";

        /// <summary>
        /// Reads all optional-function rows of one device, with no filter on type or status.
        /// </summary>
        internal override string SelectOptionalFunctionsByDeviceId =>
            @"SELECT *
              FROM ""OptionalFunctions""
              WHERE ""device_id"" = @device_id";

        internal override string SelectOptionalFunctionsForMultipleDevices =>
            @"SELECT *
              FROM ""OptionalFunctions""
              WHERE ""device_id"" IN (@deviceIds)";

        /// <summary>
        /// Narrows the multi-device read to one function type. Both conditions must hold, so a
        /// device without that type contributes no row.
        /// </summary>
        internal override string SelectOptionalFunctionsByTypeForMultipleDevices =>
            @"SELECT *
              FROM ""OptionalFunctions""
              WHERE ""type"" = @type AND ""device_id"" IN (@deviceIds)";

        /// <summary>
        /// Inserts one optional-function row per execution. No uniqueness is enforced here, so
        /// inserting the same device and type twice stores two rows unless the table itself
        /// prevents it.
        /// </summary>
        internal override string InsertOptionalFunctions =>
            @"INSERT INTO ""OptionalFunctions""
                  (""device_id""
                  ,""type""
                  ,""status""
                  ,""license_type""
                  ,""remaining_counts""
                  ,""expiration_date""
                  ,""is_key_required""
                  ,""is_trial_activation_supported"")
              VALUES
                  (@device_id
                  ,@type
                  ,@status
                  ,@license_type
                  ,@remaining_counts
                  ,@expiration_date
                  ,@is_key_required
                  ,@is_trial_activation_supported)";

        /// <summary>
        /// Clears all optional-function rows of a device, whatever their type.
        /// </summary>
        internal override string DeleteOptionalFunctions =>
            @"DELETE
              FROM ""OptionalFunctions""
              WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Returns every activation-info row for all devices. There is no WHERE clause, so callers
        /// filter the result themselves.
        /// </summary>
        internal override string SelectOptionalFunctionsActivationInfo =>
            @"SELECT *
              FROM ""OptionalFunctinActivationInfo""";

        /// <summary>
        /// Keeps at most one activation key per device and type: MATCHING on ("device_id", "type")
        /// makes Firebird update an existing pair's key, and insert a new row only when no row has
        /// that pair.
        /// </summary>
        internal override string InsertOrUpdateOptionFucntionActivationInfo =>
            @"UPDATE OR INSERT INTO ""OptionalFunctinActivationInfo""
                (""device_id""
                ,""type""
                ,""activation_key"")
            VALUES
                (@device_id
                ,@type
                ,@activation_key)
            MATCHING (""device_id"", ""type"");";

        /// <summary>
        /// Returns the newest prediction row per toner color of one device, taking the highest id
        /// in each (device_id, toner_color) group as the newest. For example, with black rows 5 and
        /// 9 and a cyan row 7, the inner query yields ids 9 and 7, and the join returns those two
        /// full rows. Because the ids come from the same table, every inner id finds its row.
        /// </summary>
        internal override string SelectTonerPredictionDevices =>
            @"SELECT ""tp1"".*
              FROM ""TonerPredictionInfo"" AS ""tp1""
              RIGHT JOIN
              (SELECT MAX(""id"") AS ""id"" FROM ""TonerPredictionInfo""
              WHERE ""device_id"" = @device_id
              GROUP BY ""device_id"", ""toner_color"")
              AS ""tp2""
              ON(""tp1"".""id"" = ""tp2"".""id"")";

        internal override string AddTonerPredictions =>
            @"INSERT INTO ""TonerPredictionInfo""
                  (""device_id""
                  ,""toner_color""
                  ,""toner_level""
                  ,""date_of_empty""
                  ,""date_of_low""
                  ,""pages_to_empty""
                  ,""added_time"")
              VALUES
                  (@device_id
                  ,@color
                  ,@level
                  ,@emptyDate
                  ,@lowDate
                  ,@pagesToEmpty
                  ,@addedTime)";

        internal override string UpdateTonerPredictionsTime =>
            @"UPDATE ""TonerPredictionInfo""
              SET ""added_time"" = @updateTime
              WHERE ""id"" in (@ids)";

        /// <summary>
        /// Returns the discovered_on time of devices whose network interface matches a supplied
        /// address. Each value in the list is compared against both ip_address and host_name, so
        /// host names and IPs can share one list. The join also requires the interface IP to equal
        /// the device's own ip_address. The WHERE clause tests columns of the joined table, so a
        /// device without such an interface row is not returned despite the LEFT JOIN.
        /// </summary>
        internal override string GetAvailableDiscoveredOnTimeByIpAddresses =>
            @"SELECT ""Device"".""discovered_on""
              FROM ""Device""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              WHERE (""DeviceNetworkInterfaces"".""ip_address"" IN (@ipAddresses) OR ""DeviceNetworkInterfaces"".""host_name"" IN (@ipAddresses))";

        internal override string GetAvailableDiscoveredOnTimeByIds =>
            @"SELECT ""Device"".""device_id""
              FROM ""Device""              
              WHERE ""Device"".""device_id"" IN (@deviceIds) AND ""Device"".""discovered_on"" > @discoveredOn";

        /// <summary>
        /// Builds one page of device ids plus any extra columns. The inner select reads from
        /// FromTablesQueryPart, which must expose a source aliased "d". The outer select wraps it
        /// as derived table "d" so that FIRST/SKIP and the sort apply to the finished rows.
        /// </summary>
        internal override string CreateQueryToGetDevicesForPage(string queryColumns, string sortQueryPart, string constraintsPart, int pageNumber, int devicesPerPage)
        {
            // Appends a comma only when extra columns exist, so that "d"."device_id" always closes
            // the select list. An empty string gives just the id column. A null queryColumns
            // throws here, because Length is read.
            var queryColumnsString = queryColumns.Length > 0 ? $"{queryColumns}," : string.Empty;
            // pageNumber is one-based. For page 3 with 20 per page, skipCount is (3 - 1) * 20 =
            // 40, and the query returns rows 41 to 60. Page 1 skips 0 rows, and values below 1
            // produce a negative SKIP.
            var skipCount = (pageNumber - 1) * devicesPerPage;

            // constraintsPart and sortQueryPart are spliced in verbatim. The sort follows the
            // derived-table alias, so it must refer to columns by the outer "d" and by names in
            // the inner select list. A null sortQueryPart adds no ORDER BY, which leaves row
            // order, and so page contents, up to the database.
            return
                $@"SELECT FIRST {devicesPerPage} SKIP {skipCount} * FROM ( " +
                $@"   SELECT " + queryColumnsString + @" ""d"".""device_id"" " +
                $@"   " + FromTablesQueryPart + " " +
                $@"   " + constraintsPart + @") ""d"" " +
                $@"{sortQueryPart ?? ""}";
        }

        /// <summary>
        /// Builds one page of devices for a fixed view. The CTE collects the view's membership
        /// rows, and a LEFT JOIN marks each device with its view_id, or NULL when it is not in the
        /// view. No device is filtered out; view members are only ordered ahead of the others.
        /// </summary>
        internal override string CreateQueryToGetDevicesForFixViewPage(int? viewId, string queryColumns, int pageNumber, int devicesPerPage)
        {
            // Same comma rule as the other page builders: extra columns end with a comma before
            // the id and view_id columns, and an empty string adds nothing.
            var queryColumnsString = queryColumns.Length > 0 ? $"{queryColumns}," : string.Empty;
            // One-based page offset, the same as above. For example, page 2 with 50 per page skips
            // 50 rows.
            var skipCount = (pageNumber - 1) * devicesPerPage;
            // The id goes into the SQL as integer text. Without an id the literal NULL is written,
            // and "view_id"=NULL never evaluates to true, so the CTE is empty and every device
            // gets a NULL view_id.
            var viewIdValue = viewId.HasValue ? viewId.Value.ToString() : "NULL";

            // ORDER BY view_id DESC puts devices with a view_id first, because under a descending
            // sort Firebird places NULLs last. There is no secondary sort, so the order among
            // devices with an equal view_id is not fixed across pages.
            return
                @"WITH ""temp_list"" AS ( " +
                @"     SELECT * " +
                @"     FROM ""ViewDevices"" " +
                $@"     WHERE ""view_id""={viewIdValue}) " +
                $@"SELECT FIRST {devicesPerPage} SKIP {skipCount} * FROM ( " +
                $@"   SELECT " + queryColumnsString + @" ""d"".""device_id"", ""vd"".""view_id"" " +
                $@"   " + FromTablesQueryPart + " " +
                $@"   LEFT JOIN ""temp_list"" AS ""vd"" ON ""d"".""device_id"" = ""vd"".""device_id"" ) ""d"" " +
                @"ORDER BY ""d"".""view_id"" DESC";
        }

        /// <summary>
        /// Builds one page for the deleted-devices list from DeviceBaseInfo, left-joined to
        /// DeviceDeletedInfo as "dni". Devices without a deleted-info row still reach
        /// constraintsPart, which may test "dni" columns to restrict the list.
        /// </summary>
        internal override string CreateQueryToGetDeletedDevicesForPage(string queryColumns, string sortQueryPart, string constraintsPart, int pageNumber, int devicesPerPage)
        {
            // Extra columns get a trailing comma so the select list stays valid before
            // "d"."device_id". An empty string selects only the id.
            var queryColumnsString = queryColumns.Length > 0 ? $"{queryColumns}," : string.Empty;
            // Offset arithmetic, the same as the other builders. For example, page 4 with 25 per
            // page gives SKIP 75.
            var skipCount = (pageNumber - 1) * devicesPerPage;

            // constraintsPart directly follows the join text and is inserted unchanged. The
            // optional sortQueryPart applies to the outer derived table "d".
            return
                $@"SELECT FIRST {devicesPerPage} SKIP {skipCount} * FROM ( " +
                $@"   SELECT " + queryColumnsString + @" ""d"".""device_id"" " +
                $@"   FROM ""DeviceBaseInfo"" AS ""d"" " +
                $@"      LEFT JOIN ""DeviceDeletedInfo"" ""dni"" on ""d"".""device_id"" = ""dni"".""device_id"" " +
                constraintsPart + @") ""d"" " +
                $@"{sortQueryPart ?? ""}";
        }

        /// <summary>
        /// Existence check: it returns a single row holding the constant 1 when any Device row
        /// exists, and an empty result otherwise, without reading more than one row.
        /// </summary>
        internal override string SelectDevicesExists =>
            @"SELECT FIRST 1 1
              FROM ""Device""";

        /// <summary>
        /// Returns discovered_on for every device, with no filter or ordering.
        /// </summary>
        internal override string SelectAllDevicesDiscoveredOnDates =>
            @"SELECT ""discovered_on""
              FROM ""Device""";

        /// <summary>
        /// Reads the eight per-color toner columns, the base and the second set for black, cyan,
        /// yellow and magenta, from one Device row. The result is empty when the id is unknown.
        /// </summary>
        internal override string SelectPredictionToners =>
            @"SELECT 
                  ""toner_exch_perd_black"",
                  ""toner_exch_perd_cyan"",
                  ""toner_exch_perd_yellow"",
                  ""toner_exch_perd_magenta"",
                  ""toner_exch_perd_black2"",
                  ""toner_exch_perd_cyan2"",
                  ""toner_exch_perd_yellow2"",
                  ""toner_exch_perd_magenta2"" 
              FROM ""Device""
              WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Finds operation ids for a device. The device id is matched against the "target" column,
        /// the type must be in the bound list, and the status must equal a single value.
        /// </summary>
        internal override string SelectDeviceOperationsByTypeAndStatus =>
            @"SELECT ""operation_id""
              FROM ""Operations""
              WHERE ""target"" = @deviceId
                AND ""operation_type"" IN (@operationTypes) 
                AND ""operation_status_id"" = @operationStatus";

        /// <summary>
        /// Writes the literal 0 into connection_status for one device. No other column changes.
        /// </summary>
        internal override string SetNotConnectedForWifi =>
            @"UPDATE ""DeviceBaseInfo""
              SET ""connection_status"" = 0
              WHERE ""device_id"" = @device_id;";

        /// <summary>
        /// Adds one row per execution to UnmergedDeviceAlerts. "group" must stay quoted because
        /// GROUP is an SQL keyword. Parameter names match column names one for one.
        /// </summary>
        internal override string InsertUnmergedDeviceAlerts =>
            @"INSERT INTO ""UnmergedDeviceAlerts""
                  (""device_id""
                  ,""severity_level""
                  ,""training_level""
                  ,""group""
                  ,""group_index""
                  ,""location""
                  ,""code""
                  ,""code_decoded""
                  ,""decoded_parameter""
                  ,""description""
                  ,""receive_time""
                  ,""total_pages""
                  ,""sys_up_time""
                  ,""device_status""
                  ,""sub_summary"")
              VALUES
                  (@device_id
                  ,@severity_level
                  ,@training_level
                  ,@group
                  ,@group_index
                  ,@location
                  ,@code
                  ,@code_decoded
                  ,@decoded_parameter
                  ,@description
                  ,@receive_time
                  ,@total_pages
                  ,@sys_up_time
                  ,@device_status
                  ,@sub_summary)";

        /// <summary>
        /// The text comes from the shared Queries class rather than being written inline, so
        /// changes to this query belong there.
        /// </summary>
        internal override string SelectLocalAgentIds => Queries.SelectLocalAgentIds;

        /// <summary>
        /// Also delegated to Queries. This provider adds nothing to the shared text.
        /// </summary>
        internal override string SelectImportedDeviceIds => Queries.SelectImportedDeviceIds;

        /// <summary>
        /// Unlike its neighbors, this one uses the Firebird-specific Queries entry rather than a
        /// general one.
        /// </summary>
        internal override string IsJalrovikDevice => Queries.IsJalrovikDeviceFirebird;

        /// <summary>
        /// Shared life-counter query text, taken unchanged from Queries.
        /// </summary>
        internal override string SelectDeviceLifeCounters => Queries.SelectDeviceLifeCounters;

        /// <summary>
        /// Lists the current alerts of one device, meaning those with is_completed = 0, together
        /// with the counter snapshot stored on each alert row. Completed alerts are never returned.
        /// </summary>
        internal override string SelectAllCurrentDeviceAlertsWithCounters =>
            @"SELECT ""severity_level""
                  ,""training_level""
                  ,""group""
                  ,""group_index""
                  ,""location""
                  ,""code""
                  ,""description""
                  ,""receive_time""
                  ,""end_time""
                  ,""total_pages""
                  ,""sys_up_time""
                  ,""life_count_total""
                  ,""color_life_count_total""
                  ,""total_total""
                  ,""code_decoded""
                  ,""sub_summary""
              FROM ""DeviceAlerts""
              WHERE ""device_id"" = @device_id AND ""is_completed"" = 0";

        /// <summary>
        /// The insert text comes from the Firebird-specific entry in Queries, paired with the read
        /// query above that returns the counter columns.
        /// </summary>
        internal override string InsertDeviceAlertsWithCounters => Queries.InsertDeviceAlertsFirebirdWithCounters;

        /// <summary>
        /// Keeps one network-settings row per device: MATCHING on "device_id" updates the device's
        /// existing row, or inserts one when none exists. Every listed column is written on both
        /// paths, so callers must bind all parameters each time.
        /// </summary>
        internal override string InsertOrUpdateDeviceNetworkInformation => @"UPDATE OR INSERT INTO ""DeviceNetwork""
                  (""device_id""
                  ,""ethernet_mode""
                  ,""ipv4_is_used""
                  ,""ipv4_dhcp""
                  ,""ipv4_auto_ip""
                  ,""ipv4_ip_address""
                  ,""ipv4_subnet_mask""
                  ,""ipv4_default_gateway""
                  ,""ipv4_domain_name""
                  ,""ipv4_primary_dns""
                  ,""ipv4_secondary_dns""
                  ,""ipv6_is_used""
                  ,""ipv6_ra""
                  ,""ipv6_dhcp""
                  ,""ipv6_manual_ip""
                  ,""ipv6_manual_ip_pref_length""
                  ,""ipv6_linklocal_ip""
                  ,""ipv6_stateless_ip""
                  ,""ipv6_stateless_ip_pref_length""
                  ,""ipv6_stateful_ip""
                  ,""ipv6_stateful_ip_pref_length""
                  ,""ipv6_default_gateway""
                  ,""ipv6_domain_name""
                  ,""ipv6_primary_dns""
                  ,""ipv6_secondary_dns""
                  ,""wireless_mode""
                  ,""wireless_connection_status""
                  ,""wireless_ssid""
                  ,""wireless_security""
                  ,""wireless_channel""
                  ,""wireless_rssi""
                  ,""wifi_mode""
                  ,""wifi_device_name""
                  ,""wifi_ssid""
                  ,""wifi_security""
                  ,""wifi_pre_shared_key""
                  ,""wifi_channel""
                  ,""interface_type"")
              VALUES
                  (@device_id
                  ,@ethernet_mode
                  ,@ipv4_is_used
                  ,@ipv4_dhcp
                  ,@ipv4_auto_ip
                  ,@ipv4_ip_address
                  ,@ipv4_subnet_mask
                  ,@ipv4_default_gateway
                  ,@ipv4_domain_name
                  ,@ipv4_primary_dns
                  ,@ipv4_secondary_dns
                  ,@ipv6_is_used
                  ,@ipv6_ra
                  ,@ipv6_dhcp
                  ,@ipv6_manual_ip
                  ,@ipv6_manual_ip_pref_length
                  ,@ipv6_linklocal_ip
                  ,@ipv6_stateless_ip
                  ,@ipv6_stateless_ip_pref_length
                  ,@ipv6_stateful_ip
                  ,@ipv6_stateful_ip_pref_length
                  ,@ipv6_default_gateway
                  ,@ipv6_domain_name
                  ,@ipv6_primary_dns
                  ,@ipv6_secondary_dns
                  ,@wireless_mode
                  ,@wireless_connection_status
                  ,@wireless_ssid
                  ,@wireless_security
                  ,@wireless_channel
                  ,@wireless_rssi
                  ,@wifi_mode
                  ,@wifi_device_name
                  ,@wifi_ssid
                  ,@wifi_security
                  ,@wifi_pre_shared_key
                  ,@wifi_channel
                  ,@interface_type)
              MATCHING (""device_id"");";

        /// <summary>
        /// Appends one Wi-Fi client row per execution. No matching is done, so repeating a MAC
        /// address for a device stores a duplicate unless the table prevents it.
        /// </summary>
        internal override string InsertDeviceWiFiClient => @"INSERT INTO ""DeviceWiFiClient""
                  (""device_id""
                  ,""mac_address""
                  ,""wifi_device_name"")
              VALUES
                  (@device_id
                  ,@mac_address
                  ,@wifi_device_name);";

        /// <summary>
        /// Removes every Wi-Fi client row of one device, whatever its MAC address.
        /// </summary>
        internal override string DeleteDeviceWiFiClients => @"DELETE FROM ""DeviceWiFiClient""
              WHERE ""device_id"" = @device_id;";
        #endregion
    }
}
