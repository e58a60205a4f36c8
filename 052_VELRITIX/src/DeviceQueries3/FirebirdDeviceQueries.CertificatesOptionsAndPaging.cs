/*
 * Builds the Firebird SQL text that the device query provider hands to its callers. The queries
 * cover counter rows, device certificates, optional functions and trial activation keys, toner
 * predictions, discovery times, paged device lists, operations and alerts. Most methods return a
 * fixed statement with named @ placeholders, and the caller binds the values. The three paging
 * builders instead assemble text from the caller's fragments and integers. Those fragments are
 * pasted in verbatim, so their placement inside the outer SELECT FIRST/SKIP decides what they can
 * contain. The certificate statements depend on each other: the SCEP cleanup keeps rows by
 * comparing against whatever DeviceCertificates holds when it runs.
 */
using DeviceQueries2;
using OBROVIK.DataAccess.DbController.Abstract;

namespace DeviceQueries3
{
    /// <summary>
    ///  FirebirdDeviceQueries
    /// </summary>
    internal sealed partial class FirebirdDeviceQueries : QueryProvider2, IFirebirdQueryProviderType
    {
        #region Overrides of QueryProvider2
        /// <summary>
        /// デバイスカウンタを更新する。
        /// </summary>
        internal override string UpdateDeviceCounterSql()
            {
                // Overwrites every counter column of one existing row, chosen by its "id" key
                // rather than by device_id, so the row keeps its device. Every placeholder in the
                // SET list must be bound, because the statement has no optional columns. The
                // columns fall into groups: per function (copier, printer, fax), per paper size
                // with black-and-white, full-colour low/middle/high and single-colour variants,
                // plus totals, scan, usage, double-click and life counters. Adding a column to the
                // table does not update it here until a matching SET line and parameter are added.
                return @"UPDATE ""DeviceCounter""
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
            }

        /// <summary>
        /// 複数台のデバイスカウンタ情報を登録する。
        /// </summary>
        internal override string InsertDeviceCounterSql()
            {
                // Creates a counter row with device_id and sixteen counter values, mostly totals
                // plus the copier and printer black-and-white counts. Every other counter column
                // is left to whatever the table assigns on insert. A full set of values needs the
                // UPDATE above, which finds the row by its "id" key.
                return @"INSERT INTO ""DeviceCounter""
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
            }

