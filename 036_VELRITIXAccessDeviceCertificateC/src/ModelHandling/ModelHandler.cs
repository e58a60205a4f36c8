using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.AccessDevice.CertificateController.ModelHandling
{
    /// <summary>
    /// The certificate management model table: Conf/CertificateManagementModelGroup.xml beside the
    /// program, as the other device controllers keep theirs, with one element
    /// &lt;model name="..." bravalia="true|false" auto-cert="true|false"/&gt; per model under
    /// &lt;model-list&gt;. Without the file no model is known, so every model answers "not supported".
    /// </summary>
    public class ModelHandler
    {
        private const string HandlerFileName = "CertificateManagementModelGroup.xml";

        private static ModelHandler instance;

        private readonly Dictionary<string, CertificateManagementModel> models = new Dictionary<string, CertificateManagementModel>();

        private ModelHandler()
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Conf", HandlerFileName);
            if (!File.Exists(path))
            {
                IoC.Instance().Get<ILogger<ModelHandler>>()?.LogWarning("Certificate management models file '{0}' not found", path);
                return;
            }

            foreach (var model in XDocument.Load(path).Root.Element("model-list").Elements("model"))
            {
                var name = model.Attribute("name")?.Value;
                if (name == null)
                {
                    continue;
                }

                models[name] = new CertificateManagementModel
                {
                    ModelName = name,
                    SupportsBRAVALIA = (bool?)model.Attribute("bravalia") ?? false,
                    SupportsAutoCert = (bool?)model.Attribute("auto-cert") ?? false
                };
            }
        }

        /// <summary>
        /// Built on first use; later calls share it.
        /// </summary>
        public static ModelHandler getInstance()
        {
            return instance ?? (instance = new ModelHandler());
        }

        /// <summary>
        /// The model's entry, or null for a model the table does not list.
        /// </summary>
        public CertificateManagementModel getModel(string modelName)
        {
            return modelName != null && models.TryGetValue(modelName, out var model) ? model : null;
        }
    }
}
