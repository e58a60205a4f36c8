/*
 * Reads and writes a color resolution as one of the texts 600, 1200 or 2400, built from several
 * SNMP marker values. GetProperty reads a resolution and a bits-per-pixel value into cxDataArray
 * through SendMessage, then GetResolution maps the pair by logicType. SetProperty turns the text
 * into a selection number and asks SetResolution_and_BPP_and_AddrConv for the resolution, bpp and
 * conversion values for the current logicType. It then writes them in order and returns
 * GetResolution of what it wrote. Both mapping tables must stay inverse to each other for every
 * logicType.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// カラー解像度のオペレータクラス
    /// </summary>
    public class ColorResolutionOp : OperatorImpl
    {
        private static readonly ILogger<ColorResolutionOp> logger = Logger.Create<ColorResolutionOp>();

        /// <summary>
        /// Index
        /// </summary>
        private readonly int hrDeviceIndex = 1;

        /// <summary>
        /// Index
        /// </summary>
        private readonly int prtMarkerIndex = 1;

        /// <summary>
        /// インデックス
        /// </summary>
        private int INDEX_RESOLUTION;
        /// <summary>
        /// インデックス
        /// </summary>
        private int INDEX_XRESOLUTION = 1;
        /// <summary>
        /// インデックス
        /// </summary>
        private int INDEX_BPP = 2;
        /// <summary>
        /// インデックス
        /// </summary>
        private int INDEX_ALTERNATIVE_RESOLUTION = 3;
        /// <summary>
        /// インデックス
        /// </summary>
        private int INDEX_ALTERNATIVE_XRESOLUTION = 4;
        /// <summary>
        /// インデックス
        /// </summary>
        private int INDEX_ADDR_CONVERT = 5;

        /// <summary>
        /// SNMPキー
        /// </summary>
        private String[] keys;

        /// <summary>
        /// 返却用のデータ
        /// </summary>
        private ContextData[] cxDataArray;

        /// <summary>
        /// 解像度マップ
        /// </summary>
        private Dictionary<int, string> resolutionValues;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ColorResolutionOp()
        {
            propID = 5200;
            // The array positions must match the INDEX_ fields. INDEX_RESOLUTION has no
            // initializer and so is 0, the first key; the others are 1 to 5.
            keys = new string[] {
              "kcprtMarkerResolution",                         // INDEX_RESOLUTION=0 (解像度要求)
              "kcprtMarkerAddressabilityXFeedDirDeclared",     // INDEX_XRESOLUTION=1 (XFeedDir解像度要求)
              "kcprtMarkerBitsPerPixel",                       // INDEX_BPP=2
              "kcprtMarkerAddressablilityFeedDirChosen",       // INDEX_ALTERNATIVE_RESOLUTION=3
              "kcprtMarkerAddressablilityXFeedDirChosen",      // INDEX_ALTERNATIVE_XRESOLUTION=4
              "kcprtMarkerAddressabilityConvert",              // INDEX_ADDR_CONVERT=5
            };

            //解像度の値一覧
            resolutionValues = new Dictionary<int, string>();
            // Keys 1, 2 and 3 are the selection numbers that SetResolution_and_BPP_and_AddrConv
            // switches on. The texts are the only values SetProperty accepts and GetResolution
            // returns.
            resolutionValues.Add(1, "600");
            resolutionValues.Add(2, "1200");
            resolutionValues.Add(3, "2400");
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
        /// カラー解像度のプロパティ値を取得する
        /// </summary>
        /// <param name="idparam">DOMのメディア属性 HashTable</param>
        /// <returns>戻り値については、返答結果に依存します。</returns>
        public override RequestResult GetProperty(Object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            // A new array is made for each call. SendMessage stores each reply at the position of
            // its key.
            cxDataArray = new ContextData[keys.Length];

            RequestResult reqRet = null;

            // The chosen feed-direction resolution is read first. Only when that read fails is
            // kcprtMarkerResolution read instead, and only a failure of the second read is
            // returned.
            reqRet = SendMessage(INDEX_ALTERNATIVE_RESOLUTION, (Hashtable)idparam, target);
            int resolution;
            if (reqRet != null)
            {
                reqRet = SendMessage(INDEX_RESOLUTION, (Hashtable)idparam, target);
                if (reqRet != null)
                {
                    logger.LogError("SendMessage() reqResult != null   ErrorString={0}", reqRet.ErrorString);
                    return reqRet;
                }
                // Only the first integer of the fallback reply is used as the resolution.
                resolution = cxDataArray[INDEX_RESOLUTION].getIntAt(0);
            }
            else
            {
                resolution = cxDataArray[INDEX_ALTERNATIVE_RESOLUTION].getIntAt(0);
            }

            // Bits per pixel is read whichever resolution source succeeded, and a failure ends the
            // call with that error.
            reqRet = SendMessage(INDEX_BPP, (Hashtable)idparam, target);
            if (reqRet != null)
            {
                logger.LogError("ColorResolutionOp.SendMessage() reqResult != null   ErrorString={0}", reqRet.ErrorString);
                return reqRet;
            }
            Int32 bpp = cxDataArray[INDEX_BPP].getIntAt(0);

            // Example: with logicType 2, a resolution of 600 and bpp 1 give the text 1200.
            reqRet = GetResolution(resolution, bpp);

            return reqRet;
        }

        /// <summary>
        /// Maps a resolution and bits-per-pixel pair to one of the resolutionValues texts according
        /// to logicType. Any pair not listed below keeps the default error.
        /// </summary>
        private RequestResult GetResolution(Int32 resolution, Int32 bpp)
        {
            // This default is returned whenever no case matches, including every logicType other
            // than 1, 2, 3, 4 and 8.
            RequestResult reqRet = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            switch (logicType)
            {
                case 1:
                    if (resolution == 600)
                    {
                        if (bpp == 4)
                        {
                            reqRet = new RequestResult(resolutionValues[1]);
                        }
                    }
                    else if (resolution == 1200)
                    {
                        if (bpp == 2)
                        {
                            reqRet = new RequestResult(resolutionValues[2]);
                        }
                    }
                    break;

                // Type 2 never reads a 1200 resolution. A resolution of 600 with bpp 2 or 1 means
                // 1200, which matches what the setter writes for 1200 in type 2 (600, 1, convert
                // 2).
                case 2:
                    if (resolution == 600)
                    {
                        if (bpp == 4)
                        {
                            reqRet = new RequestResult(resolutionValues[1]);
                        }
                        else if (bpp == 2 || bpp == 1)
                        {
                            reqRet = new RequestResult(resolutionValues[2]);
                        }
                    }
                    break;

                // In type 3, both 600 and 1200 need bpp 2, so the resolution value alone decides
                // the answer.
                case 3:
                    if (resolution == 600)
                    {
                        if (bpp == 2)
                        {
                            reqRet = new RequestResult(resolutionValues[1]);
                        }
                    }
                    else if (resolution == 1200)
                    {
                        if (bpp == 2)
                        {
                            reqRet = new RequestResult(resolutionValues[2]);
                        }
                    }
                    break;

                case 4:
                    if (resolution == 600)
                    {
                        if (bpp == 4)
                        {
                            reqRet = new RequestResult(resolutionValues[1]);
                        }
                    }
                    else if (resolution == 1200)
                    {
                        if (bpp == 1)
                        {
                            reqRet = new RequestResult(resolutionValues[2]);
                        }
                    }
                    break;

                // Type 8 is the only type that yields 2400: a resolution of 1200 with bpp 4. It
                // never yields 1200.
                case 8:
                    if (resolution == 600)
                    {
                        if (bpp == 4)
                        {
                            reqRet = new RequestResult(resolutionValues[1]);
                        }
                    }
                    else if (resolution == 1200)
                    {
                        if (bpp == 4)
                        {
                            reqRet = new RequestResult(resolutionValues[3]);
                        }
                    }
                    break;
            }

            return reqRet;
        }

        /// <summary>
        /// カラー解像度のプロパティ値を設定する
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

            if (!isWritable)
            {
                return new ErrorResult(Operator_Fields.OP_READ_ONLY);
            }

            // Only strings are accepted, so an int such as 600 is OP_INVALID_PARAMETER.
            if (!(value is string))
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            // The check is on the exact text 600, 1200 or 2400. A value that passes can still be
            // refused below when logicType has no mapping for it.
            if (!resolutionValues.ContainsValue((string)value))
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            cxDataArray = new ContextData[keys.Length];

            int tmpSetValue = -1;
            // Reverse lookup from the text to its selection number. Because the text was found
            // above, tmpSetValue ends as 1, 2 or 3.
            foreach (int key in resolutionValues.Keys)
            {
                if (resolutionValues[key].Equals(value))
                {
                    tmpSetValue = key;
                    break;
                }
            }

            // The caller's Hashtable itself is changed, so snmp-reset stays in it after this call.
            // A null idparam throws NullReferenceException at ContainsKey.
            Hashtable tmpIdParam = (Hashtable)idparam;
            if (tmpIdParam.ContainsKey("snmp-reset"))
            {
                tmpIdParam["snmp-reset"] = true;
            }
            else
            {
                tmpIdParam.Add("snmp-reset", true);
            }

            AdaptorMessage msg = null;
            ErrorObject errObj = null;

            int[] setValueArray = new int[3];
            // Example: logicType 2 with 1200 gives [600, 1, 2]. logicType 1 with 2400 gives [-1,
            // -1, -1], which is refused just below.
            setValueArray = SetResolution_and_BPP_and_AddrConv(tmpSetValue);
            int val = setValueArray[0];
            if (val == -1)
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            msg = AdaptorMessage.create(adaptor);
            msg.Key = keys[INDEX_RESOLUTION];
            msg.setType(AdaptorMessage.TYPE_SET);
            msg.addIndex(hrDeviceIndex);
            msg.addIndex(prtMarkerIndex);
            msg.setParameter((Hashtable)idparam);
            msg.Value = val;
            // snmp-reset is written after setParameter and just before each send: false for the
            // two resolution sets, true for the BPP and conversion sets.
            tmpIdParam["snmp-reset"] = false;
            cxDataArray[INDEX_RESOLUTION] = context.sendMessage(adaptor, target, msg);

            errObj = context.getError();
            // Each send is checked before the next. The method stops at the first failure, after
            // any earlier sets have already been sent.
            if (errObj.Error)
            {
                logger.LogError("ColorResolutionOp.SetProperty() errObj.Error == true. errObj.Code={0} errObj.Location={1} errObj.Severity={2}", errObj.Code, errObj.Location, errObj.Severity);
                return new ErrorResult(errObj);
            }

            // The same message, with its SET type, indexes and value, is resent under the
            // cross-feed key, so both directions get the same resolution.
            msg.Key = keys[INDEX_XRESOLUTION];
            cxDataArray[INDEX_XRESOLUTION] = context.sendMessage(adaptor, target, msg);
            errObj = context.getError();
            if (errObj.Error)
            {
                logger.LogError("ColorResolutionOp.SetProperty() errObj.Error == true. errObj.Code={0} errObj.Location={1} errObj.Severity={2}", errObj.Code, errObj.Location, errObj.Severity);
                return new ErrorResult(errObj);
            }

            int val2 = setValueArray[1];
            if (val2 == -1)
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            msg = AdaptorMessage.create(adaptor);
            msg.Key = keys[INDEX_BPP];
            msg.setType(AdaptorMessage.TYPE_SET);
            msg.addIndex(hrDeviceIndex);
            msg.addIndex(prtMarkerIndex);
            msg.setParameter((Hashtable)idparam);
            msg.Value = val2;
            tmpIdParam["snmp-reset"] = true;
            cxDataArray[INDEX_BPP] = context.sendMessage(adaptor, target, msg);
            errObj = context.getError();
            if (errObj.Error)
            {
                logger.LogError("ColorResolutionOp.SetProperty() errObj.Error == true. errObj.Code={0} errObj.Location={1} errObj.Severity={2}", errObj.Code, errObj.Location, errObj.Severity);
                return new ErrorResult(errObj);
            }

            // The conversion set is sent only when the mapping filled slot [2], which happens in
            // types 2, 3 and 8; types 1 and 4 skip it.
            int val3 = setValueArray[2];
            if (val3 != -1)
            {
                msg = AdaptorMessage.create(adaptor);
                msg.Key = keys[INDEX_ADDR_CONVERT];
                msg.setType(AdaptorMessage.TYPE_SET);
                msg.addIndex(hrDeviceIndex);
                msg.addIndex(prtMarkerIndex);
                msg.setParameter((Hashtable)idparam);
                msg.Value = val3;
                tmpIdParam["snmp-reset"] = true;
                cxDataArray[INDEX_ADDR_CONVERT] = context.sendMessage(adaptor, target, msg);
                errObj = context.getError();
                if (errObj.Error)
                {
                    logger.LogError("ColorResolutionOp.SetProperty() errObj.Error == true. errObj.Code={0} errObj.Location={1} errObj.Severity={2}", errObj.Code, errObj.Location, errObj.Severity);
                    return new ErrorResult(errObj);
                }
            }

            // The result comes from the values just written, not from a read-back. Example:
            // logicType 8 with 2400 writes 1200 and 4, and GetResolution(1200, 4) returns 2400.
            return GetResolution(val, val2);
        }

        /// <summary>
        /// カラー解像度の値の設定値(複数)をマップより設定する
        /// </summary>
        /// <param name="res">解像度の設定値</param>
        /// <returns>[0] 解像度(kcprtMarkerResolution)の設定値、[1] BPP(kcprtMarkerBitsPerPixel)の設定値、[2] 変換(kcprtMarkerAddressabilityConvert)の設定値</returns>
        private int[] SetResolution_and_BPP_and_AddrConv(int res)
        {
            // -1 marks a value that is not written. A -1 in [0] makes SetProperty reject the
            // request, and a -1 in [2] skips the conversion set.
            int[] retValue = { -1, -1, -1 };

            // Selection 1 is 600, 2 is 1200 and 3 is 2400. Only type 8 maps 3, and type 8 has no
            // mapping for 2. Every pair written here must map back in GetResolution to the same
            // text.
            switch (logicType)
            {
                case 1:
                    switch (res)
                    {
                        case 1:
                            retValue[0] = 600;
                            retValue[1] = 4;
                            break;
                        case 2:
                            retValue[0] = 1200;
                            retValue[1] = 2;
                            break;
                        default:
                            break;
                    }
                    break;

                // Type 2 writes a resolution of 600 for both choices and tells them apart only by
                // bpp and the conversion value.
                case 2:
                    switch (res)
                    {
                        case 1:
                            retValue[0] = 600;
                            retValue[1] = 4;
                            retValue[2] = 0;
                            break;
                        case 2:
                            retValue[0] = 600;
                            retValue[1] = 1;
                            retValue[2] = 2;
                            break;
                        default:
                            break;
                    }
                    break;

                case 3:
                    switch (res)
                    {
                        case 1:
                            retValue[0] = 600;
                            retValue[1] = 2;
                            retValue[2] = 2;
                            break;
                        case 2:
                            retValue[0] = 1200;
                            retValue[1] = 2;
                            retValue[2] = 0;
                            break;
                        default:
                            break;
                    }
                    break;

                case 4:
                    switch (res)
                    {
                        case 1:
                            retValue[0] = 600;
                            retValue[1] = 4;
                            break;
                        case 2:
                            retValue[0] = 1200;
                            retValue[1] = 1;
                            break;
                        default:
                            break;
                    }
                    break;

                case 8:
                    switch (res)
                    {
                        case 1:
                            retValue[0] = 600;
                            retValue[1] = 4;
                            retValue[2] = 3;
                            break;
                        case 3:
                            retValue[0] = 1200;
                            retValue[1] = 4;
                            retValue[2] = 3;
                            break;
                        default:
                            break;
                    }
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// SNMP通信用の内部処理
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="idparam">HashTable</param>
        /// <param name="dt">対象ターゲット情報</param>
        /// <returns>
        /// ErrorResult [エラー発生の場合。無い場合はnull]
        /// </returns>
        private ErrorResult SendMessage(int index, Hashtable idparam, Core.Adaptors.Target dt)
        {
            // Always sends a GET under keys[index] and stores the reply in cxDataArray at the same
            // position. It returns an ErrorResult on error and null otherwise.
            AdaptorMessage m = AdaptorMessage.create(adaptor);
            m.Key = keys[index];
            m.setType(AdaptorMessage.TYPE_GET);

            // prtMarkerIndex is a readonly 1, so both indexes are always added.
            if (prtMarkerIndex != 0)
            {
                m.addIndex(hrDeviceIndex);
                m.addIndex(prtMarkerIndex);
            }

            m.setParameter(idparam);
            cxDataArray[index] = context.sendMessage(adaptor, dt, m);

            // Error check.
            ErrorObject errObj = context.getError();
            if (errObj.Error)
            {
                return new ErrorResult(errObj);
            }

            return null;
        }
    }
}
