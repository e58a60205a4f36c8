/*
 * Represents one cloud access entry (id, name, kana name, host name and port) and converts it to
 * and from XML attributes on a given node. Serialize writes the five fields through
 * SetXmlAttributeValue, which creates each attribute from the node's owner document and appends
 * it. Deserialize reads them back through GetXmlAttributeValue, which returns null for a missing
 * attribute. Missing string attributes therefore become null fields, while a missing or
 * non-numeric id or port makes int.Parse throw. Clone gives a shallow copy. Because every field is
 * an int or a string, the copy shares no object that can be changed in place.
 */
using System;
using System.Xml;

namespace VELRITIX.AccessDevice.CloudAccessController
{
    public class CloudAccessObj : ICloneable
    {
        /// <summary>クラウドアクセス要素名</summary>
        private const string ATTR_CLOUD_ACCESS = "cloud-access";
        /// <summary>クラウドID属性名</summary>
        private const string ATTR_CLOUD_ID = "cloud-id";
        /// <summary>クラウド名属性名</summary>
        private const string ATTR_CLOUD_NAME = "cloud-name";
        /// <summary>クラウド名(カナ)属性名</summary>
        private const string ATTR_CLOUD_NAME_KANA = "cloud-name-kana";
        /// <summary>クラウドホスト名属性名</summary>
        private const string ATTR_CLOUD_HOST_NAME = "cloud-host-name";
        /// <summary>クラウドポート番号属性名</summary>
        private const string ATTR_CLOUD_PORT_NUMBER = "cloud-port-number";
        /// <summary>クラウドID</summary>
        private int _cloudId;
        /// <summary>クラウド名</summary>
        private string _cloudName;
        /// <summary>クラウド名(カナ)</summary>
        private string _cloudSubName;
        /// <summary>クラウドホスト名</summary>
        private string _cloudHostName;
        /// <summary>クラウドポート番号</summary>
        private int _cloudPortNumber;

        /// <summary>
        /// クラウドアクセスオブジェクトのクラウドIDを取得または設定します。
        /// </summary>
        public int CloudId
        {
            get { return _cloudId; }
            set { _cloudId = value; }
        }
        /// <summary>
        /// クラウドアクセスオブジェクトのクラウド名を取得または設定します。
        /// </summary>
        public string CloudName
        {
            get { return _cloudName; }
            set { _cloudName = value; }
        }
        /// <summary>
        /// クラウドアクセスオブジェクトのクラウド名(カナ)を取得または設定します。
        /// </summary>
        public string CloudSubName
        {
            get { return _cloudSubName; }
            set { _cloudSubName = value; }
        }
        /// <summary>
        /// クラウドアクセスオブジェクトのクラウドホスト名を取得または設定します。
        /// </summary>
        public string CloudHostName
        {
            get { return _cloudHostName; }
            set { _cloudHostName = value; }
        }
        /// <summary>
        /// クラウドアクセスオブジェクトのクラウドポート番号を取得または設定します。
        /// </summary>
        public int CloudPortNumber
        {
            get { return _cloudPortNumber; }
            set { _cloudPortNumber = value; }
        }
        /// <summary>
        /// デバイスコンフィグ情報をXMLノードにシリアライズする
        /// </summary>
        /// <param name="node">シリアライズ先のXMLノード</param>
        public void Serialize(XmlNode node)
        {
            // XMLノードに属性を追加
            SetXmlAttributeValue(node, ATTR_CLOUD_ID, _cloudId.ToString());
            // String fields are written as they are, and the attributes are appended in this fixed
            // order after cloud-id.
            SetXmlAttributeValue(node, ATTR_CLOUD_NAME, _cloudName);
            SetXmlAttributeValue(node, ATTR_CLOUD_NAME_KANA, _cloudSubName);
            SetXmlAttributeValue(node, ATTR_CLOUD_HOST_NAME, _cloudHostName);
            // Convert.ToInt32 of an int returns the same value, so a port of 443 is written as
            // "443".
            SetXmlAttributeValue(node, ATTR_CLOUD_PORT_NUMBER, Convert.ToInt32(_cloudPortNumber).ToString());
        }
        /// <summary>
        /// XMLノードからデバイスコンフィグ情報をデシリアライズする
        /// </summary>
        /// <param name="node">デシリアライズ元のXMLノード</param>
        public void Deserialize(XmlNode node)
        {
            // XMLノードから属性情報を取得
            _cloudId = int.Parse(GetXmlAttributeValue(node, ATTR_CLOUD_ID));
            // The id is parsed first, so a missing or bad cloud-id throws before any field
            // changes. An error on the port comes after the id and the three strings are already
            // overwritten, which leaves the object partly updated.
            _cloudName = GetXmlAttributeValue(node, ATTR_CLOUD_NAME);
            // Unlike CloudAccessListObj.Deserialize, a missing string attribute here gives a null
            // field instead of an exception.
            _cloudSubName = GetXmlAttributeValue(node, ATTR_CLOUD_NAME_KANA);
            _cloudHostName = GetXmlAttributeValue(node, ATTR_CLOUD_HOST_NAME);
            _cloudPortNumber = int.Parse(GetXmlAttributeValue(node, ATTR_CLOUD_PORT_NUMBER));

        }
        /// <summary>
        /// オブジェクトのコピーを生成します。
        /// </summary>
        /// <returns>生成されたオブジェクトのコピー</returns>
        public object Clone()
        {
            // The copy gets its own int fields and shares the original's immutable strings, so
            // assigning through a property on one never affects the other.
            return this.MemberwiseClone();
        }
        /// <summary>
        /// 指定したXMLノードから、指定した属性名に該当する値を各ノードから取得する。
        /// </summary>
        /// <param name="node">対象となるXMLノード</param>
        /// <param name="attributeName">属性名</param>
        /// <returns>値</returns>
        public static string GetXmlAttributeValue(XmlNode node, string attributeName)
        {
            // XmlNode.Attributes is null for nodes that are not elements, such as text nodes, so
            // such a node makes this line throw NullReferenceException.
            XmlAttribute attribute = node.Attributes[attributeName];
            // Null means the attribute is absent. An attribute that is present but empty returns
            // "" instead.
            if (attribute == null) { return null; }
            return attribute.Value;
        }
        /// <summary>
        /// 指定したXMLノードから、指定した属性名に該当する値を各ノードに設定する。
        /// </summary>
        /// <param name="node">>対象となるXMLノード</param>
        /// <param name="attributeName">属性名</param>
        /// <param name="attributeValue">値</param>
        /// <returns>属性</returns>
        public static XmlAttribute SetXmlAttributeValue(XmlNode node, string attributeName, string attributeValue)
        {
            // The attribute must come from the node's own document, because XmlAttributeCollection
            // rejects an attribute created by a different document.
            XmlAttribute attribute = node.OwnerDocument.CreateAttribute(attributeName);
            attribute.Value = attributeValue;
            // Append removes any existing attribute with the same name before adding the new one,
            // so serializing twice onto one node does not create duplicates.
            node.Attributes.Append(attribute);

            // The appended attribute is returned, though Serialize does not use it.
            return attribute;
        }
    }
}
