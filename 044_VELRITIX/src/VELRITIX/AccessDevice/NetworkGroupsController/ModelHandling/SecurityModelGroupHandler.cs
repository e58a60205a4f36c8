/*
 * Reads per-model authentication and permission capabilities from an XML file and caches one
 * SecurityModel per model name. After Init loads the document, GetSecurityModel finds the named
 * model node and reads the element two levels above it. That element's attributes give type,
 * protocol, version check flag and domain list size. Children of its security-list either describe
 * field lengths and character sets or, by their mere presence, switch capability flags on.
 * Results, including null for unknown names, are cached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling {
  sealed class SecurityModelGroupHandler : BaseHandler {

    /// <summary>
    /// Sets only the file name. BaseHandler.Init must load the document before CheckModel or a
    /// first GetSecurityModel call, which otherwise throw PACControllerException.
    /// </summary>
    public SecurityModelGroupHandler() {
      _modelMap = new Dictionary<string, SecurityModel>();
      HandlerFileName = PATH_FILE_HANDLER;
    }

    /// <summary>
    /// Runs the same XPath as LoadSecurityModel but builds nothing and does not consult the cache;
    /// it is an existence test only.
    /// </summary>
    public bool CheckModel( string modeName ) {
      if (Document == null) {
        ThrowNotInitedException(this);
      }
      return Document.SelectSingleNode(string.Format(SearchModelString, modeName)) != null;
    }

    /// <summary>
    /// Missing names are cached as null, so repeated lookups of an unknown model return null
    /// without searching the document again.
    /// </summary>
    public SecurityModel GetSecurityModel(string modelName) {
      if (!_modelMap.ContainsKey(modelName))
        _modelMap[modelName] = LoadSecurityModel(modelName);
      return _modelMap[modelName];
    }

    /// <summary>
    /// Returns null when no model element has the given name. Otherwise it returns a SecurityModel
    /// whose ModelName is the requested name; its other members keep their defaults until an
    /// attribute or element below sets them.
    /// </summary>
    private SecurityModel LoadSecurityModel(string modeName) {
      SecurityModel model = null;

      if (Document == null) {
        ThrowNotInitedException(this);
      }

      var node = Document.SelectSingleNode(string.Format(SearchModelString, modeName));
      if (node != null) {
        model = new SecurityModel();
        model.ModelName = modeName;
        // Attributes and the security-list are read from the grandparent of the model node, so
        // every model nested under the same outer element gets identical settings.
        var parent = node.ParentNode.ParentNode;

        var modelType = parent.Attributes[ModelTypeAttibute];
        if (modelType != null) {
          model.ModelType = modelType.Value;
        }

        var protocolType = parent.Attributes[PACControllerAttribute];
        if (protocolType != null) {
          // Any integer from the file is cast to PACControllerType without checking that it is a
          // defined member; a non-numeric value throws FormatException.
          model.ProtocolType = (PACControllerType) Convert.ToInt32(protocolType.Value);
        }

        var checkBRAVALIAVersion = parent.Attributes[CheckBRAVALIAVersionAttribute];
        if (checkBRAVALIAVersion != null) {
          // Convert.ToBoolean accepts only "true" or "false" in any case. Other text throws
          // FormatException out of GetSecurityModel, and nothing is cached for that name.
          model.CheckBRAVALIAVersion = Convert.ToBoolean(checkBRAVALIAVersion.Value);
        }

        var domainNamesListSize = parent.Attributes[DomainNamesListSize];
        if (domainNamesListSize != null) {
          // Read as a plain integer with no range check, so zero or a negative number from the
          // file is stored as it is.
          model.DomainNamesListSize = Convert.ToInt32(domainNamesListSize.Value);
        }

        XmlNode securityList = parent.SelectSingleNode(SecurityListElement);
        // Only the first security-list under the outer element is read. An absent or empty list
        // leaves every field description and flag at its default.
        if (securityList != null && securityList.ChildNodes.Count > 0) {
          foreach (XmlNode item in securityList.ChildNodes) {
            // A security-desc element carries a name attribute that selects which field it
            // describes. Unknown names and elements without a name are skipped, and a later
            // element with the same name replaces the earlier description. For example,
            // <security-desc name='domain-name' len='64'/> sets DomainName.Length to 64 and leaves
            // its CharacterSet unset.
            if (item.Name.Equals(SecurityDescNode)) {
              var fieldName = item.Attributes[FieldNameAttibute];
              if (fieldName != null) {
                switch (fieldName.Value) {
                  case SecDomainName:
                    model.DomainName = FillFieldDescription(item);
                    break;
                  case SecServerName:
                    model.ServerName = FillFieldDescription(item);
                    break;
                  case SecAuthServer1:
                    model.AuthServer1 = FillFieldDescription(item);
                    break;
                  case SecAuthServer2:
                    model.AuthServer2 = FillFieldDescription(item);
                    break;
                  case SecLdapServerName:
                    model.LdapServerName = FillFieldDescription(item);
                    break;
                  case SecName1Name:
                    model.Name1Name = FillFieldDescription(item);
                    break;
                  case SecName2Name:
                    model.Name2Name = FillFieldDescription(item);
                    break;
                  case SecEMailName:
                    model.EmailName = FillFieldDescription(item);
                    break;
                }
              }
            }
            // This switch runs for every child, including security-desc ones, which match no case
            // and fall through. For other elements only the element name matters: attributes and
            // text inside a flag element are ignored, and a flag, once set, is never cleared.
            switch (item.Name) {
              case SecEnableLogin:
                model.AllowEnableUserLogin = true;
                break;
              case SecLocalAuth:
                model.AllowLocalAuthentication = true;
                break;
              case SecNetworkAuth:
                model.AllowNetworkAuthentication = true;
                break;
              case SecDomainServerConf:
                model.AllowDomainServerConf = true;
                break;
              case SecPermitUnknownJob:
                model.AllowPermitUnknownJob = true;
                break;
              case SecObtainNetworkUserProperty:
                model.AllowObtainNetworkUserProperty = true;
                break;
              case SecPortNumber:
                model.AllowPortNumber = true;
                break;
              case SecPortNumberPossible:
                model.AllowPortNumberPossible = true;
                break;
              case SecLdapPortNumber:
                model.AllowLdapPortNumber = true;
                break;
              case SecLdapEncryption:
                model.AllowLdapEncryption = true;
                break;
              case SecSearchTimeout:
                model.AllowSearchTimeout = true;
                break;
              case SecLdapAuthenticationType:
                model.AllowLdapAuthenticationType = true;
                break;
              case SecKeyboardLogin:
                model.AllowKeyboardLogin = true;
                break;
              case SecPinLogin:
                model.AllowPinLogin = true;
                break;
              case SecPasswordLogin:
                model.AllowPasswordLogin = true;
                break;
              case SecLocalAuthorization:
                model.AllowLocalAuthorization = true;
                break;
              case SecGuestAuthorization:
                model.AllowGuestAuthorization = true;
                break;
              case SecSimpleLogin:
                model.AllowSimpleLogin = true;
                break;
              case SecJobBatchOutput:
                model.AllowUseMyJobBatchOutput = true;
                break;
              case SecAuthStatusPrinting:
                model.AllowAuthStatusAfterPrinting = true;
                break;
              case SecPinCodeNumPrints:
                model.AllowUsePinCodeAndNumberPrints = true;
                break;
              case SecRegisterLoginNetworkUser:
                model.AllowRegisterLoginNetworkUser = true;
                break;
              case SecDeleteOldNetworkUser:
                model.AllowDeleteOldNetworkUser = true;
                break;
              case SecExpirationSetting:
                model.AllowExpirationSetting = true;
                break;
              case SecNetworkUserValidityPeriod:
                model.AllowNetworkUserValidityPeriod = true;
                break;
              case SecPermitPrintBlackAndWhite:
                model.AllowPermitPrintBlackAndWhite = true;
                break;
              case SecPermitPrintFullColor:
                model.AllowPermitPrintFullColor = true;
                break;
              case SecPermitCopyBlackAndWhite:
                model.AllowPermitCopyBlackAndWhite = true;
                break;
              case SecPermitCopySingleColor:
                model.AllowPermitCopySingleColor = true;
                break;
              case SecPermitCopyFullColor:
                model.AllowPermitCopyFullColor = true;
                break;
              case SecPermitSend:
                model.AllowPermitSend = true;
                break;
              case SecPermitFaxSend:
                model.AllowPermitFaxSend = true;
                break;
              case SecPermitStoringInBox:
                model.AllowPermitStoringInBox = true;
                break;
              case SecPermitStoringInBoxChecking:
                model.AllowPermitStoringInBoxChecking = true;
                break;
              case SecPermitStoringInBoxWithJobBox:
                model.AllowPermitStoringInBoxWithJobBox = true;
                break;
              case SecPermitStoringInMemory:
                model.AllowPermitStoringInMemory = true;
                break;
              case SecPermitCopyPrintDuplex:
                model.AllowPermitCopyPrintDuplex = true;
                break;
              case SecPermitCopyPrintCombine:
                model.AllowPermitCopyPrintCombine = true;
                break;
              case SecPermitCopyPrintEcoPrint:
                model.AllowPermitCopyPrintEcoPrint = true;
                break;
              // Each server-types element starts a new list, so if the element appears twice only
              // the last one's entries remain. SelectNodes with the relative path server-type
              // picks direct children only, and each contributes its name attribute. Children
              // without a name are skipped, giving an empty list when none has one. Without a
              // server-types element, this method leaves AllowServerTypes untouched.
              case SecServerTypes:
                model.AllowServerTypes = new List<string>();
                foreach (XmlNode node1 in item.SelectNodes(SecServerType)) {
                  var fieldName = node1.Attributes[FieldNameAttibute];
                  if (fieldName != null) {
                    model.AllowServerTypes.Add(fieldName.Value);
                  }
                }
                break;
            }
          }
        }
      }

      return model;
    }

    /// <summary>
    /// A missing len or chars leaves the matching property at its default. len must be a decimal
    /// integer; otherwise Convert.ToInt32 throws FormatException and the whole model load fails.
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

    const string ModelTypeAttibute = "id";
    const string PACControllerAttribute = "pacController";
    const string CheckBRAVALIAVersionAttribute = "checkBRAVALIAVersion";
    const string DomainNamesListSize = "domain-names-list-size";

    private readonly Dictionary<string, SecurityModel> _modelMap;

    const string SearchModelString = "//model[@name='{0}']";

    /// <summary>
    /// Relative path, resolved against the current working directory by BaseHandler.Init.
    /// </summary>
    private static readonly string PATH_FILE_HANDLER =
      Path.Combine("conf", "AuthSettingsGroup.xml");

    #region Schema const

    /// <summary>
    /// The element names below are matched by exact, case-sensitive string comparison against
    /// XmlNode.Name, so the file must use them letter for letter.
    /// </summary>
    private const string SecurityListElement = "security-list";
    private const string SecurityDescNode = "security-desc";
    private const string FieldNameAttibute = "name";
    private const string LengthAttribute = "len";
    private const string CharactersAttibute = "chars";

    private const string SecDomainName = "domain-name";
    private const string SecServerName = "server-name";
    private const string SecAuthServer1 = "auth-server-1";
    private const string SecAuthServer2 = "auth-server-2";
    private const string SecPortNumber = "port-number";
    private const string SecPortNumberPossible = "port-number-possible";
    private const string SecEnableLogin = "enable-user-login";
    private const string SecLocalAuth = "local-auth";
    private const string SecNetworkAuth = "network-auth";
    private const string SecDomainServerConf = "domain-server-conf";
    private const string SecServerTypes = "server-types";
    private const string SecServerType = "server-type";
    private const string SecPermitUnknownJob = "permit-unknown-job";
    private const string SecLdapServerName = "ldapserver-name";
    private const string SecName1Name = "name1-name";
    private const string SecName2Name = "name2-name";
    private const string SecEMailName = "email-name";
    private const string SecObtainNetworkUserProperty = "obtain-network-user-property";
    private const string SecLdapPortNumber = "ldap-port-number";
    private const string SecLdapEncryption = "ldap-encryption";
    private const string SecSearchTimeout = "search-timeout";
    private const string SecLdapAuthenticationType = "ldap-authentication-type";
    private const string SecKeyboardLogin = "keyboard-login";
    private const string SecPasswordLogin = "password-login";
    private const string SecPinLogin = "pin-login";
    private const string SecLocalAuthorization = "local-authorization";
    private const string SecGuestAuthorization = "guest-authorization";
    private const string SecSimpleLogin = "simple-login";
    private const string SecJobBatchOutput = "job-batch-output";
    private const string SecAuthStatusPrinting = "auth-status-printing";
    private const string SecAuthStatusType = "auth-status";
    private const string SecPinCodeNumPrints = "pincode-numprints";
    private const string SecRegisterLoginNetworkUser = "register-login-network-user";
    private const string SecDeleteOldNetworkUser = "delete-old-network-user";
    private const string SecExpirationSetting = "expiration-setting";
    private const string SecNetworkUserValidityPeriod = "network-user-validity-period";
    /// <summary>
    /// The permit element names for black and white print and copy are spelled with "blank", and
    /// the file must use that spelling for these flags to be set.
    /// </summary>
    private const string SecPermitPrintBlackAndWhite = "permit-print-blank-and-white";
    private const string SecPermitPrintFullColor = "permit-print-full-color";
    private const string SecPermitCopyBlackAndWhite = "permit-copy-blank-and-white";
    private const string SecPermitCopySingleColor = "permit-copy-single-color";
    private const string SecPermitCopyFullColor = "permit-copy-full-color";
    private const string SecPermitSend = "permit-send";
    private const string SecPermitFaxSend = "permit-fax-send";
    private const string SecPermitStoringInBox = "permit-storing-in-box";
    private const string SecPermitStoringInBoxChecking = "permit-storing-in-box-checking";
    private const string SecPermitStoringInBoxWithJobBox = "permit-storing-in-box-with-job-box";
    private const string SecPermitStoringInMemory = "permit-storing-in-memory";
    private const string SecPermitCopyPrintDuplex = "permit-copy-print-duplex";
    private const string SecDuplexType = "duplex-type";
    private const string SecPermitCopyPrintCombine = "permit-copy-print-combine";
    private const string SecCombineType = "combine-type";

    private const string SecPermitCopyPrintEcoPrint = "permit-copy-print-ecoprint";
    private const string SecEcoPrintType = "ecoprint-type";

    #endregion
  }
}
