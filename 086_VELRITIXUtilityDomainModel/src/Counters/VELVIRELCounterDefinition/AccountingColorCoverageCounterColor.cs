/*
 * Holds one color coverage reading in high, middle and low bands, each mapped to the XML element
 * of that name.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    public class AccountingColorCoverageCounterColor
    {
        private uint? _high;
        private uint? _middle;
        private uint _low;

        [XmlElement("high")]
        public uint? high
        {
            get { return _high; }
            set { _high = value; }
        }

        [XmlElement("middle")]
        public uint? middle
        {
            get { return _middle; }
            set { _middle = value; }
        }

        /// <summary>
        /// low alone is a plain uint: a missing element reads as 0, while a missing high or middle
        /// stays null.
        /// </summary>
        [XmlElement("low")]
        public uint low
        {
            get { return _low; }
            set { _low = value; }
        }

    }
}
