/*
 * Holds one print count split by color mode, mapped to the color, single_color and black_and_white
 * XML elements.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    public class AccountingColorModeCounter
    {
        private uint? _color;
        private uint? _singleColor;
        private uint _blackAndWhite;

        [XmlElement("color")]
        public uint? color
        {
            get { return _color; }
            set { _color = value; }
        }

        [XmlElement("single_color")]
        public uint? single_color
        {
            get { return _singleColor; }
            set { _singleColor = value; }
        }

        /// <summary>
        /// black_and_white is a plain uint, so it reads as 0 when its element is missing, while
        /// color and single_color stay null.
        /// </summary>
        [XmlElement("black_and_white")]
        public uint black_and_white
        {
            get { return _blackAndWhite; }
            set { _blackAndWhite = value; }
        }
    }
}
