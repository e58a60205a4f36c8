namespace VELRITIX.AccessDevice.MediaCatalog
{
    using System.Globalization;
    using System.Xml;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;

    /// <summary>
    /// This class is used to store size profile data in structure object.
    /// </summary>
    public class SizeProfileObj
    {
        #region public property for object's property
        /// <summary>
        /// Gets or sets SizeProfileId
        /// Identification number.
        /// </summary>
        public string SizeProfileId { get; set; }

        /// <summary>
        /// Gets or sets the state of the size profile.
        /// </summary>
        public string SizeProfileState { get; set; }

        /// <summary>
        /// Gets or sets the attributes of the size profile.
        /// </summary>
        public SizeProfileAttribute SizeProfileAttribute { get; set; }
        #endregion

        #region public methods

        /// <summary>
        /// Creates a shallow copy of this object.
        /// </summary>
        /// <returns>new object</returns>
        public object Clone()
        {
            // MemberwiseClone copies only the references, so the clone and this object share one
            // SizeProfileAttribute instance; changing a dimension through either one changes both.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Serialize values of this object as attributes of the given xml node.
        /// </summary>
        /// <param name="node"> Xml Node</param>
        public void Serialize(XmlNode node)
        {
            ////Adding attributes to size profile node

            ////Set Size Profile Name.
            SetXmlAttributeValue(node, MediaCatalogConstants.SizeProfileName, this.SizeProfileAttribute.Size_list);

            ////Set Size Profile Id.
            SetXmlAttributeValue(node, MediaCatalogConstants.SizeProfileId, this.SizeProfileId);

            ////Set Dimension X.
            SetXmlAttributeValue(node, MediaCatalogConstants.SizeProfileDimensionX, this.SizeProfileAttribute.Dimension_x.ToString(CultureInfo.InvariantCulture));

            ////Set Dimension Y.
            SetXmlAttributeValue(node, MediaCatalogConstants.SizeProfileDimensionY, this.SizeProfileAttribute.Dimension_y.ToString(CultureInfo.InvariantCulture));

            ////Set Dimension Unit.
            SetXmlAttributeValue(node, MediaCatalogConstants.SizeProfileDimensionUnit, this.SizeProfileAttribute.Dimension_unit.ToString());
        }

        /// <summary>
        /// Add a XML attribute
        /// </summary>
        /// <param name="node"> Xml Node</param>
        /// <param name="attributeName"> Attribute Name</param>
        /// <param name="attributeValue"> Attribute Value</param>
        /// <returns> Return Xml attribute</returns>
        public static XmlAttribute SetXmlAttributeValue(XmlNode node, string attributeName, string attributeValue)
        {
            // The attribute is always appended, never replaced; calling Serialize twice on the
            // same node adds a second attribute with the same name rather than updating the first.
            // A node with no OwnerDocument or no attribute collection throws here.
            XmlAttribute newAttribute = node.OwnerDocument.CreateAttribute(attributeName);
            // A null value is passed straight through, so a missing SizeProfileId or Size_list
            // still produces the attribute.
            newAttribute.Value = attributeValue;
            node.Attributes.Append(newAttribute);
            return newAttribute;
        }

        /// <summary>
        /// Deserialize values of parameter node and assign all values in this object.
        /// </summary>
        /// <param name="node"> XML Node</param>
        public void Deserialize(XmlNode node)
        {
            // A new SizeProfileAttribute replaces any earlier one, so values not read from the
            // node fall back to their defaults instead of keeping what the object held before.
            this.SizeProfileAttribute = new SizeProfileAttribute();

            //// Retrieve value of each proper from node attribute and assign it to it's corresponding property of this object. 
            this.SizeProfileAttribute.Size_list = node.Attributes[MediaCatalogConstants.SizeProfileName].Value;
            // A missing attribute makes the indexer return null and the Value access throw, so
            // every one of the five attributes must be present in the node.
            this.SizeProfileId = node.Attributes[MediaCatalogConstants.SizeProfileId].Value;
            // Dimensions are written with the invariant culture and read with it first; a value
            // that the invariant culture cannot read, such as "210,5" from an older file, is read
            // with the current culture.
            this.SizeProfileAttribute.Dimension_x = ParseDimension(node.Attributes[MediaCatalogConstants.SizeProfileDimensionX].Value);
            // The support flags are not stored in the XML, so any dimension that was read
            // successfully is marked as supported.
            this.SizeProfileAttribute.Dimension_xSupported = true;
            this.SizeProfileAttribute.Dimension_y = ParseDimension(node.Attributes[MediaCatalogConstants.SizeProfileDimensionY].Value);
            this.SizeProfileAttribute.Dimension_ySupported = true;
            // Enum parsing here ignores case, so "MM" and "mm" map to the same member, and a
            // numeric string is also accepted even when it names no defined member.
            this.SizeProfileAttribute.Dimension_unit = (MEDIA_PROFILE_DIMENSION_UNIT_TYPE)MEDIA_PROFILE_DIMENSION_UNIT_TYPE.Parse(typeof(MEDIA_PROFILE_DIMENSION_UNIT_TYPE), node.Attributes[MediaCatalogConstants.SizeProfileDimensionUnit].Value, true);
            this.SizeProfileAttribute.Dimension_unitSupported = true;
        }

        /// <summary>
        /// Parse a dimension value, trying the invariant culture before the current culture.
        /// </summary>
        /// <param name="value"> Dimension text</param>
        /// <returns> Parsed dimension</returns>
        internal static double ParseDimension(string value)
        {
            double result;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }

            return double.Parse(value, NumberStyles.Float, CultureInfo.CurrentCulture);
        }
        #endregion
    }
}
