/*
 * Holds the cloud access capabilities of one device model: a model name, a maximum number of cloud
 * access entries, and one support flag for each field that CloudAccessObj carries. All members are
 * plain get/set properties with no validation, so every value is exactly what a caller last
 * assigned. Until set, the name is null, the maximum is 0 and every flag is false.
 */
namespace VELRITIX.AccessDevice.CloudAccessController
{
    /// <summary>
    /// クラウドアクセスデバイス制御機能モデル
    /// </summary>
    public class CloudAccessModel
    {
        /// <summary>機種名</summary>
        private string _modelName;
        /// <summary>最大クラウドアクセス情報数</summary>
        private int _maxCloudAccess;
        /// <summary>クラウドIDサポート有無</summary>
        private bool _isCloudIdSupported;
        /// <summary>クラウド名前サポート有無</summary>
        private bool _isCloudNameSupported;
        /// <summary>クラウド名(カナ)サポート有無</summary>
        private bool _isCloudNameKanaSupported;
        /// <summary>クラウドホスト名サポート有無</summary>
        private bool _isCloudHostNameSupported;
        /// <summary>クラウドポート番号サポート有無</summary>
        private bool _isCloudPortNumberSupported;
        /// <summary>
        /// クラウドアクセスデバイス制御機能モデルの機種名を取得または設定します。
        /// </summary>
        public string ModelName
        {
            // Any string, null or empty included, is accepted as the model name.
            get { return _modelName; }
            set { _modelName = value; }
        }
        /// <summary>
        /// クラウドアクセスデバイス制御機能モデルの最大クラウドアクセス情報数を取得または設定します。
        /// </summary>
        public int MaxCloudAccess
        {
            // Any int is stored, zero or negative included; no code here compares it with the
            // number of entries that CloudAccessListObj parses.
            get { return _maxCloudAccess; }
            set { _maxCloudAccess = value; }
        }
        /// <summary>
        /// クラウドアクセスデバイス制御機能モデルのクラウドIDサポート有無を取得または設定します。
        /// </summary>
        public bool IsCloudIdSupported
        {
            // The five support flags match, in order, the attributes cloud-id, cloud-name,
            // cloud-name-kana, cloud-host-name and cloud-port-number that CloudAccessObj reads and
            // writes.
            get { return _isCloudIdSupported; }
            set { _isCloudIdSupported = value; }
        }
        /// <summary>
        /// クラウドアクセスデバイス制御機能モデルのクラウド名前サポート有無を取得または設定します。
        /// </summary>
        public bool IsCloudNameSupported
        {
            get { return _isCloudNameSupported; }
            set { _isCloudNameSupported = value; }
        }
        /// <summary>
        /// クラウドアクセスデバイス制御機能モデルのクラウド名(カナ)サポート有無を取得または設定します。
        /// </summary>
        public bool IsCloudNameKanaSupported
        {
            // Kana support refers to the value that CloudAccessObj keeps in CloudSubName.
            get { return _isCloudNameKanaSupported; }
            set { _isCloudNameKanaSupported = value; }
        }
        /// <summary>
        /// クラウドアクセスデバイス制御機能モデルのクラウドホスト名サポート有無を取得または設定します。
        /// </summary>
        public bool IsCloudHostNameSupported
        {
            get { return _isCloudHostNameSupported; }
            set { _isCloudHostNameSupported = value; }
        }
        /// <summary>
        /// クラウドアクセスデバイス制御機能モデルのクラウドポート番号サポート有無を取得または設定します。
        /// </summary>
        public bool IsCloudPortNumberSupported
        {
            get { return _isCloudPortNumberSupported; }
            set { _isCloudPortNumberSupported = value; }
        }
    }
}
