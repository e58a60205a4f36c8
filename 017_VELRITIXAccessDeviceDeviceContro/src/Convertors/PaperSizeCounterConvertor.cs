/*
 * Builds the per-paper-size print totals shown in the UI from an
 * ACCOUNTING_PRINT_PAPER_SIZE_COUNTER_ENTRY. Vo2Ui checks fourteen size counters in a fixed order,
 * skips any that are null, and adds one int for each counter that is present.
 * PaperSizeCounterNamesConvertor walks the same counters in the same order with the same null
 * checks, so index i here and index i in its name list describe the same size. Ui2Vo passes its
 * input through unchanged.
 */
using System.Collections;
using System.Xml;

using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using VELRITIX.AccessDevice.DeviceController.Types;
using System.Collections.Generic;


namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class PaperSizeCounterConvertor : IPropertyConvertor
    {


        /// <summary>
        /// Needs no configuration; the node list and property are ignored.
        /// </summary>
        public void Initialize(List<XmlNode> c, KmwsProperty d)
        {
        }

        public object Vo2Ui(object o)
        {
            if (o == null) return null;

            Core.Services.Soap.LogManagement.CouterInformation.ACCOUNTING_PRINT_PAPER_SIZE_COUNTER_ENTRY entry = o as Core.Services.Soap.LogManagement.CouterInformation.ACCOUNTING_PRINT_PAPER_SIZE_COUNTER_ENTRY;
            // Null input and any other type both give null, not an empty list.
            if (entry == null) return (null);

            // An ArrayList of boxed ints; if every counter is null it is returned empty.
            ArrayList list = new ArrayList();
            if (entry.accounting_print_a3_counter != null)
            {
                // The total for a size is black-and-white plus color plus single-color, cast to
                // int; for example 10, 5 and 2 give 17.
                list.Add((int)(entry.accounting_print_a3_counter.black_and_white + entry.accounting_print_a3_counter.color + entry.accounting_print_a3_counter.single_color));
            }
            if (entry.accounting_print_b4_counter != null)
            {
                list.Add((int)(entry.accounting_print_b4_counter.black_and_white + entry.accounting_print_b4_counter.color + entry.accounting_print_b4_counter.single_color));
            }
            if (entry.accounting_print_a4_counter != null)
            {
                list.Add((int)(entry.accounting_print_a4_counter.black_and_white + entry.accounting_print_a4_counter.color + entry.accounting_print_a4_counter.single_color));
            }
            if (entry.accounting_print_b5_counter != null)
            {
                list.Add((int)(entry.accounting_print_b5_counter.black_and_white + entry.accounting_print_b5_counter.color + entry.accounting_print_b5_counter.single_color));
            }
            if (entry.accounting_print_a5_counter != null)
            {
                list.Add((int)(entry.accounting_print_a5_counter.black_and_white + entry.accounting_print_a5_counter.color + entry.accounting_print_a5_counter.single_color));
            }
            // Banner sizes come after A5 and before Folio; reordering these blocks would misalign
            // the totals with the names list.
            if (entry.accounting_print_banner1_counter != null)
            {
                list.Add((int)(entry.accounting_print_banner1_counter.black_and_white + entry.accounting_print_banner1_counter.color + entry.accounting_print_banner1_counter.single_color));
            }
            if (entry.accounting_print_banner2_counter != null)
            {
                list.Add((int)(entry.accounting_print_banner2_counter.black_and_white + entry.accounting_print_banner2_counter.color + entry.accounting_print_banner2_counter.single_color));
            }
            if (entry.accounting_print_folio_counter != null)
            {
                list.Add((int)(entry.accounting_print_folio_counter.black_and_white + entry.accounting_print_folio_counter.color + entry.accounting_print_folio_counter.single_color));
            }
            if (entry.accounting_print_ledger_counter != null)
            {
                list.Add((int)(entry.accounting_print_ledger_counter.black_and_white + entry.accounting_print_ledger_counter.color + entry.accounting_print_ledger_counter.single_color));
            }
            if (entry.accounting_print_legal_counter != null)
            {
                list.Add((int)(entry.accounting_print_legal_counter.black_and_white + entry.accounting_print_legal_counter.color + entry.accounting_print_legal_counter.single_color));
            }
            if (entry.accounting_print_letter_counter != null)
            {
                list.Add((int)(entry.accounting_print_letter_counter.black_and_white + entry.accounting_print_letter_counter.color + entry.accounting_print_letter_counter.single_color));
            }
            if (entry.accounting_print_statement_counter != null)
            {
                list.Add((int)(entry.accounting_print_statement_counter.black_and_white + entry.accounting_print_statement_counter.color + entry.accounting_print_statement_counter.single_color));
            }
            if (entry.accounting_print_other1_counter != null)
            {
                list.Add((int)(entry.accounting_print_other1_counter.black_and_white + entry.accounting_print_other1_counter.color + entry.accounting_print_other1_counter.single_color));
            }
            if (entry.accounting_print_other2_counter != null)
            {
                list.Add((int)(entry.accounting_print_other2_counter.black_and_white + entry.accounting_print_other2_counter.color + entry.accounting_print_other2_counter.single_color));
            }

            return (list);
        }

        /// <summary>
        /// No reverse conversion: the UI value is returned as is.
        /// </summary>
        public object Ui2Vo(object o)
        {
            return (o);
        }
    }
}
