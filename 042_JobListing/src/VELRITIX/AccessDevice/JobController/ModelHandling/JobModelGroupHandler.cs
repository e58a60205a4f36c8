/*
 * Reads per-model job settings from Conf/JobModelGroup.xml. A model is found by its name attribute
 * anywhere in the document, and the element two levels above it is its group, which carries the
 * generation attribute and the per-list sections. The table getters return int-to-string maps that
 * always contain the key -1; they log errors and fall back to defaults rather than throw, even
 * before Init. CheckModel, GetSupportProperties and generation lookup throw NotInitedException
 * when Init has not loaded the document. Generations are cached per model name.
 */
namespace VELRITIX.AccessDevice.JobController.ModelHandling
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml;

    using VELRITIX.AccessDevice.JobController.Exceptions;
    using Microsoft.Extensions.Logging;
    using OBROVIK.Utility.Ioc;

    public class JobModelGroupHandler : BaseHandler
    {
        private static readonly Lazy<ILogger<JobModelGroupHandler>> s_log_lazy = IoC.Instance().GetLazy<ILogger<JobModelGroupHandler>>();

        private const string ROOT = "root";

        /// <summary>
        /// XPath that finds a model by name anywhere in the document; the other search strings are
        /// relative to the model's group and filter by jobtype where a list type applies.
        /// </summary>
        private const string MODEL_SEARCH_STRING = "//model[@name='{0}']";

        private const string JOB_TYPE_SEARCH_STRING = "job-types[@jobtype='{0}']";

        private const string JOB_COLOR_SEARCH_STRING = "job-colors[@jobtype='{0}']";

        private const string JOB_STATUS_SEARCH_STRING = "job-statuses[@jobtype='{0}']";

        private const string JOB_DESTINATION_STATUS_SEARCH_STRING = "job-destination-statuses[@jobtype='{0}']";

        /// <summary>
        /// Ports and box types are looked up without a list type filter.
        /// </summary>
        private const string JOB_PORT_SEARCH_STRING = "job-ports";

        private const string JOB_BOX_TYPE_SEARCH_STRING = "job-box-type";

        private const string SUPPORT_PROPERTIES_SEARCH_STRING = "supports-properties[@jobtype='{0}']";

        private const string DEVICE_GENERATION_ATTR = "generation";

        private const string ATTR_KEY = "key";

        private const string ATTR_VALUE = "value";

        private const string PROPERTY = "property";

        private const string SUPPORT = "support";

        /// <summary>
        /// Key that every returned table contains as its fallback entry.
        /// </summary>
        private readonly int unknownCode = -1;

        /// <summary>
        /// Cache of generations by model name, filled by GetModelGeneration.
        /// </summary>
        private Dictionary<string, JobController.DeviceGenerations> deviceGenerations;

        public JobModelGroupHandler()
        {
            this.deviceGenerations = new Dictionary<string, JobController.DeviceGenerations>();
            this.HANDLER_FILENAME = System.IO.Path.Combine("Conf", "JobModelGroup.xml");
        }

        /// <summary>
        /// Reports whether any model element carries this name.
        /// </summary>
        public bool CheckModel(string modelName)
        {
            if (this.document == null)
            {
                this.ThrowNotInitedException(this);
            }

            return this.document.SelectSingleNode(string.Format(MODEL_SEARCH_STRING, modelName)) != null;
        }

        /// <summary>
        /// Computes the generation once per model name and caches it, Unknown results included.
        /// </summary>
        public JobController.DeviceGenerations GetModelGeneration(string modelName)
        {
            if (!this.deviceGenerations.ContainsKey(modelName))
            {
                this.deviceGenerations[modelName] = this.GetDeviceGeneration(modelName);
            }

            return this.deviceGenerations[modelName];
        }

        /// <summary>
        /// Each table getter formats the list type into its search string and delegates to
        /// CreateDictionary, so they all share its fallbacks and do not throw.
        /// </summary>
        public Dictionary<int, string> GetJobTypes(string modelName, JobController.JobListTypes jobType)
        {
            return this.CreateDictionary(modelName, string.Format(JOB_TYPE_SEARCH_STRING, jobType));
        }

        public Dictionary<int, string> GetJobColors(string modelName, JobController.JobListTypes jobType)
        {
            return this.CreateDictionary(modelName, string.Format(JOB_COLOR_SEARCH_STRING, jobType));
        }

        public Dictionary<int, string> GetJobStatuses(string modelName, JobController.JobListTypes jobType)
        {
            return this.CreateDictionary(modelName, string.Format(JOB_STATUS_SEARCH_STRING, jobType));
        }

        public Dictionary<int, string> GetJobDestinationStatuses(string modelName, JobController.JobListTypes jobType)
        {
            return this.CreateDictionary(modelName, string.Format(JOB_DESTINATION_STATUS_SEARCH_STRING, jobType));
        }

        public Dictionary<int, string> GetJobPorts(string modelName)
        {
            return this.CreateDictionary(modelName, JOB_PORT_SEARCH_STRING);
        }

        public Dictionary<int, string> GetJobBoxType(string modelName)
        {
            return this.CreateDictionary(modelName, JOB_BOX_TYPE_SEARCH_STRING);
        }

        /// <summary>
        /// Builds the support flags for a model and list type from the supports-properties section
        /// of the model's group. When the model or section is missing, the defaults come back:
        /// every flag false except IsSupported. Unlike the tables, there is no fallback to a
        /// root-level section. Calling this before Init throws NotInitedException, because that
        /// check sits outside the try block.
        /// </summary>
        public SupportProperties GetSupportProperties(string modelName, JobController.JobListTypes jobType)
        {
            SupportProperties sProperties = new SupportProperties();

            if (this.document == null)
            {
                this.ThrowNotInitedException(this);
            }

            try
            {
                string search = string.Format(MODEL_SEARCH_STRING, modelName);

                XmlNode modelNode = this.document.SelectSingleNode(search);

                if (modelNode != null)
                {
                    // The group two levels above the model holds the per-list sections.
                    XmlNode models = modelNode.ParentNode.ParentNode;

                    if (models != null)
                    {
                        search = string.Format(SUPPORT_PROPERTIES_SEARCH_STRING, jobType);

                        XmlNode node = models.SelectSingleNode(search);

                        if (node != null)
                        {
                            foreach (XmlNode child in node.ChildNodes)
                            {
                                if (child.NodeType == XmlNodeType.Element)
                                {
                                    try
                                    {
                                        // Each element's property attribute names a
                                        // SupportProperties property, matched with exact case. Its
                                        // support attribute goes through Boolean.Parse, so it must
                                        // read true or false. An unknown name or bad value throws,
                                        // is logged, and the rest of that element, including any
                                        // Destination children, is skipped.
                                        XmlAttribute propertyAttr = child.Attributes[PROPERTY];

                                        XmlAttribute supportAttr = child.Attributes[SUPPORT];

                                        //// e.g. set JobType true;
                                        if (propertyAttr != null && supportAttr != null)
                                        {
                                            typeof(SupportProperties).GetProperty(propertyAttr.Value).SetValue(sProperties, Boolean.Parse(supportAttr.Value), null);
                                        }

                                        //// set true to one of supported grid column in SupportedGridColumns 
                                        if (propertyAttr.Value.Equals(@"Destination"))
                                        {
                                            // A Destination element also holds nested elements
                                            // that set SupportedGridColumns flags the same way.
                                            // Each nested failure is logged on its own, so the
                                            // other columns still apply.
                                            foreach (XmlNode destinationListheader in child.ChildNodes)
                                            {
                                                if (destinationListheader.NodeType == XmlNodeType.Element)
                                                {
                                                    try
                                                    {
                                                        propertyAttr = destinationListheader.Attributes[PROPERTY];

                                                        supportAttr = destinationListheader.Attributes[SUPPORT];

                                                        if (propertyAttr != null && supportAttr != null)
                                                        {
                                                            typeof(SupportedGridColumns).GetProperty(propertyAttr.Value).SetValue(sProperties.SupportedGridColumns, Boolean.Parse(supportAttr.Value), null);
                                                        }
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        s_log_lazy.Value.LogError("JobModelGroupHandler.GetSupportProperties(): Exception caught:", e);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        s_log_lazy.Value.LogError("JobModelGroupHandler.GetSupportProperties(): Exeption caught:", e);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any other failure returns the flags that were set before it.
                s_log_lazy.Value.LogError("JobModelGroupHandler.GetSupportProperties(): Exception caught with modelName = '{0}', jobType = '{1}'", modelName, jobType);
                s_log_lazy.Value.LogError("JobModelGroupHandler.GetSupportProperties(): Exeption:", e);
                return sProperties;
            }

            return sProperties;
        }

        /// <summary>
        /// Reads the generation attribute of the model's group and parses it as a DeviceGenerations
        /// value. A missing model or attribute gives Unknown, but an unparsable value makes
        /// Enum.Parse throw out of this method.
        /// </summary>
        private JobController.DeviceGenerations GetDeviceGeneration(string modelName)
        {
            JobController.DeviceGenerations generation = JobController.DeviceGenerations.Unknown;

            if (this.document == null)
            {
                this.ThrowNotInitedException(this);
            }

            string search = string.Format(MODEL_SEARCH_STRING, modelName);

            XmlNode modelNode = this.document.SelectSingleNode(search);

            if (modelNode != null)
            {
                XmlNode models = modelNode.ParentNode.ParentNode;

                if (models != null)
                {
                    XmlAttribute genAttr = models.Attributes[DEVICE_GENERATION_ATTR];

                    if (genAttr != null)
                    {
                        string mintgen = genAttr.Value;
                        generation = (JobController.DeviceGenerations)Enum.Parse(typeof(JobController.DeviceGenerations), mintgen);
                    }
                }
            }

            return generation;
        }

        /// <summary>
        /// Looks for the section in the model's group first. If the group lacks it, the group's
        /// parent is searched, and a match there counts only when that parent is the element named
        /// root, which gives a document-wide default. For example, a model whose group has no
        /// job-ports element takes the job-ports element placed directly under root. A missing
        /// model or section, or any exception, including NotInitedException thrown inside the try,
        /// yields CreateDefaultData.
        /// </summary>
        private Dictionary<int, string> CreateDictionary(string modelName, string searchString)
        {
            try
            {
                if (this.document == null)
                {
                    this.ThrowNotInitedException(this);
                }

                string search = string.Format(MODEL_SEARCH_STRING, modelName);

                XmlNode modelNode = this.document.SelectSingleNode(search);

                if (modelNode != null)
                {
                    XmlNode jobModel = modelNode.ParentNode.ParentNode;

                    if (jobModel != null)
                    {
                        XmlNode node = jobModel.SelectSingleNode(searchString);

                        if (node == null)
                        {
                            XmlNodeList nodeList = jobModel.ParentNode.SelectNodes(searchString);

                            if (nodeList == null)
                            {
                                return this.CreateDefaultData();
                            }

                            foreach (XmlNode curNode in nodeList)
                            {
                                if (curNode.ParentNode.Name.Equals(ROOT))
                                {
                                    node = curNode;
                                    break;
                                }
                            }
                        }

                        if (node != null)
                        {
                            return this.CreateDictionaryFromNode(node);
                        }
                    }
                }

                return this.CreateDefaultData();
            }
            catch (Exception e)
            {
                s_log_lazy.Value.LogError("JobModelGroupHandler.CreateDictionary(): Exeption caught with modelName = '{0}', searchString = '{1}'", modelName, searchString);
                s_log_lazy.Value.LogError("JobModelGroupHandler.CreateDictionary(): Exeption:", e);

                return this.CreateDefaultData();
            }
        }

        /// <summary>
        /// Turns each child element's key and value attributes into an entry, parsing the key as an
        /// int. A child with a non-numeric or repeated key throws inside its own try and is logged
        /// and skipped. A -1 entry with empty text is added when the section has none, so children
        /// keyed 0 and 1 give a three-entry table.
        /// </summary>
        private Dictionary<int, string> CreateDictionaryFromNode(XmlNode nodes)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();

            foreach (XmlNode child in nodes.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element)
                {
                    try
                    {
                        XmlAttribute key = child.Attributes[ATTR_KEY];
                        XmlAttribute value = child.Attributes[ATTR_VALUE];

                        if (key != null && value != null)
                        {
                            dic.Add(int.Parse(key.Value), value.Value);
                        }
                    }
                    catch (Exception e)
                    {
                        s_log_lazy.Value.LogError("JobModelGroupHandler.CreateDictionaryFromNode(): Exeption caught:", e);
                    }
                }
            }

            if (!dic.ContainsKey(this.unknownCode))
            {
                dic.Add(this.unknownCode, string.Empty);
            }

            return dic;
        }

        /// <summary>
        /// Fallback table holding only -1 mapped to "Unknown"; this differs from a loaded section,
        /// whose added -1 entry is empty.
        /// </summary>
        private Dictionary<int, string> CreateDefaultData()
        {
            Dictionary<int, string> defaultData = new Dictionary<int, string>();

            try
            {
                defaultData.Add(this.unknownCode, "Unknown");
            }
            catch
            {
                defaultData.Add(this.unknownCode, string.Empty);
            }

            return defaultData;
        }
    }
}
