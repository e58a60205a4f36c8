/*
 * Reads printer model data from an XML file under the conf folder and turns each model into a
 * PACModel, cached by name. A model element is found by its name attribute, and the element two
 * levels above it, its group, supplies the identifier, group limit, controller type, color and
 * version-check attributes. The group's restriction list supplies the support flags. Init loads
 * the file right away, while ModelExists and the lookup path load it on demand if no data is
 * present yet.
 */
namespace AuthSettings
{
    using System.Collections.Generic;

    using System;
    using System.IO;

    using System.Xml;

    using VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling;

    /// <summary>
    /// Data about printing office equipment held in PACModelGroup.xml file.
    /// </summary>
    internal sealed class PacModelCatalog : XmlCatalogBase
    {
        
        private const string _attributeMaxGroups = "max-groups";
        private const string _attributeId = "id";
        private const string _attributePACController = "pacController";

        private const string _attributeColor = "color";
        private const string _attributeCheckBRAVALIAVersion = "checkBRAVALIAVersion";
        /// <summary>
        /// The model name is put into the single-quoted XPath literal unchanged, so a name that
        /// contains an apostrophe makes the expression invalid.
        /// </summary>
        private const string _printerNodeXPath = "//model[@name='{0}']";

        private const string _attributeName = "name";

        /// <summary>
        /// Attribute names read by _networkCredentialDescriptorToObject when it builds a
        /// FieldDescription.
        /// </summary>
        private const string _fieldDescriptorLength = "len";
        private const string _fieldDescriptorChars = "chars";

        
        /// <summary>
        /// Child element of a group element whose own children are matched by name against the
        /// restriction names below.
        /// </summary>
        private const string _nodeRestrictionList = "restriction-list";
        
        private const string _nodeRestrictionPrintBlackAndWhite = "restriction-print-black-and-white";
        private const string _nodeRestrictionPrintFullColor = "restriction-print-full-color";
        private const string _nodeRestrictionCopyBlackAndWhite = "restriction-copy-black-and-white";
        private const string _nodeRestrictionCopySingleColor = "restriction-copy-single-color";
        private const string _nodeRestrictionCopyFullColor = "restriction-copy-full-color";
        private const string _nodeRestrictionFaxTx = "restriction-fax-tx";
        private const string _nodeRestrictionSend = "restriction-send";
        private const string _nodeRestrictionStoringInBox = "restriction-storing-in-box";
        private const string _nodeRestrictionSotringInMemory = "restriction-storing-in-memory";
        private const string _nodeRestrictionCopyPrintDuplex = "restriction-copy-print-duplex";
        private const string _nodeRestrictionCopyPrintCombination = "restriction-copy-print-combination";
        private const string _nodeRestrictionCopyPrintEcoPrint = "restriction-copy-print-ecoprint";
        
        /// <summary>
        /// Shorthand element names that each set several support flags at once.
        /// </summary>
        private const string _nodeRestrictionsAll = "restrictions-all";
        private const string _nodeRestrictionsAllExceptColorRestrictions = "restrictions-all-except-color-restrictions";

        /// <summary>
        /// Cache of built models keyed by model name with the default case-sensitive comparer, so
        /// names that differ only in case are cached and looked up separately.
        /// </summary>
        private readonly Dictionary<string, PACModel> _models;


        // file name for model group settings
        private static readonly string _printerGroupSettingsFileName = Path.Combine("conf", "PACModelGroup.xml");


        public PacModelCatalog()
            : base()
        {
            _models = new Dictionary<string, PACModel>();

            ConfigFilePath = _printerGroupSettingsFileName;
        }


        /// <summary>
        /// Loads the catalog file now instead of on first use.
        /// </summary>
        public void Init() => Load();

        /// <summary>
        /// Checks the XML on every call and neither reads nor fills the model cache.
        /// </summary>
        public bool ModelExists(string modelName)
        {
            if (ConfigData == null) { Load(); }

            return (ConfigData.SelectSingleNode(string.Format(_printerNodeXPath, modelName)) != null);
        }

        /// <summary>
        /// The first call for a name builds the model and stores it, even when the result is null.
        /// Later calls for that name return the stored object, or null, without querying the XML
        /// again. A null name makes the dictionary throw ArgumentNullException.
        /// </summary>
        public PACModel GetModel(string modelName)
        {
            if (!_models.ContainsKey(modelName))
            {
                _models[modelName] = ForProductLive(modelName);
            }

            return _models[modelName];
        }

