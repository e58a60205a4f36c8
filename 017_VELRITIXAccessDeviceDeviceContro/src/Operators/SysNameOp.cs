/*
 * Reads and writes the device name over Snmp under the key sysName. GetProperty sends a GET and
 * SetProperty a SET of the given string. Both then build the result from the reply now held in
 * cxDataArray, through toRequestResult and getsysLocation, which trims at the first NUL. A SET
 * carries row index hrDeviceIndex; a GET carries none.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /*	-------------------------------------------------------------------------------------
    *	SysNameOp
    *	-------------------------------------------------------------------------------------
    */
    public class SysNameOp : OperatorImpl
    {
        private const int INDEX_SYSNAME = 0;

        private string[] keyArray;
        private ContextData[] cxDataArray;

        /// <summary>
        /// Appended only to SET messages, as index 0.
        /// </summary>
        private int hrDeviceIndex = 0;

        public SysNameOp() : base()
        {
            this.propID = (int) CommandProperty.PROP_ID_DEVICE_NAME;
            keyArray = new String[] {"sysName"};
        }

        public override System.String[] GetAdaptorType()
        {
            return new System.String[] {"Snmp"};
        }

        public override RequestResult GetProperty(System.Object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            // Reallocated per call, so toRequestResult only sees this call's reply.
            cxDataArray = new ContextData[keyArray.Length];
            RequestResult err_result = null;

            // Get the sysName
            err_result = sendMessage(INDEX_SYSNAME, (Hashtable) idparam, this.target, null);
            if (err_result != null)
            {
                return err_result;
            }

            return toRequestResult();
        }

        private RequestResult toRequestResult()
        {
            RequestResult res;
            // The reply's SubList is attached as the result Index next to the name.
            var list = cxDataArray[INDEX_SYSNAME].SubList;
            var value = getsysLocation();
            if (value != null)
            {
                res = new RequestResult(value);
                res.Index = list;
            }
            else
            {
                res = new ErrorResult((int) Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return res;
        }

        private string getsysLocation()
        {
            var str = cxDataArray[INDEX_SYSNAME].getStringAt(0);
            // Trims at the first NUL, so "printer-1\0\0" becomes "printer-1".
            var nulIndex = str.IndexOf('\x0');
            if (nulIndex != -1)
            {
                //the \0 is the splitter
                str = str.Substring(0, nulIndex);
            }

            return str;
        }

        /// <summary>
        /// Checks run in this order: IsValid, isWritable, then the value must be a string; any
        /// string passes, including an empty one. The returned name is read from the SET reply, not
        /// from the value passed in.
        /// </summary>
        public override RequestResult SetProperty(System.Object idparam, System.Object value)
        {
            if (!IsValid())
            {
                return null;
            }

            cxDataArray = new ContextData[keyArray.Length];
            RequestResult err_result;
            if (!isWritable)
            {
                err_result = new ErrorResult((int) Operator_Fields.OP_READ_ONLY);
                return err_result;
            }

            if (!(value is System.String))
            {
                err_result = new ErrorResult((int) Operator_Fields.OP_INVALID_PARAMETER);
                return err_result;
            }

            err_result = sendMessage(INDEX_SYSNAME, (Hashtable) idparam, this.target, value);
            if (err_result != null)
            {
                return err_result;
            }

            return toRequestResult();
        }

        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt, object value)
        {
            var snmpmsg = AdaptorMessage.create(this.adaptor);
            snmpmsg.Key = keyArray[index];
            // A null value means GET and any other value means SET. SetProperty rejects null
            // because it is not a string, so its calls always take the SET branch.
            if (value == null)
            {
                snmpmsg.setType(AdaptorMessage.OPN_TYPE_GET);
                snmpmsg.setParameter(idparam);
            }
            else
            {
                snmpmsg.setType(AdaptorMessage.OPN_TYPE_SET);
                snmpmsg.addIndex(hrDeviceIndex);
                snmpmsg.setParameter(idparam);
                snmpmsg.Value = value;
            }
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
