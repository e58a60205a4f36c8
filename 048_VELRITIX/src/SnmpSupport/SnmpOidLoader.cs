using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace SnmpSupport
{
    /// <summary>
    /// Reads Conf/SnmpOid.xml into a flat map from element name to the element's oid attribute.
    /// </summary>
    internal class SnmpOidLoader : ConfigFileHandler
    {
        private const string OID = "oid";

        /// <summary>
        /// Конструктор
        /// </summary>
        public SnmpOidLoader()
        {
            configFileName = Path.Combine("Conf", "SnmpOid.xml");
        }

        /// <summary>
        /// Собирает настройки для подключения к AccessDevice
        /// </summary>
        public new Dictionary<String, String> InitializeConfig()
        {
            Dictionary<String, String> snmpOidDictionary = null;
            if (configDocument == null)
            {
                OnInitialize(this);
            }
            // Only the first snmp-oid element in the document is read.
            XmlNode snmpOidNode = configDocument.GetElementsByTagName("snmp-oid").Item(0);
            if (snmpOidNode != null)
            {
                snmpOidDictionary = new Dictionary<string, string>();

                // вычитываем настроки Dictionary
                snmpOidDictionary = ReadOids(snmpOidNode, snmpOidDictionary);
            }
            return snmpOidDictionary;
        }


        /// <summary>
        /// parse xml tree
        /// </summary>
        /// <param name="XmlNodeCurrent">текущий элемент XML</param>
        /// <returns></returns>
        private Dictionary<String, String> ReadOids(XmlNode XmlNodeCurrent, Dictionary<String, String> dictionaryResult)
        {
            // Walks the tree depth first and puts nested elements into the same flat map. Every
            // element name must therefore be unique across the tree, because Add throws on a
            // duplicate. Each non-comment element needs an oid attribute. For example, a oid="1.2"
            // containing b oid="1.3" gives {a: 1.2, b: 1.3}.
            XmlNodeList oidNodeList = XmlNodeCurrent.ChildNodes;
            if (oidNodeList != null)
            {
                foreach (XmlNode xmlChildNode in oidNodeList)
                {
                    if (xmlChildNode.NodeType != XmlNodeType.Comment)
                    {
                        string keyAccessDevice = xmlChildNode.Name;
                        string valueOid = xmlChildNode.Attributes[OID].Value;
                        dictionaryResult.Add(keyAccessDevice, valueOid);

                        //// Если у тега есть потомки 
                        if (xmlChildNode.HasChildNodes)
                        {
                            dictionaryResult = ReadOids(xmlChildNode, dictionaryResult);
                        }
                    }
                }
            }

            //// если в элементе нет потомков (дочерней структуры), то тогда прекращается чтение в данную ветвь структуры XML
            return dictionaryResult;
        }
    }
}
