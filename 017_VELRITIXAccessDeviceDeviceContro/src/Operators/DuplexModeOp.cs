/*
 * Reads and writes the duplex mode, named Off, Long edge or Short edge, by working with a media
 * path table over SNMP. A get reads the default path index without indexes, then reads the type of
 * that one path, indexed by device and that default index, and names the type. A set reads the
 * whole path-type table, finds the 1-based position of the requested type, writes it as the new
 * default index, and names the path type at the index the device returns. containsIndex is shared
 * state that tells SendMessage whether a GET adds indexes, so it must be set before each call.
 */
using System;
using System.Collections;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// 両面印刷モードのオペレータクラス
    /// </summary>
    public class DuplexModeOp : OperatorImpl
    {
        #region メンバ宣言

        /// <summary>
        /// 片面
        /// </summary>
        private const String SIMPLEX = "Off";
        /// <summary>
        /// 長辺
        /// </summary>
        private const String LONG_EDGE = "Long edge";
        /// <summary>
        /// 短辺
        /// </summary>
        private const String SHORT_EDGE = "Short edge";

        /// <summary>
        /// 長辺と短辺に対応する値
        /// </summary>
        private const int VALUE_LONG = 3;
        /// <summary>
        /// Path type codes 3, 4 and 5 are the only ones PathTypeToString names. Any other code
        /// gives OP_UNEXPECTED_RESPONSE.
        /// </summary>
        private const int VALUE_SHORT = 4;
        private const int VALUE_SIMPLEX = 5;

        /// <summary>
        /// key値 - DefaultIndex and PathType
        /// </summary>
        private String[] keyArray;

        /// <summary>
        /// 受取データ - DefaultIndex and PathType
        /// </summary>
        private ContextData[] cxDataArray;

        /// <summary>
        /// 0:DefaultIndex配列添え字
        /// </summary>
        private const int INDEX_DEFAULTINDEX = 0;
        /// <summary>
        /// 1:PathType配列添え字
        /// </summary>
        private const int INDEX_PATHTYPE = 1;

        /// <summary>
        /// インデックスを含んでいるか
        /// </summary>
        private bool containsIndex = false;

        /// <summary>
        /// パスタイプのリスト
        /// </summary>
        private ArrayList pathTypeList = ArrayList.Synchronized(new ArrayList(1));

        /// <summary>
        /// Index
        /// </summary>
        private int hrDeviceIndex = 1;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 初期化処理を実行するコンストラクタ
        /// </summary>
        public DuplexModeOp()
        {
            propID = 5028;

            keyArray = new string[] {
			  "prtMediaPathDefaultIndex",		// 0
			  "prtMediaPathType",				// 1
			};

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
        /// <param name="idparam">DOMのメディア属性 Hashtable</param>
        /// <returns>戻り値については、返答結果に依存します。<br /></returns>
        public override RequestResult GetProperty(Object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            // A new array is made for each call. SendMessage stores each reply at its key's
            // position.
            cxDataArray = new ContextData[keyArray.Length];

            RequestResult reqRet = null;

            // The first read goes without indexes, so the default index is read as a whole.
            containsIndex = false;
            reqRet = SendMessage(
                INDEX_DEFAULTINDEX,
                (Hashtable)idparam,
                target,
                null
            );
            if (reqRet != null)
            {
                return reqRet;
            }

            // The indexed read that follows uses the first integer of the default-index reply just
            // stored, so it must come after that read.
            containsIndex = true;
            reqRet = SendMessage(
                INDEX_PATHTYPE,
                (Hashtable)idparam,
                target,
                null
            );
            if (reqRet != null)
            {
                return reqRet;
            }

            // The type of the default path is the first integer of the indexed reply.
            int pathType = cxDataArray[INDEX_PATHTYPE].getIntegerAt(0);
            reqRet = ToRequestResult(pathType);

            return reqRet;
        }

        /// <summary>
        /// 片面両面モードのプロパティ値を設定する
        /// </summary>
        /// <remarks>下記のエラーが発生した場合は、<br />
        /// SnmpError -> SnmpErrorResult<br />
        /// InvalidParameterError or ReadOnlyError -> ErrorResult <br />
        /// 戻り値については、返答結果に依存します。<br /></remarks>
        /// <param name="idparam">DOMのメディア属性 Hashtable</param>
        /// <param name="value">設定値 string</param>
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

            // Only string values pass. An int path type is OP_INVALID_PARAMETER.
            if (!(value is string))
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            cxDataArray = new ContextData[keyArray.Length];

            RequestResult reqRet = null;

            // The path-type read here is made with containsIndex false, so
            // the whole table is fetched.
            containsIndex = false;
            reqRet = SendMessage(
                INDEX_PATHTYPE,
                (Hashtable)idparam,
                target,
                null
            );
            if (reqRet != null)
            {
                return reqRet;
            }

            // value is now the boxed 1-based path index, or -1.
            value = setDuplexMode(value);
            // An unknown name, or a type not found in the table, is reported as
            // OP_UNEXPECTED_RESPONSE rather than OP_INVALID_PARAMETER.
            if ((int)value == -1)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            // A non-null value makes SendMessage send a SET with only the device index.
            reqRet = SendMessage(
                INDEX_DEFAULTINDEX,
                (Hashtable)idparam,
                target,
                value
            );
            if (reqRet != null)
            {
                return reqRet;
            }

            // The index is taken from the reply to the set, not from the value sent.
            int pathIndex = cxDataArray[INDEX_DEFAULTINDEX].getIntegerAt(0);
            // Example: a table of types [5, 3, 4] and the value Long edge give position 1 and
            // index 2. A reply of 2 maps back to type 3, so the result is Long edge.
            int pathType = PathIndexToPathType(pathIndex);

            reqRet = ToRequestResult(pathType);

            return reqRet;
        }

        /// <summary>
        /// 両面印刷モード設定
        /// </summary>
        /// <param name="value">モードタイプ(Long edge or Short edge)</param>
        /// <returns>設定結果</returns>
        private int setDuplexMode(Object value)
        {
            //SimplexString->SimplexTypeに変換
            value = StringToPathType(value);

            //上で求めたPathTypeが何番目に位置するかを求める
            int pathIndex = PathTypeToPathIndex(value);
            // -1 from the lookup means the requested type is not in the path-type table.
            if (pathIndex == -1)
            {
                return -1;
            }

            //求まったPathIndexが求めたいIndexである
            return pathIndex + 1;
        }

        /// <summary>
        /// RequestResultクラス形式で戻り値を得る
        /// </summary>
        /// <param name="pathType">各PaperTypeに対応した番号</param>
        /// <returns>PathTypeを文字列に変換しRequestResultに変換した結果</returns>
        private RequestResult ToRequestResult(int pathType)
        {
            RequestResult reqRet;

            // The default-index reply's SubList is attached as the result's Index, so this needs
            // cxDataArray[INDEX_DEFAULTINDEX] to have been filled on both the get and the set
            // path.
            System.Collections.ArrayList indexLst = this.cxDataArray[INDEX_DEFAULTINDEX].SubList;

            string retVal = PathTypeToString(pathType);
            if (retVal != null)
            {
                // 取得できたインスタンスの配列indexを返す設定をする
                reqRet = new RequestResult(retVal);
                reqRet.Index = indexLst;
            }
            else
            {
                // 予期しない応答だった場合
                reqRet = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            return reqRet;
        }

        /// <summary>
        /// Sends a GET when value is null and a SET otherwise, stores the reply at keyArray
        /// position index, and returns an ErrorResult on error or null on success.
        /// </summary>
        private RequestResult SendMessage(int index, Hashtable idparam, Core.Adaptors.Target dt, Object value)
        {
            AdaptorMessage m = AdaptorMessage.create(adaptor);

            // プロパティに紐づくキーを設定します
            m.Key = keyArray[index];

            if (value == null)
            {
                // プロパティの種別を設定します
                m.setType(AdaptorMessage.TYPE_GET);

                //INDEXを設定
                if (containsIndex)
                {
                    m.addIndex(hrDeviceIndex);//device
                    // The sub-index is the first integer of the default-index reply, which must
                    // already be stored in cxDataArray.
                    int i = cxDataArray[INDEX_DEFAULTINDEX].getIntegerAt(0);
                    m.addIndex(i);//sysid
                }

                // パラメーターを設定します
                m.setParameter(idparam);
            }
            else
            {
                // プロパティの種別を設定します
                m.setType(AdaptorMessage.TYPE_SET);

                //INDEXを設定
                m.addIndex(hrDeviceIndex);//device

                // パラメーターを設定します
                m.setParameter(idparam);

                // 設定するデータを設定します
                m.Value = value;
            }

            // The reply is stored before the error check, so a failed call still replaces that
            // array slot.
            cxDataArray[index] = context.sendMessage(adaptor, dt, m);

            // Error check.
            ErrorObject errObj = context.getError();

            if (errObj.Error)
            {
                return new ErrorResult(errObj);
            }

            return null;
        }
        
        /// <summary>
        ///  PathTypeをStringに変換する
        /// </summary>
        /// <remarks>PathTypeを文字列に変換します</remarks>
        /// <param name="pathType">PathType</param>
        /// <returns>pathTypeを文字列にて返します</returns>
        private String PathTypeToString(int pathType)
        {
            String result = null;
            // Codes are compared by value; any code other than 3, 4 or 5 returns null.
            if (pathType.Equals(VALUE_LONG))
            {
                result = LONG_EDGE;
            }
            else if (pathType.Equals(VALUE_SHORT))
            {
                result = SHORT_EDGE;
            }
            else if (pathType.Equals(VALUE_SIMPLEX))
            {
                result = SIMPLEX;
            }
            return result;
        }

        /// <summary>
        /// PathTypeに対応したpathIndex番号を返します
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>対応したpathIndex番号</returns>
        private int PathTypeToPathIndex(Object value)
        {
            // pathTypeをpathTypeListに格納
            for (int i = 0; i < cxDataArray[INDEX_PATHTYPE].Count; i++)
            {
                int pathType = cxDataArray[INDEX_PATHTYPE].getIntegerAt(i);
                // The table is copied in reply order, so a list position matches a path's 0-based
                // position in the reply.
                pathTypeList.Add(pathType);
            }

            // IndexOf compares boxed ints by value and returns the first match, or -1;
            // StringToPathType's -1 is normally not found.
            return pathTypeList.IndexOf(value);
        }

        /// <summary>
        /// StringをPathTypeに変換する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>PathType結果</returns>
        private int StringToPathType(Object value)
        {
            int ret = -1;
            // Names must match exactly, including case; any other input gives -1.
            if (LONG_EDGE.Equals(value))
            {
                ret = VALUE_LONG;
            }
            else if (SHORT_EDGE.Equals(value))
            {
                ret = VALUE_SHORT;
            }
            else if (SIMPLEX.Equals(value))
            {
                ret = VALUE_SIMPLEX;
            }

            return ret;
        }
    
        /// <summary>
        /// パスタイプを取得し対応した数を返します
        /// </summary>
        /// <param name="pathIndex">もとの値</param>
        /// <returns>対応した数を返します</returns>
        private int PathIndexToPathType(int pathIndex)
        {
            int index = pathIndex;
            // The 1-based path index is turned into a 0-based list position, so index 2 reads
            // element 1. An index of 0, or one past the list, throws ArgumentOutOfRangeException.
            return (int)pathTypeList[index - 1];//1始まりのsysidを補正
        }
    }
}
