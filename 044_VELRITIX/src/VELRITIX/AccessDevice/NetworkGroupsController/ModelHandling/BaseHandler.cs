/*
 * Loads an XML configuration file once per handler and lets subclasses reject use before loading.
 */
using System.IO;
using System.Xml;
using VELRITIX.AccessDevice.NetworkGroupsController.Assets;
using VELRITIX.AccessDevice.NetworkGroupsController.Exceptions;

namespace VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling {
  class BaseHandler {

    /// <summary>
    /// Resolves HandlerFileName against the current working directory, so the result depends on
    /// where the process was started. It does nothing once Document is set, throws
    /// FileNotFoundException if the file is absent, and otherwise returns true.
    /// </summary>
    public bool Init() {
      if (Document == null) {
        var filePath = Path.Combine(Directory.GetCurrentDirectory(), HandlerFileName);
        if (!File.Exists(filePath)) {
          throw new FileNotFoundException("Configuration file is missed by location '{0}'.", filePath);
        }
        Document = new XmlDocument();
        Document.LoadXml(File.ReadAllText(filePath));
      }
      return true;
    }

    protected XmlDocument Document;
    protected string HandlerFileName = string.Empty;

    protected void ThrowNotInitedException( BaseHandler handler ) {
      throw new PACControllerException(NetworkGroupErrorCode.ConfigurationFileWasNotLoaded, string.Format("Configuration file was not loaded.", handler.GetType()));
    }

  }
}
