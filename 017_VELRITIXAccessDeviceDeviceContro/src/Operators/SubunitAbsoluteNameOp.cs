/*
 * Reads the list of subunit model names over Snmp and decodes them with a character set taken from
 * a second read. GetProperty fetches the model column and then the localization character set.
 * toRequestResult builds the name list through the SubunitAbsoluteName getter and attaches the
 * model reply's SubList as the result Index. When idparam carries an "index" key, both reads are
 * narrowed to row hrDeviceIndex.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /*	-------------------------------------------------------------------------------------
    *	SubunitAbsoluteNameOp
    *	-------------------------------------------------------------------------------------
    */
    public class SubunitAbsoluteNameOp : OperatorImpl
    {
        private static readonly ILogger<SubunitAbsoluteNameOp> _logger = Logger.Create<SubunitAbsoluteNameOp>();

        private const string PARAM_INDEX = "index";

        private const int INDEX_SUBUNITABSOLUTEMODEL = 0;
        private const int INDEX_LOCALIZATIONCHARACTERSET = 1;

        private int hrDeviceIndex = 1;

        private string[] keyArray;
        private ContextData[] cxDataArray;
        /// <summary>
        /// Reset on each GetProperty and read by sendMessage, so it must be set before either send.
        /// </summary>
        private bool containsIndex;

        public SubunitAbsoluteNameOp()
            : base()
        {
            propID = (int) CommandProperty.PROP_ID_SUBUNIT_ABSOLUTE_NAME;
            keyArray = new String[] {
                "kcprtSubUnitAbsoluteModel",
                "prtLocalizationCharacterSet"
            };
        }

        public override string[] GetAdaptorType()
        {
            return new[] {"Snmp"};
        }

        private ArrayList SubunitAbsoluteName
        {
            get
            {
                // The encoding is derived from the character-set reply and modelName. Any body
                // name other than utf-8 turns on debug logging of every decoded name together with
                // its raw bytes.
                var encoding = EncodingHelper.GetMsDocsEncoding(cxDataArray[INDEX_LOCALIZATIONCHARACTERSET], modelName);
                var useDefaultName = true;
                if (encoding.BodyName.ToLowerInvariant() != "utf-8")
                {
                    _logger.LogDebug("SubunitAbsoluteName Encoding is not a default encoding={0}", encoding.BodyName);
                    useDefaultName = false;
                }

                var snList = ArrayList.Synchronized(new ArrayList(0));
                var e2 = cxDataArray[INDEX_SUBUNITABSOLUTEMODEL].elements();

                while (e2.MoveNext())
                {
                    var tmpBytes = cxDataArray[INDEX_SUBUNITABSOLUTEMODEL].getBytes(e2);
                    var string1 = encoding.GetString(tmpBytes.ToByteArray());

                    if (logicType == 1)
                    {
                        // For logicType 1 every "(B)" is removed, so "Unit(B)" becomes "Unit".
                        string1 = string1.Replace("(B)", "");
                    }

                    if (!useDefaultName)
                    {
                        _logger.LogDebug("SubunitAbsoluteName Encoding is not a default name={0}, bmsg={1}", string1, string.Join(" ", tmpBytes));
                    }

                    snList.Add(string1);
                }

                return snList;
            }
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            cxDataArray = new ContextData[keyArray.Length];
            RequestResult err_result = null;

            containsIndex = false;
            if (idparam != null && ((System.Collections.Hashtable)idparam).ContainsKey(PARAM_INDEX))
            {
                containsIndex = true;
            }

            // A null error string or "UNEXPECTED_RESPONSE" gives an empty list, and any other
            // error is returned. A non-null result that does not report isError gives an empty
            // synchronized list.
            err_result = sendMessage(INDEX_SUBUNITABSOLUTEMODEL, (System.Collections.Hashtable)idparam, this.target);
            if (err_result != null)
            {
                if (err_result.isError())
                {
                    if (err_result.ErrorString == null || err_result.ErrorString.Equals("UNEXPECTED_RESPONSE"))
                    {
                        err_result = new RequestResult(new ArrayList());
                        return err_result;
                    }
                    return err_result;
                }
                err_result = new RequestResult(ArrayList.Synchronized(new ArrayList(0)));
                return err_result;
            }

            // The character-set reply is not checked; whatever the context stored in slot 1 goes
            // to EncodingHelper.
            sendMessage(INDEX_LOCALIZATIONCHARACTERSET, (System.Collections.Hashtable)idparam, this.target);

            return toRequestResult();
        }

        private RequestResult toRequestResult()
        {
            RequestResult res;
            // The model reply's SubList is attached as the result Index alongside the decoded
            // names.
            var list = cxDataArray[INDEX_SUBUNITABSOLUTEMODEL].SubList;
            var snList = SubunitAbsoluteName;
            if (snList != null)
            {
                res = new RequestResult(snList);
                res.Index = list;
            }
            else
            {
                res = new ErrorResult((int) Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return res;
        }

        private ErrorResult sendMessage(int index, System.Collections.Hashtable idparam, Target dt)
        {
            var snmpmsg = AdaptorMessage.create(this.adaptor);
            snmpmsg.Key = keyArray[index];
            snmpmsg.setType(AdaptorMessage.OPN_TYPE_GET);
            if (containsIndex)
            {
                snmpmsg.addIndex(hrDeviceIndex);
            }

            snmpmsg.setParameter(idparam);
            cxDataArray[index] = context.sendMessage(this.adaptor, dt, snmpmsg);
            var e1 = context.getError();
            if (e1.Error)
            {
                return new ErrorResult(e1);
            }

            return null;
        }
    }
}
