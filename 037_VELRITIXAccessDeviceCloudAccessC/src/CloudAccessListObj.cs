/*
 * Builds a list of CloudAccessObj entries from an XML node by reading each child element named
 * "cloud-access" and copying its five attributes into a new object. Each Deserialize call replaces
 * the list, so entries from an earlier call are dropped. Children with any other name are skipped.
 * Result is a separate string that is only stored and returned; nothing here assigns it.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.CloudAccessController
{
    /// <summary>
    /// クラウドアクセス情報のHTTPリクエスト取得情報クラス
    /// </summary>
    public class CloudAccessListObj
    {
        /// <summary>cloud-access属性名</summary>
        private const string ATTR_CLOUD_ACCESS = "cloud-access";
        /// <summary>cloud-id属性名</summary>
        private const string ATTR_CLOUD_ID = "cloud-id";
        /// <summary>cloud-name属性名</summary>
        private const string ATTR_CLOUD_NAME = "cloud-name";
        /// <summary>cloud-name-kana属性名</summary>
        private const string ATTR_CLOUD_NAME_KANA = "cloud-name-kana";
        /// <summary>cloud-host-name属性名</summary>
        private const string ATTR_CLOUD_HOST_NAME = "cloud-host-name";
        /// <summary>cloud-port-number属性名</summary>
        private const string ATTR_CLOUD_PORT_NUMBER = "cloud-port-number";
        /// <summary>Cloud Accessオブジェクトのリスト</summary>
        private List<CloudAccessObj> _cloudAccessListValue;
        /// <summary>処理結果</summary>
        private string _result;
        /// <summary>
        /// クラウドアクセス情報オブジェクトのCloud Accessオブジェクトのリストを取得または設定します。
        /// </summary>
        public List<CloudAccessObj> CloudAccessListValue
        {
            get { return _cloudAccessListValue; }
            set { _cloudAccessListValue = value; }
        }
        /// <summary>
        /// クラウドアクセスアダプタ情報オブジェクトの結果情報を取得または設定します。
        /// </summary>
        public string Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// XMLノードからクラウドアクセス情報をデシリアライズする
        /// </summary>
        /// <param name="node">デシリアライズ元のXMLノード</param>
        public void Deserialize(XmlNode node)
        {
            // A fresh list is made on every call, so an input node with no matching children still
            // leaves a non-null, empty list.
            this.CloudAccessListValue = new List<CloudAccessObj>();

            // XMLノードから属性情報を取得
            foreach (XmlElement child in node.ChildNodes)
            {
                // String.Equals is ordinal and case-sensitive, so an element named "Cloud-Access"
                // is not picked up.
                if (child.Name.Equals(ATTR_CLOUD_ACCESS))
                {
                    CloudAccessObj cloudAccessObj = new CloudAccessObj();
                    // A missing attribute makes the indexer give null, and reading Value then
                    // throws; non-numeric text such as "abc" makes int.Parse throw
                    // FormatException, and either error ends the whole parse.
                    cloudAccessObj.CloudId = int.Parse(child.Attributes[ATTR_CLOUD_ID].Value);
                    cloudAccessObj.CloudName = child.Attributes[ATTR_CLOUD_NAME].Value;
                    // The "cloud-name-kana" attribute is stored in the CloudSubName property.
                    cloudAccessObj.CloudSubName = child.Attributes[ATTR_CLOUD_NAME_KANA].Value;
                    cloudAccessObj.CloudHostName = child.Attributes[ATTR_CLOUD_HOST_NAME].Value;
                    // The port is parsed the same way as the id, so "8080" becomes 8080; no range
                    // is checked, so "70000" is accepted as is.
                    cloudAccessObj.CloudPortNumber = int.Parse(child.Attributes[ATTR_CLOUD_PORT_NUMBER].Value);

                    this.CloudAccessListValue.Add(cloudAccessObj);
                }
            }
        }
    }
}
