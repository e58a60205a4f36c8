/*
 * Reads and writes the color tone, named Normal or Fine, over SNMP under the key
 * kcprtMarkerColorTone. GetProperty and SetProperty each send one AdaptorMessage through context,
 * keep the reply in cxData, and pass the context error state to ToRequestResult, which names the
 * reply through GetColorTone. The device value 2 is read as Normal. With logicType 2, Normal is
 * also written as 2, so the set and get paths stay consistent. Example: logicType 2 and Normal
 * parse to 1, are sent as 2, and a reply of 2 reads back as Normal.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections;

using VELRITIX.AccessDevice.DeviceController.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// カラー画質のオペレータクラス
    /// </summary>
    public class ColorToneOp : OperatorImpl
    {
        /// <summary>
        /// カラー画質プロパティ定数
        /// </summary>
        public enum ColorToneSwitch
        {
            /// <summary>
            /// Normal is 1 and Fine is 4 on the wire. Device value 2 is also treated as Normal.
            /// </summary>
            Normal = 1,
            Fine = 4
        }

        /// <summary>
        /// キー
        /// </summary>
        private string key;

        /// <summary>
        /// コンテキストデータ
        /// </summary>
        private ContextData cxData;

        /// <summary>
        /// Index
        /// </summary>
        private int hrDeviceIndex = 1;

        /// <summary>
        /// Index
        /// </summary>
        private int prtMarkerIndex = 1;

        #region コンストラクタ
        /// <summary>
        /// 初期化処理を実行するコンストラクタ
        /// </summary>
        public ColorToneOp()
        {

            propID = 5023;

            // The same key is used for the get and the set message.
            key = "kcprtMarkerColorTone";
        }
        #endregion 

        /// <summary>
        /// アダプタタイプを取得する
        /// </summary>
        public override String[] GetAdaptorType()
        {
            return new String[] { Adaptor.ADAPTOR_TYPE_SNMP };
        }

        /// <summary>
        /// プロパティ値を取得する
        /// </summary>
        /// <param name="idparam">DOMのメディア属性 HashTable</param>
        /// <returns>戻り値については、返答結果に依存します。</returns>
        public override RequestResult GetProperty(Object idparam)
        {
            // When the operator is not valid, null is returned instead of an ErrorResult.
            if (!IsValid())
            {
                return null;
            }

            // The get message adds no index, unlike SetProperty.
            AdaptorMessage m = AdaptorMessage.create(adaptor);

            // プロパティに紐づくキーを設定します
            m.Key = key;

            // プロパティの種別を設定します
            m.setType(AdaptorMessage.TYPE_GET);

            // パラメーターを設定します
            m.setParameter((Hashtable)idparam);

            // SNMP通信を実施します
            cxData = context.sendMessage(adaptor, target, m);

            // エラーデータを取得します
            ErrorObject errObj = context.getError();

            // The error state is read from context after the send; ToRequestResult only touches
            // cxData when there is no error.
            return ToRequestResult(errObj);
        }

        /// <summary>
        /// ContextDataをRequestResultに変換する
        /// </summary>
        /// <param name="errObj">ErrorObject</param>
        /// <returns>ContextDataをRequestResultに変換した結果</returns>
        private RequestResult ToRequestResult(ErrorObject errObj)
        {
            RequestResult reqRet;

            // errObjに値がセットされているかチェックします
            if (errObj.Error)
            {
                // エラーの場合はそのまま返します
                reqRet = new ErrorResult(errObj);
            }
            else
            {
                // A reply that GetEnumString cannot name gives null, which becomes
                // OP_UNEXPECTED_RESPONSE.
                string retVal = GetColorTone();
                if (retVal != null)
                {
                    reqRet = new RequestResult(retVal);
                }
                else
                {
                    // 予期しない応答だった場合
                    reqRet = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                }
            }
            return reqRet;
        }

        /// <summary>
        /// カラー画質取得
        /// </summary>
        /// <remarks>ColorTone（Normal or Fine or null）</remarks>
        /// <returns>ColorTone（Normal or Fine or null）</returns>
        private String GetColorTone()
        {
            // Only the first integer of the reply is used.
            int value = cxData.getIntegerAt(0);

            // 値 2 のときカラー画質設定は Normal に読み替える
            if (value == 2)
            {
                value = (int)ColorToneSwitch.Normal;
            }

            // Example: a reply of 2 is first turned into 1, so it is named like Normal; a reply of
            // 4 goes through unchanged.
            return GetEnumString(typeof(ColorToneSwitch), value);
        }

        /// <summary>
        /// プロパティ値を設定する
        /// </summary>
        /// <param name="idparam">DOMのメディア属性 HashTable</param>
        /// <param name="value">設定値</param>
        /// <returns>戻り値については、返答結果に依存します。</returns>
        public override RequestResult SetProperty(Object idparam, Object value)
        {
            if (!IsValid())
            {
                return null;
            }

            // Writability is checked before the value is validated.
            if (!isWritable)
            {
                return new ErrorResult(Operator_Fields.OP_READ_ONLY);
            }

            // Only string or int values pass. Null and any other type are OP_INVALID_PARAMETER.
            if (!(value is string) && !(value is int))
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            // A result of -1 is treated as input that does not match ColorToneSwitch.
            int temp = SetColorTone(value);
            if (temp == -1)
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            // ロジックタイプ 2 のときカラー画質設定 Normal は 値 2 に読み替える
            if (temp == (int)ColorToneSwitch.Normal && logicType == 2)
            {
                // Fine is never remapped, and Normal is written as 1 for every logicType other
                // than 2.
                temp = 2;
            }


            AdaptorMessage m = AdaptorMessage.create(adaptor);

            // プロパティに紐づくキーを設定します
            m.Key = key;

            // プロパティの種別を設定します
            m.setType(AdaptorMessage.TYPE_SET);

            //INDEXを設定
            m.addIndex(hrDeviceIndex);
            // Indexes are added as device first, then marker.
            m.addIndex(prtMarkerIndex);

            // パラメーターを設定します
            m.setParameter((Hashtable)idparam);

            // 設定するデータを設定します
            m.Value = temp;


            // SNMP通信を実施します
            cxData = context.sendMessage(adaptor, target, m);

            // エラーデータを取得します
            ErrorObject errObj = context.getError();

            // The set result is the device's reply named through GetColorTone, not an echo of the
            // input.
            return ToRequestResult(errObj);
        }

        /// <summary>
        /// カラー画質モード設定
        /// </summary>
        /// <param name="value">設定値</param>
        /// <returns>設定結果</returns>
        private static int SetColorTone(Object value)
        {
            // Parses a string or int input against ColorToneSwitch through ParseEnumValue.
            return ParseEnumValue(typeof(ColorToneSwitch), value);
        }
    }
}
