/*
 * Turns the per-device-model entries of the XML document loaded by BaseHandler.Init into
 * RemoteServicesModel objects holding capability flags. Init must have run first, or both lookups
 * throw HandlerNotInitedException through ThrowNotInitedException. GetRemoteServicesModel is the
 * cached entry point: it calls LoadRemoteServicesModel once per name and keeps whatever comes back
 * for later calls. CheckModel answers separately whether a name appears in the document at all,
 * through an XPath search that does not touch the cache.
 */
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.RemoteServicesSettingsController.ModelHandling
{
    internal class RemoteServicesModelGroupHandler : BaseHandler
    {
        /// <summary>
        /// Keyed by model name; holds the result of the first load for each name, including a null
        /// result, so the XML is read at most once per name.
        /// </summary>
        private Dictionary<string, RemoteServicesModel> _modelDictionary;

        private const string ModelTypeAttibute = "name";
        private const string SearchModelString = "//model[@name='{0}']";

        internal RemoteServicesModelGroupHandler()
        {
            _modelDictionary = new Dictionary<string, RemoteServicesModel>();
        }

        /// <summary>
        /// XML attribute names; each one read on a matching child sets the RemoteServicesModel
        /// property of the same meaning.
        /// </summary>
        private const string model_list = "model-list";
        private const string ConnectionModeSupport = "connectionModeSupport";
        private const string ProxyNewModel = "proxyNewModel";
        private const string RemoteOperationSupport = "remoteOperationSupport";
        private const string SupportsProxySettings = "supportsProxySettings";
        private const string ServerCertificationSupport = "serverCertificationSupport";
        private const string AIDiagnosticServiceSupport = "aiDiagnosticServiceSupport";
        private const string DORDALIXCommunicationProtocolServiceSupport = "dordalixCommunicationProtocolServiceSupport";

        /// <summary>
        /// Gets the remote services model of the given device model
        /// </summary>
        /// <param name="modelName">Device model</param>
        /// <returns>The model of the current device</returns>
        internal RemoteServicesModel GetRemoteServicesModel(string modelName)
        {
            // If model isn't parsed from XML yet, do it first!
            if (!_modelDictionary.ContainsKey(modelName))
            {
                // If loading throws, nothing is stored, so the next call for that name tries to
                // load again.
                _modelDictionary[modelName] = LoadRemoteServicesModel(modelName);
            }

            // Return model
            return _modelDictionary[modelName];
        }

        /// <summary>
        /// Checks model fetching
        /// </summary>
        /// <param name="modeName">The model name that we are about to check</param>
        /// <returns>True if the model is in the document</returns>
        internal bool CheckModel(string modeName)
        {
            //If document is null throw exception
            if (document == null)
            {
                // ThrowNotInitedException always throws, so execution never reaches the document
                // access below when Init has not loaded a document.
                ThrowNotInitedException(this);
            }

            //Select appropriate node with given attributes
            var node = document.SelectSingleNode(string.Format(SearchModelString, modeName));

            //Return true if node is not null
            return node != null;
        }

        /// <summary>
        /// Loads RemoteServicesModel for the given model
        /// </summary>
        /// <param name="modeName">Model name</param>
        /// <returns>RemoteServicesModel</returns>
        internal RemoteServicesModel LoadRemoteServicesModel(string modeName)
        {
            RemoteServicesModel model = null;

            //If document is null throw exception
            if (document == null)
            {
                ThrowNotInitedException(this);
            }

            //Select appropriate node with given attributes
            var node = document.SelectSingleNode(model_list);

            // Selected relative to the document node, so this only matches a root element named
            // model-list; any other root gives a null model, which the caller then caches.
            if (node != null)
            {
                // Created before any child is matched, so a name missing from the list still
                // yields a model with only ModelName set and every flag left at its default.
                model = new RemoteServicesModel { ModelName = modeName };
                foreach (System.Xml.XmlNode item in node.ChildNodes)
                {
                    // Every child is checked without stopping at the first match, so if two
                    // children share a name, the later one overrides only the flags it carries.
                    if (item.Attributes[ModelTypeAttibute].Value == modeName)
                    {
                        System.Xml.XmlAttribute connectionModeSupport = item.Attributes[ConnectionModeSupport];
                        if (connectionModeSupport != null)
                        {
                            // Convert.ToBoolean accepts "true" or "false" in any letter case, with
                            // surrounding whitespace allowed; any other text throws
                            // FormatException out of this method.
                            model.ConnectionModeSupport = Convert.ToBoolean(connectionModeSupport.Value);
                        }

                        System.Xml.XmlAttribute proxyNewModel = item.Attributes[ProxyNewModel];
                        if (proxyNewModel != null)
                        {
                            model.ProxyNewModel = Convert.ToBoolean(proxyNewModel.Value);
                        }

                        System.Xml.XmlAttribute remoteOperationSupport = item.Attributes[RemoteOperationSupport];
                        if (remoteOperationSupport != null)
                        {
                            model.RemoteOperationSupport = Convert.ToBoolean(remoteOperationSupport.Value);
                        }

                        System.Xml.XmlAttribute supportsProxySettings = item.Attributes[SupportsProxySettings];
                        if (supportsProxySettings != null)
                        {
                            model.SupportsProxySettings = Convert.ToBoolean(supportsProxySettings.Value);
                        }

                        System.Xml.XmlAttribute serverCertificationSupport = item.Attributes[ServerCertificationSupport];
                        if (serverCertificationSupport != null)
                        {
                            model.ServerCertificationSupport = Convert.ToBoolean(serverCertificationSupport.Value);
                        }

                        System.Xml.XmlAttribute aiDiagnosticServiceSupport = item.Attributes[AIDiagnosticServiceSupport];
                        if (aiDiagnosticServiceSupport != null)
                        {
                            model.AIDiagnosticServiceSupport = Convert.ToBoolean(aiDiagnosticServiceSupport.Value);
                        }

                        System.Xml.XmlAttribute dordalixCommunicationProtocolServiceSupport = item.Attributes[DORDALIXCommunicationProtocolServiceSupport];
                        if (dordalixCommunicationProtocolServiceSupport != null)
                        {
                            model.DORDALIXCommunicationProtocolServiceSupport = Convert.ToBoolean(dordalixCommunicationProtocolServiceSupport.Value);
                        }
                    }
                }
            }
            // Null only when the model-list root is missing; otherwise a model whose flags reflect
            // the matching child's attributes, e.g. name="A1" with proxyNewModel="true" sets
            // ProxyNewModel for "A1".
            return model;
        }
    }
}
