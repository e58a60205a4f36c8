/*
 * Reads and writes the duplex mode through the media path table over SNMP. A get reads the default
 * path index, then the whole path-type table without indexes. It finds the row whose SubList entry
 * equals that index and names the path type in IntegerList at that row. A set maps the input text
 * to a path type, finds the first row with that type, and writes that row's SubList entry as the
 * new default index. It then names the result through the same lookup, reusing the table read
 * earlier in the call. The returned names are always Off, Long edge or Short edge.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// 両面印刷モードのオペレータクラス
    /// </summary>
    public class DuplexerModeOp : OperatorImpl
    {
        #region メンバ宣言

        /// <summary>
        /// key値 - DefaultIndex and PathType
        /// </summary>
        private readonly string[] keys;

        /// <summary>
        /// 受取データ - DefaultIndex, PathType
        /// </summary>
        private ContextData[] cxDataArray;

        /// <summary>
        /// DefaultIndex 配列添え字
        /// </summary>
        private readonly int INDEX_DUPLEX_VALUE;


        /// <summary>
        /// 片面両面モードマッピング PathToString
        /// </summary>
        /// <remarks>Initialize in constructor.</remarks>
        private Dictionary<int, string> duplexModes;

        /// <summary>
        /// 片面両面モードマッピング StringToPath
        /// </summary>
        private Dictionary<string, int> duplexModesStringToInt;

        /// <summary>
        /// Index
        /// </summary>
        private readonly int hrDeviceIndex = 1;

        /// <summary>
        /// PathType 配列添え字
        /// </summary>
        private readonly int INDEX_VALUES = 1;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 初期化処理を実行するコンストラクタ
        /// </summary>
        public DuplexerModeOp()
        {

            // DuplexerOp uses the same property ID.
            propID = 5009;

            // INDEX_DUPLEX_VALUE has no initializer and so is 0, the first key; INDEX_VALUES is 1.
            keys = new string[] {
			  "prtMediaPathDefaultIndex",           // INDEX_DUPLEX_VALUE
              "prtMediaPathType",                   // INDEX_VALUES
			};

            // Only these three path types can be named in a result; any other type gives
            // OP_UNEXPECTED_RESPONSE.
            duplexModes = new Dictionary<int, string>();
            duplexModes.Add(5, "Off");//simplex
            duplexModes.Add(3, "Long edge");
            duplexModes.Add(4, "Short edge");

            duplexModesStringToInt = new Dictionary<string, int>();
            duplexModesStringToInt.Add("Off", 5);//simplex
            duplexModesStringToInt.Add("Long edge", 3);
            duplexModesStringToInt.Add("Short edge", 4);
            // The 1-sided and 2-sided names are aliases that write the same types. A set with
            // 1-sided therefore reads back as Off.
            duplexModesStringToInt.Add("1-sided", 5);
            duplexModesStringToInt.Add("2-sided(Bind long edge)", 3);
            duplexModesStringToInt.Add("2-sided(Bind short edge)", 4);
        }
        #endregion 

        /// <summary>
        /// アダプタタイプを取得する
        /// </summary>
        /// <remarks>アダプタタイプを取得する</remarks>
        /// <returns>
        /// Snmp</returns>
        public override String[] GetAdaptorType()
        {
            return new String[] { Adaptor.ADAPTOR_TYPE_SNMP };
        }

        /// <summary>
        /// 片面両面モードのプロパティ値を取得する
        /// </summary>
        /// <remarks>下記のエラーが発生した場合は、<br />
        /// SnmpError -> SnmpErrorResult<br />
        /// 戻り値については、返答結果に依存します。<br /></remarks>
        /// <param name="idparam">DOMのメディア属性 HashTable</param>
        /// <returns>戻り値については、返答結果に依存します。<br /></returns>
        public override RequestResult GetProperty(Object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            // A new array is made for each call, so no reply from an earlier call is reused.
            cxDataArray = new ContextData[keys.Length];

            AdaptorMessage m = AdaptorMessage.create(adaptor);

            // プロパティに紐づくキーを設定します
            m.Key = keys[INDEX_DUPLEX_VALUE];

            // プロパティの種別を設定します
            m.setType(AdaptorMessage.TYPE_GET);

            // INDEXは使用しません

            // パラメーターを設定します
            m.setParameter((Hashtable)idparam);

            cxDataArray[INDEX_DUPLEX_VALUE] = context.sendMessage(adaptor, target, m);

            ErrorObject errObj = context.getError();
            // Only the first read returns its error directly. An error on the table read is turned
            // into an ErrorResult inside ToRequestResult.
            if (errObj.Error)
            {
                return new ErrorResult(errObj);
            }

            // パスタイプのkeyを取得
            m = AdaptorMessage.create(adaptor);
            // The path-type table is read whole, with no index, so every row is available for the
            // lookup.
            m.Key = keys[INDEX_VALUES];
            m.setType(AdaptorMessage.TYPE_GET);
            m.setParameter((Hashtable)idparam);
            cxDataArray[INDEX_VALUES] = context.sendMessage(adaptor, target, m);

            // エラーデータを取得します
            errObj = context.getError();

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
                string retVal = GetDuplexedMode();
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
        /// 片面両面モードのStringを取得
        /// </summary>
        /// <remarks>両面設定を取得する</remarks>
        /// <returns>片面両面モードのStringを返します</returns>
        private String GetDuplexedMode()
        {
            // Example: with SubList [1, 2, 3], IntegerList [5, 3, 4] and a default index of 2, the
            // row is 1, the type is 3, and the name is Long edge.
            int value = cxDataArray[INDEX_DUPLEX_VALUE].getIntegerAt(0);
            int index = cxDataArray[INDEX_VALUES].SubList.IndexOf(value);
            // A default index not present in the table's SubList gives null, which becomes
            // OP_UNEXPECTED_RESPONSE.
            if (index == -1)
            {
                return null;
            }

            // The path type is taken from IntegerList at that row and then turned into a name.
            int val = (int)cxDataArray[INDEX_VALUES].IntegerList[index];
            string mode;
            return duplexModes.TryGetValue(val, out mode) ? mode : null;
        }

        /// <summary>
        /// 片面両面モードのプロパティ値を設定する
        /// </summary>
        /// <remarks>下記のエラーが発生した場合は、<br />
        /// SnmpError -> SnmpErrorResult<br />
        /// InvalidParameterError or ReadOnlyError -> ErrorResult <br />
        /// 戻り値については、返答結果に依存します。<br /></remarks>
        /// <param name="idparam">DOMのメディア属性 HashTable</param>
        /// <param name="value">設定値 int or string</param>
        /// <returns>戻り値については、返答結果に依存します。<br /></returns>
        public override RequestResult SetProperty(Object idparam, Object value)
        {
            if (!IsValid())
            {
                return null;
            }

            if (!isWritable)
            {
                return new ErrorResult(Operator_Fields.OP_READ_ONLY);
            }

            // Ints are allowed by this check, but SetDuplexerMode looks up their ToString text.
            // For example, 3 becomes the text 3, which is not a key, so it is refused.
            if (!(value is string) && !(value is int))
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            int temp = SetDuplexerMode(value);
            if (temp == -1)
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            // The table is read fresh on each set; the row lookup and the final naming both depend
            // on it.
            cxDataArray = new ContextData[keys.Length];

            AdaptorMessage m = AdaptorMessage.create(adaptor);

            // パスタイプのkeyを取得
            m.Key = keys[INDEX_VALUES];
            m.setType(AdaptorMessage.TYPE_GET);
            m.setParameter((Hashtable)idparam);
            cxDataArray[INDEX_VALUES] = context.sendMessage(adaptor, target, m);

            ErrorObject errObj = context.getError();
            if (errObj.Error)
            {
                return new ErrorResult(errObj);
            }

            // The first row with the requested type is chosen when the table has several.
            int i2 = cxDataArray[INDEX_VALUES].IntegerList.IndexOf(temp);
            // A type the device does not list is OP_INVALID_PARAMETER, and nothing is written.
            if (i2 == -1)
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            // The value written is the row's SubList entry, which GetDuplexedMode later searches
            // for.
            int i = (int)cxDataArray[INDEX_VALUES].SubList[i2];

            m = AdaptorMessage.create(adaptor);

            // プロパティに紐づくキーを設定します
            m.Key = keys[INDEX_DUPLEX_VALUE];

            // プロパティの種別を設定します
            m.setType(AdaptorMessage.TYPE_SET);

            //INDEXを設定
            m.addIndex(hrDeviceIndex);

            // パラメーターを設定します
            m.setParameter((Hashtable)idparam);

            // 設定するデータを設定します
            m.Value = i;

            cxDataArray[INDEX_DUPLEX_VALUE] = context.sendMessage(adaptor, target, m);

            // The naming below reads the set reply's first integer together with the table read
            // earlier in this call.
            errObj = context.getError();

            return ToRequestResult(errObj);
        }

        /// <summary>
        /// 両面印刷モード設定
        /// </summary>
        /// <param name="value">モードタイプ(Long edge or Short edge)</param>
        /// <returns>設定結果</returns>
        private int SetDuplexerMode(Object value)
        {
            // The lookup is exact and case-sensitive on the ToString text of the value.
            String strValue = value.ToString();
            int retMode = -1;
            if (!duplexModesStringToInt.TryGetValue(strValue, out retMode))
            {
                retMode = -1;
            }
            return retMode;
        }
    }
}
