/*
 * Holds fax sent and received counts read from XML; both are nullable, so a missing element stays
 * null rather than 0.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    public class AccountingGeneralFaxCounter
    {
        /// <summary>
        /// Sent and received are kept apart; no combined total is stored.
        /// </summary>
        private uint? _accountingFaxSent;
        private uint? _accountingFaxReceived;

        [XmlElement("accounting_fax_sent_counter")]
        public uint? accounting_fax_sent_counter
        {
            get { return _accountingFaxSent; }
            set { _accountingFaxSent = value; }
        }

        [XmlElement("accounting_fax_received_counter")]
        public uint? accounting_fax_received_counter
        {
            get { return _accountingFaxReceived; }
            set { _accountingFaxReceived = value; }
        }
    }
}
