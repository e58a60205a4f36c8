/*
 * Holds the model names listed in the embedded Conf resource DaModelListSupport.xml and answers
 * whether a given model is among them. The list is read on the first GetInstance call, from the
 * name attributes of the children of model-list under the root. Entries without a name are
 * skipped. A parse failure or an empty list raises FileLoadException. Because the instance is then
 * never stored, the next GetInstance call tries to load the list again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;

namespace VELRITIX.Service.Device.Filters.Services
{
    public class DaModelHandler
    {
        private static DaModelHandler _instance;
        /// <summary>
        /// Typed for DeviceAgentVersionService, so this class's log entries appear under that
        /// category.
        /// </summary>
        private static readonly Lazy<ILogger<DeviceAgentVersionService>> _logger =
            IoC.Instance().GetLazy<ILogger<DeviceAgentVersionService>>();

        private static readonly EmbeddedResourceManager _resourceManager
            = new EmbeddedResourceManager(typeof(DaModelHandler).Assembly);

        private List<string> _supportedModels;

        private DaModelHandler()
        {
            _supportedModels = new List<string>();

            try
            {
                var xml = XDocument.Parse(_resourceManager.ReadAllText("DaModelListSupport.xml", "Conf"));
                foreach (var model in xml.Root.Element("model-list").Elements())
                {
                    var modelName = model.Attribute("name")?.Value;
                    if (modelName != null)
                    {
                        _supportedModels.Add(modelName);
                    }
                }
            }
            catch (Exception e)
            {
                throw new FileLoadException("Unable to load 'DaModelListSupport.xml' file", e);
            }

            if (_supportedModels.Count == 0)
            {
                throw new FileLoadException("Unable to load 'DaModelListSupport.xml' file: supported models not found");
            }
        }

        public static DaModelHandler GetInstance()
        {
            return _instance ?? (_instance = new DaModelHandler());
        }

        public bool IsModelSupportsDa(string modelName)
        {
            // Exact, case-sensitive match against the listed names. A null modelName is simply not
            // found.
            var support = _supportedModels.Contains(modelName);
            if (!support)
            {
                _logger.Value.LogDebug("IsModelSupportsDa(): Model '" + modelName + "' doesn't support DA");
            }
            return support;
        }
    }
}
