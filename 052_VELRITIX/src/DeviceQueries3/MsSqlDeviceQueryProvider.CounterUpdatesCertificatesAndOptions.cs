/*
 * Supplies the SQL Server statement text this provider uses for device counters, device
 * certificates, optional functions and their activation keys, toner predictions and discovery
 * lookups, by overriding methods of QueryProvider2. Each method returns a string and holds no
 * state. Only BuildQueryText computes its text, by handing a field list to DeviceSql; the others
 * return fixed verbatim literals. None of them opens a connection or binds values, so the caller
 * must supply each @name the chosen statement uses and then execute it. Inside the @-prefixed
 * literals each doubled quote becomes one double quote, so names such as "DeviceCounter" reach SQL
 * Server quoted, and it reads them as identifiers when QUOTED_IDENTIFIER is on.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using System.Collections.Generic;
using DeviceQueries2;

namespace DeviceQueries3
{
    internal sealed partial class MsSqlDeviceQueryProvider : QueryProvider2, IMsSqlQueryProviderType
    {
        #region "Override Methods"
        /// <summary>
        /// Returns a counter update keyed by id that covers the per-paper-size colour breakdowns,
        /// the simplex, duplex and n-in-one totals, the scan totals, the size totals and
        /// added_time. Every column in the SET list is overwritten, so a caller must bind all of
        /// these parameters on each call, and whatever is bound, including a null, replaces the
        /// stored value. A non-matching id updates zero rows without raising an error.
        /// </summary>
        internal override string GetUpdateQuery()
            {
                // Each parameter name repeats its column name exactly, including the
                // copier_total_scaned, fax_total_scaned and other_total_scaned spellings. Changing
                // either side of a pair here therefore also changes the name every caller must
                // bind.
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
              WHERE ""id"" = @id";
            }

        /// <summary>
        /// Unlike the fixed statements around it, this update text depends on the caller's field
        /// list. The override passes that list through unchanged and returns what
        /// DeviceSql.BuildCounterUpdate produces, so the columns, the parameter names and the
        /// handling of an empty or null list are all decided there.
        /// </summary>
        internal override string BuildQueryText(List<string> fieldNames)
        {
            return DeviceSql.BuildCounterUpdate(fieldNames);
        }

        /// <summary>
        /// Returns the wider counter update. It starts with the same SET assignments as
        /// GetUpdateQuery, in the same order, and then adds the *_sum, *_two_color, large_*,
        /// scanned_*, usage_*, double-click, fax send and receive, and life-count columns. Because
        /// the shared block is written out twice, a change to one of those shared columns must be
        /// made in both strings. A caller of this version binds every parameter of the shorter
        /// update plus the added ones.
        /// </summary>
        internal override string UpdateDeviceCounterSql()
            {
                // added_time sits in the middle of this list because the extra columns follow the
                // shared block. Position in a SET list has no effect on the result; only the
                // parameter names matter, and the row is still chosen by id alone.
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
        /// Creates a counter row for a device holding only the base totals, the three scan totals
        /// and the copier and printer black-and-white counts. Every other counter column, including
        /// added_time, is left out of the statement, so it takes whatever the table supplies for
        /// omitted columns. The statement returns no generated key, so a caller that later needs
        /// the row's id for an update must read it separately.
        /// </summary>
        internal override string InsertDeviceCounterSql()
            {
                // Columns and VALUES are matched by position, so the two lists must keep the same
                // order. For example, device_id pairs with @device_id and total_black_white with
                // @total_black_white; moving a name in only one list would store a counter in the
                // wrong column.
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
        /// Returns every certificate row of one device ordered by certificate_number. A device with
        /// no certificates yields an empty result, not an error.
        /// </summary>
        internal override string SelectDeviceCertificatesSql()
            {
                return @"SELECT *
              FROM ""DeviceCertificates""
              WHERE ""device_id"" = @device_id
              ORDER BY ""certificate_number""";
            }

        /// <summary>
        /// Removes all certificate rows of one device in a single statement; rows in
        /// SCEPCertificatesDevice are not touched here. Because SCEP cleanup reads
        /// DeviceCertificates, running this first changes what DeleteScepCertificatesForDeviceSql
        /// removes.
        /// </summary>
        internal override string DeleteDeviceCertificatesSql()
            {
                return @"DELETE
              FROM ""DeviceCertificates""
              WHERE ""device_id"" = @device_id";
            }

        /// <summary>
        /// Removes SCEP rows of one device whose cert_id is not among the non-null thumbprints of
        /// that device's certificates, so the result depends on when it runs. For example, if
        /// device 5 has certificate thumbprints A and B and SCEP rows A and C, only C is deleted.
        /// If DeleteDeviceCertificatesSql has already emptied device 5's certificates, the subquery
        /// is empty and both A and C are deleted.
        /// </summary>
        internal override string DeleteScepCertificatesForDeviceSql()
            {
                // The IS NOT NULL filter matters for NOT IN: if the subquery returned even one
                // null thumbprint, cert_id NOT IN would evaluate to unknown for every row and
                // nothing would be deleted. A certificate stored without a thumbprint would then
                // block the whole cleanup.
                return @"DELETE
              FROM ""SCEPCertificatesDevice""
              WHERE ""device_id"" = @device_id
                AND ""cert_id"" NOT IN (SELECT ""thumbprint"" FROM ""DeviceCertificates"" WHERE ""device_id"" = @device_id AND ""thumbprint"" IS NOT NULL)";
            }

        /// <summary>
        /// Inserts one certificate row per call, so a device with several certificates needs one
        /// execution per certificate. The thumbprint stored here is the value the SCEP cleanup
        /// compares with cert_id, so a row inserted with a null thumbprint keeps no SCEP row.
        /// </summary>
        internal override string InsertDeviceCertificatesSql()
            {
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
        /// Reads all optional-function rows for one device; an unknown device_id yields an empty
        /// result.
        /// </summary>
        internal override string SelectOptionalFunctionsSql()
            {
                return @"SELECT *
              FROM ""OptionalFunctions""
              WHERE ""device_id"" = @device_id";
            }

        internal override string SelectOptionalFunctionsByDeviceIdsSql()
            {
                return @"SELECT *
              FROM ""OptionalFunctions""
              WHERE ""device_id"" IN (@deviceIds)";
            }
        internal override string SelectOptionalFunctionsByTypeSql()
            {
                return @"SELECT *
              FROM ""OptionalFunctions""
              WHERE ""type"" = @type AND ""device_id"" IN (@deviceIds)";
            }

        /// <summary>
        /// Inserts one optional-function row per call with its licence state, remaining count,
        /// expiry and two flags. The statement does not look for an existing row with the same
        /// device and type, so inserting a function already stored adds a second row unless the
        /// table rejects it. Deleting the device's rows with DeleteOptionalFunctionsSql first
        /// avoids that.
        /// </summary>
        internal override string InsertOptionalFunctionsSql()
            {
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
        /// Clears every optional-function row of one device regardless of type. Activation keys
        /// live in a separate table and are not removed here.
        /// </summary>
        internal override string DeleteOptionalFunctionsSql()
            {
                return @"DELETE
              FROM ""OptionalFunctions""
              WHERE ""device_id"" = @device_id";
            }

        /// <summary>
        /// Reads every activation-info row of every device with no filter, so the caller must pick
        /// out the device and type it needs.
        /// </summary>
        internal override string SelectActivationInfoSql()
            {
                // The table name here and in UpsertActivationInfoSql must stay identical and match
                // the database table exactly.
                return @"SELECT *
              FROM ""OptionalFunctinActivationInfo""";
            }

        internal override string UpsertActivationInfoSql()
            {
                // The IF must follow the UPDATE directly, because any statement placed between
                // them would reset @@ROWCOUNT and the insert decision would then follow that
                // statement instead. If several rows already share the same device and type, all
                // of them get the new key and no insert happens.
                return @"UPDATE ""OptionalFunctinActivationInfo""
              SET ""activation_key"" = @activation_key
              WHERE ""device_id"" = @device_id AND ""type"" = @type;
              
              IF @@ROWCOUNT = 0
                  INSERT INTO ""OptionalFunctinActivationInfo""
                      (""device_id""
                      ,""type""
                      ,""activation_key"")
                  VALUES
                      (@device_id
                      ,@type
                      ,@activation_key);";
            }

        /// <summary>
        /// Returns, for one device, the newest prediction per toner colour, where newest means the
        /// highest id, not the latest added_time. The subquery groups that device's rows by
        /// device_id and toner_color and takes MAX(id) in each group; the outer query returns those
        /// full rows. For example, rows 10 black, 11 cyan and 12 black give ids 12 and 11, so one
        /// row per colour comes back.
        /// </summary>
        internal override string SelectLatestTonerPredictionSql()
            {
                // Because rows are picked by id, refreshing added_time with
                // UpdateTonerPredictionTimeSql never changes which row is returned; only a row
                // with a higher id for that colour does. A device with no predictions returns no
                // rows.
                return @"SELECT *
              FROM ""TonerPredictionInfo"" AS ""tp""
              WHERE ""tp"".""id"" IN 
                (SELECT MAX(""tp1"".""id"") FROM ""TonerPredictionInfo"" AS ""tp1""
                    WHERE ""tp1"".""device_id"" = @device_id
                    GROUP BY ""tp1"".""device_id"", ""tp1"".""toner_color"")";
            }

        internal override string InsertTonerPredictionSql()
            {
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

        internal override string UpdateTonerPredictionTimeSql()
            {
                return @"UPDATE ""TonerPredictionInfo""
              SET ""added_time"" = @updateTime
              WHERE ""id"" in (@ids)";
            }

        /// <summary>
        /// Looks up discovered_on for devices reached by any of the given addresses or host names.
        /// A device joins only the interface row that has both its device_id and its own
        /// ip_address, so a host_name match counts only on that interface. The WHERE clause tests
        /// columns of the joined table, which are null for a device with no such interface, so
        /// those devices never match and the result equals an inner join.
        /// </summary>
        internal override string SelectDiscoveredOnByIpSql()
            {
                // Only discovered_on is returned, without device_id, so the caller cannot tell
                // from the result which device or address matched. A device whose address and host
                // name are both in the list still appears once, because the OR is tested per row.
                return @"SELECT ""Device"".""discovered_on""
              FROM ""Device""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              WHERE (""DeviceNetworkInterfaces"".""ip_address"" IN (@ipAddresses) OR ""DeviceNetworkInterfaces"".""host_name"" IN (@ipAddresses))";
            }

        internal override string SelectDiscoveredDevicesSql()
            {
                return @"SELECT ""Device"".""device_id""
              FROM ""Device""              
              WHERE ""Device"".""device_id"" IN (@deviceIds) AND ""Device"".""discovered_on"" > @discoveredOn";
            }
        #endregion
    }
}
