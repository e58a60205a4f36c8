/*
 * Supplies SQL Server statement text for a device data store: counter updates and inserts, device
 * and SCEP certificate rows, optional functions and their activation keys, toner predictions,
 * discovery-time lookups and a paged device list. Nearly every member returns a fixed string whose
 * @-named placeholders the caller must bind before running it; nothing here opens a connection or
 * runs a query. Only two members take arguments: one passes a column list on to Queries, and the
 * paging builder joins SQL fragments into one batch. The members keep no state, so call order
 * matters only when the caller runs the statements, as with the certificate deletes and inserts.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.Device.Query
{
    internal sealed partial class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        #region since v2.6
        internal override string UpdateCounters
        {
            get
            {
                // If no row has the bound id, the UPDATE changes nothing and inserts nothing, so
                // the caller has to create the row first, for example with InsertGeneralCounters.
                var result = @"UPDATE ""DeviceCounter""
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

                return result;
            }
        }

        /// <summary>
        /// Gives the caller's column list to Queries.UpdateCountersAsSpecified unchanged and
        /// returns that text as is, so what the statement sets depends wholly on that helper and on
        /// the list passed in.
        /// </summary>
        internal override string UpdateCountersAsSpecified(List<string> columns)
        {
            return Queries.UpdateCountersAsSpecified(columns);
        }

        /// <summary>
        /// Opens with the same SET list as UpdateCounters, column for column up to added_time, then
        /// adds further counter columns such as copier_sum, the large_ and scanned_ groups, usage_
        /// totals and life counts. The two strings are separate literals, so a column added to one
        /// is not added to the other.
        /// </summary>
        internal override string UpdateCountersGateway
        {
            get 
            {
                // Every placeholder must be bound, the extra ones included, and @id again picks a
                // single DeviceCounter row by its "id".
                string updateQuery = @"UPDATE ""DeviceCounter""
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
                // As with UpdateCounters, a missing id gives zero affected rows and no error from
                // this text.
                return updateQuery;
            }
        }
        #endregion

        /// <summary>
        /// Creates a new DeviceCounter row keyed by device_id and fills 16 counter columns. Every
        /// other column of the table gets its schema default, or NULL if it has none, so the wider
        /// per-size and per-mode counters start unset until one of the update statements writes
        /// them.
        /// </summary>
        internal override string InsertGeneralCounters
        {
            get
            {
                // The column list and the VALUES list are in the same order, and both have 17
                // entries: device_id followed by the 16 counters. Any column added to one list has
                // to be added at the same position in the other.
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
        }

        /// <summary>
        /// Returns every certificate row for one device, sorted by certificate_number so callers
        /// see the same order each time.
        /// </summary>
        internal override string SelectDeviceCertificates
        {
            get
            {
                return @"SELECT *
              FROM ""DeviceCertificates""
              WHERE ""device_id"" = @device_id
              ORDER BY ""certificate_number""";
            }
        }

        /// <summary>
        /// Removes all DeviceCertificates rows for the device at once, and leaves
        /// SCEPCertificatesDevice untouched.
        /// </summary>
        internal override string DeleteDeviceCertificates
        {
            get
            {
                return @"DELETE
              FROM ""DeviceCertificates""
              WHERE ""device_id"" = @device_id";
            }
        }

        /// <summary>
        /// Deletes a device's SCEP rows whose cert_id is not among that device's DeviceCertificates
        /// thumbprints. Its effect depends on when it runs. If DeviceCertificates for the device
        /// has just been emptied with DeleteDeviceCertificates, the subquery is empty and every
        /// SCEP row for the device goes. If the new certificates were inserted first, only the SCEP
        /// rows without a matching thumbprint are removed.
        /// </summary>
        internal override string DeleteSCEPDeviceCertificates
        {
            get
            {
                // The "thumbprint" IS NOT NULL filter is needed: with a NULL in the subquery, NOT
                // IN is UNKNOWN for every row and nothing would be deleted. For example,
                // thumbprints {T1, NULL} would keep even a row whose cert_id is T9.
                return @"DELETE
              FROM ""SCEPCertificatesDevice""
              WHERE ""device_id"" = @device_id
                AND ""cert_id"" NOT IN (SELECT ""thumbprint"" FROM ""DeviceCertificates"" WHERE ""device_id"" = @device_id AND ""thumbprint"" IS NOT NULL)";
            }
        }

        internal override string InsertDeviceCertificates
        {
            get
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
        }

        /// <summary>
        /// Reads every optional-function row for a single device, with no type filter and no
        /// ordering.
        /// </summary>
        internal override string SelectOptionalFunctionsByDeviceId
        {
            get
            {
                return @"SELECT *
              FROM ""OptionalFunctions""
              WHERE ""device_id"" = @device_id";
            }
        }

		internal override string SelectOptionalFunctionsForMultipleDevices
		{
			get
			{
				return @"SELECT *
              FROM ""OptionalFunctions""
              WHERE ""device_id"" IN (@deviceIds)";
			}
		}

		internal override string SelectOptionalFunctionsByTypeForMultipleDevices
		{
			get
			{
				return @"SELECT *
              FROM ""OptionalFunctions""
              WHERE ""type"" = @type AND ""device_id"" IN (@deviceIds)";
			}
		}

		/// <summary>
		/// Inserts one optional function for a device. Placeholder names match the column names one
		/// for one, and eight values have to be bound each time.
		/// </summary>
		internal override string InsertOptionalFunctions
        {
            get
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
        }

        /// <summary>
        /// Clears every optional-function row for the device. The activation-key table is separate
        /// and this statement leaves it as it is.
        /// </summary>
        internal override string DeleteOptionalFunctions
        {
            get
            {
                return @"DELETE
              FROM ""OptionalFunctions""
              WHERE ""device_id"" = @device_id";
            }
        }

        /// <summary>
        /// Reads OptionalFunctinActivationInfo without a WHERE clause, so it returns the rows of
        /// all devices and types in one result. Any filtering has to happen in the caller.
        /// </summary>
        internal override string SelectOptionalFunctionsActivationInfo
        {
            get
            {
                return @"SELECT *
              FROM ""OptionalFunctinActivationInfo""";
            }
        }

        /// <summary>
        /// An upsert keyed on device_id and type: it first tries to update the stored
        /// activation_key and inserts a new row only if no row was changed.
        /// </summary>
        internal override string InsertOrUpdateOptionFucntionActivationInfo
        {
            get
            {
                // @@ROWCOUNT holds the row count of the statement just before it, so the UPDATE
                // has to stay directly in front of the IF. For example, with no row yet for
                // (device 7, type X), the UPDATE touches 0 rows and the INSERT runs; on the next
                // call it touches 1 row and the INSERT is skipped.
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
        }

        /// <summary>
        /// For one device, returns a single TonerPredictionInfo row per toner color: the one with
        /// the highest id. For example, rows 5 (black), 6 (cyan) and 7 (black) give rows 7 and 6.
        /// Grouping by device_id as well changes nothing here, because the device filter leaves one
        /// device.
        /// </summary>
        internal override string SelectTonerPredictionDevices
        {
            get
            {
                return @"SELECT *
              FROM ""TonerPredictionInfo"" AS ""tp""
              WHERE ""tp"".""id"" IN 
                (SELECT MAX(""tp1"".""id"") FROM ""TonerPredictionInfo"" AS ""tp1""
                    WHERE ""tp1"".""device_id"" = @device_id
                    GROUP BY ""tp1"".""device_id"", ""tp1"".""toner_color"")";
            }
        }

        internal override string AddTonerPredictions
        {
            get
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
        }

        internal override string UpdateTonerPredictionsTime
        {
            get
            {
                return @"UPDATE ""TonerPredictionInfo""
              SET ""added_time"" = @updateTime
              WHERE ""id"" in (@ids)";
            }
        }

        internal override string GetAvailableDiscoveredOnTimeByIpAddresses
        {
            get
            {
                // The WHERE clause tests DeviceNetworkInterfaces columns, so a Device with no
                // matching interface row has NULLs there and is not returned, even though the join
                // is a LEFT JOIN.
                return @"SELECT ""Device"".""discovered_on""
              FROM ""Device""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              WHERE (""DeviceNetworkInterfaces"".""ip_address"" IN (@ipAddresses) OR ""DeviceNetworkInterfaces"".""host_name"" IN (@ipAddresses))";
            }
        }

        internal override string GetAvailableDiscoveredOnTimeByIds
        {
            get
            {
                return @"SELECT ""Device"".""device_id""
              FROM ""Device""              
              WHERE ""Device"".""device_id"" IN (@deviceIds) AND ""Device"".""discovered_on"" > @discoveredOn";
            }
        }

        /// <summary>
        /// Builds one batch that ranks matching devices into #TempDeviceList and then returns a
        /// single page from it. The parts are joined as raw SQL text, not bound as parameters, so
        /// every fragment must already be valid SQL. sortQueryPart must be a complete ORDER BY
        /// clause, because it is used both inside OVER() and after the final WHERE.
        /// </summary>
        internal override string CreateQueryToGetDevicesForPage(string queryColumns, string sortQueryPart, string constraintsPart, int pageNumber, int devicesPerPage)
        {
            // The trailing comma is added only when extra columns exist. With an empty
            // queryColumns the select list goes straight from "d"."device_id" to ROW_NUMBER().
            string selectColumns = queryColumns.Length > 0 ? queryColumns + "," : string.Empty;
            // The page is 1-based. For example, pageNumber 3 with devicesPerPage 20 gives rows 41
            // to 60, and page 1 gives rows 1 to 20. With pageNumber 0 the range is -19 to 0, and
            // since ROW_NUMBER starts at 1 no rows come back.
            var recordIndexFrom = ((pageNumber - 1) * devicesPerPage) + 1;
            var recordIndexTo = ((pageNumber - 1) * devicesPerPage) + devicesPerPage;
            // The temp table has no "d" alias, so the prefix is stripped before re-sorting the
            // page. For example, ORDER BY "d"."name" becomes ORDER BY "name". That only works if
            // the sorted column was copied into the table through queryColumns or is device_id.
            string sortQueryPartForTempTable = sortQueryPart.Replace("\"d\".", "");

            // The statement order matters. The drop text comes before SELECT ... INTO, which in
            // SQL Server fails if #TempDeviceList already exists in the session. The index
            // statements come after the INTO has created the table, and the page select comes last
            // so it reads the filled table.
            return DropDeviceListTempTableIfExists + " " + @"SELECT ""d"".""device_id"", " + selectColumns + " " +
             @"     ROW_NUMBER() OVER(" + sortQueryPart + @") ""rownumber"" " +
             @"     INTO #TempDeviceList " +
             @"     " + FromTablesQueryPart + " " +
             @"     " + constraintsPart + " " +
             CreateClusteredIndexDeviceListTempTable + " " +
             CreateNonClusteredIndexDeviceListTempTable + " " +
             $"{SelectDeviceListTempTable} WHERE \"rownumber\" BETWEEN {recordIndexFrom} AND {recordIndexTo} {sortQueryPartForTempTable}";
        }

    }
}
