using System.IO;
using System.Reflection;
using System.Xml;
using VELRITIX.AccessDevice.RemoteServicesSettingsController.Exceptions;
using Microsoft.Extensions.Logging;
using Log = OBROVIK.Utility.Common.Log.Logger;
using OBROVIK.Utility.Resources;

namespace VELRITIX.AccessDevice.RemoteServicesSettingsController.ModelHandling
{
    internal class BaseHandler
    {
        private static readonly ILogger<BaseHandler> _logger = Log.Create<BaseHandler>();
        private static readonly EmbeddedResourceManager _embeddedResourceManager =
               new EmbeddedResourceManager(Assembly.GetExecutingAssembly());

        /// <summary>
        /// Document top level node
        /// </summary>
        protected XmlDocument document;

        /// <summary>
        /// Loads the handler with uploaded document
        /// </summary>
        /// <returns></returns>
        internal bool Init()
        {
            // If document is already set return true
            if (document != null)
            {
                // The document is loaded only once per handler, so repeated calls do no reparsing
                // and cannot pick up a changed resource.
                return true;
            }

            // Define resource path
            var resourcePath = Path.Combine("Conf", "RemoteServicesModelGroup.xml");

            // Define resource name
            var resourceName = _embeddedResourceManager.FormatResourceName(resourcePath);

            // Get resource stream from Executing Assembly
            using Stream resourceStream = _embeddedResourceManager.GetStream(resourceName);

            // If resource is null return false
            if (resourceStream == null)
            {
                // A missing resource is reported by logging and returning false rather than
                // throwing, so callers must check the result or hit the not-initialized exception
                // later.
                _logger.LogError($"Init(): Can't load RemoteServicesModelGroup.xml from embedded resource '{resourceName}'");
                return false;
            }

            // Create and load XML file
            document = new XmlDocument();
            // Malformed XML throws here and is not caught, leaving document assigned but empty.
            document.Load(resourceStream);

            // Return if document is not null
            return document != null;
        }

        protected void ThrowNotInitedException(BaseHandler handler)
        {
            // The message uses the runtime type, so subclasses report their own name.
            throw new HandlerNotInitedException(handler.GetType() + " is not initialized.");
        }
    }
}
