/*
 * Holds one network group's identity, administrator flag and per-function restriction flags, and
 * moves them to and from attributes of a single XElement. Serialize writes each value as a string
 * attribute and Deserialize reads the same attribute names back, so both depend on the shared XML
 * name constants. Index lives only in memory and neither method writes or reads it. The static
 * helpers wrap attribute access so that a missing attribute yields null or false rather than an
 * exception. Clone gives an independent copy because every field is a value type or a string.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;

namespace VELRITIX.AccessDevice.NetworkGroupsController.Models
{
    public sealed class GroupValue
    {
        public static readonly string PacGroupOther = "Other";
        /// <summary>
        /// IDstr reports this text for the catch-all group instead of its numeric id.
        /// </summary>
        public static readonly string PacGroupNone = "None";
        public static readonly int OtherGroupId = 0;

        #region XML names

        /// <summary>
        /// Attribute names shared by Serialize and Deserialize; renaming one changes the stored
        /// format, and elements written under the old name then read back as missing (false or
        /// null).
        /// </summary>
        private const string XmlId = "id";
        private const string XmlName = "name";
        private const string XmlOther = "isOther";
        private const string XmlAdmin = "isAdministrator";

        private const string XmlRestrPrintBlackAndwhite = "printBlackAndWhite";
        private const string XmlRestrPrintFullColor = "printFullColor";
        private const string XmlRestrCopyBlackAndwhite = "copyBlackAndWhite";
        private const string XmlRestrCopyOneColor = "copySingleColor";
        private const string XmlRestrCopyFullColor = "copyFullColor";
        private const string XmlRestrFaxTx = "faxTX";
        private const string XmlRestrSend = "send";
        private const string XmlRestrStoreInBox = "storeInBox";
        private const string XmlRestrStroringInMemory = "storingInMemory";

        private const string XmlRestrCopyPrintDuplex = "copyprintDuplex";
        private const string XmlRestrCopyPrintCombination = "copyprintcombination";
        private const string XmlRestrCopyPrintEcoPrint = "copyprintEcoPrint";

        #endregion

        #region Private members

        private bool _isOther;
        private uint _id;
        private string _name;
        private bool _isAdmin;
        private bool _restrPrintBlackAndWhite;
        private bool _restrPrintFullColor;
        private bool _restrCopyBlackAndWhite;
        private bool _restrCopyOneColor;
        private bool _restrCopyFullColor;
        private bool _restrFaxTx;
        private bool _restrSend;
        private bool _restrStoreInBox;
        private bool _restrStoringInMemory;

        /// <summary>
        /// Starts at -1 and is touched by neither Serialize nor Deserialize, so a deserialized
        /// instance keeps -1 unless it is set elsewhere.
        /// </summary>
        private int _index = -1;

        private bool _restrCopyPrintDuplex;
        /// <summary>
        /// Holds the enum's default value until set; Deserialize leaves it unchanged when the
        /// attribute is absent or empty.
        /// </summary>
        private PrintCombinationRestriction _restrCopyPrintCombination;
        private bool _restrCopyPrintEcoPrint;
        #endregion

        #region Public Copy Constructor

        /// <summary>
        /// Empty instance meant to be filled through Deserialize or the setters.
        /// </summary>
        public GroupValue() { }

        public GroupValue(
            bool isOther,
            uint id,
            string name,
            bool isAdministrator,
            bool restrPrintBlackAndWhite,
            bool restrPrintFullColor,
            bool restrCopyBlackAndWhite,
            bool restrCopySingleColor,
            bool restrCopyFullColor,
            bool restrFaxTx,
            bool restrSend,
            bool restrStoreInBox,
            bool restrStroringInMemory,
            int index,
            bool restrCopyPrintDuplex,
            string restrcopyPrintCombination,
            bool restrCopyPrintEcoPrint
            )
        {
            IsOther = isOther;
            Id = id;
            Name = name;
            IsAdministrator = isAdministrator;
            RestrPrintBlackAndWhite = restrPrintBlackAndWhite;
            RestrPrintFullColor = restrPrintFullColor;
            RestrCopyBlackAndWhite = restrCopyBlackAndWhite;
            RestrCopySingleColor = restrCopySingleColor;
            RestrCopyFullColor = restrCopyFullColor;
            RestrFaxTx = restrFaxTx;
            RestrSend = restrSend;
            RestrStoreInBox = restrStoreInBox;
            RestrStoringInMemory = restrStroringInMemory;
            Index = index;

            RestrCopyPrintDuplex = restrCopyPrintDuplex;
            // Case-sensitive parse of a member name: null throws ArgumentNullException, and an
            // unknown or differently cased name throws ArgumentException, whereas Deserialize
            // ignores case and skips empty values.
            RestrCopyPrintCombination = (PrintCombinationRestriction)Enum.Parse(typeof(PrintCombinationRestriction), restrcopyPrintCombination);
            RestrCopyPrintEcoPrint = restrCopyPrintEcoPrint;
        }

        #endregion

        #region Public Properties

        public bool IsOther
        {
            get { return _isOther; }
            set { _isOther = value; }
        }
        public uint Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The catch-all group reports "None" whatever its Id, and any other group reports its
        /// invariant-culture decimal id, e.g. Id 42 gives "42".
        /// </summary>
        public string IDstr
        {
            get
            {
                if (IsOther)
                    return PacGroupNone;

                return Id.ToString(CultureInfo.InvariantCulture);
            }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public bool IsAdministrator
        {
            get { return _isAdmin; }
            set { _isAdmin = value; }
        }
        /// <summary>
        /// Inverse view of IsAdministrator with no field of its own, so setting IsUser to true sets
        /// IsAdministrator to false.
        /// </summary>
        public bool IsUser
        {
            get { return !IsAdministrator; }
            set { IsAdministrator = !value; }
        }
        public bool RestrPrintBlackAndWhite
        {
            get { return _restrPrintBlackAndWhite; }
            set { _restrPrintBlackAndWhite = value; }
        }
        public bool RestrPrintFullColor
        {
            get { return _restrPrintFullColor; }
            set { _restrPrintFullColor = value; }
        }
        public bool RestrCopyBlackAndWhite
        {
            get { return _restrCopyBlackAndWhite; }
            set { _restrCopyBlackAndWhite = value; }
        }
        public bool RestrCopySingleColor
        {
            get { return _restrCopyOneColor; }
            set { _restrCopyOneColor = value; }
        }
        public bool RestrCopyFullColor
        {
            get { return _restrCopyFullColor; }
            set { _restrCopyFullColor = value; }
        }
        public bool RestrFaxTx
        {
            get { return _restrFaxTx; }
            set { _restrFaxTx = value; }
        }
        public bool RestrSend
        {
            get { return _restrSend; }
            set { _restrSend = value; }
        }
        public bool RestrStoreInBox
        {
            get { return _restrStoreInBox; }
            set { _restrStoreInBox = value; }
        }
        public bool RestrStoringInMemory
        {
            get { return _restrStoringInMemory; }
            set { _restrStoringInMemory = value; }
        }

        public bool RestrCopyPrintDuplex
        {
            get { return _restrCopyPrintDuplex; }
            set { _restrCopyPrintDuplex = value; }
        }
        public PrintCombinationRestriction RestrCopyPrintCombination
        {
            get { return _restrCopyPrintCombination; }
            set { _restrCopyPrintCombination = value; }
        }
        public bool RestrCopyPrintEcoPrint
        {
            get { return _restrCopyPrintEcoPrint; }
            set { _restrCopyPrintEcoPrint = value; }
        }

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        #endregion

        #region Public serialize/deserialize methods

        /// <summary>
        /// Writes every value except Index onto the element and replaces existing attributes of the
        /// same name. Booleans become "True"/"False" and the enum becomes its member name, which
        /// are the forms Deserialize parses back. A null Name removes the name attribute.
        /// </summary>
        public void Serialize(XElement node)
        {
            SetXmlAttributeValue(node, XmlId, Id.ToString());
            SetXmlAttributeValue(node, XmlName, Name);
            SetXmlAttributeValue(node, XmlOther, IsOther.ToString());
            SetXmlAttributeValue(node, XmlAdmin, IsAdministrator.ToString());

            SetXmlAttributeValue(node, XmlRestrPrintBlackAndwhite, RestrPrintBlackAndWhite.ToString());
            SetXmlAttributeValue(node, XmlRestrPrintFullColor, RestrPrintFullColor.ToString());
            SetXmlAttributeValue(node, XmlRestrCopyBlackAndwhite, RestrCopyBlackAndWhite.ToString());
            SetXmlAttributeValue(node, XmlRestrCopyOneColor, RestrCopySingleColor.ToString());
            SetXmlAttributeValue(node, XmlRestrCopyFullColor, RestrCopyFullColor.ToString());
            SetXmlAttributeValue(node, XmlRestrFaxTx, RestrFaxTx.ToString());
            SetXmlAttributeValue(node, XmlRestrSend, RestrSend.ToString());
            SetXmlAttributeValue(node, XmlRestrStoreInBox, RestrStoreInBox.ToString());
            SetXmlAttributeValue(node, XmlRestrStroringInMemory, RestrStoringInMemory.ToString());

            SetXmlAttributeValue(node, XmlRestrCopyPrintDuplex, RestrCopyPrintDuplex.ToString());
            SetXmlAttributeValue(node, XmlRestrCopyPrintCombination, RestrCopyPrintCombination.ToString());
            SetXmlAttributeValue(node, XmlRestrCopyPrintEcoPrint, RestrCopyPrintEcoPrint.ToString());
        }
        /// <summary>
        /// The id attribute is required: a missing, non-numeric or negative value makes uint.Parse
        /// throw. A missing name becomes null and missing booleans become false, but a boolean
        /// attribute that is present and not true/false text throws FormatException.
        /// </summary>
        public void Deserialize(XElement node)
        {
            Id = uint.Parse(GetXmlAttributeValue(node, XmlId));
            Name = GetXmlAttributeValue(node, XmlName);
            IsOther = GetBoolXmlAttributeValue(node, XmlOther);
            IsAdministrator = GetBoolXmlAttributeValue(node, XmlAdmin);

            RestrPrintBlackAndWhite = GetBoolXmlAttributeValue(node, XmlRestrPrintBlackAndwhite);
            RestrPrintFullColor = GetBoolXmlAttributeValue(node, XmlRestrPrintFullColor);
            RestrCopyBlackAndWhite = GetBoolXmlAttributeValue(node, XmlRestrCopyBlackAndwhite);
            RestrCopySingleColor = GetBoolXmlAttributeValue(node, XmlRestrCopyOneColor);
            RestrCopyFullColor = GetBoolXmlAttributeValue(node, XmlRestrCopyFullColor);
            RestrFaxTx = GetBoolXmlAttributeValue(node, XmlRestrFaxTx);
            RestrSend = GetBoolXmlAttributeValue(node, XmlRestrSend);
            RestrStoreInBox = GetBoolXmlAttributeValue(node, XmlRestrStoreInBox);
            RestrStoringInMemory = GetBoolXmlAttributeValue(node, XmlRestrStroringInMemory);

            RestrCopyPrintDuplex = GetBoolXmlAttributeValue(node, XmlRestrCopyPrintDuplex);

            // An absent or empty combination attribute keeps the current value rather than
            // resetting it; a present one is matched ignoring case.
            var value = GetXmlAttributeValue(node, XmlRestrCopyPrintCombination);
            if (!string.IsNullOrEmpty(value))
                RestrCopyPrintCombination = GetEnumValue<PrintCombinationRestriction>(value);

            RestrCopyPrintEcoPrint = GetBoolXmlAttributeValue(node, XmlRestrCopyPrintEcoPrint);
        }

        #endregion

        #region Static methods
        /// <summary>
        /// XElement.SetAttributeValue adds or replaces the attribute, and removes it when
        /// attributeValue is null.
        /// </summary>
        public static void SetXmlAttributeValue(XElement node, string attributeName, string attributeValue)
        {
            node.SetAttributeValue(attributeName, attributeValue);
        }
        /// <summary>
        /// Returns null instead of throwing when the attribute is missing, so callers decide what
        /// absence means.
        /// </summary>
        public static string GetXmlAttributeValue(XElement node, string attributeName)
        {
            var attr = node.Attribute(attributeName);
            return attr != null ? attr.Value : null;
        }
        /// <summary>
        /// A missing attribute counts as false; a present one goes through bool.Parse, which
        /// matches true/false case-insensitively and throws FormatException for anything else.
        /// </summary>
        public static bool GetBoolXmlAttributeValue(XElement node, string attributeName)
        {
            var attr = node.Attribute(attributeName);
            if (attr == null)
                return false;

            return bool.Parse(attr.Value);
        }
        /// <summary>
        /// Case-insensitive member-name parse that throws for null or an unmatched name, which is
        /// why Deserialize filters out empty values first.
        /// </summary>
        public static T GetEnumValue<T>(string xmlValue)
        {
            return (T)Enum.Parse(typeof(T), xmlValue, true);
        }
        #endregion

        /// <summary>
        /// Shallow copy through MemberwiseClone; every field is a value type or an immutable
        /// string, so later changes to the copy do not reach the original. The result is typed
        /// object and must be cast back.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
