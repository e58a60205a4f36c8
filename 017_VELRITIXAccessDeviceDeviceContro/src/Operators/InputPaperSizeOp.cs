/*
 * Reads and writes the paper size of printer input trays through the SNMP adaptor and turns raw
 * MIB replies into display names such as "Unknown", "Other", "Auto (Inch)", "Auto (Metric)" or a
 * model-table size name, possibly with a "-R" rotation suffix. GetProperty and SetProperty split
 * the configured logic type into a low-nibble mode (1, 2, 3, 4, 6 or 7) and upper rotation bits.
 * They then call sendMessage once for each MIB key that mode needs, and each reply is kept in
 * cxDataArray at that key's position in keyArray. toRequestResult then runs the InputPaperSize
 * getter, which names every row through a per-mode path: dial codes, matching by area from the
 * feed and cross-feed lengths, or predefined size codes. Modes 3 and 7 also read the related
 * property supplied through RelatedProps, so that must be set before a read.
 */
using IRelatedImportOp = VELRITIX.AccessDevice.DeviceController.Operators.IRelatedPropOp;
using System;
using System.Collections;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    /// <summary>
    /// State carries over between calls: logicType is masked down to its low four bits on each
    /// GetProperty or SetProperty. originalLogicType keeps the unmasked value from the first call,
    /// so rotateNameIndex can still be taken from the upper bits after logicType has lost them.
    /// </summary>
    public class InputPaperSizeOp : OperatorImpl, IRelatedImportOp
    {
        #region Constant members

        /// /// 指定するパラメータのキー
        private const string PARAM_INDEX = "index";
        /// <summary_kcrtInputPaperSizeIndex
        /// インチサイズに用紙サイズを設定する場合を表す値
        /// </summary_kcrtInputPaperSizeIndex
        private const int INCH_SIZE = 3;
        /// <summary_kcrtInputPaperSizeIndex
        /// ミリサイズに用紙サイズを設定する場合を表す値
        /// </summary_kcrtInputPaperSizeIndex
        private const int MILI_SIZE = 4;
        /// <summary_kcrtInputPaperSizeIndex
        /// その他の種類の用紙サイズを設定する場合を表す値
        /// </summary_kcrtInputPaperSizeIndex
        private const int DIAL_OTHER = 0;
        /// <summary_kcrtInputPaperSizeIndex
        /// サポートしていない用紙サイズを設定する場合を表す値
        /// </summary_kcrtInputPaperSizeIndex
        private const int DIAL_NOT_SUPPORT = -1;
        /// <summary_kcrtInputPaperSizeIndex
        /// その他の用紙サイズ
        /// </summary_kcrtInputPaperSizeIndex
        private const int OTHER_VALUE = -1;
        /// <summary_kcrtInputPaperSizeIndex
        /// サポートしていないサイズ
        /// </summary_kcrtInputPaperSizeIndex
        private const int UNKNOWN_VALUE = -2;
        /// <summary_kcrtInputPaperSizeIndex
        /// サポートしていないサイズ
        /// </summary_kcrtInputPaperSizeIndex
        private const int SPSZ_UNKNOWN = 254;
        /// <summary_kcrtInputPaperSizeIndex
        /// 「不明」を表す文字列
        /// </summary_kcrtInputPaperSizeIndex
        private const string UNKNOWN = "Unknown";
        /// <summary_kcrtInputPaperSizeIndex
        /// 「その他」を表す文字列
        /// </summary_kcrtInputPaperSizeIndex
        private const string OTHER = "Other";
        /// <summary_kcrtInputPaperSizeIndex
        /// 論理タイプ部分のビットマスク
        /// </summary_kcrtInputPaperSizeIndex
        private const int MASK_LOGICTYPE = 0x0000000F;
        /// <summary_kcrtInputPaperSizeIndex
        /// 回転する用紙サイズ名部分のビットマスク
        /// </summary_kcrtInputPaperSizeIndex
        private const int MASK_ROTATENAMEINDEX = unchecked((int)0xfffffff0);
        /// <summary_kcrtInputPaperSizeIndex
        /// 用紙の回転を表す文字列
        /// </summary_kcrtInputPaperSizeIndex
        private const string ROTATESTRING = "-R";
        /// <summary_kcrtInputPaperSizeIndex
        /// 用紙の回転を表す文字を取り除く際のstring.Replaceに指定する文字列
        /// </summary_kcrtInputPaperSizeIndex
        private const string REPLACESTRING = "";
        #endregion Constant members
        #region キー名




        /// <summary_kcrtInputPaperSizeIndex
        /// 用紙の単位 MIB=prtInputDimUnit
        /// </summary_kcrtInputPaperSizeIndex
        private const int INDEX_UNIT = 0;
        /// <summary_kcrtInputPaperSizeIndex
        /// 用紙のFeed方向の長さ MIB=prtInputMediaDimFeedDirChosen
        /// </summary_kcrtInputPaperSizeIndex
        private const int INDEX_FEED = 1;
        /// <summary_kcrtInputPaperSizeIndex
        /// 用紙のXFeed方向の長さ MIB=prtInputMediaDimXFeedDirChosen
        /// </summary_kcrtInputPaperSizeIndex
        private const int INDEX_XFEED = 2;
        /// <summary_kcrtInputPaperSizeIndex
        /// ユーザ選択用紙サイズ(定型) MIB=kcprtInputDialPaperSize
        /// </summary_kcrtInputPaperSizeIndex
        private const int INDEX_DIAL = 3;
        /// <summary_kcrtInputPaperSizeIndex
        /// ユーザ選択用紙サイズ(その他) MIB=kcprtInputOtherPaperSize
        /// </summary_kcrtInputPaperSizeIndex
        private const int INDEX_OTHERDIAL = 4;
        /// <summary_kcrtInputPaperSizeIndex
        /// 入力ソース選択モードで取得した「定義済みメディアサイズ値」(ユーザ選択用紙サイズ推測不可) MIB=kcprnInputPaperSizeIndex
        /// </summary_kcrtInputPaperSizeIndex
        private const int INDEX_PAPERSIZE_SPSZ = 5;
        /// <summary_kcrtInputPaperSizeIndex
        /// ファームから取得する用紙選択方法を示す値の Mib 値
        /// </summary_kcrtInputPaperSizeIndex
        private const int INDEX_INPUT_SELECT_MODE = 6;
        #endregion キー名



        /// <summary_kcrtInputPaperSizeIndex
        /// HOST-RESOURCES-MIB::hrDeviceIndex
        /// </summary_kcrtInputPaperSizeIndex
        static int hrDeviceIndex = 1;
        /// <summary_kcrtInputPaperSizeIndex
        /// kcprtInputIndex
        /// </summary_kcrtInputPaperSizeIndex
        static int kcprtInputIndex = 1;
        /// 
        /// PrintScreenでの回転可能文字 
        /// 
        static string ROTATIBLE_PAPERSIZE = "Letter,A4,B5,A5,Statement,16K";
        /// <summary_kcrtInputPaperSizeIndex
        /// MIB-keyArray
        /// </summary_kcrtInputPaperSizeIndex
        public string[] keyArray;
        /// <summary_kcrtInputPaperSizeIndex
        /// MIB-ContextDataArray
        /// </summary_kcrtInputPaperSizeIndex
        private ContextData[] cxDataArray;
        /// <summary_kcrtInputPaperSizeIndex
        /// パラメータに"index"が含まれるかどうか
        /// true:含む
        /// false:含まない
        /// </summary_kcrtInputPaperSizeIndex
        private bool containsIndex = false;
        /// <summary_kcrtInputPaperSizeIndex
        /// 指定するrotateNameIndex
        /// </summary_kcrtInputPaperSizeIndex
        private int rotateNameIndex;
        /// <summary_kcrtInputPaperSizeIndex
        /// モデルに定義されている用紙サイズ情報
        /// </summary_kcrtInputPaperSizeIndex
        private ArrayList sizeList;
        /// /// 指定するrotateNameIndexの初期化用フラグ
        private int originalLogicType = -1;
        /// <summary_kcrtInputPaperSizeIndex
        /// 引用プロパティ情報
        /// </summary_kcrtInputPaperSizeIndex
        private Dictionary<int, RequestResult> _relatedProperties;
        /// <summary_kcrtInputPaperSizeIndex
        /// 入力トレイのモデル名
        /// </summary_kcrtInputPaperSizeIndex
        private readonly InputTrayNameOp inputModelName = new InputTrayNameOp();
        /// <summary_PropNameSampleOp
        /// コンストラクタ

        /// </summary_PropNameSampleOp
        public InputPaperSizeOp()
        {
            // PropID
            propID = 5401;
            // 取得するMIB
            keyArray = new string[]{"prtInputDimUnit"
                                ,"prtInputMediaDimFeedDirChosen"
                                ,"prtInputMediaDimXFeedDirChosen"
                                ,"kcprtInputDialPaperSize"
                                ,"kcprtInputOtherPaperSize"
                                , "kcprnInputPaperSizeIndex"
                                , "kcprtInputMediaSelectMode"
                                };

        }
        /// <summary_kcrtInputPaperSizeIndex
        /// 引用プロパティのプロパティIDを返却する処理
        /// </summary_kcrtInputPaperSizeIndex
        public List<int> RelatedPropIDs
        {
            // Returns a new list on every call, holding the single property ID that modes 3 and 7
            // of the InputPaperSize getter look up in _relatedProperties, so the two numbers must
            // stay the same.
            get
            {
                return new List<int>
                {
                    2105152,
                };
            }
        }
        /// <summary_kcrtInputPaperSizeIndex
        /// 引用プロパティを格納する処理
        /// </summary_kcrtInputPaperSizeIndex
        Dictionary<int, RequestResult> IRelatedImportOp.RelatedProps { set => _relatedProperties = value; }

        /// <summary_MultiPrintPropNameOp
        /// 紙サイズのリストから、プロパティ0を作る
        /// </summary_MultiPrintPropNameOp
        private ArrayList InputPaperSize
        {
            // Builds one display name per row of the current call's replies, so cxDataArray must
            // already hold them; the returned list lines up by position with the Index list that
            // toRequestResult takes from the same ContextData.
            get
            {
                int dataCount = 0;
                ModelHandler handler = ModelHandler.getModelHandler();
                // sizeList is loaded here, before any row is named, because byAreaSize reaches
                // calcAreabyInch and calcAreabyMili, which read its first and second entries as
                // area tables.
                sizeList = handler.PaperSizeMapList;
                // The row count comes from the same key toRequestResult takes its index list from:
                // the predefined size code for modes 3, 4, 6 and 7, and the unit otherwise. This
                // keeps the names and the indexes the same length.
                if (logicType == 3
                        || logicType == 4
                        || logicType == 6
                        || logicType == 7)
                {
                    dataCount = cxDataArray[INDEX_PAPERSIZE_SPSZ].Count;
                }
                else
                {
                    dataCount = cxDataArray[INDEX_UNIT].Count;
                }
                string temp;
                int paperSize;
                int numPaper;
                int numMproload;
                // Sized to the row count up front; ArrayList.Synchronized wraps it so that access
                // to the returned list is serialized across threads.
                ArrayList paperSizeArray = ArrayList.Synchronized(new ArrayList(dataCount));
                //数の分だけ、PaperSize名を検索する
                for (int i = 0; i < dataCount; i++)
                {
                    switch (logicType)
                    {
                        case 1:
                            // Mode 1 reads the dial code for each row. -1 (DIAL_NOT_SUPPORT) falls
                            // back to area matching. 0 (DIAL_OTHER) takes the code from the
                            // other-size key instead. Any other value is itself the model-table
                            // code, and the mapped name has its -R suffix toggled when the table
                            // marks it rotatable.
                            numPaper = cxDataArray[INDEX_DIAL].getIntegerAt(i);

                            if ((DIAL_NOT_SUPPORT).Equals(numPaper))
                            {
                                temp = byAreaSize(i);
                            }
                            else if (DIAL_OTHER.Equals(numPaper))
                            {
                                numMproload = cxDataArray[INDEX_OTHERDIAL].getIntegerAt(i);
                                temp = handler.getPaperSize(numMproload);
                                temp = checkRotatebyString(temp);
                            }
                            else
                            {
                                temp = handler.getPaperSize(numPaper);
                                temp = checkRotatebyString(temp);
                            }

                            if (temp == null)
                            {
                                temp = UNKNOWN;
                            }

                            paperSizeArray.Add(temp);
                            break;
                        case 2:
                            // Mode 2 has no size codes, so every row is named only from its unit,
                            // feed and cross-feed lengths.
                            temp = byAreaSize(i);
                            paperSizeArray.Add(temp);
                            break;
                        case 3:
                            // The indexer throws unless RelatedProps was given a dictionary
                            // holding this ID before the read; the first vector entry of that
                            // result decides below whether names get their rotation toggled.
                            RequestResult inputSupportRes = (_relatedProperties[2105152]);
                            // Stays -1 when the select-mode key has no reply in the freshly
                            // rebuilt cxDataArray, which sends the row down the size-code path.
                            int inputSelectMode = -1;
                            if (cxDataArray[INDEX_INPUT_SELECT_MODE] != null)
                            {
                                inputSelectMode = cxDataArray[INDEX_INPUT_SELECT_MODE].getIntegerAt(i);
                            }
                            // A logic attribute of "ro" for this property and model forces the
                            // size-code path even when a select mode is set.
                            string checkRoModel = handler.getLogicAttribute(propID, modelName);
                            temp = string.Empty;
                            // Only row 0 can show an Auto name; later rows, a select mode of zero
                            // or less, or a read-only model always show the size code. For
                            // example, with select mode 2 on row 0 the result is "Auto (Metric)",
                            // but on row 1 it is the mapped size name.
                            if (inputSelectMode <= 0 || checkRoModel.Equals("ro") || i > 0)
                            {
                                paperSize = cxDataArray[INDEX_PAPERSIZE_SPSZ].getIntegerAt(i);
                                // 254 (SPSZ_UNKNOWN) is reported as Unknown without asking the
                                // model table.
                                if ((SPSZ_UNKNOWN).Equals(paperSize))
                                {
                                    temp = UNKNOWN;

                                }
                                else
                                {
                                    temp = handler.getPaperSize(paperSize);
                                    if (temp == null)
                                    {
                                        temp = UNKNOWN;
                                    }
                                    else if(inputSupportRes.VectorValue != null &&
                                                           !(inputSupportRes.VectorValue[0]).ToString().ToLower().Equals("gdi2"))
                                    {
                                        // Rotation is toggled only when the related value exists
                                        // and its first entry, lowercased, is not "gdi2"; if
                                        // VectorValue is null, the mapped name is kept as it is.
                                        temp = checkRotatebyString(temp);
                                    }
                                    //（V5機の場合）用紙サイズが「A5」の場合に「A5-R」と表示されるので切り替えを行う
                                    if (inputSupportRes.VectorValue != null && (inputSupportRes.VectorValue[0]).ToString().ToLower().Equals("gdi2") && paperSize == 68)
                                    {
                                        // This check runs after, and separately from, the toggle
                                        // above, so in the "gdi2" case it replaces whatever name
                                        // code 68 mapped to.
                                        temp = "A5-R";
                                    }

                                }
                            }
                            else if (inputSelectMode == 1)
                            {
                                temp = "Auto (Inch)";
                            }
                            else if (inputSelectMode == 2)
                            {
                                temp = "Auto (Metric)";
                            }
                            // A positive select mode other than 1 or 2 on row 0 adds the empty
                            // string set above rather than a size name.
                            paperSizeArray.Add(temp);
                            break;
                        case 4:
                            // Mode 4 does not use rotateNameIndex: an existing suffix is removed,
                            // and otherwise one is added only for names found in
                            // ROTATIBLE_PAPERSIZE. For example, a mapped "A4" becomes "A4-R" and
                            // "A4-R" becomes "A4".
                            paperSize = cxDataArray[INDEX_PAPERSIZE_SPSZ].getIntegerAt(i);
                            if (paperSize.Equals(SPSZ_UNKNOWN))
                            {
                                temp = UNKNOWN;
                            }
                            else
                            {
                                temp = handler.getPaperSize(paperSize);
                                if (temp == null)
                                {
                                    temp = UNKNOWN;
                                }
                                else
                                {
                                    if (hasRotateString(temp))
                                    {
                                        temp = deleteRotateString(temp);
                                    }
                                    else if (isRotablePaperSize(temp))
                                    {
                                        temp = addRotateString(temp);
                                    }
                                }
                            }
                            paperSizeArray.Add(temp);
                            break;
                        // EMサプライグレードアップ対応
                        case 6:
                            // Mode 6 follows mode 3 with two differences. Rotation is toggled
                            // without consulting a related property. The Auto checks below are
                            // separate ifs, so a select mode of 1 or 2 overrides the name on every
                            // row, not only on row 0, and also on a read-only model.
                            int inputSelectMode4 = -1;
                            if (cxDataArray[INDEX_INPUT_SELECT_MODE] != null)
                            {
                                inputSelectMode4 = cxDataArray[INDEX_INPUT_SELECT_MODE].getIntegerAt(i);
                            }
                            string checkRoModel4 = handler.getLogicAttribute(propID, modelName);
                            temp = string.Empty;
                            if (inputSelectMode4 <= 0 || checkRoModel4.Equals("ro") || i > 0)
                            {
                                paperSize = cxDataArray[INDEX_PAPERSIZE_SPSZ].getIntegerAt(i);
                                if ((SPSZ_UNKNOWN).Equals(paperSize))
                                {
                                    temp = UNKNOWN;

                                }
                                else
                                {
                                    temp = handler.getPaperSize(paperSize);
                                    if (temp == null)
                                    {
                                        temp = UNKNOWN;
                                    }
                                    else
                                    {
                                        temp = checkRotatebyString(temp);
                                    }
                                }
                            }
                            if (inputSelectMode4 == 1)
                            {
                                temp = "Auto (Inch)";
                            }
                            else if (inputSelectMode4 == 2)
                            {
                                temp = "Auto (Metric)";
                            }
                            paperSizeArray.Add(temp);
                            break;
                        // EMサプライ対応
                        case 7:
                            // Mode 7 repeats mode 3 step for step, including the related-property
                            // lookup and the "gdi2" special case.
                            RequestResult inputSupportRes5 = (_relatedProperties[2105152]);
                            // SetProperty in mode 7 with an explicit size never reads the select
                            // mode, so in that call this stays -1 and every row is named from its
                            // size code.
                            int inputSelectMode5 = -1;
                            if (cxDataArray[INDEX_INPUT_SELECT_MODE] != null)
                            {
                                inputSelectMode5 = cxDataArray[INDEX_INPUT_SELECT_MODE].getIntegerAt(i);
                            }
                            string checkRoModel5 = handler.getLogicAttribute(propID, modelName);
                            temp = string.Empty;
                            if (inputSelectMode5 <= 0 || checkRoModel5.Equals("ro") || i > 0)
                            {
                                paperSize = cxDataArray[INDEX_PAPERSIZE_SPSZ].getIntegerAt(i);
                                if ((SPSZ_UNKNOWN).Equals(paperSize))
                                {
                                    temp = UNKNOWN;

                                }
                                else
                                {
                                    temp = handler.getPaperSize(paperSize);
                                    if (temp == null)
                                    {
                                        temp = UNKNOWN;
                                    }
                                    else if (inputSupportRes5.VectorValue != null &&
                                                           !(inputSupportRes5.VectorValue[0]).ToString().ToLower().Equals("gdi2"))
                                    {
                                        temp = checkRotatebyString(temp);
                                    }
                                    //（V5機の場合）用紙サイズが「A5」の場合に「A5-R」と表示されるので切り替えを行う
                                    if (inputSupportRes5.VectorValue != null && (inputSupportRes5.VectorValue[0]).ToString().ToLower().Equals("gdi2") && paperSize == 68)
                                    {
                                        temp = "A5-R";
                                    }

                                }
                            }
                            else if (inputSelectMode5 == 1)
                            {
                                temp = "Auto (Inch)";
                            }
                            else if (inputSelectMode5 == 2)
                            {
                                temp = "Auto (Metric)";
                            }
                            paperSizeArray.Add(temp);
                            break;
                        default:
                            paperSizeArray.Add(UNKNOWN);
                            break;
                    }
                }
                return paperSizeArray;
            }
        }
        /// <summary_kcrtInputPaperSizeIndex
        /// 回転させる紙のリストにあるかどうかを判断する
        /// </summary_kcrtInputPaperSizeIndex
        private bool isRotablePaperSize(string paperSize)
        {
            // A plain substring search of the comma-separated list, so any name that occurs inside
            // it counts, whether or not it is a whole entry; "A5" and "B5" are found, and so is
            // "A" on its own.
            if (ROTATIBLE_PAPERSIZE.IndexOf(paperSize) == (-1))
            {
                return false;
            }

            return true;
        }
        /// <summary_kcrtInputPaperSizeIndex
        /// アダプタタイプを取得する<br>
        /// </summary_kcrtInputPaperSizeIndex
        public override string[] GetAdaptorType()
        {
            // Returns a new one-element array on each call, naming the SNMP adaptor that the MIB
            // keys in keyArray are read through.
            return new string[] { "Snmp" };
        }

        /// <summary_kcrtInputPaperSizeIndex
        /// この処理を呼び出す　<br>
        /// </summary_kcrtInputPaperSizeIndex
        /// <param name="idparam_kcrtInputPaperSizeIndex パラメータ</param_kcrtInputPaperSizeIndex
        /// <returns_kcrtInputPaperSizeIndex戻り値。エラーならエラーを返す</returns_kcrtInputPaperSizeIndex
        public override RequestResult GetProperty(object idparam)
        {
            RequestResult result;
            // The full logic type is captured only on the first call, because logicType itself is
            // masked below and later calls would otherwise lose the rotation bits.
            if (originalLogicType < 0)
            {
                // prtInputMediaNameの場合は本来のlogicType(用紙サイズの値がMIBから取得できる処理を利用するため、値を保管しておく)
                if (propID == 5426)
                {
                    originalLogicType = ModelHandler.getModelHandler().getLogicType(5401, modelName);
                }
                else
                {
                    originalLogicType = logicType;
                }
            }
            // For example, an original value of 0x13 gives rotateNameIndex 0x10 and logicType 3;
            // hasRotateName later ANDs table entries with 0x10.
            rotateNameIndex = originalLogicType & MASK_ROTATENAMEINDEX;
            logicType = logicType & MASK_LOGICTYPE;
            // When IsValid reports false, the call returns null rather than an ErrorResult, before
            // any request is sent.
            if (!IsValid()) { return null; }
            // Rebuilt empty on every call so that replies from an earlier call never carry into
            // this one; the select-mode null checks in the InputPaperSize getter rely on this.
            cxDataArray = new ContextData[keyArray.Length];
            // indexは1固定
            result = null;

            // パラメータにindexが含まれるか判定
            containsIndex = false;
            // idparam is cast to Hashtable, so a non-null idparam of another type throws
            // InvalidCastException here.
            if ((idparam != null) && ((Hashtable)idparam).ContainsKey(PARAM_INDEX))
            {
                containsIndex = true;
            }

            // Each mode reads only the keys its naming path needs, in order, and returns the first
            // failed read's error.
            switch (logicType)
            {
                case 1:
                    // 用紙の単位

                    result = sendMessage(INDEX_UNIT, (Hashtable)idparam, target, null);
                    if (result != null) return result;

                    // 用紙のFeed方向の長さ
                    result = sendMessage(INDEX_FEED, (Hashtable)idparam, target, null);
                    if (result != null) return result;

                    // 用紙のXFeed方向の長さ
                    result = sendMessage(INDEX_XFEED, (Hashtable)idparam, target, null);
                    if (result != null) return result;

                    // 用紙サイズの処理結果(定型)
                    result = sendMessage(INDEX_DIAL, (Hashtable)idparam, target, null);
                    if (result != null) return result;

                    // 用紙サイズの処理結果(その他)
                    result = sendMessage(INDEX_OTHERDIAL, (Hashtable)idparam, target, null);
                    if (result != null) return result;

                    break;

                case 2:
                    // 紙の単位
                    result = sendMessage(INDEX_UNIT, (Hashtable)idparam, target, null);
                    if (result != null) return result;

                    // 用紙のFeed方向の長さ
                    result = sendMessage(INDEX_FEED, (Hashtable)idparam, target, null);
                    if (result != null) return result;

                    // 用紙のXFeed方向の長さ
                    result = sendMessage(INDEX_XFEED, (Hashtable)idparam, target, null);
                    if (result != null) return result;
                    break;

                case 3:
                    // Whether or not the select-mode read succeeded, its result is replaced by the
                    // size-code read below; its reply still lands in cxDataArray for the Auto
                    // naming.
                    result = sendMessage(INDEX_INPUT_SELECT_MODE, (Hashtable)idparam, target, null);
                    result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, null);
                    if (result != null) return result;
                    break;

                case 4:
                    result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, null);
                    if (result != null) return result;
                    break;

                case 6:
                    result = sendMessage(INDEX_INPUT_SELECT_MODE, (Hashtable)idparam, target, null);
                    result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, null);
                    if (result != null) return result;
                    break;

                case 7:
                    result = sendMessage(INDEX_INPUT_SELECT_MODE, (Hashtable)idparam, target, null);
                    result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, null);
                    if (result != null) return result;
                    break;

                default:
                    // Masked modes 0, 5 and 8 to 15 are rejected here before any request is sent.
                    return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            // All needed reads succeeded, and the replies in cxDataArray are now turned into
            // names.
            return toRequestResult();
        }
        /// <summary_kcrtInputPaperSizeIndex
        /// この処理を呼び出す。　<br>
        /// </summary_kcrtInputPaperSizeIndex
        /// <param name="idparam_kcrtInputPaperSizeIndex プロパティID</param_kcrtInputPaperSizeIndex
        /// <param name="value_kcrtInputPaperSizeIndex 値</param_kcrtInputPaperSizeIndex
        /// <returns_kcrtInputPaperSizeIndex戻り値。エラーならエラーを返す</returns_kcrtInputPaperSizeIndex
        public override RequestResult SetProperty(object idparam, object value)
        {
            RequestResult result;
            // Unlike GetProperty, there is no 5426 special case here, so if SetProperty runs first
            // the rotation bits come from this instance's own logicType.
            if (originalLogicType < 0)
            {
                originalLogicType = logicType;
            }
            rotateNameIndex = originalLogicType & MASK_ROTATENAMEINDEX;
            logicType = logicType & MASK_LOGICTYPE;
            if (!IsValid()) { return null; }
            result = null;
            // Writability is checked only after validation, so a read-only operator returns
            // OP_READ_ONLY without sending anything.
            if (!isWritable)
            {
                result = new ErrorResult(Operator_Fields.OP_READ_ONLY);
                return result;
            }

            // 用紙サイズから、コードに変更する
            inputModelName.SetAdaptor(adaptor);
            // The tray-name operator is pointed at the same adaptor and target as this one, so its
            // read goes to the same device.
            inputModelName.SetTarget(target);

            // The tray names are read with the same idparam before any write, and their
            // VectorValue is handed to setPaperSize.
            RequestResult inputModelNameRes = inputModelName.GetProperty(idparam);
            // The requested name becomes a model-table code, or -1 or -2 for the two Auto names.
            int paperSizeCode = setPaperSize(inputModelNameRes.VectorValue, value);
            // Rebuilt only after the conversion, so each write's replies start from an empty
            // array.
            cxDataArray = new ContextData[keyArray.Length];

            switch (logicType)
            {
                // Modes 1 and 2 send the same converted code as the SET value to every key they
                // use, in order, and return the first error.
                case 1:

                    // 用紙の単位(GW対応)
                    result = sendMessage(INDEX_UNIT, (Hashtable)idparam, target, paperSizeCode);
                    if (result != null) return result;

                    // 用紙サイズのFeed方向の長さ
                    result = sendMessage(INDEX_FEED, (Hashtable)idparam, target, paperSizeCode);
                    if (result != null) return result;

                    // 用紙サイズのXFeed方向の長さ
                    result = sendMessage(INDEX_XFEED, (Hashtable)idparam, target, paperSizeCode);
                    if (result != null) return result;

                    // 用紙サイズの処理結果(定型)
                    result = sendMessage(INDEX_DIAL, (Hashtable)idparam, target, paperSizeCode);
                    if (result != null) return result;

                    // 用紙サイズの処理結果(その他)
                    result = sendMessage(INDEX_OTHERDIAL, (Hashtable)idparam, target, paperSizeCode);
                    if (result != null) return result;

                    break;

                case 2:
                    // 紙の単位
                    result = sendMessage(INDEX_UNIT, (Hashtable)idparam, target, paperSizeCode);
                    if (result != null) return result;

                    // 用紙サイズのFeed方向の長さ
                    result = sendMessage(INDEX_FEED, (Hashtable)idparam, target, paperSizeCode);
                    if (result != null) return result;

                    // 用紙サイズのXFeed方向の長さ
                    result = sendMessage(INDEX_XFEED, (Hashtable)idparam, target, paperSizeCode);
                    if (result != null) return result;
                    break;

                case 3:
                    // GDI5-ST対応
                    if (paperSizeCode == UNKNOWN_VALUE || paperSizeCode == OTHER_VALUE)
                    {
                        //引数に渡す紙サイズが「自動（インチ）」と「自動（メトリック）」の時
                        decimal inputSelectMode = Math.Abs(paperSizeCode);
                        // Math.Abs turns -1 (Auto (Inch)) into select mode 1 and -2 (Auto
                        // (Metric)) into 2, which are the values the InputPaperSize getter maps
                        // back to those names.
                        result = sendMessage(INDEX_INPUT_SELECT_MODE, (Hashtable)idparam, target, (int)inputSelectMode);
                        if (result != null) return result;

                        // Each read replaces the one before it, so only the last read's
                        // error reaches the check below.
                        result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, null);

                        result = sendMessage(INDEX_INPUT_SELECT_MODE, (Hashtable)idparam, target, null);
                    }
                    else
                    {
                        // An explicit size is written as its code, then the select mode is read
                        // back so the getter can name row 0.
                        result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, paperSizeCode);
                        if (result != null) return result;
                        result = sendMessage(INDEX_INPUT_SELECT_MODE, (Hashtable)idparam, target, null);
                    }

                    // A failed last read ends the call with its error; otherwise names are built
                    // from the write and read replies.
                    if (result != null) return result;
                    break;

                case 4:
                    // Mode 4 writes the caller's value as given, not the converted paperSizeCode.
                    result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, value);
                    if (result != null) return result;
                    break;

                // EMサプライグレードアップ対応
                case 6:
                    // GDI5-ST対応
                    if (paperSizeCode == UNKNOWN_VALUE || paperSizeCode == OTHER_VALUE)
                    {
                        //引数に渡す紙サイズが「自動（インチ）」と「自動（メトリック）」の時
                        decimal inputSelectMode = Math.Abs(paperSizeCode);
                        result = sendMessage(INDEX_INPUT_SELECT_MODE, (Hashtable)idparam, target, (int)inputSelectMode);
                        if (result != null) return result;

                        result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, null);

                        result = sendMessage(INDEX_INPUT_SELECT_MODE, (Hashtable)idparam, target, null);
                    }
                    else
                    {
                        // Same sequence as mode 3: write the code, stop on error, then read the
                        // select mode back.
                        result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, paperSizeCode);
                        if (result != null) return result;
                        result = sendMessage(INDEX_INPUT_SELECT_MODE, (Hashtable)idparam, target, null);
                    }

                    if (result != null) return result;
                    break;
                // EMサプライ対応
                case 7:
                    if (paperSizeCode == UNKNOWN_VALUE || paperSizeCode == OTHER_VALUE)
                    {
                        //引数に渡す紙サイズが「自動（インチ）」と「自動（メトリック）」の時
                        decimal inputSelectMode = Math.Abs(paperSizeCode);
                        result = sendMessage(INDEX_INPUT_SELECT_MODE, (Hashtable)idparam, target, (int)inputSelectMode);
                        if (result != null) return result;

                        result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, null);

                        result = sendMessage(INDEX_INPUT_SELECT_MODE, (Hashtable)idparam, target, null);
                    }
                    else
                    {
                        // Unlike modes 3 and 6, an explicit size in mode 7 is written without
                        // reading the select mode back, so only the size-code reply is available
                        // for naming.
                        result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, paperSizeCode);
                    }

                    if (result != null) return result;
                    break;

                default:
                    return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            // Names are built from the replies of this write sequence rather than from a separate
            // read.
            return toRequestResult();
        }

        /// <summary_kcrtInputPaperSizeIndex
        /// InputPaperSize から用紙サイズを取得する<br>
        /// </summary_kcrtInputPaperSizeIndex
        /// <returns_kcrtInputPaperSizeIndex用紙サイズ名</returns_kcrtInputPaperSizeIndex
        private RequestResult toRequestResult()
        {
            int listIndex;
            // Chooses which reply supplies the row indexes; it must be the key the InputPaperSize
            // getter counts rows from, so that names and indexes pair up.
            switch (logicType)
            {
                case 1:
                    listIndex = INDEX_UNIT;
                    break;
                case 2:
                    listIndex = INDEX_UNIT;
                    break;
                case 3:
                    listIndex = INDEX_PAPERSIZE_SPSZ;
                    break;
                case 4:
                    listIndex = INDEX_PAPERSIZE_SPSZ;
                    break;
                case 6:
                    listIndex = INDEX_PAPERSIZE_SPSZ;
                    break;
                case 7:
                    listIndex = INDEX_PAPERSIZE_SPSZ;
                    break;
                default:
                    return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            // The reply's SubList becomes the result's Index, and each name in the list below sits
            // at the same position as its index.
            ArrayList indexList = cxDataArray[listIndex].SubList;
            ArrayList propName = this.InputPaperSize;
            if (propName != null)
            {
                return new RequestResult(propName) { Index = indexList };
            }
            else
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
        }

        /// <summary_kcrtInputPaperSizeIndex
        /// 用紙サイズからインデックス値の取得<br>
        /// </summary_kcrtInputPaperSizeIndex
        /// <param name="modelNames_kcrtInputPaperSizeIndex MIBに登録されている用紙サイズ</param_kcrtInputPaperSizeIndex
        /// <param name="value_kcrtInputPaperSizeIndex ユーザが設定したい用紙サイズ名</param_kcrtInputPaperSizeIndex
        /// <returns_kcrtInputPaperSizeIndexMIBに登録されているインデックス値</returns_kcrtInputPaperSizeIndex
        private int setPaperSize(ArrayList modelNames, object value)
        {
            int paperSizeCode = 0;
            string reqSize = "";

            // Only the first element of value is used. value must be a non-empty enumerable: for
            // any other object the as-cast yields null and GetEnumerator throws.
            System.Collections.IEnumerator e = (value as System.Collections.IEnumerable).GetEnumerator();
            e.MoveNext();
            reqSize += e.Current.ToString();

            // The two Auto names map to the negative codes SetProperty tests for: "Auto (Metric)"
            // to UNKNOWN_VALUE (-2) and "Auto (Inch)" to OTHER_VALUE (-1).
            if (reqSize.Equals("Auto (Metric)"))
            {
                paperSizeCode = UNKNOWN_VALUE;
            }
            else if (reqSize.Equals("Auto (Inch)"))
            {
                paperSizeCode = OTHER_VALUE;
            }
            else
            {
                if (reqSize.Equals("216 x 340 mm"))
                {
                    // This display name is rewritten to the table key "8.5x13.5" before the lookup
                    // below, which is the one whose code is returned.
                    reqSize = reqSize.Replace("216 x 340 mm", "8.5x13.5");
                    paperSizeCode = ModelHandler.getModelHandler().getPaperSizeCode(reqSize);
                }

                // The rotation suffix is toggled before the lookup, mirroring the toggle applied
                // when codes become names. If a name is rotatable, a request for its -R form looks
                // up the plain name and the reverse.
                paperSizeCode = ModelHandler.getModelHandler().getPaperSizeCode(checkRotatebyString(reqSize));
            }
            return paperSizeCode;
        }

        /// <summary_kcrtInputPaperSizeIndex
        /// 用紙サイズを取得する。(エリア設定)<br>
        /// </summary_kcrtInputPaperSizeIndex
        /// <param name="index_kcrtInputPaperSizeIndex インデックス</param_kcrtInputPaperSizeIndex
        /// <returns_kcrtInputPaperSizeIndexユーザに見える用紙サイズ</returns_kcrtInputPaperSizeIndex
        private string byAreaSize(int index)
        {
            int type = 0;
            int imageWidth = 0;
            int imageHeight = 0;

            // Each row is read at the same position from the unit, feed and cross-feed replies, so
            // all three keys must have been read in this call, as modes 1 and 2 do.
            type = cxDataArray[INDEX_UNIT].getIntegerAt(index);
            imageWidth = cxDataArray[INDEX_FEED].getIntegerAt(index);
            imageHeight = cxDataArray[INDEX_XFEED].getIntegerAt(index);

            // 用紙サイズenum値を取得して返す
            if ((OTHER_VALUE).Equals(imageWidth) || (OTHER_VALUE).Equals(imageHeight))
            {
                return OTHER;
            }
            if ((UNKNOWN_VALUE).Equals(imageWidth) || (UNKNOWN_VALUE).Equals(imageHeight))
            {
                return UNKNOWN;
            }
            if ((INCH_SIZE).Equals(type))
            {
                return calcAreabyInch(imageWidth, imageHeight);

            }
            else if ((MILI_SIZE).Equals(type))
            {
                return calcAreabyMili(imageWidth, imageHeight);
            }

            else
            {
                return UNKNOWN;

            }
        }

        /// <summary_kcrtInputPaperSizeIndex
        /// エリア設定値から用紙サイズを返す。(inch)<br>
        /// </summary_kcrtInputPaperSizeIndex
        /// <param name="dimFeedDirChosen_kcrtInputPaperSizeIndex 用紙サイズのFeed方向の長さ</param_kcrtInputPaperSizeIndex
        /// <param name="dimXFeedDirChosen_kcrtInputPaperSizeIndex 用紙サイズのXFeed方向の長さ</param_kcrtInputPaperSizeIndex
        /// <returns_kcrtInputPaperSizeIndexユーザに見える用紙サイズ</returns_kcrtInputPaperSizeIndex
        private string calcAreabyInch(int dimFeedDirChosen, int dimXFeedDirChosen)
        {
            int searchSide = 0;
            int beforeValue = 0;
            int afterValue = 0;
            string afterValueKey = null;
            // sizeList[0] is a SortedList keyed by area, and its keys are walked in ascending
            // order.
            SortedList inchList = (SortedList)sizeList[0];

            // Both lengths are divided by 10 with integer truncation before multiplying, so 1100
            // and 850 give 110 * 85 = 9350.
            searchSide = (dimFeedDirChosen / 10) * (dimXFeedDirChosen / 10);
            System.Collections.IEnumerator enumerator = inchList.Keys.GetEnumerator();
            while (enumerator.MoveNext())
            {
                beforeValue = afterValue;
                afterValue = (int)enumerator.Current;
                // The first key above the area stops the search, and whichever of it and the
                // previous key is nearer wins, with a tie going to the larger key. With keys 9000
                // and 9500 and area 9350, 150 is not greater than 350, so the name for 9500 is
                // taken.
                if (afterValue > searchSide)
                {
                    if ((afterValue - searchSide) > (searchSide - beforeValue))
                    {
                        // When the very first key already exceeds the area, beforeValue is still
                        // 0. If that side is nearer, key 0 is looked up, which gives null from
                        // SortedList unless such a key exists, and the result becomes Unknown.
                        afterValueKey = (string)inchList[beforeValue];
                        break;
                    }
                    else
                    {
                        afterValueKey = (string)inchList[afterValue];
                        break;
                    }
                }
            }
            // An area at or above every key also leaves the name null and gives Unknown.
            if (afterValueKey == null)
            {
                return UNKNOWN;
            }

            // The cross-feed length is passed as x and the feed length as y, so -R is added when a
            // rotatable size is not longer across the feed.
            return checkRotatebySides(afterValueKey, dimXFeedDirChosen, dimFeedDirChosen);

        }

        /// <summary_kcrtInputPaperSizeIndex
        /// エリア設定値から用紙サイズを返す。(mm)<br>
        /// </summary_kcrtInputPaperSizeIndex
        /// <param name="dimFeedDirChosen_kcrtInputPaperSizeIndex 用紙サイズのFeed方向の長さ</param_kcrtInputPaperSizeIndex
        /// <param name="dimXFeedDirChosen_kcrtInputPaperSizeIndex 用紙サイズのXFeed方向の長さ</param_kcrtInputPaperSizeIndex
        /// <returns_kcrtInputPaperSizeIndexユーザに見える用紙サイズ</returns_kcrtInputPaperSizeIndex        
        private string calcAreabyMili(int dimFeedDirChosen, int dimXFeedDirChosen)
        {
            int searchSide = 0;
            int beforeValue = 0;
            int afterValue = 0;
            string afterValueKey = null;

            SortedList mpliList = (SortedList)sizeList[1];
            // Same nearest-area search as calcAreabyInch, but over sizeList[1] with both lengths
            // divided by 1000; 297000 and 210000 give 297 * 210 = 62370.
            searchSide = (dimFeedDirChosen / 1000) * (dimXFeedDirChosen / 1000);

            System.Collections.IEnumerator enumerator = mpliList.Keys.GetEnumerator();
            while (enumerator.MoveNext())
            {
                beforeValue = afterValue;
                afterValue = (int)enumerator.Current;

                if (afterValue > searchSide)
                {
                    if ((afterValue - searchSide) > (searchSide - beforeValue))
                    {
                        afterValueKey = (string)mpliList[beforeValue];
                        break;
                    }
                    else
                    {
                        afterValueKey = (string)mpliList[afterValue];
                        break;
                    }
                }
            }
            if (afterValueKey == null)
            {
                return UNKNOWN;
            }

            return checkRotatebySides(afterValueKey, dimXFeedDirChosen, dimFeedDirChosen);
        }

        /// <summary_kcrtInputPaperSizeIndex
        /// 用紙サイズの回転紙チェック<br>
        /// </summary_kcrtInputPaperSizeIndex
        /// <param name="paperSizeName_kcrtInputPaperSizeIndex 紙サイズ名</param_kcrtInputPaperSizeIndex
        /// <returns_kcrtInputPaperSizeIndex回転可能な紙サイズ名</returns_kcrtInputPaperSizeIndex
        private string checkRotatebySides(string paperSizeName, int x, int y)
        {

            // Only sizes whose table entry shares a bit with rotateNameIndex are changed. For
            // those, x greater than y keeps the name, while x equal to or less than y appends -R;
            // x 210 and y 297 give the name plus "-R".
            if (hasRotateName(paperSizeName))
            {
                if (isLongSide(x, y))
                {
                    return paperSizeName;
                }
                else
                {
                    return addRotateString(paperSizeName);
                }
            }

            return paperSizeName;
        }

        /// <summary_kcrtInputPaperSizeIndex
        /// 回転可能な時、回転を切り替える<br>
        /// </summary_kcrtInputPaperSizeIndex
        /// <param name="paperSizeName_kcrtInputPaperSizeIndex 紙サイズ名</param_kcrtInputPaperSizeIndex
        /// <returns_kcrtInputPaperSizeIndex回転可能な紙サイズ名</returns_kcrtInputPaperSizeIndex
        private string checkRotatebyString(string paperSizeName)
        {
            // The table is consulted with the suffix removed, so a name and its -R form share one
            // rotatable test. For a rotatable size, the suffix is toggled and never doubled; other
            // names come back unchanged.
            if (hasRotateName(deleteRotateString(paperSizeName)))
            {
                if (hasRotateString(paperSizeName))
                {
                    return deleteRotateString(paperSizeName);
                }
                else
                {
                    return addRotateString(paperSizeName);
                }
            }
            return paperSizeName;
        }
        /// <summary_kcrtInputPaperSizeIndex
        /// 用紙選択可能かどうか<br>
        /// </summary_kcrtInputPaperSizeIndex
        /// <param name="paperSizeName_kcrtInputPaperSizeIndex 紙サイズ名</param_kcrtInputPaperSizeIndex
        /// <returns_kcrtInputPaperSizeIndextrue:回転可能　false:回転不可能</returns_kcrtInputPaperSizeIndex
        private bool hasRotateName(string paperSizeName)
        {
            // The model table for property 5401 holds a number per size name; a missing entry
            // means not rotatable, and otherwise the entry is ANDed with rotateNameIndex. With
            // rotateNameIndex 0x10, an entry of "17" gives 16 and true, and "8" gives 0 and false.
            // A non-numeric entry makes int.Parse throw, and a rotateNameIndex of 0 makes every
            // name non-rotatable.
            string rotateName = ModelHandler.getModelHandler().getTableData(5401, paperSizeName);

            if (rotateName == null)
            {
                return false;
            }

            if ((int.Parse(rotateName) & rotateNameIndex) == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary_kcrtInputPaperSizeIndex
        /// 横レールが長いか<br>
        /// </summary_kcrtInputPaperSizeIndex
        /// <param name="x_kcrtInputPaperSizeIndex 横レール</param_kcrtInputPaperSizeIndex
        /// <param name="y_kcrtInputPaperSizeIndex 縦レール</param_kcrtInputPaperSizeIndex
        /// <param name="y_kcrtInputPaperSizeIndextrue:長い　false:短い</param_kcrtInputPaperSizeIndex
        private bool isLongSide(int x, int y)
        {
            // Equal lengths count as not long, so a square reading on a rotatable name gets -R.
            if (x.CompareTo(y) <= 0)
            {
                return false;
            }
            return true;
        }
        /// <summary_kcrtInputPaperSizeIndex
        /// 回転文字があるか<br>
        /// </summary_kcrtInputPaperSizeIndex
        /// <param name="paperSizeName_kcrtInputPaperSizeIndex 紙サイズ名</param_kcrtInputPaperSizeIndex
        /// <returns_kcrtInputPaperSizeIndex回転文字があるか</returns_kcrtInputPaperSizeIndex
        private bool hasRotateString(String paperSizeName)
        {
            // Matches "-R" anywhere in the name, not only at the end.
            if (paperSizeName.IndexOf(ROTATESTRING) == (-1))
            {
                return false;
            }
            return true;
        }

        /// <summary_kcrtInputPaperSizeIndex
        /// 回転文字を取り除く<br>
        /// </summary_kcrtInputPaperSizeIndex
        /// <param name="paperSizeName_kcrtInputPaperSizeIndex 紙サイズ名</param_kcrtInputPaperSizeIndex
        /// <returns_kcrtInputPaperSizeIndex回転文字を取り除いた紙サイズ名</returns_kcrtInputPaperSizeIndex
        private string deleteRotateString(String paperSizeName)
        {
            // Removes every occurrence of "-R", not only a trailing one.
            return paperSizeName.Replace(ROTATESTRING, REPLACESTRING);
        }
        /// <summary_kcrtInputPaperSizeIndex
        /// 用紙サイズに回転文字を付け足す<br>
        /// </summary_kcrtInputPaperSizeIndex
        /// <param name="paperSizeName_kcrtInputPaperSizeIndex 紙サイズ名</param_kcrtInputPaperSizeIndex
        /// <returns_kcrtInputPaperSizeIndex回転文字を付け足した用紙サイズ名</returns_kcrtInputPaperSizeIndex
        private string addRotateString(String paperSizeName)
        {
            // Appends unconditionally; mode 4 of the getter and checkRotatebyString call it only
            // when hasRotateString is false.
            return paperSizeName + ROTATESTRING;
        }

        /// <summary_kcrtInputPaperSizeIndex
        /// 指定された下位レイヤにメッセージを送る処理<br>
        /// </summary_kcrtInputPaperSizeIndex
        /// <param name="index_kcrtInputPaperSizeIndex キーの配列のインデックス</param_kcrtInputPaperSizeIndex
        /// <returns_kcrtInputPaperSizeIndex正常:エラー情報なし<br>
        /// 異常:エラー情報あり<br></returns_kcrtInputPaperSizeIndex
        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt, Object value)
        {
            // アダプタメッセージオブジェクト取得する
            AdaptorMessage message = AdaptorMessage.create(adaptor);

            // Mibキーをセットする
            message.Key = keyArray[index];
            // A null value means a read: a GET carrying idparam as its parameters. Any non-null
            // value makes a SET that first adds the fixed indexes hrDeviceIndex and
            // kcprtInputIndex, both 1, then the parameters and the value.
            if (value == null)
            {
                // MIBの取得処理
                message.setType(AdaptorMessage.GET);
                message.setParameter(idparam);
            }
            else
            {
                // MIBのセット処理
                message.setType(AdaptorMessage.SET);
                // HOST-RESOURCES-MIB::hrDeviceIndex
                message.addIndex(hrDeviceIndex);
                // kcprtInputIndex
                message.addIndex(kcprtInputIndex);
                message.setParameter(idparam);
                message.Value = value;
            }
            // メッセージ送信 
            cxDataArray[index] = context.sendMessage(adaptor, dt, message);
            // The reply is stored at the key's position before the error check, so even a failed
            // request fills that slot; the error itself is taken from the shared context rather
            // than from the reply.
            ErrorObject err = context.getError();
            if (err.Error)
            {
                return new ErrorResult(err);
            }
            // null signals success; callers return any non-null result straight away.
            return null;
        }

    }
}
