/*
 * Converts between arrays of MULTI_LDAP_SERVER_SETTING_ENTRY device entries and lists of external
 * LDAP address-book settings for the UI. Initialize stores the target property and fills paired
 * lookup tables between LDAP enum values and their UI strings. Vo2Ui indexes the enum-to-string
 * tables, and Ui2Vo searches the same tables by value. The property's DeviceFeatureNo picks the UI
 * type: 10321 uses ExtAddressBook and 10420 uses FaxServerExtAddressBook, while any other number
 * converts no entries. Numbers travel as strings in the UI and are parsed back with int.Parse. An
 * exception in either direction is logged and gives null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Linq;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>  
    ///     enableプロパティ->「ext」追加先アドレス帳リスト  
    ///     にする変換を定義する  
    /// </summary>  
    internal class ExtAddressBookConvertor
        : IPropertyConvertor
    {
        #region private変数

        /// <summary>
        /// プロパティ情報
        /// </summary>
        private KmwsDeviceController.KmwsProperty
            _targetTorlelinProperty;

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILogger<ExtAddressBookConvertor> Log
            = OBROVIK.Utility.Common.Log.Logger.Create<ExtAddressBookConvertor>();

        /// <summary>
        /// 暗号化方式(LDAP)
        /// </summary>
        private Dictionary<string, LDAP_ENCRYPTION_TYPE> _ldapEncryption;

        /// <summary>
        /// 名前表示モード(LDAP)
        /// </summary>
        private Dictionary<string, LDAP_DISPLAY_MODE_TYPE> _ldapDisplay;

        /// <summary>
        /// ログイン方式(LDAP)
        /// </summary>
        private Dictionary<string, LDAP_AUTHENTICATION_MODE_TYPE> _ldapAuthenticationMode;

        /// <summary>
        /// 暗号化方式(LDAP)
        /// </summary>
        private Dictionary<LDAP_ENCRYPTION_TYPE, string> _ldapEncryption2;

        /// <summary>
        /// 名前表示モード(LDAP)
        /// </summary>
        private Dictionary<LDAP_DISPLAY_MODE_TYPE, string> _ldapDisplay2;

        /// <summary>
        /// ログイン方式(LDAP)
        /// </summary>
        private Dictionary<LDAP_AUTHENTICATION_MODE_TYPE, string> _ldapAuthenticationMode2;
        #endregion

        #region 公開メソッド

        /// <summary>
        /// 初期化を行います
        /// </summary>
        /// <param name="defsettingData">初期データ</param>
        /// <param name="torlelinProperty">関連プロパティ</param>
        public void Initialize(List<XmlNode> defsettingData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
            // New tables are created on each call, so calling Initialize again rebuilds them
            // rather than adding to them. Both conversions need Initialize to have run, because
            // they use these tables and _targetTorlelinProperty.
            _ldapEncryption = new Dictionary<string, LDAP_ENCRYPTION_TYPE>();
            _ldapDisplay = new Dictionary<string, LDAP_DISPLAY_MODE_TYPE>();
            _ldapAuthenticationMode = new Dictionary<string, LDAP_AUTHENTICATION_MODE_TYPE>();
            _ldapEncryption2 = new Dictionary<LDAP_ENCRYPTION_TYPE, string>();
            _ldapDisplay2 = new Dictionary<LDAP_DISPLAY_MODE_TYPE, string>();
            _ldapAuthenticationMode2 = new Dictionary<LDAP_AUTHENTICATION_MODE_TYPE, string>();

            _targetTorlelinProperty = torlelinProperty;

            // 暗号化方式(LDAP)
            this.AddLdapEncryptionKeyValue(LDAP_ENCRYPTION_TYPE.OFF, "Off");
            // These strings are the exact UI values. Ui2Vo matches them with ordinal string
            // equality, so "TLS" maps back to LDAP_OVER_SSL but "tls" matches nothing.
            this.AddLdapEncryptionKeyValue(LDAP_ENCRYPTION_TYPE.LDAP_OVER_SSL, "TLS");
            this.AddLdapEncryptionKeyValue(LDAP_ENCRYPTION_TYPE.LDAP_V3_TLS, "STARTTLS");

            // 名前表示モード(LDAP)
            this.AddLdapDisplayKeyValue(LDAP_DISPLAY_MODE_TYPE.FAMILY_NAME, "Display from the family name");
            this.AddLdapDisplayKeyValue(LDAP_DISPLAY_MODE_TYPE.FIRST_NAME, "Display from the first name");

            // ログイン方式(LDAP)
            this.AddLdapLoginTypeKeyValue(LDAP_AUTHENTICATION_MODE_TYPE.NORMAL, "Simple");
            this.AddLdapLoginTypeKeyValue(LDAP_AUTHENTICATION_MODE_TYPE.SASL, "SASL");
            // Each enum value registered here needs exactly one string. Vo2Ui fails on any
            // authentication mode that has no entry.
            this.AddLdapLoginTypeKeyValue(LDAP_AUTHENTICATION_MODE_TYPE.SASL_WITH_SIGN, "SASL with sign");
        }

        /// <summary>
        /// ValueObject値からUI設定値に変換
        /// </summary>
        /// <param name="vo">ValueObject値</param>
        /// <returns>UI設定値</returns>
        public object Vo2Ui(object vo)
        {
            try
            {
                // 値が無いときはnullを返却
                if (vo == null)
                {
                    return null;
                }

                // If vo is not enumerable, voEnum is null and the foreach below throws into the
                // catch, which returns null.
                IEnumerable voEnum = vo as IEnumerable;
                ArrayList list = new ArrayList();

                // Each element is cast to MULTI_LDAP_SERVER_SETTING_ENTRY. A different element
                // type throws InvalidCastException, and the whole result becomes null.
                foreach (MULTI_LDAP_SERVER_SETTING_ENTRY item in voEnum)
                {
                    // The feature number is tested for each element but does not change within a
                    // call. So either every entry becomes one UI type or, for any other number,
                    // none does and an empty list is returned.
                    if (_targetTorlelinProperty.DeviceFeatureNo == 10321)
                    {
                        var ext = new ExtAddressBook();
                        ext.Enable = item.enable == ON_OFF_TYPE.ON;
                        ext.AddressBookName = item.address_book_name;
                        ext.ServerName = item.server_name;
                        // Numbers become strings for the UI, e.g. port 389 becomes "389"; Ui2Vo
                        // parses them back with int.Parse.
                        ext.PortNumber = item.port_number.ToString();
                        ext.SearchTimeout = item.search_timeout.ToString();
                        // Indexing the enum-to-string table throws KeyNotFoundException for an
                        // enum value with no registered string. The catch then discards the whole
                        // list, not just this entry.
                        ext.AuthenticationMode = _ldapAuthenticationMode2[item.authentication_mode];
                        ext.UserName = item.user_name;
                        ext.Password = item.password;
                        ext.MaxSearchResult = item.max_search_result.ToString();
                        ext.SearchBase = item.search_base;
                        ext.DisplayMode = _ldapDisplay2[item.display_mode];
                        ext.LdapsProtocolMode = _ldapEncryption2[item.ldaps_protocol_mode];

                        list.Add(ext);
                    }
                    else if (_targetTorlelinProperty.DeviceFeatureNo == 10420)
                    {
                        // Same field mapping as the 10321 branch; only the UI type differs.
                        var ext = new FaxServerExtAddressBook();
                        ext.Enable = item.enable == ON_OFF_TYPE.ON;
                        ext.AddressBookName = item.address_book_name;
                        ext.ServerName = item.server_name;
                        ext.PortNumber = item.port_number.ToString();
                        ext.SearchTimeout = item.search_timeout.ToString();
                        ext.AuthenticationMode = _ldapAuthenticationMode2[item.authentication_mode];
                        ext.UserName = item.user_name;
                        ext.Password = item.password;
                        ext.MaxSearchResult = item.max_search_result.ToString();
                        ext.SearchBase = item.search_base;
                        ext.DisplayMode = _ldapDisplay2[item.display_mode];
                        ext.LdapsProtocolMode = _ldapEncryption2[item.ldaps_protocol_mode];

                        list.Add(ext);
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                // 正常に取得できなかった場合
                Log.LogError("Ui2Vo(): Exception caught:", ex);

                return null;
            }
        }

        /// <summary>
        /// UI設定値からValueObject値に変換
        /// </summary>
        /// <param name="ui">UI設定値</param>
        /// <returns>ValueObject値</returns>
        public object Ui2Vo(object ui)
        {
            try
            {
                // 値が無いときはnullを返却
                if (ui == null)
                {
                    return null;
                }

                // Input that is not enumerable returns null before any entry is built.
                IEnumerable uiEnum = ui as IEnumerable;

                // 値が無いときはnullを返却
                if (uiEnum == null)
                {
                    return null;
                }

                var list = new List<MULTI_LDAP_SERVER_SETTING_ENTRY>();

                if (_targetTorlelinProperty.DeviceFeatureNo == 10321)
                {
                    // Cast is lazy, so an element of the wrong type throws InvalidCastException
                    // during iteration and is handled by the catch below.
                    foreach (var item in uiEnum.Cast<ExtAddressBook>())
                    {
                        var meta = new MULTI_LDAP_SERVER_SETTING_ENTRY();
                        // A null Enable becomes OFF. The enable flag and each numeric or enum
                        // field get their Specified flag set every time, whatever the input.
                        meta.enable = this.IsTrue(item.Enable) ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                        meta.enableSpecified = true;
                        // String fields are copied through unchanged, including null values.
                        meta.address_book_name = item.AddressBookName;
                        meta.server_name = item.ServerName;
                        // int.Parse uses the current culture and throws on a null, empty or
                        // non-numeric string such as "389a". The catch then returns null for the
                        // whole list, not just this entry.
                        meta.port_number = int.Parse(item.PortNumber);
                        meta.port_numberSpecified = true;
                        meta.search_timeout = int.Parse(item.SearchTimeout);
                        meta.search_timeoutSpecified = true;
                        meta.search_base = item.SearchBase;
                        meta.user_name = item.UserName;
                        meta.password = item.Password;
                        meta.max_search_result = int.Parse(item.MaxSearchResult);
                        meta.max_search_resultSpecified = true;
                        // Reverse lookup by exact string: "STARTTLS" gives LDAP_V3_TLS. An
                        // unmatched string gives the enum's zero value instead of an error, and
                        // its Specified flag is still set to true.
                        meta.ldaps_protocol_mode = this.GetKeyFromValue(_ldapEncryption2, item.LdapsProtocolMode);
                        meta.ldaps_protocol_modeSpecified = true;
                        meta.authentication_mode = this.GetKeyFromValue(_ldapAuthenticationMode2, item.AuthenticationMode);
                        meta.authentication_modeSpecified = true;
                        meta.display_mode = this.GetKeyFromValue(_ldapDisplay2, item.DisplayMode);
                        meta.display_modeSpecified = true;
                        list.Add(meta);
                    }
                }
                else if (_targetTorlelinProperty.DeviceFeatureNo == 10420)
                {
                    // Identical to the 10321 loop except that the element type is
                    // FaxServerExtAddressBook.
                    foreach (var item in uiEnum.Cast<FaxServerExtAddressBook>())
                    {
                        var meta = new MULTI_LDAP_SERVER_SETTING_ENTRY();
                        meta.enable = this.IsTrue(item.Enable) ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                        meta.enableSpecified = true;
                        meta.address_book_name = item.AddressBookName;
                        meta.server_name = item.ServerName;
                        meta.port_number = int.Parse(item.PortNumber);
                        meta.port_numberSpecified = true;
                        meta.search_timeout = int.Parse(item.SearchTimeout);
                        meta.search_timeoutSpecified = true;
                        meta.search_base = item.SearchBase;
                        meta.user_name = item.UserName;
                        meta.password = item.Password;
                        meta.max_search_result = int.Parse(item.MaxSearchResult);
                        meta.max_search_resultSpecified = true;
                        meta.ldaps_protocol_mode = this.GetKeyFromValue(_ldapEncryption2, item.LdapsProtocolMode);
                        meta.ldaps_protocol_modeSpecified = true;
                        meta.authentication_mode = this.GetKeyFromValue(_ldapAuthenticationMode2, item.AuthenticationMode);
                        meta.authentication_modeSpecified = true;
                        meta.display_mode = this.GetKeyFromValue(_ldapDisplay2, item.DisplayMode);
                        meta.display_modeSpecified = true;
                        list.Add(meta);
                    }
                }

                // Returned as an array. An unrecognised feature number yields an empty array, not
                // null.
                return list.ToArray();
            }
            catch (Exception ex)
            {
                // 正常に取得できなかった場合
                Log.LogError("Ui2Vo(): Exception caught:", ex);

                return null;
            }
        }
        #endregion

        #region 非公開メソッド

        /// <summary>
        /// bool?型がtrueか否か
        /// </summary>
        /// <param name="source"></param> bool?型の値
        /// <returns></returns> trueならtrue
        private bool IsTrue(bool? source)
        {
            // A null value counts as disabled.
            return (source.HasValue && source.Value);
        }

        /// <summary>
        /// 暗号化方式(LDAP)のKey, Valueを追加
        /// </summary>
        /// <param name="type">Key部分</param>
        /// <param name="value">Value部分</param>
        private void AddLdapEncryptionKeyValue(LDAP_ENCRYPTION_TYPE type, string value)
        {
            // The guards stop Add from throwing on a repeated string or enum value. The first
            // registration wins in each direction, so the two tables can disagree if either side
            // repeats.
            if (!_ldapEncryption.ContainsKey(value))
            {
                _ldapEncryption.Add(value, type);
            }

            if (!_ldapEncryption2.ContainsKey(type))
            {
                _ldapEncryption2.Add(type, value);
            }
        }

        /// <summary>
        /// 名前表示モード(LDAP)のKey, Valueを追加
        /// </summary>
        /// <param name="type">Key部分</param>
        /// <param name="value">Value部分</param>
        private void AddLdapDisplayKeyValue(LDAP_DISPLAY_MODE_TYPE type, string value)
        {
            if (!_ldapDisplay.ContainsKey(value))
            {
                _ldapDisplay.Add(value, type);
            }

            if (!_ldapDisplay2.ContainsKey(type))
            {
                _ldapDisplay2.Add(type, value);
            }
        }

        /// <summary>
        /// ログイン方式(LDAP)のKey, Valueを追加
        /// </summary>
        /// <param name="type">Key部分</param>
        /// <param name="value">Value部分</param>
        private void AddLdapLoginTypeKeyValue(LDAP_AUTHENTICATION_MODE_TYPE type, string value)
        {
            if (!_ldapAuthenticationMode.ContainsKey(value))
            {
                _ldapAuthenticationMode.Add(value, type);
            }

            if (!_ldapAuthenticationMode2.ContainsKey(type))
            {
                _ldapAuthenticationMode2.Add(type, value);
            }
        }

        /// <summary>
        /// ValueからKeyを探して返す
        /// </summary>
        /// <typeparam name="K">Keyの型</typeparam>
        /// <typeparam name="V">Valueの型</typeparam>
        /// <param name="targetDic">検索対象のDictionary</param>
        /// <param name="value">検索キー</param>
        /// <returns>見つかったKey（無ければ既定値）</returns>
        private K GetKeyFromValue<K, V>(Dictionary<K, V> targetDic, V value)
        {
            // Linear scan in the dictionary's enumeration order. With duplicated values the first
            // match is returned, and no match leaves default(K), the type's zero value.
            K returnValue = default(K);
            foreach (var temp in targetDic)
            {
                if (EqualityComparer<V>.Default.Equals(temp.Value, value))
                {
                    returnValue = temp.Key;
                    break;
                }
            }
            return returnValue;
        }
        #endregion
    }
}
