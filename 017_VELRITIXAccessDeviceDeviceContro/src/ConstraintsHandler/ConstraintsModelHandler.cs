/*
 * Loads per-model maximum lengths for numbered properties from an XML file and answers lookups
 * against them. A lazily built singleton parses the file on first access into a list of
 * PropertyModelGroup objects, each pairing model names with Property id and limit pairs.
 * GetMaxLength scans those groups in file order for the first one naming the model, and falls back
 * to a small built-in table when none does.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace VELRITIX.AccessDevice.DeviceController.ConstraintsHandler
{
    public class MaxLengthModelHandler
    {
        private static readonly object _lockObject = new object();
        private static MaxLengthModelHandler _maxLengthModelHandler;

        private readonly List<PropertyModelGroup> _propModelGroups = new List<PropertyModelGroup>();

        private MaxLengthModelHandler()
        {
            Initialize();
        }

        private void Initialize()
        {
            // The path is built from the process's current working directory, not the assembly's
            // folder, so it depends on where the process was started; a missing or malformed file
            // throws out of the constructor.
            var document = XDocument.Load(Path.Combine(Directory.GetCurrentDirectory(), "lib", "Conf", "model-properties-constraints.xml"));
            foreach (var node in document.Root.Elements("model-group"))
            {
                var groupName = node.Attribute("name").Value;
                var modelNames = new List<string>();
                // A model element without a name attribute contributes an empty string rather than
                // being skipped.
                modelNames.AddRange(node.Elements("model-list")?.Elements("model")?.Select(c => c.Attribute("name")?.Value ?? string.Empty));

                var properties = new List<Property>();
                foreach (var property in node.Elements("property-list").Elements("property"))
                {
                    // Both attributes must be present and hold integer text; a missing attribute
                    // throws NullReferenceException and non-numeric text throws FormatException.
                    properties.Add(new Property(System.Convert.ToInt32(property.Attribute("id").Value),
                                                System.Convert.ToInt32(property.Attribute("maxlength").Value)));
                }

                _propModelGroups.Add(new PropertyModelGroup(groupName, modelNames, properties));
            }
        }

        public static MaxLengthModelHandler Instance
        {
            get
            {
                // If the constructor throws, the field stays null, so the next access retries the
                // load instead of keeping a failure.
                lock (_lockObject)
                {
                    if (_maxLengthModelHandler == null)
                        _maxLengthModelHandler = new MaxLengthModelHandler();
                }
                return _maxLengthModelHandler;
            }
        }

        /// <summary>
        /// Returns the live list, so changes made by a caller affect every later lookup.
        /// </summary>
        public List<PropertyModelGroup> ModelGroup { get { return _propModelGroups; } }

        public int GetMaxLength(string modelName, int propID)
        {
            int maxLength = 0;

            bool existProperty = false;
            foreach (var modelGroup in _propModelGroups)
            {
                if (modelGroup.ModelNameList.Contains(modelName))
                {
                    // Single throws if this group lists the id zero times or more than once; the
                    // search never moves on to a later group that also names the model.
                    maxLength = modelGroup.PropertyList.Single(c => c.Id == propID).MaxLength;
                    existProperty = true;
                    break;
                }
            }

            // Example: a model in no group asking for 31300 gets 128, for 31301 gets 60, and for
            // any other id gets 0.
            if (!existProperty)
            {
                switch (propID)
                {
                    case 31300:
                        maxLength = 128;
                        break;
                    case 31301:
                        maxLength = 60;
                        break;
                }
            }

            return maxLength;
        }
    }

    public class Property
    {
        private readonly int _id;
        private readonly int _maxLength;

        public int Id { get { return _id; } }
        public int MaxLength { get { return _maxLength; } }

        public Property(int id, int maxLength)
        {
            _id = id;
            _maxLength = maxLength;
        }
    }

    public class PropertyModelGroup
    {
        private readonly string _groupName;
        private readonly List<string> _modelNames;
        private readonly List<Property> _properties;

        public string ModelGroupName { get { return _groupName; } }
        public List<string> ModelNameList { get { return _modelNames; } }
        public List<Property> PropertyList { get { return _properties; } }

        public PropertyModelGroup(string groupName, List<string> modelNames, List<Property> properties)
        {
            _groupName = groupName;
            _modelNames = modelNames;
            _properties = properties;
        }
    }

}
