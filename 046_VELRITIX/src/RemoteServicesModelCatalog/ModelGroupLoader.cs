/*
 * Loads the model group XML from an embedded assembly resource into a document that subclasses
 * such as ModelCatalog query. It also gives those subclasses a shared way to fail when the
 * document is missing.
 */
using VELRITIX.AccessDevice.RemoteServicesSettingsController.Exceptions;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Resources;
using System;
using System.Linq;
using System.Xml;

namespace RemoteServicesModelCatalog
{
    internal class ModelGroupLoader
    {
        private static readonly ILogger<ModelGroupLoader> logger = Logger.Create<ModelGroupLoader>();
        /// <summary>
        /// Stays null until LoadDocument finds the resource; subclasses treat null as not
        /// initialized.
        /// </summary>
        protected XmlDocument modelGroupDocument;

        private static readonly EmbeddedResourceManager ResMgr =
                new EmbeddedResourceManager(System.Reflection.Assembly.GetExecutingAssembly());

        internal bool LoadDocument()
        {
            // Repeat calls return true at once without reading the resource again.
            if (modelGroupDocument != null) { return true; }

            String confPath = System.IO.Path.Combine("Conf", @"RemoteServicesModelGroup.xml");
            string modelListResource = ResMgr.FormatResourceName(confPath);

            using (var stream = ResMgr.GetStream(modelListResource))
            {
                if (stream == null)
                {
                    logger.LogError($"Init(): Can't load RemoteServicesModelGroup.xml from embedded resource '{modelListResource}'");
                    // Returns false and leaves the document null, so later catalog lookups throw
                    // HandlerNotInitedException.
                    return false;
                }

                modelGroupDocument = new XmlDocument();
                modelGroupDocument.Load(stream);
                return true;
            }
        }

        protected void ThrowNotInitialized(ModelGroupLoader loader)
        {
            throw new HandlerNotInitedException(loader.GetType() + " is not initialized.");
        }
    }
}
