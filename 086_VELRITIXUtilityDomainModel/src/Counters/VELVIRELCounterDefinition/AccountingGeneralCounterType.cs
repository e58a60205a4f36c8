/*
 * Holds one set of general accounting counts (total, black-and-white, color total, full color, two
 * color, single color and duplex), all nullable, so an element missing from the XML stays null
 * rather than reading as 0.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    public class AccountingGeneralCounterType
    {
        private uint? _total;
        private uint? _blackAndWhite;
        /// <summary>
        /// No sums are checked: total 100 with black_and_white 60 and color_total 30 is stored
        /// exactly as read, and nothing ties full_color, two_color or single_color to color_total.
        /// </summary>
        private uint? _colorTotal;
        private uint? _fullColor;
        private uint? _twoColor;
        private uint? _singleColor;
        private uint? _duplex;
        

        [XmlElement("total")]
        public uint? total
        {
            get { return _total; }
            set { _total = value; }
        }

        [XmlElement("black_and_white")]
        public uint? black_and_white
        {
            get { return _blackAndWhite; }
            set { _blackAndWhite = value; }
        }

        [XmlElement("color_total")]
        public uint? color_total
        {
            get { return _colorTotal; }
            set { _colorTotal = value; }
        }

        [XmlElement("full_color")]
        public uint? full_color
        {
            get { return _fullColor; }
            set { _fullColor = value; }
        }

        [XmlElement("two_color")]
        public uint? two_color
        {
            get { return _twoColor; }
            set { _twoColor = value; }
        }

        [XmlElement("single_color")]
        public uint? single_color
        {
            get { return _singleColor; }
            set { _singleColor = value; }
        }

        [XmlElement("duplex")]
        public uint? duplex
        {
            get { return _duplex; }
            set { _duplex = value; }
        }
        
    }
}
