/*
 * Builds a map from element names to SNMP OID strings out of Conf/JobSnmpOid.xml. Init, inherited
 * from BaseHandler, must load the file before ReadOidMap runs, or ReadOidMap throws
 * NotInitedException. Entries under /root/rootJob get full OIDs by joining each ancestor's oid
 * attribute with dots. Entries under /root/additionalOIDS keep their own oid value as given.
 */
namespace JobListing
{
    using System.Collections.Generic;
    using System.Xml;

    using VELRITIX.AccessDevice.JobController.Exceptions;
    using VELRITIX.AccessDevice.JobController.ModelHandling;

    internal class SnmpOidHandler : BaseHandler
    {
        private const string OID = "oid";

        public SnmpOidHandler()
        {
            this.HANDLER_FILENAME = System.IO.Path.Combine("Conf", "JobSnmpOid.xml");
        }

        /// <summary>
        /// A missing oid attribute on rootJob or on any additionalOIDS child throws
        /// JobControllerException. A repeated element name makes Dictionary.Add throw. When the
        /// file has neither section, the result is null.
        /// </summary>
        public Dictionary<string, string> ReadOidMap()
        {
            Dictionary<string, string> functionIDs = null;

            if (this.document == null)
            {
                this.ThrowNotInitedException(this);
            }

            XmlNode rootJob = this.document.SelectSingleNode("/root/rootJob");

            if (rootJob != null)
            {
                XmlAttribute rootAttr = rootJob.Attributes[OID];

                if (rootAttr == null)
                {
                    throw new JobControllerException("Cannot acquire root OID.");
                }

                string rootOid = rootAttr.Value;

                functionIDs = new Dictionary<string, string>();

                functionIDs = CreateDictionaryAttribute(rootJob, functionIDs, rootOid);
            }

            XmlNode additionalInfo = this.document.SelectSingleNode("/root/additionalOIDS");

            if (additionalInfo != null)
            {
                foreach (XmlNode child in additionalInfo.ChildNodes)
                {
                    XmlAttribute rootAttr = child.Attributes[OID];

                    if (rootAttr == null)
                    {
                        throw new JobControllerException("Cannot acquire root OID.");
                    }

                    functionIDs.Add(child.Name, rootAttr.Value);
                }
            }

            return functionIDs;
        }

        private static Dictionary<string, string> CreateDictionaryAttribute(XmlNode root, Dictionary<string, string> functionIDs, string rootOid)
        {
            XmlNodeList nodes = root.ChildNodes;

            if (nodes != null)
            {
                foreach (XmlNode node in nodes)
                {
                    if (node.NodeType != XmlNodeType.Comment)
                    {
                        string name = node.Name;

                        string fullOid = rootOid + "." + node.Attributes[OID].Value;

                        functionIDs.Add(name, fullOid);

                        if (node.HasChildNodes)
                        {
                            functionIDs = CreateDictionaryAttribute(node, functionIDs, fullOid);
                        }
                    }
                }
            }

            return functionIDs;
        }
    }
}
