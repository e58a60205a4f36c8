/*
 * Reads the subunit model names over Snmp as a list of strings, narrowed to row hrDeviceIndex when
 * idparam has an "index" key. GetProperty sends one GET and takes the encoding from idparam; the
 * SubunitName getter then decodes each reply element with that encoding.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.Utility.Common.Common;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /*	-------------------------------------------------------------------------------------
    *	SubunitNameOp
    *	-------------------------------------------------------------------------------------
    */
    public class SubunitNameOp : OperatorImpl
    {
        private const string PARAM_INDEX = "index";

        private int hrDeviceIndex = 1;

        private string key;
        private ContextData cxData;
        private bool containsIndex;

        private const int INDEX_LOCALIZATIONCHARACTERSET = 1;

        /// <summary>
        /// Starts as UTF-8 and is replaced on every successful GetProperty before SubunitName reads
        /// it.
        /// </summary>
        private System.Text.Encoding _encoding = System.Text.Encoding.UTF8;

        public SubunitNameOp() : base()
        {
            propID = (int) CommandProperty.PROP_ID_SUBUNIT_NAME;
            key = "kcprtSubUnitModel";
        }

        public override string[] GetAdaptorType()
        {
            return new[] {"Snmp"};
        }

        private Object SubunitName
        {
            get
            {
                var snList = ArrayList.Synchronized(new ArrayList(0));
                var ec = cxData.elements();

                while (ec.MoveNext())
                {
                    var tmpBytes = cxData.getBytes(ec);
                    string string1 = _encoding.GetString(tmpBytes.ToByteArray());

                    // For logicType 1 every "(B)" is stripped, so "Tray(B)" becomes "Tray".
                    if (logicType == 1)
                    {
                        string1 = string1.Replace("(B)", "");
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

            containsIndex = false;
            if (idparam != null && ((Hashtable) idparam).ContainsKey(PARAM_INDEX))
            {
                containsIndex = true;
            }

            var snmpmsg = AdaptorMessage.create(this.adaptor);
            snmpmsg.Key = key;
            snmpmsg.setType(AdaptorMessage.OPN_TYPE_GET);
            if (containsIndex)
            {
                snmpmsg.addIndex(hrDeviceIndex);
            }

            snmpmsg.setParameter((System.Collections.Hashtable) idparam);
            cxData = context.sendMessage(this.adaptor, this.target, snmpmsg);
            var e1 = context.getError();
            if (e1.Error)
            {
                // An unexpected response is reported as an empty list rather than as an error.
                if (e1.Code == (int) Operator_Fields.OP_UNEXPECTED_RESPONSE)
                {
                    return new RequestResult(new ArrayList());
                }
                return new ErrorResult(e1);
            }

            // Must run before SubunitName is read, because that getter decodes with _encoding.
            _encoding = GetEncoding(idparam);

            return new RequestResult(SubunitName);
        }
    }
}
