/*
 * Reads cloud access capabilities for each device model from the XML held in the inherited
 * document field. A model is found by XPath on its name attribute. Its settings come from the node
 * two levels above it, which holds the cloud-access-max attribute and the cloud-access list.
 * GetCloudAccesModel builds a CloudAccessModel on the first request for a name and caches it,
 * while CloudAccessCheckModel only reports whether that list exists. Both lookups check document
 * for null before querying it, and ModelHandler calls Init right after construction.
 */
using System.Collections.Generic;
using System.Xml;
using OBROVIK.Utility.DomainModel.ControlInfo.Control;

namespace VELRITIX.AccessDevice.CloudAccessController.ModelHandling
{
    public class CloudAccessModelGroupHandler : BaseHandler
    {
        /// <summary>
        /// Caches built models by model name. Entries are never removed here, so repeated calls
        /// return the first result built for a name.
        /// </summary>
        private Dictionary<string, CloudAccessModel> models;
        private const string NAME = "name";
        private const string MODEL_NODE_XPATH = "//model[@name='{0}']";
        private const string CLOUD_ACCESS_MODEL_KEY = "model-list";
        private const string MAX_CLOUD_ACCESS = "cloud-access-max";
        private const string CLOUD_ACCESS_LIST_KEY = "cloud-access";
        private const string CLOUD_ID = "cloud-id";
        private const string CLOUD_NAME = "cloud-name";
        private const string CLOUD_NAME_KANA = "cloud-name-kana";
        private const string CLOUD_HOST_NAME = "cloud-host-name";
        private const string CLOUD_PORT_NUMBER = "cloud-port-number";

        public CloudAccessModelGroupHandler()
        {
            models = new Dictionary<string, CloudAccessModel>();
            HANDLER_FILENAME = System.IO.Path.Combine("Conf", "CloudAccessModelGroup.xml");
        }

        /// <summary>
        /// Null results are cached too: an unknown name maps to null, and later calls return that
        /// null without querying the document again. A null modelName makes the dictionary throw
        /// ArgumentNullException.
        /// </summary>
        public CloudAccessModel GetCloudAccesModel(string modelName)
        {
            if (!models.ContainsKey(modelName))
            {
                models[modelName] = GetModel(modelName);
            }
            return models[modelName];
        }

        /// <summary>
        /// Returns true only when a model node with this name exists and its grandparent has a
        /// cloud-access child; a model whose group lacks that child gives false.
        /// </summary>
        public bool CloudAccessCheckModel(string modeName)
        {
            XmlNode cloudAccessListNode = null;
            if (document == null)
            {
                ThrowNotInitedException(this);
            }
            // For modeName X1 the query is //model[@name='X1'], which selects the first matching
            // node anywhere in the document.
            XmlNode modelNode = document.SelectSingleNode(string.Format(MODEL_NODE_XPATH, modeName));
            if (modelNode != null)
            {
                cloudAccessListNode = modelNode.ParentNode.ParentNode.SelectSingleNode(CLOUD_ACCESS_LIST_KEY);
            }
            return cloudAccessListNode != null ? true : false;
        }

        private CloudAccessModel GetModel(string modelName)
        {
            CloudAccessModel model = null;
            if (document == null)
            {
                ThrowNotInitedException(this);
            }
            XmlNode modelNode = document.SelectSingleNode(string.Format(MODEL_NODE_XPATH, modelName));
            if (modelNode != null)
            {
                model = new CloudAccessModel();
                model.ModelName = modelName;

                // The grandparent is shared by all models listed under it, so every model in one
                // group gets the same maximum and the same support flags.
                XmlNode data_node = modelNode.ParentNode.ParentNode;
                // Check if cloud-access-max is specified
                XmlAttribute maxAttr = data_node.Attributes[MAX_CLOUD_ACCESS];
                if (maxAttr != null)
                {
                    // Convert.ToInt32 throws if the attribute text is not an integer. Without the
                    // attribute, MaxCloudAccess keeps whatever value CloudAccessModel starts with.
                    model.MaxCloudAccess = System.Convert.ToInt32(maxAttr.Value);
                }

                XmlNode cloudAccessCapaNode = data_node.SelectSingleNode(CLOUD_ACCESS_LIST_KEY);
                if (cloudAccessCapaNode != null)
                {
                    // Each known child name turns on one support flag. Unknown names are ignored,
                    // and flags whose child is absent are not set here.
                    foreach (XmlNode child in cloudAccessCapaNode.ChildNodes)
                    {
                        switch (child.Name)
                        {
                            case CLOUD_ID :
                                model.IsCloudIdSupported = true;
                                break;
                            case CLOUD_NAME:
                                model.IsCloudNameSupported = true;
                                break;
                            case CLOUD_NAME_KANA:
                                model.IsCloudNameKanaSupported =  true;
                                break;
                            case CLOUD_HOST_NAME :
                                model.IsCloudHostNameSupported = true;
                                break;
                            case CLOUD_PORT_NUMBER:
                                model.IsCloudPortNumberSupported = true;
                                break;
                        }
                    }
                }
            }
            // Returns null when no model node matches the name.
            return model;
        }
    }
}
