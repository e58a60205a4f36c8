/*
 * Resolves a device model name to a RemoteServicesModel whose feature flags come from the XML
 * document held by the ModelGroupLoader base class. LoadDocument must run first, as
 * ModelCatalogProvider does right after construction; otherwise HasModel and LoadModel throw
 * HandlerNotInitedException. GetModel is the cached entry point: it calls LoadModel only the first
 * time a name is asked for, and then returns the stored object, so every caller shares one
 * instance per name. HasModel only checks whether a matching model element exists, without
 * building a model.
 */
using VELRITIX.AccessDevice.RemoteServicesSettingsController;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace RemoteServicesModelCatalog
{
    internal class ModelCatalog : ModelGroupLoader
    {
        /// <summary>
        /// Keyed by the exact model name using the default case-sensitive comparer. Entries are
        /// never removed, and a null result from LoadModel is stored and returned like any other.
        /// </summary>
        private Dictionary<string, RemoteServicesModel> remoteServicesModelCache;
        private const string MODEL_NAME_KEY = "name";
        /// <summary>
        /// This and the next six constants name attributes read as boolean flags; an absent
        /// attribute leaves its flag false.
        /// </summary>
        private const string CONNECTION_MODE_SUPPORT = "connectionModeSupport";
        private const string PROXY_NEW_MODEL = "proxyNewModel";
        private const string REMOTE_OPERATION_SUPPORT = "remoteOperationSupport";
        private const string SUPPORTS_PROXY_SETTINGS = "supportsProxySettings";
        private const string SERVERCERTIFICATION_SUPPORT = "serverCertificationSupport";
        private const string AIDIAGNOSTICSERVICE_SUPPORT = "aiDiagnosticServiceSupport";
        private const string KFSCOMMUNICATIONPROTOCSERVICE_SUPPORT = "dordalixCommunicationProtocolServiceSupport"; 
        private const string MODEL_LIST_KEY = "model-list";
        /// <summary>
        /// Format pattern for HasModel: {0} takes the model name as given, and the leading //
        /// matches a model element at any depth.
        /// </summary>
        private const string REMOTE_SERVICE_XPATH = "//model[@name='{0}']";

        internal ModelCatalog()
        {

            remoteServicesModelCache = new Dictionary<string, RemoteServicesModel>();
        }

        /// <summary>
        /// Gets RemoteServicesModel
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        internal RemoteServicesModel GetModel(string modelName)
        {
            if (!remoteServicesModelCache.ContainsKey(modelName))
            {
                remoteServicesModelCache[modelName] = LoadModel(modelName);
            }
            return remoteServicesModelCache[modelName];
        }

        /// <summary>
        /// Checks the target device supports remote setting feature from definition xml file
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        internal bool HasModel(string modelName)
        {
            if (modelGroupDocument == null)
            {
                ThrowNotInitialized(this);
            }
            return modelGroupDocument.SelectSingleNode(string.Format(REMOTE_SERVICE_XPATH, modelName)) != null;
        }

        /// <summary>
        /// Initialize a new object
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        internal RemoteServicesModel LoadModel(string modelName)
        {
            RemoteServicesModel remoteServicesModel = null;
            if (modelGroupDocument == null)
            {
                ThrowNotInitialized(this);
            }

            // On an XmlDocument this selects the root element only if it is named model-list; with
            // any other root the method returns null.
            var child = modelGroupDocument.SelectSingleNode(MODEL_LIST_KEY);
            if (child != null)
            {
                // Once the list exists, a model is returned even when no child matches, with only
                // ModelName set and every flag false. ModelType is never set here.
                remoteServicesModel = new RemoteServicesModel
                {
                    ModelName = modelName
                };

                foreach (XmlNode node in child.ChildNodes)
                {
                    // Every matching child is applied in document order, so with duplicate entries
                    // a later attribute overrides the same attribute on an earlier one.
                    if (node.Attributes[MODEL_NAME_KEY].Value == modelName)
                    {
                        XmlAttribute attrib = node.Attributes[CONNECTION_MODE_SUPPORT];
                        if (attrib != null)
                        {
                            // Convert.ToBoolean on a string accepts only "true" or "false" in any
                            // letter case; a value such as "1" throws FormatException.
                            remoteServicesModel.ConnectionModeSupport = Convert.ToBoolean(attrib.Value);
                        }
                        XmlAttribute attrib2 = node.Attributes[PROXY_NEW_MODEL];
                        if (attrib2 != null)
                        {
                            remoteServicesModel.ProxyNewModel = Convert.ToBoolean(attrib2.Value);
                        }
                        XmlAttribute attrib3 = node.Attributes[REMOTE_OPERATION_SUPPORT];
                        if (attrib3 != null)
                        {
                            remoteServicesModel.RemoteOperationSupport = Convert.ToBoolean(attrib3.Value);
                        }
                        XmlAttribute attrib4 = node.Attributes[SUPPORTS_PROXY_SETTINGS];
                        if (attrib4 != null)
                        {
                            remoteServicesModel.SupportsProxySettings = Convert.ToBoolean(attrib4.Value);
                        }
                        XmlAttribute attrib5 = node.Attributes[SERVERCERTIFICATION_SUPPORT];
                        if (attrib5 != null)
                        {
                            remoteServicesModel.ServerCertificationSupport = Convert.ToBoolean(attrib5.Value);
                        }
                        XmlAttribute attrib6 = node.Attributes[AIDIAGNOSTICSERVICE_SUPPORT];
                        if (attrib6 != null)
                        {
                            remoteServicesModel.AIDiagnosticServiceSupport  = Convert.ToBoolean(attrib6.Value);
                        }
                        XmlAttribute attrib7 = node.Attributes[KFSCOMMUNICATIONPROTOCSERVICE_SUPPORT];
                        if (attrib7 != null)
                        {
                            remoteServicesModel.DORDALIXCommunicationProtocolServiceSupport = Convert.ToBoolean(attrib7.Value);
                        }
                    }
                }
            }
            // Null here means the document had no model-list root, not that the model name was
            // unknown.
            return remoteServicesModel;
        }
    } // ModelCatalog class
}