        private PACModel ForProductLive(string modelName)
        {
            PACModel printerData = null;

            // Makes sure the XML is loaded before it is queried, so GetModel works even if Init
            // was never called.
            if (ConfigData == null) { Load(); }

            XmlNode typeNode = ConfigData.SelectSingleNode(string.Format(_printerNodeXPath, modelName));

            if (typeNode != null)
            {
                printerData = new PACModel();
                printerData.ModelName = modelName;

                // The group is taken to be the grandparent of the model element, so the model must
                // sit exactly two levels below its group in the file.
                XmlNode groupNode = typeNode.ParentNode.ParentNode; // whole group certainly found when node found at all

                XmlAttribute attributeId = groupNode.Attributes[_attributeId];

                if (attributeId != null)
                {
                    printerData.ModelType = attributeId.Value;
                }

                XmlAttribute attributeGroups = groupNode.Attributes[_attributeMaxGroups];

                if (attributeGroups != null)
                {
                    // Convert.ToInt32 throws FormatException on text that is not a number and
                    // OverflowException on a value outside the int range. A missing attribute
                    // leaves MaxGroups at 0, and IsGroupsSupported then reports false.
                    printerData.MaxGroups = Convert.ToInt32(attributeGroups.Value);
                }

                XmlAttribute attributePACController = groupNode.Attributes[_attributePACController];

                if (attributePACController != null)
                {
                    // The integer is cast to the enum without checking that it names a defined
                    // member. For example, the text "7" gives (PACControllerType)7 even if the
                    // enum has no member with that value.
                    printerData.ProtocolType = (PACControllerType)Convert.ToInt32(attributePACController.Value);
                }

                XmlAttribute attributeColor = groupNode.Attributes[_attributeColor];

                if (attributeColor != null)
                {
                    // Convert.ToBoolean accepts "True" or "false" in any letter case, with
                    // surrounding spaces allowed. Text such as "1" or "yes" throws
                    // FormatException.
                    printerData.Color = Convert.ToBoolean(attributeColor.Value);
                }

                XmlAttribute attributeCheckBRAVALIAVersion = groupNode.Attributes[_attributeCheckBRAVALIAVersion];

                if (attributeCheckBRAVALIAVersion != null)
                {
                    printerData.CheckBRAVALIAVersion = Convert.ToBoolean(attributeCheckBRAVALIAVersion.Value);
                }

                XmlNode nodeSupportedPrinterRestrictions = groupNode.SelectSingleNode(_nodeRestrictionList);

                if (nodeSupportedPrinterRestrictions != null)
                {
                    // Flags are only ever set to true here, never cleared. Child order and
                    // repeated elements therefore make no difference, and elements with unknown
                    // names are ignored.
                    foreach (XmlNode supportNode in nodeSupportedPrinterRestrictions.ChildNodes)
                    {
                        switch (supportNode.Name)
                        {
                            case _nodeRestrictionPrintBlackAndWhite:
                                printerData.SupportPrintBlackAndWhite = true;

                                break;
                            case _nodeRestrictionPrintFullColor:
                                printerData.SupportPrintFullColor = true;

                                break;
                            case _nodeRestrictionCopyBlackAndWhite:
                                printerData.SupportCopyBlackAndWhite = true;

                                break;
                            case _nodeRestrictionCopySingleColor:
                                printerData.SupportCopySingleColor = true;

                                break;
                            case _nodeRestrictionCopyFullColor:
                                printerData.SupportCopyFullColor = true;

                                break;
                            case _nodeRestrictionFaxTx:
                                printerData.SupportFaxTx = true;

                                break;
                            case _nodeRestrictionSend:
                                printerData.SupportSend = true;

                                break;
                            case _nodeRestrictionStoringInBox:
                                printerData.SupportStoreInBox = true;

                                break;
                            case _nodeRestrictionSotringInMemory:
                                printerData.SupportStoringInMemory = true;

                                break;
                            case _nodeRestrictionCopyPrintDuplex:
                                printerData.SupportCopyDuplex = true;

                                break;
                            case _nodeRestrictionCopyPrintCombination:
                                printerData.SupportCopyCombination = true;

                                break;
                            case _nodeRestrictionCopyPrintEcoPrint:
                                printerData.SupportCopyEcoPrint = true;

                                break;

                            // Turns on all twelve support flags.
                            case _nodeRestrictionsAll:
                                printerData.SupportPrintBlackAndWhite =
                                    printerData.SupportPrintFullColor =
                                    printerData.SupportCopyBlackAndWhite =
                                    printerData.SupportCopySingleColor =
                                    printerData.SupportCopyFullColor =
                                    printerData.SupportFaxTx =
                                    printerData.SupportSend =
                                    printerData.SupportStoreInBox =
                                    printerData.SupportStoringInMemory =
                                    printerData.SupportCopyDuplex =
                                    printerData.SupportCopyCombination =
                                    printerData.SupportCopyEcoPrint = true;

                                break;
                            case _nodeRestrictionsAllExceptColorRestrictions:
                                // Turns on six flags and leaves print full color, copy single
                                // color, copy full color, duplex, combination and EcoPrint as
                                // earlier children set them.
                                printerData.SupportPrintBlackAndWhite =
                                    printerData.SupportCopyBlackAndWhite =
                                    printerData.SupportFaxTx =
                                    printerData.SupportSend =
                                    printerData.SupportStoreInBox =
                                    printerData.SupportStoringInMemory = true;

                                break;
                        }
                    }
                }
            }

            // The result is null when no model element has the given name. GetModel then caches
            // that null.
            return printerData;
        }

        /// <summary>
        /// Builds a length and character-set description from the len and chars attributes of one
        /// XML node. A missing attribute leaves the default of 0 or null. By the FieldDescription
        /// contract, a Length of 0 means no size limit.
        /// </summary>
        private static FieldDescription _networkCredentialDescriptorToObject(XmlNode descriptorData)
        {
            FieldDescription credentialDescriptor = new FieldDescription();

            XmlAttribute attributeLength = descriptorData.Attributes[_fieldDescriptorLength];
            XmlAttribute attributeChars = descriptorData.Attributes[_fieldDescriptorChars];

            if (attributeLength != null)
            {
                // Convert.ToInt32 throws FormatException on text that is not a number, so a bad
                // len value stops the whole conversion.
                credentialDescriptor.Length = Convert.ToInt32(attributeLength.Value);
            }

            if (attributeChars != null)
            {
                credentialDescriptor.CharacterSet = attributeChars.Value;
            }

            return credentialDescriptor;
        }
    }
}
