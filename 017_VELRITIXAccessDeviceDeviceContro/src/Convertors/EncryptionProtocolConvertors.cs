/*
 * Converts between a device encryption-protocol entry, which holds one ON/OFF flag per cipher, and
 * the UI's list of enabled cipher names. Initialize stores the target property. Both directions
 * then check whether its TorlelinPro contains the server marker to pick
 * SECURE_PROTOCOLS_SERVER_ENCRYPTION_ENTRY or SECURE_PROTOCOLS_CLIENT_ENCRYPTION_ENTRY. Vo2Ui
 * reads the flags into an ArrayList of display names. Ui2Vo builds a new entry by reflection,
 * writing every flag together with its Specified companion. An exception in either direction is
 * logged and gives a null result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    ///     暗号化プロトコルの有効/無効 -> 暗号化プロトコル名のリスト
    ///     にする変換を定義する
    /// </summary>
    internal class EncryptionProtocolConvertors
        : IPropertyConvertor
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILogger<EncryptionProtocolConvertors> Log
            = OBROVIK.Utility.Common.Log.Logger.Create<EncryptionProtocolConvertors>();

        /// <summary>
        /// The lower-case names match the entry types' property names. Ui2Vo looks these properties
        /// up by reflection, together with the same name plus "Specified".
        /// </summary>
        private const string Des = "des";
        private const string TripleDes = "_3des";
        private const string Aes = "aes";
        private const string ArcFour = "arcfour";
        private const string AesGcm = "aes_gcm";
        private const string ChaCha = "chacha20_poly1305";
        private const string Specified = "Specified";
        /// <summary>
        /// Substring of TorlelinPro that selects the server entry type; any other property name is
        /// treated as the client entry type in both directions.
        /// </summary>
        private const string Search = "SECURE_PROTOCOLS_SERVER_ENCRYPTION_ENTRY";
        
        /// <summary>
        /// プロパティ情報
        /// </summary>
        private KmwsDeviceController.KmwsProperty
            _targetTorlelinProperty;

        /// <summary>
        /// 初期化を行います
        /// </summary>
        /// <param name="defsettingData">初期データ</param>
        /// <param name="torlelinProperty">関連プロパティ</param>
        public void Initialize(List<XmlNode> defsettingData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
            // Both conversions read TorlelinPro from this property, so Initialize must run first.
            // If it hasn't, the null dereference is caught and the conversion returns null.
            _targetTorlelinProperty = torlelinProperty;
        }

        /// <summary>
        /// ValueObject値からUI設定値に変換
        /// </summary>
        /// <param name="vo">ValueObject値</param>
        /// <returns>UI設定値</returns>
        public object Vo2Ui(object vo)
        {
            // 値が無いときはnullを返却
            if (vo == null)
            {
                return null;
            }

            // A vo of the wrong entry type throws InvalidCastException at the cast below, and the
            // catch then returns null.
            try
            {
                // EncryptionProtocolプロパティの値を返却
                // 無効はスルー
                ArrayList retValue = new ArrayList();
                // This is a substring match, so any property name containing the server marker
                // takes the server branch; every other name is read as a client entry.
                if (_targetTorlelinProperty.TorlelinPro.Contains(Search))
                {
                   SECURE_PROTOCOLS_SERVER_ENCRYPTION_ENTRY trancelation = (SECURE_PROTOCOLS_SERVER_ENCRYPTION_ENTRY)vo;
                        // Names are appended in this fixed order whatever the stored order is. For
                        // example, aes ON and _3des ON with the rest OFF give ["AES", "3DES"]. A
                        // flag that is OFF, or any value other than ON, is left out.
                        if (trancelation.aes == ON_OFF_TYPE.ON)
                    {
                            retValue.Add("AES");
                    }

                    if (trancelation.aes_gcm == ON_OFF_TYPE.ON)
                    {
                            retValue.Add("AES-GCM");
                    }

                    if (trancelation.arcfour == ON_OFF_TYPE.ON)
                    {
                            retValue.Add("ARCFOUR");
                    }

                    if (trancelation.chacha20_poly1305 == ON_OFF_TYPE.ON)
                    {
                            retValue.Add("CHACHA20/POLY1305");
                    }

                    if (trancelation.des == ON_OFF_TYPE.ON)
                    {
                            retValue.Add("DES");
                    }

                    if (trancelation._3des == ON_OFF_TYPE.ON)
                    {
                            retValue.Add("3DES");
                    }
                }
                else
                {
                    // Same flag-to-name mapping and order as the server branch, read from the
                    // client entry type.
                    SECURE_PROTOCOLS_CLIENT_ENCRYPTION_ENTRY trancelation = (SECURE_PROTOCOLS_CLIENT_ENCRYPTION_ENTRY)vo;
                    if (trancelation.aes == ON_OFF_TYPE.ON)
                    {
                        retValue.Add("AES");
                    }

                    if (trancelation.aes_gcm == ON_OFF_TYPE.ON)
                    {
                        retValue.Add("AES-GCM");
                    }

                    if (trancelation.arcfour == ON_OFF_TYPE.ON)
                    {
                        retValue.Add("ARCFOUR");
                    }

                    if (trancelation.chacha20_poly1305 == ON_OFF_TYPE.ON)
                    {
                        retValue.Add("CHACHA20/POLY1305");
                    }

                    if (trancelation.des == ON_OFF_TYPE.ON)
                    {
                        retValue.Add("DES");
                    }

                    if (trancelation._3des == ON_OFF_TYPE.ON)
                    {
                        retValue.Add("3DES");
                    }
                }

                // An entry with every flag off returns an empty list, not null, so callers can
                // tell "none enabled" from a failed conversion.
                return retValue;
            }
            catch (Exception ex)
            {
                // 正常に取得できなかった場合
                Log.LogError("Vo2Ui(): Exception caught:", ex);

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
            // 値が無いときはnullを返却
            if (ui == null)
            {
                return null;
            }

            try
            {
                string devTorlelinPro = _targetTorlelinProperty.TorlelinPro;
                // All six names start as OFF, so every protocol is written out explicitly. A name
                // absent from the UI list becomes OFF rather than staying unset on the new entry.
                object prpObj;
                // 処理機能有効に変換して保存
                Dictionary<string, ON_OFF_TYPE> encryption = new Dictionary<string, ON_OFF_TYPE>() {
                        {"AES", ON_OFF_TYPE.OFF},
                        {"AES-GCM", ON_OFF_TYPE.OFF},
                        {"ARCFOUR", ON_OFF_TYPE.OFF},
                        {"CHACHA20/POLY1305",ON_OFF_TYPE.OFF },
                        {"DES", ON_OFF_TYPE.OFF},
                        {"3DES", ON_OFF_TYPE.OFF}
                    };
                // Uses the same substring test as Vo2Ui, so both directions agree on the entry
                // type for a given property.
                if (devTorlelinPro.Contains(Search))
                {
                    prpObj = new SECURE_PROTOCOLS_SERVER_ENCRYPTION_ENTRY();
                }
                else
                {
                    prpObj = new SECURE_PROTOCOLS_CLIENT_ENCRYPTION_ENTRY();
                }

                // ui must be a List<string>. Any other type throws InvalidCastException, and the
                // catch returns null.
                List<string> ecd = (List<string>)ui;
                foreach (string item in ecd)
                {
                    // Matching is exact and case-sensitive. Unknown names are ignored, and a
                    // repeated name just sets ON again.
                    switch (item)
                    {
                        case "AES":
                            encryption["AES"] = ON_OFF_TYPE.ON;
                            break;
                        case "AES-GCM":
                            encryption["AES-GCM"] = ON_OFF_TYPE.ON;
                            break;
                        case "ARCFOUR":
                            encryption["ARCFOUR"] = ON_OFF_TYPE.ON;
                            break;
                        case "CHACHA20/POLY1305":
                            encryption["CHACHA20/POLY1305"] = ON_OFF_TYPE.ON;
                            break;
                        case "DES":
                            encryption["DES"] = ON_OFF_TYPE.ON;
                            break;
                        case "3DES":
                            encryption["3DES"] = ON_OFF_TYPE.ON;
                            break;
                    }
                }

                // Each display name is mapped to its property name and its Specified companion,
                // e.g. "AES-GCM" to aes_gcm and aes_gcmSpecified.
                foreach (var item in encryption)
                {
                    string isSpe = "";
                    string Valu = "";
                    switch (item.Key)
                    {
                        case "AES":
                            isSpe = "aesSpecified";
                            Valu = Aes;
                            break;
                        case "AES-GCM":
                            isSpe = "aes_gcmSpecified";
                            Valu = AesGcm;
                            break;
                        case "ARCFOUR":
                            isSpe = "arcfourSpecified";
                            Valu = ArcFour;
                            break;
                        case "CHACHA20/POLY1305":
                            isSpe = "chacha20_poly1305Specified";
                            Valu = ChaCha;
                            break;
                        case "DES":
                            isSpe = "desSpecified";
                            Valu = "des";
                            break;
                        case "3DES":
                            isSpe = "_3desSpecified";
                            Valu = TripleDes;
                            break;
                    }

                    // Reflection looks up the public properties by exact name. If either one is
                    // absent from the chosen entry type, that protocol is skipped and keeps the
                    // type's default.
                    var field = prpObj.GetType().GetTypeInfo().GetProperty(Valu);
                    var field2 = prpObj.GetType().GetTypeInfo().GetProperty(isSpe);

                    if (field != null && field2 != null)
                    {
                        // A SetValue failure for one protocol is ignored, so the remaining
                        // protocols are still written.
                        try
                        {
                            field.SetValue(prpObj, item.Value, null);
                            // Setting the Specified companion to true marks the value as present
                            // for serialization, including when the value is OFF.
                            field2.SetValue(prpObj, true, null);
                        }
                        catch
                        {
                        }
                    }
                }

                // Worked example: ["AES", "3DES"] gives aes = ON and _3des = ON, the other four
                // OFF, and all six Specified flags true.
                return prpObj;
            }
            catch (Exception ex)
            {
                // 正常に取得できなかった場合
                Log.LogError("Ui2Vo(): Exception caught:", ex);

                return null;
            }
        }
    }
}