        /// <summary>
        /// 証明書を取得する。
        /// </summary>
        internal override string SelectDeviceCertificatesSql()
            {
                // Returns all stored columns of each certificate belonging to one device. The rows
                // are sorted by certificate_number, so callers get a stable order rather than
                // storage order.
                return @"SELECT *
              FROM ""DeviceCertificates""
              WHERE ""device_id"" = @device_id
              ORDER BY ""certificate_number""";
            }

        /// <summary>
        /// 証明書を削除する。
        /// </summary>
        internal override string DeleteDeviceCertificatesSql()
            {
                // Removes every certificate row of the device at once, whatever its number or
                // status. Running this before the SCEP cleanup leaves that cleanup no thumbprints
                // to keep, so all of the device's SCEP rows would then go.
                return @"DELETE
              FROM ""DeviceCertificates""
              WHERE ""device_id"" = @device_id";
            }

        /// <summary>
        /// Deletes the device's SCEP certificate rows whose cert_id no longer matches a thumbprint
        /// in DeviceCertificates for that device. The IS NOT NULL filter matters because of SQL
        /// rules: if the subquery returned a NULL, NOT IN would evaluate to unknown for every row
        /// and nothing would be deleted. A row whose own cert_id is NULL also evaluates to unknown
        /// and is kept. For example, thumbprints {A, B} with SCEP rows {A, C} leaves only A.
        /// </summary>
        internal override string DeleteScepCertificatesForDeviceSql() => @"DELETE
              FROM ""SCEPCertificatesDevice""
              WHERE ""device_id"" = @device_id
                AND ""cert_id"" NOT IN (SELECT ""thumbprint"" FROM ""DeviceCertificates"" WHERE ""device_id"" = @device_id AND ""thumbprint"" IS NOT NULL)";

        /// <summary>
        /// 証明書を登録する。
        /// </summary>
        internal override string InsertDeviceCertificatesSql()
            {
                // Adds one certificate row with its number, thumbprint, status, SCEP status,
                // assigned protocols, subject, expiry and content. No existing row is checked or
                // replaced, so inserting the same number twice depends on the table's constraints.
                return @"INSERT INTO ""DeviceCertificates""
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
            }

        /// <summary>
        /// オプション機能の情報を取得する。
        /// </summary>
        internal override string SelectOptionalFunctionsSql()
            {
                // Returns every optional-function row of a single device, with all columns, and
                // applies no type filter.
                return @"SELECT *
              FROM ""OptionalFunctions""
              WHERE ""device_id"" = @device_id";
            }

        /// <summary>
        /// オプション機能の情報を取得する。(DeviceCategoryテーブルを使用しない処理)
        /// </summary>
        internal override string SelectOptionalFunctionsByDeviceIdsSql()
            {
                // Returns all optional-function rows for the devices listed in @deviceIds. A
                // device with no rows simply contributes nothing, and nothing marks it as missing.
                return @"SELECT *
              FROM ""OptionalFunctions""
              WHERE ""device_id"" IN (@deviceIds)";
            }

        /// <summary>
        /// オプション機能の情報を取得を指定された型で取得する。
        /// </summary>
        internal override string SelectOptionalFunctionsByTypeSql()
            {
                // Narrows the multi-device lookup to one function type. A row must match both
                // @type and one of the ids in @deviceIds.
                return @"SELECT *
              FROM ""OptionalFunctions""
              WHERE ""type"" = @type AND ""device_id"" IN (@deviceIds)";
            }

        /// <summary>
        ///  オプション機能の情報を登録する。
        /// </summary>
        internal override string InsertOptionalFunctionsSql()
            {
                // Inserts one optional-function row holding its licence type, remaining counts,
                // expiry and the key-required and trial-activation flags. It is paired with the
                // delete below, which clears a device's rows by device_id only.
                return @"INSERT INTO ""OptionalFunctions""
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
            }

        /// <summary>
        /// オプション機能の情報を削除する。
        /// </summary>
        internal override string DeleteOptionalFunctionsSql()
            {
                // Removes all optional-function rows of a device regardless of type. Fresh rows
                // can then be written with the insert above without duplicating old ones.
                return @"DELETE
              FROM ""OptionalFunctions""
              WHERE ""device_id"" = @device_id";
            }

        /// <summary>
        /// 試用版のオプション情報取得SQL文
        /// </summary>
        internal override string SelectActivationInfoSql()
            {
                // Reads the whole activation table with no WHERE clause. Every device and type is
                // returned, and any per-device selection happens in the caller.
                return @"SELECT *
              FROM ""OptionalFunctinActivationInfo""";
            }

        /// <summary>
        /// 試用版のオプション情報登録SQL文
        /// </summary>
        internal override string UpsertActivationInfoSql()
            {
                // Uses Firebird's UPDATE OR INSERT with MATCHING on device_id and type. If a row
                // with that pair exists, its activation_key is overwritten; otherwise a new row is
                // added. Through this statement there is at most one key per device and type. The
                // statement text ends with a semicolon.
                return @"UPDATE OR INSERT INTO ""OptionalFunctinActivationInfo""
                (""device_id""
                ,""type""
                ,""activation_key"")
            VALUES
                (@device_id
                ,@type
                ,@activation_key)
            MATCHING (""device_id"", ""type"");";
            }

        /// <summary>
        /// Returns, for one device, the newest toner prediction of each toner colour.
        /// </summary>
        internal override string SelectLatestTonerPredictionSql()
            {
                // The inner query groups the device's predictions by device and toner colour and
                // keeps the highest id in each group; the outer query fetches the full rows for
                // those ids. For example, black rows with ids 3 and 7 and a cyan row with id 5
                // give rows 7 and 5. The joined ids come from the same table, so every one has a
                // matching tp1 row and the RIGHT JOIN yields no null-filled rows.
                return @"SELECT ""tp1"".*
              FROM ""TonerPredictionInfo"" AS ""tp1""
              RIGHT JOIN
              (SELECT MAX(""id"") AS ""id"" FROM ""TonerPredictionInfo""
              WHERE ""device_id"" = @device_id
              GROUP BY ""device_id"", ""toner_color"")
              AS ""tp2""
              ON(""tp1"".""id"" = ""tp2"".""id"")";
            }

