/*
 * Supplies the Firebird SQL text this query provider uses to write rows of the "DeviceCounter"
 * table. It offers three statements: an INSERT that stores a device's full counter snapshot, an
 * UPDATE that rewrites counters in an existing row found by its "id", and an UPDATE limited to
 * caller-named columns whose text comes from Queries. The two fixed statements are constant
 * verbatim strings returned by overriding properties, so the class holds no state and needs no
 * order of calls. Callers run the returned text themselves and must bind each @ placeholder by
 * name.
 */
#nullable disable
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Device.Query
{
    /// <summary>
    /// Firebird database query provider.
    /// </summary>
    internal sealed partial class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        #region "SUPPORT"

        /// <summary>
        /// Returns the same constant INSERT text on every read. The column list and the VALUES list
        /// run in the same order, and each parameter carries its column's name. Adding a counter
        /// therefore means adding it at the matching spot in both lists; a column without a value,
        /// or a value without a column, makes Firebird reject the statement. No "id" column is
        /// listed, so this statement never supplies one. Identifiers are double-quoted, which makes
        /// them case-sensitive in Firebird, so "DeviceCounter" and each lower-case column must
        /// match the stored names exactly. The doubled quotes are how a verbatim C# string yields a
        /// single quote character.
        /// </summary>
        internal override string InsertCountersGateway => @"INSERT INTO ""DeviceCounter""
                  (""device_id""
                  ,""added_time""
                  ,""value_updated""
                  ,""copier_black_and_white""
                  ,""copier_full_color""
                  ,""copier_full_color_low""
                  ,""copier_full_color_middle""
                  ,""copier_full_color_high""
                  ,""copier_single_color""
                  ,""printer_black_and_white""
                  ,""printer_full_color""
                  ,""printer_full_color_low""
                  ,""printer_full_color_middle""
                  ,""printer_full_color_high""
                  ,""fax_black_and_white""
                  ,""total_total""
                  ,""a3_black_and_white""
                  ,""a3_full_color""
                  ,""a3_full_color_low""
                  ,""a3_full_color_middle""
                  ,""a3_full_color_high""
                  ,""a3_single_color""
                  ,""b4_black_and_white""
                  ,""b4_full_color""
                  ,""b4_full_color_low""
                  ,""b4_full_color_middle""
                  ,""b4_full_color_high""
                  ,""b4_single_color""
                  ,""a4_black_and_white""
                  ,""a4_full_color""
                  ,""a4_full_color_low""
                  ,""a4_full_color_middle""
                  ,""a4_full_color_high""
                  ,""a4_single_color""
                  ,""b5_black_and_white""
                  ,""b5_full_color""
                  ,""b5_full_color_low""
                  ,""b5_full_color_middle""
                  ,""b5_full_color_high""
                  ,""b5_single_color""
                  ,""a5_black_and_white""
                  ,""a5_full_color""
                  ,""a5_full_color_low""
                  ,""a5_full_color_middle""
                  ,""a5_full_color_high""
                  ,""a5_single_color""
                  ,""folio_black_and_white""
                  ,""folio_full_color""
                  ,""folio_full_color_low""
                  ,""folio_full_color_middle""
                  ,""folio_full_color_high""
                  ,""folio_single_color""
                  ,""ledger_black_and_white""
                  ,""ledger_full_color""
                  ,""ledger_full_color_low""
                  ,""ledger_full_color_middle""
                  ,""ledger_full_color_high""
                  ,""ledger_single_color""
                  ,""legal_black_and_white""
                  ,""legal_full_color""
                  ,""legal_full_color_low""
                  ,""legal_full_color_middle""
                  ,""legal_full_color_high""
                  ,""legal_single_color""
                  ,""letter_black_and_white""
                  ,""letter_full_color""
                  ,""letter_full_color_low""
                  ,""letter_full_color_middle""
                  ,""letter_full_color_high""
                  ,""letter_single_color""
                  ,""statement_black_and_white""
                  ,""statement_full_color""
                  ,""statement_full_color_low""
                  ,""statement_full_color_middle""
                  ,""statement_full_color_high""
                  ,""statement_single_color""
                  ,""banner1_black_and_white""
                  ,""banner1_full_color""
                  ,""banner1_full_color_low""
                  ,""banner1_full_color_middle""
                  ,""banner1_full_color_high""
                  ,""banner1_single_color""
                  ,""banner2_black_and_white""
                  ,""banner2_full_color""
                  ,""banner2_full_color_low""
                  ,""banner2_full_color_middle""
                  ,""banner2_full_color_high""
                  ,""banner2_single_color""
                  ,""other1_black_and_white""
                  ,""other1_full_color""
                  ,""other1_full_color_low""
                  ,""other1_full_color_middle""
                  ,""other1_full_color_high""
                  ,""other1_single_color""
                  ,""other2_black_and_white""
                  ,""other2_full_color""
                  ,""other2_full_color_low""
                  ,""other2_full_color_middle""
                  ,""other2_full_color_high""
                  ,""other2_single_color""
                  ,""simplex_total""
                  ,""duplex_total""
                  ,""duplex_one_side""
                  ,""duplex_two_side""
                  ,""oneinone_total""
                  ,""twoinone_total""
                  ,""fourinone_total""
                  ,""copier_total_scaned""
                  ,""fax_total_scaned""
                  ,""other_total_scaned""
                  ,""total_copier""
                  ,""total_black_white""
                  ,""total_full_color""
                  ,""full_color_level1""
                  ,""full_color_level2""
                  ,""full_color_level3""
                  ,""total_single_color""
                  ,""total_printed""
                  ,""total_scanned""
                  ,""a3_total""
                  ,""b4_total""
                  ,""a4_total""
                  ,""b5_total""
                  ,""a5_total""
                  ,""folio_total""
                  ,""ledger_total""
                  ,""legal_total""
                  ,""letter_total""
                  ,""statement_total""
                  ,""banner1_total""
                  ,""banner2_total""
                  ,""other1_total""
                  ,""other2_total""
                  ,""copier_sum""
                  ,""copier_two_color""
                  ,""printer_sum""
                  ,""printer_two_color""
                  ,""printer_single_color""
                  ,""fax_total""
                  ,""fax_sum""
                  ,""other_total""
                  ,""other_sum""
                  ,""other_full_color""
                  ,""other_two_color""
                  ,""other_single_color""
                  ,""total_sum""
                  ,""total_two_color""
                  ,""total_low""
                  ,""total_middle""
                  ,""total_high""
                  ,""large_total""
                  ,""large_black_white""
                  ,""large_sum""
                  ,""large_full_color""
                  ,""large_two_color""
                  ,""large_single_color""
                  ,""duplex_large""
                  ,""duplex_double_click""
                  ,""scanned_copier_black_white""
                  ,""scanned_copier_sum""
                  ,""scanned_fax_black_white""
                  ,""scanned_fax_sum""
                  ,""scanned_email_total""
                  ,""scanned_email_black_white""
                  ,""scanned_email_sum""
                  ,""scanned_net_total""
                  ,""scanned_net_black_white""
                  ,""scanned_net_sum""
                  ,""scanned_total_black_white""
                  ,""scanned_total_sum""
                  ,""usage_print_total""
                  ,""usage_print_black_white""
                  ,""usage_print_sum""
                  ,""usage_print_full_color""
                  ,""usage_print_two_color""
                  ,""usage_print_single_color""
                  ,""usage_scan_total""
                  ,""usage_scan_black_white""
                  ,""usage_scan_sum""
                  ,""usage_professional_total""
                  ,""usage_professional_accent_total""
                  ,""usage_office_total""
                  ,""usage_office_accent_total""
                  ,""other_develop_total""
                  ,""other_develop_black_white""
                  ,""other_develop_sum""
                  ,""other_staple_total""
                  ,""other_double_click_total""
                  ,""other_double_click_black_white""
                  ,""other_double_click_sum""
                  ,""other_double_click_full_color""
                  ,""other_double_click_two_color""
                  ,""other_double_click_single_color""
                  ,""other_fax_send_total""
                  ,""other_fax_receive_total""
                  ,""other_configuration_total""
                  ,""other_linear_feet_total""
                  ,""life_count_total""
                  ,""color_life_count_total""
                  ,""other_black_white"")
              VALUES
                  (@device_id
                  ,@added_time
                  ,@value_updated
                  ,@copier_black_and_white
                  ,@copier_full_color
                  ,@copier_full_color_low
                  ,@copier_full_color_middle
                  ,@copier_full_color_high
                  ,@copier_single_color
                  ,@printer_black_and_white
                  ,@printer_full_color
                  ,@printer_full_color_low
                  ,@printer_full_color_middle
                  ,@printer_full_color_high
                  ,@fax_black_and_white
                  ,@total_total
                  ,@a3_black_and_white
                  ,@a3_full_color
                  ,@a3_full_color_low
                  ,@a3_full_color_middle
                  ,@a3_full_color_high
                  ,@a3_single_color
                  ,@b4_black_and_white
                  ,@b4_full_color
                  ,@b4_full_color_low
                  ,@b4_full_color_middle
                  ,@b4_full_color_high
                  ,@b4_single_color
                  ,@a4_black_and_white
                  ,@a4_full_color
                  ,@a4_full_color_low
                  ,@a4_full_color_middle
                  ,@a4_full_color_high
                  ,@a4_single_color
                  ,@b5_black_and_white
                  ,@b5_full_color
                  ,@b5_full_color_low
                  ,@b5_full_color_middle
                  ,@b5_full_color_high
                  ,@b5_single_color
                  ,@a5_black_and_white
                  ,@a5_full_color
                  ,@a5_full_color_low
                  ,@a5_full_color_middle
                  ,@a5_full_color_high
                  ,@a5_single_color
                  ,@folio_black_and_white
                  ,@folio_full_color
                  ,@folio_full_color_low
                  ,@folio_full_color_middle
                  ,@folio_full_color_high
                  ,@folio_single_color
                  ,@ledger_black_and_white
                  ,@ledger_full_color
                  ,@ledger_full_color_low
                  ,@ledger_full_color_middle
                  ,@ledger_full_color_high
                  ,@ledger_single_color
                  ,@legal_black_and_white
                  ,@legal_full_color
                  ,@legal_full_color_low
                  ,@legal_full_color_middle
                  ,@legal_full_color_high
                  ,@legal_single_color
                  ,@letter_black_and_white
                  ,@letter_full_color
                  ,@letter_full_color_low
                  ,@letter_full_color_middle
                  ,@letter_full_color_high
                  ,@letter_single_color
                  ,@statement_black_and_white
                  ,@statement_full_color
                  ,@statement_full_color_low
                  ,@statement_full_color_middle
                  ,@statement_full_color_high
                  ,@statement_single_color
                  ,@banner1_black_and_white
                  ,@banner1_full_color
                  ,@banner1_full_color_low
                  ,@banner1_full_color_middle
                  ,@banner1_full_color_high
                  ,@banner1_single_color
                  ,@banner2_black_and_white
                  ,@banner2_full_color
                  ,@banner2_full_color_low
                  ,@banner2_full_color_middle
                  ,@banner2_full_color_high
                  ,@banner2_single_color
                  ,@other1_black_and_white
                  ,@other1_full_color
                  ,@other1_full_color_low
                  ,@other1_full_color_middle
                  ,@other1_full_color_high
                  ,@other1_single_color
                  ,@other2_black_and_white
                  ,@other2_full_color
                  ,@other2_full_color_low
                  ,@other2_full_color_middle
                  ,@other2_full_color_high
                  ,@other2_single_color
                  ,@simplex_total
                  ,@duplex_total
                  ,@duplex_one_side
                  ,@duplex_two_side
                  ,@oneinone_total
                  ,@twoinone_total
                  ,@fourinone_total
                  ,@copier_total_scaned
                  ,@fax_total_scaned
                  ,@other_total_scaned
                  ,@total_copier
                  ,@total_black_white
                  ,@total_full_color
                  ,@full_color_level1
                  ,@full_color_level2
                  ,@full_color_level3
                  ,@total_single_color
                  ,@total_printed
                  ,@total_scanned
                  ,@a3_total
                  ,@b4_total
                  ,@a4_total
                  ,@b5_total
                  ,@a5_total
                  ,@folio_total
                  ,@ledger_total
                  ,@legal_total
                  ,@letter_total
                  ,@statement_total
                  ,@banner1_total
                  ,@banner2_total
                  ,@other1_total
                  ,@other2_total
                  ,@copier_sum
                  ,@copier_two_color
                  ,@printer_sum
                  ,@printer_two_color
                  ,@printer_single_color
                  ,@fax_total
                  ,@fax_sum
                  ,@other_total
                  ,@other_sum
                  ,@other_full_color
                  ,@other_two_color
                  ,@other_single_color
                  ,@total_sum
                  ,@total_two_color
                  ,@total_low
                  ,@total_middle
                  ,@total_high
                  ,@large_total
                  ,@large_black_white
                  ,@large_sum
                  ,@large_full_color
                  ,@large_two_color
                  ,@large_single_color
                  ,@duplex_large
                  ,@duplex_double_click
                  ,@scanned_copier_black_white
                  ,@scanned_copier_sum
                  ,@scanned_fax_black_white
                  ,@scanned_fax_sum
                  ,@scanned_email_total
                  ,@scanned_email_black_white
                  ,@scanned_email_sum
                  ,@scanned_net_total
                  ,@scanned_net_black_white
                  ,@scanned_net_sum
                  ,@scanned_total_black_white
                  ,@scanned_total_sum
                  ,@usage_print_total
                  ,@usage_print_black_white
                  ,@usage_print_sum
                  ,@usage_print_full_color
                  ,@usage_print_two_color
                  ,@usage_print_single_color
                  ,@usage_scan_total
                  ,@usage_scan_black_white
                  ,@usage_scan_sum
                  ,@usage_professional_total
                  ,@usage_professional_accent_total
                  ,@usage_office_total
                  ,@usage_office_accent_total
                  ,@other_develop_total
                  ,@other_develop_black_white
                  ,@other_develop_sum
                  ,@other_staple_total
                  ,@other_double_click_total
                  ,@other_double_click_black_white
                  ,@other_double_click_sum
                  ,@other_double_click_full_color
                  ,@other_double_click_two_color
                  ,@other_double_click_single_color
                  ,@other_fax_send_total
                  ,@other_fax_receive_total
                  ,@other_configuration_total
                  ,@other_linear_feet_total
                  ,@life_count_total
                  ,@color_life_count_total
                  ,@other_black_white)";

        internal override string UpdateCounters => @"UPDATE ""DeviceCounter""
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

        /// <summary>
        /// Returns whatever Queries.UpdateCountersAsSpecified builds from the same list, which is
        /// passed on unchanged, so this Firebird provider adds no handling of its own for the
        /// column-limited UPDATE. That call alone decides how an empty, null or duplicate-bearing
        /// list is treated and which parameter names the resulting text expects. Callers must
        /// therefore bind parameters to match its output, not to the fixed UpdateCounters
        /// statement.
        /// </summary>
        internal override string UpdateCountersAsSpecified(List<string> columns)
        {
            return Queries.UpdateCountersAsSpecified(columns);
        }

        #endregion
    }
}
