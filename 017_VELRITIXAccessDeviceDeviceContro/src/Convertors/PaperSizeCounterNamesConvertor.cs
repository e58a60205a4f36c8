/*
 * Produces the paper-size labels that go with the totals from PaperSizeCounterConvertor. Vo2Ui
 * adds a label for each non-null counter of an ACCOUNTING_PRINT_PAPER_SIZE_COUNTER_ENTRY, using
 * the same order and the same null checks, so the two lists line up by index. Ui2Vo returns its
 * input unchanged.
 */
using System.Collections;
using System.Xml;

using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using VELRITIX.AccessDevice.DeviceController.Types;
using System.Collections.Generic;


namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class PaperSizeCounterNamesConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Fixed label text for each size; list positions come from the order of the checks below,
        /// not from the order of these constants.
        /// </summary>
        private const string A3 = "A3";
        private const string B4 = "B4";
        private const string A4 = "A4";
        private const string B5 = "B5";
        private const string A5 = "A5";
        private const string Ledger = "Ledger";
        private const string Folio = "Folio";
        private const string Legal = "Legal";
        private const string Letter = "Letter";
        private const string Statement = "Statement";
        private const string Other1 = "Other1";
        private const string Other2 = "Other2";
        private const string Banner1 = "Banner1";
        private const string Banner2 = "Banner2";

        public void Initialize(List<XmlNode> c, KmwsProperty d)
        {
        }

        public object Vo2Ui(object o)
        {
            if (o == null) return null;

            Core.Services.Soap.LogManagement.CouterInformation.ACCOUNTING_PRINT_PAPER_SIZE_COUNTER_ENTRY entry = o as Core.Services.Soap.LogManagement.CouterInformation.ACCOUNTING_PRINT_PAPER_SIZE_COUNTER_ENTRY;
            // Any input that is not a counter entry gives null.
            if (entry == null) return (null);

            ArrayList list = new ArrayList();

            if (entry.accounting_print_a3_counter != null)
            {
                // Example: if only the A3 and A4 counters are present, the list is A3, A4,
                // matching the two totals at indexes 0 and 1.
                list.Add(A3);
            }
            if (entry.accounting_print_b4_counter != null)
            {
                list.Add(B4);
            }
            if (entry.accounting_print_a4_counter != null)
            {
                list.Add(A4);
            }
            if (entry.accounting_print_b5_counter != null)
            {
                list.Add(B5);
            }
            if (entry.accounting_print_a5_counter != null)
            {
                list.Add(A5);
            }
            // Banner1 and Banner2 come right after A5, as in the totals list, even though their
            // constants are declared last.
            if (entry.accounting_print_banner1_counter != null)
            {
                list.Add(Banner1);
            }
            if (entry.accounting_print_banner2_counter != null)
            {
                list.Add(Banner2);
            }
            if (entry.accounting_print_folio_counter != null)
            {
                list.Add(Folio);
            }
            if (entry.accounting_print_ledger_counter != null)
            {
                list.Add(Ledger);
            }
            if (entry.accounting_print_legal_counter != null)
            {
                list.Add(Legal);
            }
            if (entry.accounting_print_letter_counter != null)
            {
                list.Add(Letter);
            }
            if (entry.accounting_print_statement_counter != null)
            {
                list.Add(Statement);
            }
            if (entry.accounting_print_other1_counter != null)
            {
                list.Add(Other1);
            }
            if (entry.accounting_print_other2_counter != null)
            {
                list.Add(Other2);
            }

            return (list);
        }

        /// <summary>
        /// Pass-through, as the names have no device-side form.
        /// </summary>
        public object Ui2Vo(object o)
        {
            return (o);
        }
    }
}
