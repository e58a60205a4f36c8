/*
 * Reads per-model support for print, copy, fax, send and storage restrictions from an XML file and
 * caches the result per model name. After Init loads the document, CheckModel tests whether a name
 * exists. GetPACModel builds a PACModel from the model's grandparent element: its attributes give
 * type, group limit, protocol and flags, and its restriction-list children switch support flags
 * on. Each name is parsed at most once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling {
  sealed class PACModelGroupHandler : BaseHandler {

    /// <summary>
    /// Only sets the file name. Init from BaseHandler must run before CheckModel or a first
    /// GetPACModel call; otherwise they throw PACControllerException.
    /// </summary>
    public PACModelGroupHandler() {
      _modelMap = new Dictionary<string, PACModel>();
      HandlerFileName = PATH_FILE_HANDLER;
    }

    public bool CheckModel( string modeName ) {
      if (Document == null) {
        ThrowNotInitedException(this);
      }
      return Document.SelectSingleNode(string.Format(SearchModelString, modeName)) != null;
    }

    /// <summary>
    /// A null result for an unknown model is cached too, so later calls for that name return null
    /// without searching the document again.
    /// </summary>
    public PACModel GetPACModel(string modelName) {
      if (!_modelMap.ContainsKey(modelName))
        _modelMap[modelName] = LoadPACModel(modelName);
      return _modelMap[modelName];
    }

    private PACModel LoadPACModel(string modeName) {
      PACModel model = null;

      if (Document == null) {
        ThrowNotInitedException(this);
      }

      var node = Document.SelectSingleNode(string.Format(SearchModelString, modeName));
      if (node != null) {
        model = new PACModel();
        model.ModelName = modeName;
        // Settings live on the element two levels above the model node, in a shape like <outer
        // id='..' max-groups='..'><list><model
        // name='X'/></list><restriction-list>..</restriction-list></outer>. Every model under the
        // same outer element gets the same values.
        var parent = node.ParentNode.ParentNode;

        var modelType = parent.Attributes[ModelTypeAttibute];
        if (modelType != null) {
          model.ModelType = modelType.Value;
        }

        var maxGroups = parent.Attributes[MaxGroupsAttribute];
        if (maxGroups != null) {
          // Convert.ToInt32 throws FormatException for a non-numeric value. The exception escapes
          // from GetPACModel before anything is cached.
          model.MaxGroups = Convert.ToInt32(maxGroups.Value);
        }

        var protocolType = parent.Attributes[PACControllerAttribute];
        if (protocolType != null) {
          // Any integer is cast to PACControllerType without checking that it names a defined
          // member.
          model.ProtocolType =  (PACControllerType) Convert.ToInt32(protocolType.Value);
        }

        var color = parent.Attributes[ColorAttribute];
        if (color != null) {
          // Convert.ToBoolean accepts "true" or "false" in any letter case and throws
          // FormatException on anything else, such as "1".
          model.Color = Convert.ToBoolean(color.Value);
        }

        var checkBRAVALIAVersion = parent.Attributes[CheckBRAVALIAVersionAttribute];
        if (checkBRAVALIAVersion != null) {
          model.CheckBRAVALIAVersion = Convert.ToBoolean(checkBRAVALIAVersion.Value);
        }

        XmlNode restrictionList = parent.SelectSingleNode(RestrictionListElement);
        if (restrictionList != null) {
          // Each child element's name switches one flag on. Unknown names are ignored and flags
          // are never turned off, so the result is the union of all listed restrictions.
          foreach (XmlNode node1 in restrictionList.ChildNodes) {
            string resName = node1.Name;
            switch (resName) {
              case RestrictionPrintBlackAndWhite:
                model.SupportPrintBlackAndWhite = true;
                break;
              case RestrictionPrintFullColor:
                model.SupportPrintFullColor = true;
                break;
              case RestrictionCopyBlackAndWhite:
                model.SupportCopyBlackAndWhite = true;
                break;
              case RestrictionCopySingleColor:
                model.SupportCopySingleColor = true;
                break;
              case RestrictionCopyFullColor:
                model.SupportCopyFullColor = true;
                break;
              case RestrictionFaxTX:
                model.SupportFaxTx = true;
                break;
              case RestrictionSend: 
                model.SupportSend = true; 
                break;
              case RestrictionStoreInBox:
                model.SupportStoreInBox = true;
                break;
              case RestrictionStoringInMemory: 
                model.SupportStoringInMemory = true;
                break;
              case RestrictionCopyPrintDuplex:
                model.SupportCopyDuplex = true;
                break;
              case RestrictionCopyPrintCombination:
                model.SupportCopyCombination = true;
                break;
              case RestrictionCopyPrintEcoPrint:
                model.SupportCopyEcoPrint = true;
                break;
              // Switches on all twelve support flags at once.
              case RestrictionsAll:
                model.SupportPrintBlackAndWhite = model.SupportPrintFullColor =
                model.SupportCopyBlackAndWhite = model.SupportCopySingleColor = model.SupportCopyFullColor =
                model.SupportFaxTx = model.SupportSend = model.SupportStoreInBox =
                model.SupportStoringInMemory = model.SupportCopyDuplex = model.SupportCopyCombination =
                model.SupportCopyEcoPrint = true;
                break;
              // Switches on six flags. The full color print, single and full color copy, duplex,
              // combination and EcoPrint flags stay as any other elements in the list set them.
              case RestrictionsAllExceptColorRestrictions:
                model.SupportPrintBlackAndWhite = model.SupportCopyBlackAndWhite = model.SupportFaxTx = 
                  model.SupportSend = model.SupportStoreInBox = model.SupportStoringInMemory = true;
                break;
            }
          }
        }
      }

      return model;
    }

    /// <summary>
    /// Builds a FieldDescription from a node's len and chars attributes. A missing attribute leaves
    /// that property at its default, and a non-numeric len makes Convert.ToInt32 throw.
    /// </summary>
    private static FieldDescription FillFieldDescription(XmlNode node) {
      FieldDescription desc = new FieldDescription();
      var len = node.Attributes[LengthAttribute];
      var chars = node.Attributes[CharactersAttibute];
      if (len != null) {
        desc.Length = Convert.ToInt32(len.Value);
      }
      if (chars != null) {
        desc.CharacterSet = chars.Value;
      }
      return desc;
    }

    const string MaxGroupsAttribute = "max-groups";
    const string ModelTypeAttibute = "id";
    const string PACControllerAttribute = "pacController";
    const string ColorAttribute = "color";
    const string CheckBRAVALIAVersionAttribute = "checkBRAVALIAVersion";

    private readonly Dictionary<string, PACModel> _modelMap;

    /// <summary>
    /// XPath that matches a model element with the given name attribute anywhere in the document;
    /// the name is placed inside single quotes as it is.
    /// </summary>
    const string SearchModelString = "//model[@name='{0}']";

    /// <summary>
    /// Relative path, which BaseHandler.Init combines with the current working directory.
    /// </summary>
    private static readonly string PATH_FILE_HANDLER =
      Path.Combine("conf", "PACModelGroup.xml");

    #region Schema const

    private const string FieldNameAttibute = "name";
    private const string LengthAttribute = "len";
    private const string CharactersAttibute = "chars";
    private const string RestrictionListElement = "restriction-list";
    private const string RestrictionPrintBlackAndWhite = "restriction-print-black-and-white";
    private const string RestrictionPrintFullColor = "restriction-print-full-color";
    private const string RestrictionCopyBlackAndWhite = "restriction-copy-black-and-white";
    private const string RestrictionCopySingleColor = "restriction-copy-single-color";
    private const string RestrictionCopyFullColor = "restriction-copy-full-color";
    private const string RestrictionFaxTX = "restriction-fax-tx";
    private const string RestrictionSend = "restriction-send";
    private const string RestrictionStoreInBox = "restriction-storing-in-box";
    private const string RestrictionStoringInMemory = "restriction-storing-in-memory";
    private const string RestrictionCopyPrintDuplex = "restriction-copy-print-duplex";
    private const string RestrictionCopyPrintCombination = "restriction-copy-print-combination";
    private const string RestrictionCopyPrintEcoPrint = "restriction-copy-print-ecoprint";
    
    private const string RestrictionsAll = "restrictions-all";
    private const string RestrictionsAllExceptColorRestrictions = "restrictions-all-except-color-restrictions";

    #endregion

  }
}
