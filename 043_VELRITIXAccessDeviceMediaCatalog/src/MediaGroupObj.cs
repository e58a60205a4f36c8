/*
 * Keeps one media group's settings (an id, an Xjmf string and four attribute objects for size
 * profile, group information, media and engine values) and copies them to and from the attributes
 * of a single XML node. Serialize turns each value into an attribute on the node, writing most
 * optional values only while their Supported or Specified flag is true. Deserialize looks each
 * attribute up by the same name, parses it back into its typed field and sets the matching flag to
 * true, with IsAttributeExisted deciding whether an attribute is there. Deserialize reads nothing
 * past the id when the id attribute is missing or empty. Clone gives a shallow copy of the whole
 * object.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using System;
using System.Globalization;
using System.Xml;

namespace VELRITIX.AccessDevice.MediaCatalog
{
    /// <summary>
    /// The ICloneable support is a plain MemberwiseClone, so a clone starts with the same two
    /// strings and the same four attribute field values as its source, not with new attribute
    /// objects.
    /// </summary>
    public class MediaGroupObj : ICloneable
    {
        /// <summary>
        /// Each attribute object is created with the instance, so Serialize and Deserialize can use
        /// all four at once. Both methods reach them with no null check, so assigning null through
        /// one of the properties makes the next Serialize or Deserialize throw
        /// NullReferenceException when it first touches that object.
        /// </summary>
        private SizeProfileAttribute sizeProfileAttribute = new SizeProfileAttribute();
        private GroupInformation groupInformation = new GroupInformation();
        private MediaAttribute mediaAttribute = new MediaAttribute();
        private EngineAttribute engineAttribute = new EngineAttribute();

        /// <summary>
        /// Acts as the gate for Deserialize: when it is empty after being read, every other
        /// attribute on the node is ignored and all other fields keep whatever values they held
        /// before the call.
        /// </summary>
        private string mediaGroupId;
        public string MediaGroupId
        {
            get
            {
                return mediaGroupId;
            }
            set
            {
                this.mediaGroupId = value;
            }
        }

        /// <summary>
        /// Written under the attribute name MediaGroupXjmf, not under the property name. A null
        /// here is written as empty text and read back as an empty string, so a null value comes
        /// back as empty after a round trip.
        /// </summary>
        private string mediaXjmf;
        public string MediaXjmf
        {
            get
            {
                return mediaXjmf;
            }
            set
            {
                this.mediaXjmf = value;
            }
        }

        /// <summary>
        /// The setter swaps the whole object that Serialize reads and Deserialize fills.
        /// Deserialize writes into whichever instance is current at the time, so a caller still
        /// holding a replaced instance sees no later reads.
        /// </summary>
        public SizeProfileAttribute SizeProfileAttribute
        {
            get
            {
                return this.sizeProfileAttribute;
            }
            set
            {
                this.sizeProfileAttribute = value;

            }
        }

        /// <summary>
        /// Group information holds most of the values that Serialize writes and Deserialize reads,
        /// each optional one paired with its own Supported flag.
        /// </summary>
        public GroupInformation GroupInformation
        {
            get
            {
                return this.groupInformation;
            }
            set
            {
                this.groupInformation = value;
            }
        }

        public MediaAttribute MediaAttribute
        {
            get
            {
                return this.mediaAttribute;
            }
            set
            {
                this.mediaAttribute = value;
            }
        }

        /// <summary>
        /// Engine values follow the same pattern as the group information: each optional value is
        /// written only while its flag is set, and the flag is set again only when its attribute is
        /// found on read.
        /// </summary>
        public EngineAttribute EngineAttribute
        {
            get
            {
                return this.engineAttribute;
            }
            set
            {
                this.engineAttribute = value;
            }
        }

        /// <summary>
        /// Returns string.Empty for null and any other string unchanged, an empty one included.
        /// Serialize passes some string fields through it so that a null becomes an empty attribute
        /// value instead of reaching XmlAttribute.Value. Example: null gives "", and "A4" gives
        /// "A4".
        /// </summary>
        public static string ConvertToNotNullString(string value)
        {
            return value != null ? value : string.Empty;
        }

        /// <summary>
        /// Appends one attribute per written value to node, so node must be an element whose
        /// OwnerDocument is set. The attribute names are the only link to Deserialize and are
        /// matched exactly, spelling and case included. Renaming one here without the same change
        /// there means that value is silently skipped on read. Optional values whose flag is false
        /// are left off the node altogether, and Deserialize then leaves those fields as they were.
        /// </summary>
        public void Serialize(XmlNode node)
        {
            // The id is written first and with no flag. Its value decides whether Deserialize
            // reads anything else, so a group with an empty id loses every other value when read
            // back into a fresh object.
            SetXmlAttributeValue(node, "MediaGroupId", MediaGroupId);
            SetXmlAttributeValue(node, "MediaGroupXjmf", ConvertToNotNullString(MediaXjmf));
            // Size_list goes out under the name SizeProfileAttributeSizeName, and Deserialize
            // reads the same name back into Size_list, setting it to empty when the attribute is
            // missing.
            SetXmlAttributeValue(node, "SizeProfileAttributeSizeName", ConvertToNotNullString(SizeProfileAttribute.Size_list));
            // Doubles are written with the invariant culture, and Deserialize reads them with it
            // first and then with the current culture. Whole numbers are turned into text with the
            // current culture, and Deserialize parses them with the current culture as well.
            if (this.SizeProfileAttribute.Dimension_xSupported)
            {
                // Each dimension has its own flag, so X can be written without Y. Deserialize sets
                // Dimension_xSupported and Dimension_ySupported separately, depending on which
                // attributes it finds.
                SetXmlAttributeValue(node, "SizeProfileAttributeDimensionX", this.SizeProfileAttribute.Dimension_x.ToString(CultureInfo.InvariantCulture));
            }
            if (this.SizeProfileAttribute.Dimension_ySupported)
            {
                SetXmlAttributeValue(node, "SizeProfileAttributeDimensionY", this.SizeProfileAttribute.Dimension_y.ToString(CultureInfo.InvariantCulture));
            }
            if (this.SizeProfileAttribute.Dimension_unitSupported)
            {
                // An enum ToString gives the member name, which Deserialize reads back with
                // Enum.Parse ignoring case. A value that is not a defined member is written as its
                // number, and Enum.Parse also accepts numeric text, so that value still comes
                // back.
                SetXmlAttributeValue(node, "SizeProfileAttributeDimensionUnit", this.SizeProfileAttribute.Dimension_unit.ToString());
            }
            // Name and, further down, Product_id are written with no flag, so both appear on every
            // serialized node. Deserialize sets each one to empty when its attribute is missing.
            SetXmlAttributeValue(node, "MediaAttributeName", this.MediaAttribute.Name);
            // Paper size is guarded by Paper_sizeSpecified instead of a Supported flag.
            // Deserialize sets that same Specified flag when it finds MediaAttributePaperSize.
            if (this.MediaAttribute.Paper_sizeSpecified)
            {
                SetXmlAttributeValue(node, "MediaAttributePaperSize", this.MediaAttribute.Paper_size.ToString());
            }
            // Grain and feed direction are enum values with their own flags. The order in which
            // Serialize writes them does not matter, because Deserialize looks every attribute up
            // by name.
            if (this.MediaAttribute.Grain_directionSupported)
            {
                SetXmlAttributeValue(node, "MediaAttributeGrainDirection", this.MediaAttribute.Grain_direction.ToString());
            }
            SetXmlAttributeValue(node, "MediaAttributeProductId", this.MediaAttribute.Product_id);
            if (this.MediaAttribute.Feed_directionSupported)
            {
                SetXmlAttributeValue(node, "MediaAttributeFeedDirection", this.MediaAttribute.Feed_direction.ToString());
            }
            // The four identifying strings of the group information go through
            // ConvertToNotNullString, so each is always written, as empty text when null. On read,
            // each comes back as empty when its attribute is absent.
            SetXmlAttributeValue(node, "GroupInformationId", ConvertToNotNullString(this.GroupInformation.Id));
            // The attribute name ends in a capital F, GroupInformationXjmF, and Deserialize uses
            // that exact spelling. A change in case on one side only would make the value read as
            // empty.
            SetXmlAttributeValue(node, "GroupInformationXjmF", ConvertToNotNullString(this.GroupInformation.Xjmf_attribute));
            SetXmlAttributeValue(node, "GroupInformationName", ConvertToNotNullString(this.GroupInformation.Name));
            SetXmlAttributeValue(node, "GroupInformationDescription", ConvertToNotNullString(this.GroupInformation.Description));
            // From here to the end, nearly every group information and engine value is written
            // only while its flag is true. Deserialize reads them in a somewhat different order,
            // for example color name before weight, which is harmless because lookup is by
            // attribute name.
            if (this.GroupInformation.WeightSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationWeight", this.GroupInformation.Weight.ToString());
            }
            if (this.GroupInformation.Color_nameSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationColorName", this.GroupInformation.Color_name.ToString());
            }
            if (this.GroupInformation.Tab_collation_orderSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationTabCollationOrder", this.GroupInformation.Tab_collation_order.ToString());
            }
            if (this.GroupInformation.Tab_widthSupported)
            {
                // Tab width, extension distance and offset are written with the invariant culture
                // and read back through SizeProfileObj.ParseDimension, the same parser used for
                // the size profile dimensions.
                SetXmlAttributeValue(node, "GroupInformationTabWidth", this.GroupInformation.Tab_width.ToString(CultureInfo.InvariantCulture));
            }
            if (this.GroupInformation.Tab_edgeSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationTabEdge", this.GroupInformation.Tab_edge.ToString());
            }
            if (this.GroupInformation.Tab_extension_distanceSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationTabExtensionDistance", this.GroupInformation.Tab_extension_distance.ToString(CultureInfo.InvariantCulture));
            }
            if (this.GroupInformation.Tab_offsetSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationTabOffset", this.GroupInformation.Tab_offset.ToString(CultureInfo.InvariantCulture));
            }
            if (this.GroupInformation.Tab_per_bankSupported)
            {
                // Tab_per_bank is a count read back with int.Parse, unlike the tab measurements
                // above, which go through ParseDimension.
                SetXmlAttributeValue(node, "GroupInformationTabPerBank", this.GroupInformation.Tab_per_bank.ToString());
            }
            if (this.GroupInformation.TextureSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationTexture", this.GroupInformation.Texture.ToString());
            }
            if (this.GroupInformation.BrightnessSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationBrightness", this.GroupInformation.Brightness.ToString());
            }
            if (this.GroupInformation.Hole_typeSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationHoleType", this.GroupInformation.Hole_type.ToString());
            }
            if (this.GroupInformation.Paper_typeSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationPaperType", this.GroupInformation.Paper_type.ToString());
            }
            if (this.GroupInformation.Paper_type_detailSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationPaperTypeDetail", this.GroupInformation.Paper_type_detail.ToString());
            }
            if (this.GroupInformation.Printing_technologySupported)
            {
                SetXmlAttributeValue(node, "GroupInformationPrintingTechnology", this.GroupInformation.Printing_technology.ToString());
            }
            if (this.GroupInformation.Set_countSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationSetCount", this.GroupInformation.Set_count.ToString());
            }
            // Both color profile strings are written with no flag and with no null conversion.
            // Deserialize sets each to an empty string when its attribute is missing.
            SetXmlAttributeValue(node, "GroupInformationMediaFront", this.GroupInformation.Media_front_color_profile);
            SetXmlAttributeValue(node, "GroupInformationMediaBack", this.GroupInformation.Media_back_color_profile);
            if (this.GroupInformation.ThicknessSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationThickness", this.GroupInformation.Thickness.ToString());
            }
            if (this.GroupInformation.In_traySupported)
            {
                SetXmlAttributeValue(node, "GroupInformationInTray", this.GroupInformation.In_tray.ToString());
            }
            if (this.GroupInformation.Us_basic_sizeSupported)
            {
                // Us_basic_size is written under the shorter name GroupInformationUsBasic, and
                // Deserialize reads that same name back into Us_basic_size.
                SetXmlAttributeValue(node, "GroupInformationUsBasic", this.GroupInformation.Us_basic_size.ToString());
            }
            if (this.GroupInformation.Imageable_sidesSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationImageableSides", this.GroupInformation.Imageable_sides.ToString());
            }
            if (this.GroupInformation.GradeSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationGrade", this.GroupInformation.Grade.ToString());
            }
            // Opacity and Opacity_level are separate attributes with separate flags. Opacity is an
            // enum parsed by name, while the level is a number written with the invariant culture
            // and read through ParseDimension.
            if (this.GroupInformation.OpacitySupported)
            {
                SetXmlAttributeValue(node, "GroupInformationOpacity", this.GroupInformation.Opacity.ToString());
            }
            if (this.GroupInformation.Opacity_levelSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationOpacityLevel", this.GroupInformation.Opacity_level.ToString(CultureInfo.InvariantCulture));
            }
            if (this.GroupInformation.Pre_printedSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationPrePrinted", this.GroupInformation.Pre_printed.ToString());
            }
            if (this.GroupInformation.Recycled_contentSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationRecycledContent", this.GroupInformation.Recycled_content.ToString());
            }
            // Front and back coating are written under separate names but are read back into the
            // same enum type, MEDIA_PROFILE_COATING_TYPE.
            if (this.GroupInformation.Front_coatingSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationFrontCoating", this.GroupInformation.Front_coating.ToString());
            }
            if (this.GroupInformation.Back_coatingSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationBackCoating", this.GroupInformation.Back_coating.ToString());
            }
            if (this.GroupInformation.Cie_tintSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationCieTint", this.GroupInformation.Cie_tint.ToString());
            }
            if (this.GroupInformation.Cie_whitenessSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationCieWhiteness", this.GroupInformation.Cie_whiteness.ToString());
            }
            if (this.GroupInformation.Front_gloss_valueSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationFrontGloss", this.GroupInformation.Front_gloss_value.ToString());
            }
            if (this.GroupInformation.Back_gloss_valueSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationBackGloss", this.GroupInformation.Back_gloss_value.ToString());
            }
            // The three CIE Lab parts each have their own flag and attribute, so any subset of L,
            // a and b can be written. Each one is read back through ParseDimension.
            if (this.GroupInformation.Cie_lab_color_lSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationCieLabColorL", this.GroupInformation.Cie_lab_color_l.ToString(CultureInfo.InvariantCulture));
            }
            if (this.GroupInformation.Cie_lab_color_aSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationCieLabColorA", this.GroupInformation.Cie_lab_color_a.ToString(CultureInfo.InvariantCulture));
            }
            if (this.GroupInformation.Cie_lab_color_bSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationCieLabColorB", this.GroupInformation.Cie_lab_color_b.ToString(CultureInfo.InvariantCulture));
            }
            if (this.GroupInformation.Media_unitSupported)
            {
                SetXmlAttributeValue(node, "GroupInformationMediaUnit", this.GroupInformation.Media_unit.ToString());
            }
            // Both front-adjust entries use the spelling FrontAjust in their attribute names here
            // and in Deserialize. Changing that spelling in only one of the two methods would make
            // these values skip on read.
            if (this.EngineAttribute.Front_adjust_1Supported)
            {
                SetXmlAttributeValue(node, "EngineAttributeFrontAjust1", this.EngineAttribute.Front_adjust_1.ToString());
            }
            if (this.EngineAttribute.Front_adjust_2Supported)
            {
                SetXmlAttributeValue(node, "EngineAttributeFrontAjust2", this.EngineAttribute.Front_adjust_2.ToString());
            }
            if (this.EngineAttribute.Left_adjust_1Supported)
            {
                SetXmlAttributeValue(node, "EngineAttributeLeftAdjust1", this.EngineAttribute.Left_adjust_1.ToString());
            }
            if (this.EngineAttribute.Left_adjust_2Supported)
            {
                SetXmlAttributeValue(node, "EngineAttributeLeftAdjust2", this.EngineAttribute.Left_adjust_2.ToString());
            }
            if (this.EngineAttribute.Curl_correct_fuSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeCurlCorrectFu", this.EngineAttribute.Curl_correct_fu.ToString());
            }
            if (this.EngineAttribute.Curl_correct_fdSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeCurlCorrectFd", this.EngineAttribute.Curl_correct_fd.ToString());
            }
            if (this.EngineAttribute.Air_volumeSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeAirVolume", this.EngineAttribute.Air_volume.ToString());
            }
            if (this.EngineAttribute.Gloss_adjustSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeGlossAdjust", this.EngineAttribute.Gloss_adjust.ToString());
            }
            // The margin adjustments are written with the invariant culture and read through
            // ParseDimension, like the other non-integer engine values further down: the four zoom
            // values and paper inversion.
            if (this.EngineAttribute.Front_margine_adjustSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeFrontMargin", this.EngineAttribute.Front_margine_adjust.ToString(CultureInfo.InvariantCulture));
            }
            if (this.EngineAttribute.Back_margine_adjustSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeBackMargin", this.EngineAttribute.Back_margine_adjust.ToString(CultureInfo.InvariantCulture));
            }
            // The Wrinkle_corrent values go out under the names EngineAttributeWrinkleCorrect1 and
            // EngineAttributeWrinkleCorrect2, and Deserialize maps those names back to the same
            // properties.
            if (this.EngineAttribute.Wrinkle_corrent_1Supported)
            {
                SetXmlAttributeValue(node, "EngineAttributeWrinkleCorrect1", this.EngineAttribute.Wrinkle_corrent_1.ToString());
            }
            if (this.EngineAttribute.Wrinkle_corrent_2Supported)
            {
                SetXmlAttributeValue(node, "EngineAttributeWrinkleCorrect2", this.EngineAttribute.Wrinkle_corrent_2.ToString());
            }
            if (this.EngineAttribute.Trans_voltage_1Supported)
            {
                SetXmlAttributeValue(node, "EngineAttributeTransVoltage1", this.EngineAttribute.Trans_voltage_1.ToString());
            }
            if (this.EngineAttribute.Trans_voltage_2Supported)
            {
                SetXmlAttributeValue(node, "EngineAttributeTransVoltage2", this.EngineAttribute.Trans_voltage_2.ToString());
            }
            if (this.EngineAttribute.Toner_limit_modeSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeTonerLimitMode", this.EngineAttribute.Toner_limit_mode.ToString());
            }
            // Emboss depth is an enum value and comes back through Enum.Parse into
            // MEDIA_PROFILE_EMCOSS_DEPTH_TYPE, the type named in Deserialize.
            if (this.EngineAttribute.Emboss_depthSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeEmbossDepth", this.EngineAttribute.Emboss_depth.ToString());
            }
            if (this.EngineAttribute.Loop_adjustSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeLoopAdjust", this.EngineAttribute.Loop_adjust.ToString());
            }
            // The four zoom values each have their own flag, so an X factor can be written without
            // its Y partner.
            if (this.EngineAttribute.Zoom_1_xSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeZoom1X", this.EngineAttribute.Zoom_1_x.ToString(CultureInfo.InvariantCulture));
            }
            if (this.EngineAttribute.Zoom_1_ySupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeZoom1Y", this.EngineAttribute.Zoom_1_y.ToString(CultureInfo.InvariantCulture));
            }
            if (this.EngineAttribute.Zoom_2_xSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeZoom2X", this.EngineAttribute.Zoom_2_x.ToString(CultureInfo.InvariantCulture));
            }
            if (this.EngineAttribute.Zoom_2_ySupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeZoom2Y", this.EngineAttribute.Zoom_2_y.ToString(CultureInfo.InvariantCulture));
            }
            if (this.EngineAttribute.Head_distanceSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeHeadDistance", this.EngineAttribute.Head_distance.ToString());
            }
            if (this.EngineAttribute.Decal_duplexSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeDecalDuplex", this.EngineAttribute.Decal_duplex.ToString());
            }
            // Decal_simplex_facedown is written under the shorter name
            // EngineAttributeDecalSimplex, and Deserialize reads that name back into the same
            // property.
            if (this.EngineAttribute.Decal_simplex_facedownSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeDecalSimplex", this.EngineAttribute.Decal_simplex_facedown.ToString());
            }
            if (this.EngineAttribute.Front_col_correctSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeFrontColCorrect", this.EngineAttribute.Front_col_correct.ToString());
            }
            if (this.EngineAttribute.Rear_col_correctSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeRearColCorrect", this.EngineAttribute.Rear_col_correct.ToString());
            }
            if (this.EngineAttribute.Deck_adjustSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeDeckAdjust", this.EngineAttribute.Deck_adjust.ToString());
            }
            if (this.EngineAttribute.Negative_pressure_printSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeNegativePressurePrint", this.EngineAttribute.Negative_pressure_print.ToString());
            }
            if (this.EngineAttribute.Negative_pressure_intermediateSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeNegativePressureIntermediate", this.EngineAttribute.Negative_pressure_intermediate.ToString());
            }
            // Hotair_assist_fan is written as EngineAttributeHotAir, and the same short name is
            // used when reading.
            if (this.EngineAttribute.Hotair_assist_fanSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributeHotAir", this.EngineAttribute.Hotair_assist_fan.ToString());
            }
            // Paper_inversion_match is the last value written. It uses the invariant culture and
            // is read back through ParseDimension.
            if (this.EngineAttribute.Paper_inversion_matchSupported)
            {
                SetXmlAttributeValue(node, "EngineAttributePaperInversion", this.EngineAttribute.Paper_inversion_match.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Fills this existing object from node's attributes instead of building a new one. A
        /// missing optional attribute leaves both its value and its flag untouched; only the plain
        /// string fields are reset to empty when absent. So an object that already holds data can
        /// keep old values and true flags. Example: an object with WeightSupported true, read from
        /// a node with no GroupInformationWeight, keeps its old Weight and its true flag.
        /// </summary>
        public void Deserialize(XmlNode node)
        {
            // The id has to be read first, because the check right after it decides whether any
            // other attribute is looked at.
            if (IsAttributeExisted(node, "MediaGroupId"))
            {
                this.mediaGroupId = node.Attributes["MediaGroupId"].Value;
            }
            else
            {
                this.mediaGroupId = string.Empty;
            }
            // Worked cases: a node with MediaGroupId="" and GroupInformationWeight="80" sets the
            // id to empty and skips the whole block, so Weight is untouched. A node with
            // MediaGroupId="7" and the same weight enters the block, and Weight becomes 80 with
            // WeightSupported true. A node with no MediaGroupId attribute behaves like the empty
            // case.
            if (!string.IsNullOrEmpty(this.mediaGroupId))
            {
                if (IsAttributeExisted(node, "MediaGroupXjmf"))
                {
                    this.mediaXjmf = node.Attributes["MediaGroupXjmf"].Value;
                }
                else
                {
                    this.mediaXjmf = string.Empty;
                }
                // The attribute name SizeProfileAttributeSizeName matches what Serialize writes
                // for Size_list. A missing attribute clears the list to an empty string rather
                // than leaving it unchanged.
                if (this.IsAttributeExisted(node, "SizeProfileAttributeSizeName"))
                {
                    this.sizeProfileAttribute.Size_list = node.Attributes["SizeProfileAttributeSizeName"].Value;
                }
                else
                {
                    this.sizeProfileAttribute.Size_list = string.Empty;
                }
                if (this.IsAttributeExisted(node, "SizeProfileAttributeDimensionX"))
                {
                    // ParseDimension and int.Parse throw FormatException on text that is empty or
                    // not a number, and OverflowException when the number is out of range for the
                    // type. Nothing here catches those exceptions. One bad attribute therefore
                    // stops the read partway, leaving earlier fields already updated.
                    this.sizeProfileAttribute.Dimension_x = SizeProfileObj.ParseDimension(node.Attributes["SizeProfileAttributeDimensionX"].Value);
                    // The flag is set only after the parse returns, so when the parse throws, this
                    // flag keeps its earlier value. The same holds for every value-and-flag pair
                    // below.
                    this.sizeProfileAttribute.Dimension_xSupported = true;
                }
                if (this.IsAttributeExisted(node, "SizeProfileAttributeDimensionY"))
                {
                    this.sizeProfileAttribute.Dimension_y = SizeProfileObj.ParseDimension(node.Attributes["SizeProfileAttributeDimensionY"].Value);
                    this.sizeProfileAttribute.Dimension_ySupported = true;
                }
                if (this.IsAttributeExisted(node, "SizeProfileAttributeDimensionUnit"))
                {
                    // Enum.Parse is called with ignoreCase true, so "mm" and "MM" would both match
                    // a member named MM. Text that matches no member name throws
                    // ArgumentException, while numeric text is accepted even when no member has
                    // that value.
                    this.sizeProfileAttribute.Dimension_unit = (MEDIA_PROFILE_DIMENSION_UNIT_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_DIMENSION_UNIT_TYPE), node.Attributes["SizeProfileAttributeDimensionUnit"].Value, true);
                    this.sizeProfileAttribute.Dimension_unitSupported = true;
                }
                // Name and Product_id are read in the opposite order from the one Serialize writes
                // them in. This is fine because each attribute is found by name.
                if (this.IsAttributeExisted(node, "MediaAttributeName"))
                {
                    this.mediaAttribute.Name = node.Attributes["MediaAttributeName"].Value;
                }
                else
                {
                    this.mediaAttribute.Name = string.Empty;
                }
                if (this.IsAttributeExisted(node, "MediaAttributeProductId"))
                {
                    this.mediaAttribute.Product_id = node.Attributes["MediaAttributeProductId"].Value;
                }
                else
                {
                    this.mediaAttribute.Product_id = string.Empty;
                }
                // This Specified flag pairs with the one Serialize checks for
                // MediaAttributePaperSize. It is set here only when the attribute is present.
                if (this.IsAttributeExisted(node, "MediaAttributePaperSize"))
                {
                    this.mediaAttribute.Paper_size = (MEDIA_PROFILE_PAPER_SIZE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_PAPER_SIZE_TYPE), node.Attributes["MediaAttributePaperSize"].Value, true);
                    this.mediaAttribute.Paper_sizeSpecified = true;
                }
                if (this.IsAttributeExisted(node, "MediaAttributeGrainDirection"))
                {
                    this.mediaAttribute.Grain_direction = (MEDIA_PROFILE_GRAIN_DIRECTION_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_GRAIN_DIRECTION_TYPE), node.Attributes["MediaAttributeGrainDirection"].Value, true);
                    this.mediaAttribute.Grain_directionSupported = true;
                }
                if (this.IsAttributeExisted(node, "MediaAttributeFeedDirection"))
                {
                    this.mediaAttribute.Feed_direction = (MEDIA_PROFILE_FEED_DIRECTION_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_FEED_DIRECTION_TYPE), node.Attributes["MediaAttributeFeedDirection"].Value, true);
                    this.mediaAttribute.Feed_directionSupported = true;
                }
                // The four identifying strings come back as empty text when missing, matching how
                // Serialize writes them as empty text when null.
                if (this.IsAttributeExisted(node, "GroupInformationId"))
                {
                    this.groupInformation.Id = node.Attributes["GroupInformationId"].Value;
                }
                else
                {
                    this.groupInformation.Id = string.Empty;
                }
                if (this.IsAttributeExisted(node, "GroupInformationXjmF"))
                {
                    this.groupInformation.Xjmf_attribute = node.Attributes["GroupInformationXjmF"].Value;
                }
                else
                {
                    this.groupInformation.Xjmf_attribute = string.Empty;
                }
                if (this.IsAttributeExisted(node, "GroupInformationName"))
                {
                    this.groupInformation.Name = node.Attributes["GroupInformationName"].Value;
                }
                else
                {
                    this.groupInformation.Name = string.Empty;
                }
                if (this.IsAttributeExisted(node, "GroupInformationDescription"))
                {
                    this.groupInformation.Description = node.Attributes["GroupInformationDescription"].Value;
                }
                else
                {
                    this.groupInformation.Description = string.Empty;
                }
                // Color name is read before weight here, although Serialize writes weight first;
                // the order of lookups has no effect on the result.
                if (this.IsAttributeExisted(node, "GroupInformationColorName"))
                {
                    this.groupInformation.Color_name = (MEDIA_PROFILE_COLOR_NAME_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_COLOR_NAME_TYPE), node.Attributes["GroupInformationColorName"].Value, true);
                    this.groupInformation.Color_nameSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationWeight"))
                {
                    // int.Parse reads whole numbers only: "80" gives 80, and surrounding spaces
                    // are allowed. Text with a fractional part, such as "80.5", does not parse.
                    this.groupInformation.Weight = int.Parse(node.Attributes["GroupInformationWeight"].Value);
                    this.groupInformation.WeightSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationTabCollationOrder"))
                {
                    this.groupInformation.Tab_collation_order = (MEDIA_PROFILE_TAB_ORDER_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_TAB_ORDER_TYPE), node.Attributes["GroupInformationTabCollationOrder"].Value, true);
                    this.groupInformation.Tab_collation_orderSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationTabWidth"))
                {
                    // Tab width comes back through ParseDimension, the parser the size profile
                    // dimensions use. Serialize wrote it with the invariant culture.
                    this.groupInformation.Tab_width = SizeProfileObj.ParseDimension(node.Attributes["GroupInformationTabWidth"].Value);
                    this.groupInformation.Tab_widthSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationTabEdge"))
                {
                    this.groupInformation.Tab_edge = (MEDIA_PROFILE_TAB_EDGE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_TAB_EDGE_TYPE), node.Attributes["GroupInformationTabEdge"].Value, true);
                    this.groupInformation.Tab_edgeSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationTabExtensionDistance"))
                {
                    this.groupInformation.Tab_extension_distance = SizeProfileObj.ParseDimension(node.Attributes["GroupInformationTabExtensionDistance"].Value);
                    this.groupInformation.Tab_extension_distanceSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationTabOffset"))
                {
                    this.groupInformation.Tab_offset = SizeProfileObj.ParseDimension(node.Attributes["GroupInformationTabOffset"].Value);
                    this.groupInformation.Tab_offsetSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationTabPerBank"))
                {
                    // Tab_per_bank is a whole number, so it is read with int.Parse rather than
                    // with ParseDimension.
                    this.groupInformation.Tab_per_bank = int.Parse(node.Attributes["GroupInformationTabPerBank"].Value);
                    this.groupInformation.Tab_per_bankSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationTexture"))
                {
                    this.groupInformation.Texture = (MEDIA_PROFILE_TEXTURE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_TEXTURE_TYPE), node.Attributes["GroupInformationTexture"].Value, true);
                    this.groupInformation.TextureSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationBrightness"))
                {
                    this.groupInformation.Brightness = int.Parse(node.Attributes["GroupInformationBrightness"].Value);
                    this.groupInformation.BrightnessSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationHoleType"))
                {
                    this.groupInformation.Hole_type = (MEDIA_PROFILE_HOLE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_HOLE_TYPE), node.Attributes["GroupInformationHoleType"].Value, true);
                    this.groupInformation.Hole_typeSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationPaperType"))
                {
                    this.groupInformation.Paper_type = (MEDIA_PROFILE_PAPER_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_PAPER_TYPE), node.Attributes["GroupInformationPaperType"].Value, true);
                    this.groupInformation.Paper_typeSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationPaperTypeDetail"))
                {
                    this.groupInformation.Paper_type_detail = (MEDIA_PROFILE_PAPER_DETAIL_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_PAPER_DETAIL_TYPE), node.Attributes["GroupInformationPaperTypeDetail"].Value, true);
                    this.groupInformation.Paper_type_detailSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationPrintingTechnology"))
                {
                    this.groupInformation.Printing_technology = (MEDIA_PROFILE_PRINTING_TECHNOLOGY_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_PRINTING_TECHNOLOGY_TYPE), node.Attributes["GroupInformationPrintingTechnology"].Value, true);
                    this.groupInformation.Printing_technologySupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationSetCount"))
                {
                    this.groupInformation.Set_count = int.Parse(node.Attributes["GroupInformationSetCount"].Value);
                    this.groupInformation.Set_countSupported = true;
                }
                // The color profile strings are reset to empty when absent, just like the other
                // plain strings, so a reused object does not keep an older profile name.
                if (this.IsAttributeExisted(node, "GroupInformationMediaFront"))
                {
                    this.groupInformation.Media_front_color_profile = node.Attributes["GroupInformationMediaFront"].Value;
                }
                else
                {
                    this.groupInformation.Media_front_color_profile = string.Empty;
                }
                if (this.IsAttributeExisted(node, "GroupInformationMediaBack"))
                {
                    this.groupInformation.Media_back_color_profile = node.Attributes["GroupInformationMediaBack"].Value;
                }
                else
                {
                    this.groupInformation.Media_back_color_profile = string.Empty;
                }
                if (this.IsAttributeExisted(node, "GroupInformationThickness"))
                {
                    this.groupInformation.Thickness = int.Parse(node.Attributes["GroupInformationThickness"].Value);
                    this.groupInformation.ThicknessSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationInTray"))
                {
                    this.groupInformation.In_tray = (MEDIA_PROFILE_IN_TRAY_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_IN_TRAY_TYPE), node.Attributes["GroupInformationInTray"].Value, true);
                    this.groupInformation.In_traySupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationUsBasic"))
                {
                    // The short name GroupInformationUsBasic maps back to Us_basic_size, matching
                    // the name Serialize uses.
                    this.groupInformation.Us_basic_size = (MEDIA_PROFILE_US_BASIC_SIZE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_US_BASIC_SIZE_TYPE), node.Attributes["GroupInformationUsBasic"].Value, true);
                    this.groupInformation.Us_basic_sizeSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationImageableSides"))
                {
                    this.groupInformation.Imageable_sides = (MEDIA_PROFILE_IMAGEABLE_SIDE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_IMAGEABLE_SIDE_TYPE), node.Attributes["GroupInformationImageableSides"].Value, true);
                    this.groupInformation.Imageable_sidesSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationGrade"))
                {
                    this.groupInformation.Grade = (MEDIA_PROFILE_GRADE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_GRADE_TYPE), node.Attributes["GroupInformationGrade"].Value, true);
                    this.groupInformation.GradeSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationOpacity"))
                {
                    // Opacity is parsed as an enum here, while the separate Opacity_level just
                    // below is a number read through ParseDimension.
                    this.groupInformation.Opacity = (MEDIA_PROFILE_OPACITY_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_OPACITY_TYPE), node.Attributes["GroupInformationOpacity"].Value, true);
                    this.groupInformation.OpacitySupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationOpacityLevel"))
                {
                    this.groupInformation.Opacity_level = SizeProfileObj.ParseDimension(node.Attributes["GroupInformationOpacityLevel"].Value);
                    this.groupInformation.Opacity_levelSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationPrePrinted"))
                {
                    this.groupInformation.Pre_printed = int.Parse(node.Attributes["GroupInformationPrePrinted"].Value);
                    this.groupInformation.Pre_printedSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationRecycledContent"))
                {
                    this.groupInformation.Recycled_content = int.Parse(node.Attributes["GroupInformationRecycledContent"].Value);
                    this.groupInformation.Recycled_contentSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationFrontCoating"))
                {
                    // Front and back coating share the MEDIA_PROFILE_COATING_TYPE enum, so the
                    // same member names are valid for both attributes.
                    this.groupInformation.Front_coating = (MEDIA_PROFILE_COATING_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_COATING_TYPE), node.Attributes["GroupInformationFrontCoating"].Value, true);
                    this.groupInformation.Front_coatingSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationBackCoating"))
                {
                    this.groupInformation.Back_coating = (MEDIA_PROFILE_COATING_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_COATING_TYPE), node.Attributes["GroupInformationBackCoating"].Value, true);
                    this.groupInformation.Back_coatingSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationCieTint"))
                {
                    this.groupInformation.Cie_tint = int.Parse(node.Attributes["GroupInformationCieTint"].Value);
                    this.groupInformation.Cie_tintSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationCieWhiteness"))
                {
                    this.groupInformation.Cie_whiteness = int.Parse(node.Attributes["GroupInformationCieWhiteness"].Value);
                    this.groupInformation.Cie_whitenessSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationFrontGloss"))
                {
                    this.groupInformation.Front_gloss_value = int.Parse(node.Attributes["GroupInformationFrontGloss"].Value);
                    this.groupInformation.Front_gloss_valueSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationBackGloss"))
                {
                    this.groupInformation.Back_gloss_value = int.Parse(node.Attributes["GroupInformationBackGloss"].Value);
                    this.groupInformation.Back_gloss_valueSupported = true;
                }
                // Each CIE Lab part is read on its own, so a node holding only L leaves a and b,
                // and their flags, as they were.
                if (this.IsAttributeExisted(node, "GroupInformationCieLabColorL"))
                {
                    this.groupInformation.Cie_lab_color_l = SizeProfileObj.ParseDimension(node.Attributes["GroupInformationCieLabColorL"].Value);
                    this.groupInformation.Cie_lab_color_lSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationCieLabColorA"))
                {
                    this.groupInformation.Cie_lab_color_a = SizeProfileObj.ParseDimension(node.Attributes["GroupInformationCieLabColorA"].Value);
                    this.groupInformation.Cie_lab_color_aSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationCieLabColorB"))
                {
                    this.groupInformation.Cie_lab_color_b = SizeProfileObj.ParseDimension(node.Attributes["GroupInformationCieLabColorB"].Value);
                    this.groupInformation.Cie_lab_color_bSupported = true;
                }
                if (this.IsAttributeExisted(node, "GroupInformationMediaUnit"))
                {
                    this.groupInformation.Media_unit = (MEDIA_PROFILE_MEDIA_UNIT_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_MEDIA_UNIT_TYPE), node.Attributes["GroupInformationMediaUnit"].Value, true);
                    this.groupInformation.Media_unitSupported = true;
                }
                // The engine attribute names, the FrontAjust spelling included, must match
                // Serialize exactly, or the value is skipped without any error.
                if (this.IsAttributeExisted(node, "EngineAttributeFrontAjust1"))
                {
                    this.engineAttribute.Front_adjust_1 = int.Parse(node.Attributes["EngineAttributeFrontAjust1"].Value);
                    this.engineAttribute.Front_adjust_1Supported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeFrontAjust2"))
                {
                    this.engineAttribute.Front_adjust_2 = int.Parse(node.Attributes["EngineAttributeFrontAjust2"].Value);
                    this.engineAttribute.Front_adjust_2Supported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeLeftAdjust1"))
                {
                    this.engineAttribute.Left_adjust_1 = int.Parse(node.Attributes["EngineAttributeLeftAdjust1"].Value);
                    this.engineAttribute.Left_adjust_1Supported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeLeftAdjust2"))
                {
                    this.engineAttribute.Left_adjust_2 = int.Parse(node.Attributes["EngineAttributeLeftAdjust2"].Value);
                    this.engineAttribute.Left_adjust_2Supported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeCurlCorrectFu"))
                {
                    this.engineAttribute.Curl_correct_fu = int.Parse(node.Attributes["EngineAttributeCurlCorrectFu"].Value);
                    this.engineAttribute.Curl_correct_fuSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeCurlCorrectFd"))
                {
                    this.engineAttribute.Curl_correct_fd = int.Parse(node.Attributes["EngineAttributeCurlCorrectFd"].Value);
                    this.engineAttribute.Curl_correct_fdSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeAirVolume"))
                {
                    this.engineAttribute.Air_volume = int.Parse(node.Attributes["EngineAttributeAirVolume"].Value);
                    this.engineAttribute.Air_volumeSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeGlossAdjust"))
                {
                    this.engineAttribute.Gloss_adjust = int.Parse(node.Attributes["EngineAttributeGlossAdjust"].Value);
                    this.engineAttribute.Gloss_adjustSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeFrontMargin"))
                {
                    this.engineAttribute.Front_margine_adjust = SizeProfileObj.ParseDimension(node.Attributes["EngineAttributeFrontMargin"].Value);
                    this.engineAttribute.Front_margine_adjustSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeBackMargin"))
                {
                    this.engineAttribute.Back_margine_adjust = SizeProfileObj.ParseDimension(node.Attributes["EngineAttributeBackMargin"].Value);
                    this.engineAttribute.Back_margine_adjustSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeWrinkleCorrect1"))
                {
                    this.engineAttribute.Wrinkle_corrent_1 = int.Parse(node.Attributes["EngineAttributeWrinkleCorrect1"].Value);
                    this.engineAttribute.Wrinkle_corrent_1Supported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeWrinkleCorrect2"))
                {
                    this.engineAttribute.Wrinkle_corrent_2 = int.Parse(node.Attributes["EngineAttributeWrinkleCorrect2"].Value);
                    this.engineAttribute.Wrinkle_corrent_2Supported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeTransVoltage1"))
                {
                    this.engineAttribute.Trans_voltage_1 = int.Parse(node.Attributes["EngineAttributeTransVoltage1"].Value);
                    this.engineAttribute.Trans_voltage_1Supported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeTransVoltage2"))
                {
                    this.engineAttribute.Trans_voltage_2 = int.Parse(node.Attributes["EngineAttributeTransVoltage2"].Value);
                    this.engineAttribute.Trans_voltage_2Supported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeTonerLimitMode"))
                {
                    // Toner limit mode is parsed by enum name, ignoring case, like the other enum
                    // values in this method.
                    this.engineAttribute.Toner_limit_mode = (MEDIA_PROFILE_TONER_LIMIT_MODE_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_TONER_LIMIT_MODE_TYPE), node.Attributes["EngineAttributeTonerLimitMode"].Value, true);
                    this.engineAttribute.Toner_limit_modeSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeEmbossDepth"))
                {
                    // The emboss depth enum type is MEDIA_PROFILE_EMCOSS_DEPTH_TYPE, and Serialize
                    // writes this value by member name for it to be read back here.
                    this.engineAttribute.Emboss_depth = (MEDIA_PROFILE_EMCOSS_DEPTH_TYPE)Enum.Parse(typeof(MEDIA_PROFILE_EMCOSS_DEPTH_TYPE), node.Attributes["EngineAttributeEmbossDepth"].Value, true);
                    this.engineAttribute.Emboss_depthSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeLoopAdjust"))
                {
                    this.engineAttribute.Loop_adjust = int.Parse(node.Attributes["EngineAttributeLoopAdjust"].Value);
                    this.engineAttribute.Loop_adjustSupported = true;
                }
                // The four zoom factors come back through ParseDimension, matching their
                // invariant-culture output in Serialize.
                if (this.IsAttributeExisted(node, "EngineAttributeZoom1X"))
                {
                    this.engineAttribute.Zoom_1_x = SizeProfileObj.ParseDimension(node.Attributes["EngineAttributeZoom1X"].Value);
                    this.engineAttribute.Zoom_1_xSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeZoom1Y"))
                {
                    this.engineAttribute.Zoom_1_y = SizeProfileObj.ParseDimension(node.Attributes["EngineAttributeZoom1Y"].Value);
                    this.engineAttribute.Zoom_1_ySupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeZoom2X"))
                {
                    this.engineAttribute.Zoom_2_x = SizeProfileObj.ParseDimension(node.Attributes["EngineAttributeZoom2X"].Value);
                    this.engineAttribute.Zoom_2_xSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeZoom2Y"))
                {
                    this.engineAttribute.Zoom_2_y = SizeProfileObj.ParseDimension(node.Attributes["EngineAttributeZoom2Y"].Value);
                    this.engineAttribute.Zoom_2_ySupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeHeadDistance"))
                {
                    this.engineAttribute.Head_distance = int.Parse(node.Attributes["EngineAttributeHeadDistance"].Value);
                    this.engineAttribute.Head_distanceSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeDecalDuplex"))
                {
                    this.engineAttribute.Decal_duplex = int.Parse(node.Attributes["EngineAttributeDecalDuplex"].Value);
                    this.engineAttribute.Decal_duplexSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeDecalSimplex"))
                {
                    // The short attribute name EngineAttributeDecalSimplex is read back into
                    // Decal_simplex_facedown.
                    this.engineAttribute.Decal_simplex_facedown = int.Parse(node.Attributes["EngineAttributeDecalSimplex"].Value);
                    this.engineAttribute.Decal_simplex_facedownSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeFrontColCorrect"))
                {
                    this.engineAttribute.Front_col_correct = int.Parse(node.Attributes["EngineAttributeFrontColCorrect"].Value);
                    this.engineAttribute.Front_col_correctSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeRearColCorrect"))
                {
                    this.engineAttribute.Rear_col_correct = int.Parse(node.Attributes["EngineAttributeRearColCorrect"].Value);
                    this.engineAttribute.Rear_col_correctSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeDeckAdjust"))
                {
                    this.engineAttribute.Deck_adjust = int.Parse(node.Attributes["EngineAttributeDeckAdjust"].Value);
                    this.engineAttribute.Deck_adjustSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeNegativePressurePrint"))
                {
                    this.engineAttribute.Negative_pressure_print = int.Parse(node.Attributes["EngineAttributeNegativePressurePrint"].Value);
                    this.engineAttribute.Negative_pressure_printSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeNegativePressureIntermediate"))
                {
                    this.engineAttribute.Negative_pressure_intermediate = int.Parse(node.Attributes["EngineAttributeNegativePressureIntermediate"].Value);
                    this.engineAttribute.Negative_pressure_intermediateSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributeHotAir"))
                {
                    // EngineAttributeHotAir is read back into Hotair_assist_fan, the same pairing
                    // that Serialize uses.
                    this.engineAttribute.Hotair_assist_fan = int.Parse(node.Attributes["EngineAttributeHotAir"].Value);
                    this.engineAttribute.Hotair_assist_fanSupported = true;
                }
                if (this.IsAttributeExisted(node, "EngineAttributePaperInversion"))
                {
                    // Paper inversion is the last lookup. When it throws, every earlier assignment
                    // in this call has already taken effect.
                    this.engineAttribute.Paper_inversion_match = SizeProfileObj.ParseDimension(node.Attributes["EngineAttributePaperInversion"].Value);
                    this.engineAttribute.Paper_inversion_matchSupported = true;
                }
            }
        }

        /// <summary>
        /// Decides presence by reading the attribute's Value and catching whatever is thrown. For a
        /// missing name the indexer returns null, the Value access then throws
        /// NullReferenceException, and that gives false. An attribute that exists with empty text
        /// counts as present, so an empty GroupInformationWeight passes here and then fails in
        /// int.Parse. Because every exception type is caught, a node whose Attributes collection is
        /// null reports false for every name.
        /// </summary>
        private bool IsAttributeExisted(XmlNode node, string attributeName)
        {
            try
            {
                // The value is read only to force the exception for a missing attribute; the local
                // variable is not used afterwards.
                string xmlAttributeValue = node.Attributes[attributeName].Value;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// MemberwiseClone copies the two strings and the four attribute field values as they are.
        /// Where those attribute types are classes, original and clone share the same attribute
        /// instances, so a Deserialize on one changes what the other serializes.
        /// </summary>
        public object Clone()
        {
            return (MediaGroupObj)this.MemberwiseClone();
        }

        /// <summary>
        /// Creates the attribute through node.OwnerDocument, because XmlAttributeCollection.Append
        /// rejects an attribute made by a different document. Append replaces an existing attribute
        /// of the same name, so writing one name twice keeps only the last value. Returns the new
        /// attribute in case a caller needs it.
        /// </summary>
        public static XmlAttribute SetXmlAttributeValue(XmlNode node, string attributeName, string attributeValue)
        {
            XmlAttribute xmlAttribute = node.OwnerDocument.CreateAttribute(attributeName);
            // Value holds the raw text; characters that need escaping in XML are escaped when the
            // document is written out, not here.
            xmlAttribute.Value = attributeValue;
            node.Attributes.Append(xmlAttribute);
            return xmlAttribute;
        }
    }
}
