/*
 * Maps a device model name to its DeviceGenerations value from DocBoxModelGroup.xml, where each
 * model element sits two levels below an element holding a generation attribute. Init must run
 * before any lookup, and results are cached per model name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VELRITIX.AccessDevice.DocumentBoxController.ModelHandling
{
    public class DocBoxModelGroupHandler : BaseHandler
    {
        /// <summary>
        /// Cache keyed by model name; it also keeps Unknown results, so a model absent from the
        /// file is searched only once.
        /// </summary>
        private Dictionary<string, DocumentBoxController.DeviceGenerations> models;

        private const string MODEL = "model";
        private const string NAME = "name";
        private const string GENERATION = "generation";

        public DocBoxModelGroupHandler()
        {
            models = new Dictionary<string, DocumentBoxController.DeviceGenerations>();
            HANDLER_FILENAME = $"DocBoxModelGroup.xml";
        }

        public bool CheckModel(string modeName)
        {
            if (document == null)
            {
                ThrowNotInitedException(this);
            }

            // True when any model element anywhere in the file has a name attribute equal to the
            // argument, compared case-sensitively.
            return document.Elements().Descendants(MODEL).Any(m => (string)m.Attribute(NAME) == modeName);
        }

        public DocumentBoxController.DeviceGenerations GetModelGeneration(string modelName)
        {
            if (!models.ContainsKey(modelName))
            {
                models[modelName] = this.LoadModelGeneration(modelName);
            }

            return models[modelName];
        }

        private DocumentBoxController.DeviceGenerations LoadModelGeneration(string targetModel)
        {
            DocumentBoxController.DeviceGenerations generations = DocumentBoxController.DeviceGenerations.Unknown;

            if (document == null)
            {
                ThrowNotInitedException(this);
            }

            XElement target = document.Elements().Descendants(MODEL).FirstOrDefault(m => (string)m.Attribute(NAME) == targetModel);
            if (target != null)
            {
                // The grandparent holds the generation; for a model that is a direct child of the
                // root this is null and the result stays Unknown.
                XElement parent = target.Parent.Parent;
                if (parent != null)
                {
                    string generationType = parent.Attribute(GENERATION)?.Value;
                    if (generationType != null)
                    {
                        // Enum.Parse is case-sensitive and throws if the attribute text names no
                        // DeviceGenerations member, e.g. a lowercase spelling of a member name.
                        generations = (DocumentBoxController.DeviceGenerations)Enum.Parse(typeof(DocumentBoxController.DeviceGenerations), generationType);
                    }
                }
            }

            return generations;
        }
    }
}
