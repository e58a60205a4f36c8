/*
 * Answers questions about a device model from the Conf/MediaCatalogModelGroup.xml file loaded by
 * the inherited Init. A model is found by its name attribute anywhere in the document, and the
 * grandparent of that element is treated as the group element that holds the model's profile
 * limits as attributes and its media-profile and size-profile children. The two check methods
 * report whether that group has such a child, while GetMediaCatalogModel builds a
 * MediaCatalogModel from the group's limits and media-profile children and caches it per name.
 * Init must have run first, otherwise each query throws HandlerNotInitedException.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace VELRITIX.AccessDevice.MediaCatalog.ModelHandling 
{
    public class MediaCatalogModelGroupHandler: BaseHandler
    {
        /// <summary>
        /// Attribute that identifies a model element; XPATH_MODEL selects on it.
        /// </summary>
        private const string ATTR_NAME = "name";


        private const string XPATH_MODEL = "//model[@name='{0}']";
        
        #region media catalog attributes and elements
        private const string ELEM_MODEL_LIST = "model-list";

        /// <summary>
        /// These three names are read as attributes of the group element, not as child elements,
        /// and each holds an integer limit parsed by ReadMediaCatalogModel.
        /// </summary>
        private const string ELEM_MEADIA_CATALOG_SIZE_PROFILE_MAX = "size-profile-max";
        private const string ELEM_MEADIA_CATALOG_MEDIA_PROFILE_MAXT = "media-profile-max";
        private const string ELEM_MEADIA_CATALOG_ASSIGNED_SIZE_PROFILE_MAX = "assigned-size-profile-to-media-profile-max";

        /// <summary>
        /// Name of the group child whose own children ReadMediaCatalogModel scans;
        /// MediaProfileCheckModel only tests that it exists.
        /// </summary>
        private const string ELEM_MEDIA_PROFILE = "media-profile";
        private const string ELEM_MEDIA_PROFILE_STATE = "media-profile-state";
        /// <summary>
        /// Names for media profile group information entries; ReadMediaCatalogModel compares the
        /// names of media-profile children against a subset of these, and a name outside its switch
        /// sets no flag.
        /// </summary>
        private const string ELEM_MEDIA_PROFILE_GROUP_INFO_LIST = "media-profile-group-information-list"; 
        private const string ELEM_MEDIA_PROFILE_GROUP_INFO_ID = "media-profile-group-information-id"; 
        private const string ELEM_MEDIA_PROFILE_GROUP_INFO_ATTR_LIST = "media-profile-group-information-attributes"; 
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_NAME = "media-profile-group-information-attribute-name";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_DESCRIPTION = "media-profile-group-information-attribute-description";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_WEIGHT = "media-profile-group-information-attribute-weight";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_COLOR_NAME = "media-profile-group-information-attribute-color-name";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_CUSTOM_COLOR_NAME = "media-profile-group-information-attribute-custom-color-name";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_TAB_COLLATION_ORDER = "media-profile-group-information-attribute-tab-collation-order";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_TAB_WIDTH = "media-profile-group-information-attribute-tab-width";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_TAB_EDGE = "media-profile-group-information-attribute-tab-edge";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_TAB_EXTENSION_DISTENCE = "media-profile-group-information-attribute-tab-extension-distance";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_TAB_OFFSET = "media-profile-group-information-attribute-tab-offset";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_TAB_PRE_BANK = "media-profile-group-information-attribute-tab-per-bank";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_TEXTURE = "media-profile-group-information-attribute-texture";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_BRIGHTNESS = "media-profile-group-information-attribute-brightness";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_HOLE_TYPE = "media-profile-group-information-attribute-hole-type";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_PAPER_TYPE = "media-profile-group-information-attribute-paper-type"; 
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_PAPER_TYPE_DETAIL = "media-profile-group-information-attribute-paper-type-detail";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_PRINTING_TECH = "media-profile-group-information-attribute-printing-technology";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_SET_COUNT = "media-profile-group-information-attribute-set-count";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_COLOR_PROF_FRONT = 
    "media-profile-group-information-attribute-media-front-color-profile";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_COLOR_PROF_BACK = "media-profile-group-information-attribute-media-back-color-profile";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_THICKNESS = "media-profile-group-information-attribute-thickness"; 
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_IN_TRAY = "media-profile-group-information-attribute-in-tray"; 
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_US_BASIC_SIZE = "media-profile-group-information-attribute-us-basic-size";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_IMAGEABLE_SIDES = "media-profile-group-information-attribute-imageable-sides";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_GRADE = "media-profile-group-information-attribute-grade";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_OPACITY = "media-profile-group-information-attribute-opacity";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_OPACITY_LEVEL = "media-profile-group-information-attribute-opacity-level";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_PRE_PRINTED = "media-profile-group-information-attribute-pre-printed"; 
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_RECYCLED_CONTENT = "media-profile-group-information-attribute-recycled-content";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_FRONT_COATING = "media-profile-group-information-attribute-front-coating";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_BACK_COATING = "media-profile-group-information-attribute-back-coating";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_CIE_TINT = "media-profile-group-information-attribute-cie-tint";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_CIE_WHITENESS = "media-profile-group-information-attribute-cie-whiteness";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_FRONT_GROSS_VALUE = "media-profile-group-information-attribute-front-gloss-value";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_BACK_GROSS_VALUE = "media-profile-group-information-attribute-back-gloss-value";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_CIE_LAB_COLOR_L = "media-profile-group-information-attribute-cie-lab-color-l";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_CIE_LAB_COLOR_A = "media-profile-group-information-attribute-cie-lab-color-a";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_CIE_LAB_COLOR_B = "media-profile-group-information-attribute-cie-lab-color-b"; 
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_MEDIA_UNIT = "media-profile-group-information-attribute-media-unit"; 
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_XJMF_ATTR = "media-profile-group-information-xjmf-attribute"; 

        /// <summary>
        /// Size attribute names inside a media profile; of these, only the dimension-unit name maps
        /// to a support flag.
        /// </summary>
        private const string ELEM_MEDIA_PROFILE_GROUP_INFO_SIZE_ATTR_LIST = "media-profile-size-attributes"; 
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_SIZE_ATTR_SIZE_NAME = "media-profile-size-attribute-size-name";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_SIZE_ATTR_DIMENSION_X = "media-profile-size-attribute-dimension-x";
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_SIZE_ATTR_DIMENSION_Y = "media-profile-size-attribute-dimension-y"; 
        private const string ELEM_MEDIA_PROFILE_GRUOP_INFO_SIZE_ATTR_DIMENSION_UNIT = "media-profile-size-attribute-dimension-unit";

        /// <summary>
        /// Media attribute names; feed direction and grain direction are the ones mapped to support
        /// flags.
        /// </summary>
        private const string ELEM_MEADIA_INFO_ATTR_LIST = "media-profile-media-attributes"; 
        private const string ELEM_MEADIA_INFO_ATTR_NAME = "media-profile-media-attribute-name";
        private const string ELEM_MEADIA_INFO_ATTR_PAPER_SIZE = "media-profile-media-attribute-paper-size";
        private const string ELEM_MEADIA_INFO_ATTR_GRAIN_DIRECTION = "media-profile-media-attribute-grain-direction";
        private const string ELEM_MEADIA_INFO_ATTR_PRODUCT_ID = "media-profile-media-attribute-product-id";
        private const string ELEM_MEADIA_INFO_ATTR_FEED_DIRECTION = "media-profile-media-attribute-feed-direction";
        private const string ELEM_MEADIA_INFO_ATTR_XJMF_ATTR = "media-profile-xjmf-attribute";

        /// <summary>
        /// Engine adjustment element names; children with these names fall through the switch in
        /// ReadMediaCatalogModel without setting anything.
        /// </summary>
        private const string ELEM_ENGINE_INFO_ATTR_LIST = "media-profile-engine-attributes"; 
        private const string ELEM_ENGINE_INFO_ATTR_FRONT_ADJUST_1 = "media-profile-engine-attribute-front-adjust-1";
        private const string ELEM_ENGINE_INFO_ATTR_FRONT_ADJUST_2 = "media-profile-engine-attribute-front-adjust-2";
        private const string ELEM_ENGINE_INFO_ATTR_LEFT_ADJUST_1 = "media-profile-engine-attribute-left-adjust-1";
        private const string ELEM_ENGINE_INFO_ATTR_LEFT_ADJUST_2 = "media-profile-engine-attribute-left-adjust-2";
        private const string ELEM_ENGINE_INFO_ATTR_CURLE_CORRECT_FU = "media-profile-engine-attribute-curl-correct-fu";
        private const string ELEM_ENGINE_INFO_ATTR_CURLE_CORRECT_FD = "media-profile-engine-attribute-curl-correct-fd";
        private const string ELEM_ENGINE_INFO_ATTR_AIR_VOLUME = "media-profile-engine-attribute-air-volume"; 
        private const string ELEM_ENGINE_INFO_ATTR_GROSS_ADJUST = "media-profile-engine-attribute-gloss-adjust";
        private const string ELEM_ENGINE_INFO_ATTR_FRONT_MARGIN_ADJUST = "media-profile-engine-attribute-front-margine-adjust"; 
        private const string ELEM_ENGINE_INFO_ATTR_BACK_MARGIN_ADJUST = "media-profile-engine-attribute-back-margine-adjust"; 
        private const string ELEM_ENGINE_INFO_ATTR_WRINKLE_CORRECT_1 = "media-profile-engine-attribute-wrinkle-corrent-1"; 
        private const string ELEM_ENGINE_INFO_ATTR_WRINKLE_CORRECT_2 = "media-profile-engine-attribute-wrinkle-corrent-2"; 
        private const string ELEM_ENGINE_INFO_ATTR_TRANS_VOLTAGE_1 = "media-profile-engine-attribute-trans-voltage-1"; 
        private const string ELEM_ENGINE_INFO_ATTR_TRANS_VOLTAGE_2 = "media-profile-engine-attribute-trans-voltage-2"; 
        private const string ELEM_ENGINE_INFO_ATTR_TONER_LIMIT_MODE = "media-profile-engine-attribute-toner-limit-mode"; 
        private const string ELEM_ENGINE_INFO_ATTR_EMBOSS_DEPTH = "media-profile-engine-attribute-emboss-depth"; 
        #endregion

        #region size profile attributes and elements
        /// <summary>
        /// Size profile names; ELEM_SIZE_PROFILE is the group child whose presence
        /// SizeProfileCheckModel tests.
        /// </summary>
        private const string ELEM_SIZE_PROFILE = "size-profile"; 
        private const string ELEM_SIZE_PROFILE_ID = "size-profile-id"; 
        private const string ELEM_SIZE_PROFILE_STATE = "size-profile-state"; 
        private const string ELEM_SIZE_PROFILE_ATTRIBUTE_LIST = "size-profile-size-attributes"; 
        private const string ELEM_SIZE_PROFILE_SIZE_ATTRIBUTE_SIZE_NAME = "size-profile-size-attribute-size-name";
        private const string ELEM_SIZE_PROFILE_SIZE_ATTRIBUTE_DIMESION_X = "size-profile-size-attribute-dimension-x";
        private const string ELEM_SIZE_PROFILE_SIZE_ATTRIBUTE_DIMESION_Y = "size-profile-size-attribute-dimension-y";
        private const string ELEM_SIZE_PROFILE_SIZE_ATTRIBUTE_DIMESION_UNIT = "size-profile-size-attribute-dimension-unit"; 
        #endregion

        /// <summary>
        /// Cache of built models keyed by model name; entries are never removed, so each name is
        /// read from the document at most once per handler instance.
        /// </summary>
        private Dictionary<string, MediaCatalogModel> modelMap;

        /// <summary>
        /// Only sets up state; the file is not loaded until Init is called, and Init depends on the
        /// HANDLER_FILENAME set here.
        /// </summary>
        public MediaCatalogModelGroupHandler()
            : base()
        {
            this.modelMap = new Dictionary<string, MediaCatalogModel>();
            // Init combines this with the assembly folder, giving the
            // Conf/MediaCatalogModelGroup.xml file beside the assembly.
            this.HANDLER_FILENAME = System.IO.Path.Combine("Conf", "MediaCatalogModelGroup.xml");
        }

        /// <summary>
        /// Returns the cached model for the name and reads it on the first request. A name not in
        /// the file yields null, and that null is cached too, so later calls return null without
        /// searching again. A null name makes the dictionary lookup throw ArgumentNullException.
        /// </summary>
        public MediaCatalogModel GetMediaCatalogModel(string modelName)
        {
            if (!this.modelMap.ContainsKey(modelName))
            {
                // If ReadMediaCatalogModel throws (document not loaded, or a limit that does not
                // parse), nothing is stored and the next call tries again.
                this.modelMap[modelName] = this.ReadMediaCatalogModel(modelName);
            }
            return this.modelMap[modelName];
        }

        /// <summary>
        /// True only when a model element with this name exists and its group element has a direct
        /// size-profile child; an unknown name gives false.
        /// </summary>
        public bool SizeProfileCheckModel(string modelName)
        {
            if (document == null)
            {
                // Always throws, so the lookup below never runs against a null document.
                this.ThrowNotInitedException(this);
            }

            XmlNode node = this.document.SelectSingleNode(string.Format(XPATH_MODEL, modelName));
            
            // SelectSingleNode with a bare element name matches direct children only, so a
            // size-profile nested deeper does not count; && short-circuits, so ParentNode is only
            // read when the model was found.
            return node != null && node.ParentNode.ParentNode.SelectSingleNode(ELEM_SIZE_PROFILE) != null;
        }

        /// <summary>
        /// Same test as SizeProfileCheckModel, but for a direct media-profile child of the group.
        /// </summary>
        public bool MediaProfileCheckModel(string modelName)
        {
            if (document == null)
            {
                this.ThrowNotInitedException(this);
            }

            XmlNode node = this.document.SelectSingleNode(string.Format(XPATH_MODEL, modelName));

            return node != null && node.ParentNode.ParentNode.SelectSingleNode(ELEM_MEDIA_PROFILE) != null;
        }

        /// <summary>
        /// Builds a model description from the group that contains the named model, or returns null
        /// when no model element has that name. Limits come from the group's attributes and support
        /// flags from the names of the media-profile children.
        /// </summary>
        private MediaCatalogModel ReadMediaCatalogModel(string modelName)
        {
            MediaCatalogModel ret = null;

            if (document == null)
            {
                this.ThrowNotInitedException(this);
            }

            XmlNode node = this.document.SelectSingleNode(string.Format(XPATH_MODEL, modelName));
            if (node != null)
            {

                ret = new MediaCatalogModel();

                ret.ModelName = modelName;

                // The model element sits two levels below the group element, for example group,
                // then list, then model, so its grandparent carries the limits and profile
                // sections that every model in that list shares.
                XmlNode modelElem = node.ParentNode.ParentNode;
                XmlAttribute attrSizeProfile;
                XmlAttribute attrMediaProfile;
                XmlAttribute attrAssignedSizeProfile;

                // Each attribute is optional; a missing one leaves the matching Max property at
                // whatever MediaCatalogModel holds by default.
                attrSizeProfile = modelElem.Attributes[ELEM_MEADIA_CATALOG_SIZE_PROFILE_MAX];
                if (attrSizeProfile != null)
                {
                    // Convert.ToInt32 parses the text, so size-profile-max="20" gives 20;
                    // non-numeric text throws FormatException and a value beyond Int32 throws
                    // OverflowException, and both escape to the caller.
                    ret.MaxSizeProfile = Convert.ToInt32(attrSizeProfile.Value);
                }

                attrMediaProfile = modelElem.Attributes[ELEM_MEADIA_CATALOG_MEDIA_PROFILE_MAXT];
                if (attrMediaProfile != null)
                {
                    ret.MaxMediaProfile = Convert.ToInt32(attrMediaProfile.Value);
                }
                
                attrAssignedSizeProfile = modelElem.Attributes[ELEM_MEADIA_CATALOG_ASSIGNED_SIZE_PROFILE_MAX];
                if (attrAssignedSizeProfile != null)
                {
                    ret.MaxAssignedSizeProfile = Convert.ToInt32(attrAssignedSizeProfile.Value);
                }

                // get media profile information
                XmlNode mediaSizeNode = modelElem.SelectSingleNode(ELEM_MEDIA_PROFILE);
                if (mediaSizeNode != null)
                {
                    // ChildNodes also yields comments and text nodes; their names (#comment,
                    // #text) match no case and are skipped. Flags are only ever set to true, so
                    // repeated or reordered children give the same result, and a name that is not
                    // listed leaves its flag untouched.
                    foreach (XmlNode itemNode in mediaSizeNode.ChildNodes)
                    {
                        switch (itemNode.Name)
                        {
                            case ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_NAME:
                                ret.IsMediaProfileNameSupported = true;
                                break;
                            case ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_DESCRIPTION:
                                ret.IsDescriptionSupported = true;
                                break;
                            case ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_WEIGHT:
                                ret.IsMediaWeightSupported = true;
                                break;
                            case ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_COLOR_NAME:
                                ret.IsColorNameSupported = true;
                                break;
                            case ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_TEXTURE:
                                ret.IsTextureSupported = true;
                                break;
                            case ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_HOLE_TYPE:
                                ret.IsHoleTypeSupported = true;
                                break;
                            case ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_PAPER_TYPE:
                                ret.IsTypeSupported = true;
                                break;
                            case ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_PAPER_TYPE_DETAIL:
                                ret.IsTypeDetailsSupported = true;
                                break;
                            case ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_PRE_PRINTED:
                                ret.IsPrePrintedSupported = true;
                                break;
                            case ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_RECYCLED_CONTENT:
                                ret.IsRecycledContentSupported = true;
                                break;
                            case ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_FRONT_COATING:
                                ret.IsFrontCoatingSupported = true;
                                break;
                            case ELEM_MEDIA_PROFILE_GRUOP_INFO_ATTR_BACK_COATING:
                                ret.IsBackCoatingSupported = true;
                                break;
                            // This case and the two below use names from the size and media
                            // attribute groups, so those elements count only when they are direct
                            // children of media-profile.
                            case ELEM_MEDIA_PROFILE_GRUOP_INFO_SIZE_ATTR_DIMENSION_UNIT:
                                ret.IsMediaProfileDimensionalUnitSupported = true;
                                break;
                            case ELEM_MEADIA_INFO_ATTR_FEED_DIRECTION:
                                ret.IsFeedDirectionSupported = true;
                                break;
                            case ELEM_MEADIA_INFO_ATTR_GRAIN_DIRECTION:
                                ret.IsGrainDirectionSupported = true;
                                break;
                        }
                    }
                }
            }
             
            // Null here means the model name was not found; GetMediaCatalogModel caches that null.
            return ret;
        }
    }
}
