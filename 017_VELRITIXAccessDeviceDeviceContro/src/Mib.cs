using System;
using System.IO;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Common.XMLParser;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Manages MIB for all MO device controllers on this core process.
    /// </summary>
    public class Mib
    {
        private static object objLock = new object();
        private static Mib singletoneMib = null;

        /// <summary>
        /// Singleton pattern
        /// </summary>
        public static Mib Instance
        {
            // The Mib is built and the XML is parsed inside the lock, so the file is parsed once.
            get
            {
                lock(objLock)
                {
                    if (singletoneMib == null)
                    {
                        singletoneMib = new Mib();
                        singletoneMib.initialize();
                    }
                    return singletoneMib;
                }
            }
        }

        private bool isMarked;
        private Hashtable nodeMap;

        /// <summary>
        /// Initialize member object, that is called at once per instance lifecycle.
        /// </summary>
        private void initialize()
        {
            // The map is created before parsing, because the handler fills it through Instance.
            nodeMap = Hashtable.Synchronized(new Hashtable());
            CreateParser parser = new CreateParser(new MibHandler());
            // This is a relative path, so it resolves against the process's current working
            // directory.
            String xmlPath = Path.Combine("def","dev", "snmp-oid.xml");
            parser.Parse(xmlPath);
        }

        /// <summary>
        /// Get OID of 2-Dimension object specified by node name and index.
        /// </summary>
        /// <param name="node">node name in String</param>
        /// <param name="index">index value</param>
        /// <returns>OID in String. OID like .1.3.6.1.4.1.1.2.3 </returns>
        public virtual string GetOid(string node, int index)
        {
            string oid = (string)nodeMap[node];
            if (oid != null)
            {
                return (oid + "." + Convert.ToString(index));
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Get OID of 1-Dimension object specified by node name.
        /// </summary>
        /// <param name="node">node name in String</param>
        /// <returns>OID in String. OID like .1.3.6.1.4.1.1.2.3 </returns>
        public virtual string GetOid(string node)
        {
            string oid = (string)nodeMap[node];
            if (oid != null)
            {
                return oid;
            }
            else
            {
                return null;
            }
        }

        private class MibHandler : DefaultHandler
        {
            System.Object _objLock = new System.Object();

            /// <summary>
            /// Handler calls re-enter Instance on the same thread while it is being constructed.
            /// The Monitor lock is reentrant, and singletoneMib is already set by then.
            /// </summary>
            public override void StartElement(System.Xml.XmlReader reader)
            {
                lock (_objLock)
                {
                    string qname = reader.Name;
                    if ("snmp-oid".Equals(qname))
                    {
                        Mib.Instance.isMarked = true;
                        return;
                    }
                    // Only elements inside <snmp-oid> are recorded, mapped by element name to
                    // their "oid" attribute. A repeated name keeps the last value, and a missing
                    // attribute stores null.
                    if (Mib.Instance.isMarked)
                    {
                        Mib.Instance.nodeMap[qname] = reader.GetAttribute("oid");
                    }
                }
            }

            public override void EndElement(System.Xml.XmlReader reader)
            {
                lock (_objLock)
                {
                    string qname = reader.Name;
                    if ("snmp-oid".Equals(qname))
                    {
                        Mib.Instance.isMarked = false;
                    }
                }
            }
        }
    }
}