        /// <summary>
        /// Stores one toner prediction row for a device and colour.
        /// </summary>
        internal override string InsertTonerPredictionSql()
            {
                // The placeholder names differ from the column names. @color fills toner_color,
                // @level fills toner_level, and @emptyDate, @lowDate, @pagesToEmpty and @addedTime
                // fill the date, page and time columns. Callers must bind these short names, not
                // the column names.
                return @"INSERT INTO ""TonerPredictionInfo""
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
            }

        /// <summary>
        /// Re-stamps existing toner prediction rows with a new time without changing their values.
        /// </summary>
        internal override string UpdateTonerPredictionTimeSql()
            {
                // Sets added_time to @updateTime on every row whose id is in @ids. Ids that match
                // no row are ignored.
                return @"UPDATE ""TonerPredictionInfo""
              SET ""added_time"" = @updateTime
              WHERE ""id"" in (@ids)";
            }

        #region Overwrited in Module method
        /// <summary>
        /// IPアドレス/ホスト名で登録日時(discovered_on)を取得する処理。
        /// </summary>
        internal override string SelectDiscoveredOnByIpSql()
            {
                // Returns discovered_on for devices whose network interface matches one of the
                // values in @ipAddresses. The same list is compared against both ip_address and
                // host_name, so a caller may mix addresses and names. The join also requires the
                // interface address to equal the device's own ip_address, so only that interface
                // can match. The WHERE clause filters on interface columns, which drops devices
                // without a matching interface despite the LEFT JOIN.
                return @"SELECT ""Device"".""discovered_on""
              FROM ""Device""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              WHERE (""DeviceNetworkInterfaces"".""ip_address"" IN (@ipAddresses) OR ""DeviceNetworkInterfaces"".""host_name"" IN (@ipAddresses))";
            }

        /// <summary>
        /// Picks out which of the given devices were discovered after a point in time.
        /// </summary>
        internal override string SelectDiscoveredDevicesSql()
            {
                // Returns the ids from @deviceIds whose discovered_on is strictly later than
                // @discoveredOn. A device discovered exactly at that time is excluded.
                return @"SELECT ""Device"".""device_id""
              FROM ""Device""              
              WHERE ""Device"".""device_id"" IN (@deviceIds) AND ""Device"".""discovered_on"" > @discoveredOn";
            }

        /// <summary>
        /// デバイス一覧のクエリを作成する。
        /// </summary>
        /// <param name="selectColumns"> 追加のカラムの指定文字列(null-> なし) </param>
        /// <param name="conditionalQuery"> 追加の条件文()</param>
        /// <param name="sortQuery">ソートクエリ</param>
        /// <param name="pageIndex">ページインデックス</param>
        /// <param name="pageItems">ページあたりのアイテム数</param>
        /// <returns> TSQL文 </returns>
        internal override string BuildPagedDeviceQuery(string selectColumns, string conditionalQuery, string sortQuery,
                                                      int pageIndex, int pageItems)
        {
            // A null or empty selectColumns yields no extra text. Otherwise a trailing comma is
            // added so that "d"."device_id" can follow in the select list; for example, "d"."name"
            // becomes "d"."name",.
            string additionalColumnsString = (selectColumns?.Length > 0) ? (selectColumns + ",") : string.Empty;

            // pageIndex is one-based: page 1 skips 0 rows, and page 3 with 20 items skips 40. The
            // value is not checked, so it is expected to be 1 or greater. The inner query takes
            // its FROM part from DeviceDetailsSql(), which must use the alias "d", and it carries
            // sortQuery. conditionalQuery is appended after the derived table's alias and may be
            // null. Firebird applies any WHERE there before FIRST and SKIP cut out the page.
            int offset = (pageIndex - 1) * pageItems;

            // Add the conditional conditions
            // Apply the sorting technique
            return $"SELECT FIRST {pageItems} SKIP {offset} * FROM ( " +
                   $"   SELECT {additionalColumnsString} \"d\".\"device_id\" " +
                   $"   {DeviceDetailsSql()} " +
                   $"   {sortQuery}) \"d\" " +
                   (conditionalQuery ?? "");
        }

        /// <summary>
        /// データをビューに基づいてページングして取得するクエリを生成します
        /// </summary>
        /// <param name="viewId">表示に使用するビューID</param>
        /// <param name="sortQuery">ソートクエリ</param>
        /// <param name="pageIndex">取得するページのインデックス</param>
        /// <param name="pageItems">ページごとのアイテム数</param>
        /// <returns>ページングされたデータを取得するクエリ文字列</returns>
        internal override string BuildViewDevicesPagedQuery(int? viewId, string sortQuery, 
                                                    int pageIndex, int pageItems)
        {
            // Unlike the other builders, the extra select-list text comes from sortQuery. Whatever
            // is passed there lands in the inner SELECT list followed by a comma, so it must be
            // column expressions. sortQuery is dereferenced without a null check, so a null value
            // throws NullReferenceException.
            string additionalColumnsString = (sortQuery.Length > 0) ? (sortQuery + ",") : string.Empty;

            // Uses the same one-based page arithmetic as the other builders: (pageIndex - 1) *
            // pageItems rows are skipped.
            int offset = (pageIndex - 1) * pageItems;

            // viewId is written into the SQL as literal text rather than bound as a parameter. A
            // null viewId adds nothing after the equals sign, so callers pass a value. The closing
            // parenthesis here ends the WITH body.
            var viewDeviceCondition = $"     WHERE \"view_id\"={viewId}) ";

            // temp_list holds the membership rows of the chosen view. The LEFT JOIN keeps every
            // device from DeviceDetailsSql() and attaches view_id only where the device belongs to
            // that view. Sorting by view_id descending places members ahead of non-members,
            // because Firebird puts NULLs last in descending order. FIRST and SKIP then take the
            // requested page from that ordering.
            return "WITH \"temp_list\" AS ( " +
                   "     SELECT * " +
                   "     FROM \"ViewDevices\" " +
                   viewDeviceCondition +
                   $"SELECT FIRST {pageItems} SKIP {offset} * FROM ( " +
                   $"   SELECT {additionalColumnsString} \"d\".\"device_id\", \"vd\".\"view_id\" " +
                   $"   {DeviceDetailsSql()} " +
                   $"   LEFT JOIN \"temp_list\" AS \"vd\" ON \"d\".\"device_id\" = \"vd\".\"device_id\" ) \"d\" " +
                   "ORDER BY \"d\".\"view_id\" DESC";
        }

        /// <summary>
        /// デバイス一覧のクエリを作成する。
        /// </summary>
        /// <param name="selectColumns"> 追加のカラムの指定文字列(null-> なし) </param>
        /// <param name="conditionalQuery"> 追加の条件文()</param>
        /// <param name="sortQuery">ソートクエリ</param>
        /// <param name="pageIndex">ページインデックス</param>
        /// <param name="pageItems">ページあたりのアイテム数</param>
        /// <returns> TSQL文 </returns>
        internal override string BuildPagedDeviceBaseQuery(string selectColumns, string conditionalQuery, 
                                                                   string sortQuery, int pageIndex, int pageItems)
        {
            // Builds the same paging shape as the first builder, but over DeviceBaseInfo
            // left-joined to DeviceDeletedInfo instead of DeviceDetailsSql(). Devices without a
            // deleted-info row stay in the list with null "dni" columns.
            string additionalColumnsString = (selectColumns?.Length > 0) ? (selectColumns + ",") : string.Empty;

            // Uses the same one-based offset as the other builders. sortQuery follows the join
            // directly, so it may refer to the "d" and "dni" aliases. conditionalQuery again
            // filters the outer derived table, under the alias "d", before the page is taken.
            int offset = (pageIndex - 1) * pageItems;

            // Add the conditional conditions

            // Apply the sorting technique
            return $"SELECT FIRST {pageItems} SKIP {offset} * FROM ( " +
                   $"   SELECT {additionalColumnsString} \"d\".\"device_id\" " +
                   "   FROM \"DeviceBaseInfo\" AS \"d\" " +
                   "      LEFT JOIN \"DeviceDeletedInfo\" \"dni\" on \"d\".\"device_id\" = \"dni\".\"device_id\" " +
                   $"{sortQuery}) \"d\" " + (conditionalQuery ?? "");
        }

        #endregion

        /// <summary>
        /// デバイスリストのレコード数を取得するクエリを作成する。
        /// </summary>
        /// <returns> TSQL文 </returns>
        internal override string SelectDeviceExistsSql()
            {
                // Returns a single row containing 1 when the Device table has any row, and an
                // empty result when it has none. FIRST 1 lets Firebird stop after the first row
                // instead of counting.
                return @"SELECT FIRST 1 1
              FROM ""Device""";
            }

        /// <summary>
        /// Reads discovered_on for every device in the table, with no filter or ordering.
        /// </summary>
        internal override string SelectDiscoveredOnSql()
            {
                // With no WHERE clause, the result size grows with the Device table.
                return @"SELECT ""discovered_on""
              FROM ""Device""";
            }

        /// <summary>
        /// 前回交換日を取得する
        /// </summary>
        internal override string SelectTonerExchangePeriodSql()
            {
                // Reads the stored toner exchange periods of one device. There are eight columns:
                // black, cyan, yellow and magenta, each with a second variant suffixed 2.
                return @"SELECT 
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
            }

        /// <summary>
        /// Finds a device's operations of certain types that are in a given state.
        /// </summary>
        internal override string SelectOperationsSql()
            {
                // Only the operation_id is returned. A row must match the target device, have an
                // operation_type listed in @operationTypes, and have exactly the status
                // @operationStatus.
                return @"SELECT ""operation_id""
              FROM ""Operations""
              WHERE ""target"" = @deviceId
                AND ""operation_type"" IN (@operationTypes) 
                AND ""operation_status_id"" = @operationStatus";
            }

        /// <summary>
        /// Marks a device as no longer connected in the base info table.
        /// </summary>
        internal override string ClearConnectionStatusSql()
        {
            // Writes connection_status 0 for the device_id given, and does not touch other devices
            // or columns. The statement text ends with a semicolon.
            return @"UPDATE ""DeviceBaseInfo""
              SET ""connection_status"" = 0
              WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// 未マージのアラート情報を登録するクエリ
        /// </summary>
        internal override string InsertUnmergedAlertSql()
            {
                // Adds one alert to the unmerged table, with its severity, training level, group
                // and index, location, code and decoded forms, description, receive time, page
                // count, uptime, device status and sub-summary. "group" is quoted because GROUP is
                // a reserved word in SQL; unquoted, it would not parse as a column name.
                return @"INSERT INTO ""UnmergedDeviceAlerts""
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
            }

        /// <summary>
        /// Returns the DeviceSql.LocalAgentDeviceIdsQuery text unchanged, so this provider adds
        /// nothing Firebird-specific to it.
        /// </summary>
        internal override string GetSharedFragmentOne() => DeviceSql.LocalAgentDeviceIdsQuery;

        /// <summary>
        /// Returns the DeviceSql.ImportedDeviceIdsQuery text as it is, without changes.
        /// </summary>
        internal override string GetSharedFragmentTwo() => DeviceSql.ImportedDeviceIdsQuery;

        /// <summary>
        /// Returns the DeviceSql.IsJalrovikDeviceQuery text as it is, without changes.
        /// </summary>
        internal override string GetSharedFragmentThree() => DeviceSql.IsJalrovikDeviceQuery;

        /// <summary>
        /// Returns the DeviceSql.CounterTotalsQuery text as it is, without changes.
        /// </summary>
        internal override string GetSharedFragmentFour() => DeviceSql.CounterTotalsQuery;

        /// <summary>
        /// アラートの取得クエリ
        /// </summary>
        internal override string SelectAlertHistorySql()
            {
                // Returns the device's alerts whose is_completed flag is 0, together with their
                // counter snapshots. The query has no ORDER BY, so the caller cannot rely on the
                // row order.
                return @"SELECT ""severity_level""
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
            }

        /// <summary>
        /// Returns the DeviceSql.InsertAlertQuery text as it is; the matching unmerged-alert insert
        /// is the statement built above.
        /// </summary>
        internal override string GetSharedFragmentFive() => DeviceSql.InsertAlertQuery;
        #endregion
    }
}
