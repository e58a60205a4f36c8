/*
 * Reads and writes one integer setting through an SNMP adaptor under the key
 * kcprtMarkerEcoprintLevel, and reports it as the name Off or On from EcoPrintSwitch. GetProperty
 * and SetProperty each send a message through the context, store the returned data in cxData, and
 * pass the context's error to ToRequestResult. ToRequestResult reads the first integer of cxData
 * and turns it into a name, so a set answers with the value found in the set's own response.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.DomainModel;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class EcoPrintOp : OperatorImpl
    {
        private String key;

        private ContextData cxData;

        /// <summary>
        /// Both indices are added only to SET messages, device index first and marker index second;
        /// GET messages carry no index.
        /// </summary>
        private int hrDeviceIndex = 1;

        private int prtMarkerIndex = 1;

        public EcoPrintOp()
        {
            this.propID = 5022;
            this.key = "kcprtMarkerEcoprintLevel";
        }

        public override String[] GetAdaptorType()
        {
            return new String[] { "Snmp" };
        }

        public override RequestResult GetProperty(Object idparam)
        {
            if (!IsValid()) { return null; }

            AdaptorMessage msg = AdaptorMessage.create(adaptor);

            msg.Key = key;
            msg.setType(AdaptorMessage.GET);

            msg.setParameter((Hashtable)idparam);
            this.cxData = this.context.sendMessage(this.adaptor, this.target, msg);

            ErrorObject error = this.context.getError();

            // A reported error is overridden when sendMessage returned nothing but the context
            // still holds at least one data entry: that data is used and the call is treated as
            // success with error code 0. SetProperty has no such fallback.
            if (error.Error && this.cxData == null && this.context.CXData != null && context.CXData.Count >= 1)
            {
                this.cxData = this.context.CXData;
                return ToRequestResult(new ErrorObject(0));
            }

            return ToRequestResult(error);
        }

        private RequestResult ToRequestResult(ErrorObject errObj)
        {
            RequestResult ret;

            if (errObj.Error)
            {
                ret = new ErrorResult(errObj);
            }
            else
            {
                string ecoPrint = GetEcoPrint();
                // A null name from GetEnumString becomes OP_UNEXPECTED_RESPONSE even though the
                // transport reported no error.
                if (ecoPrint != null)
                {
                    ret = new RequestResult(ecoPrint);
                }
                else
                {
                    ret = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                }
            }

            return ret;
        }

        private String GetEcoPrint()
        {
            // Only the first integer is read; any further entries are ignored.
            int ecoPrintValue = this.cxData.getIntegerAt(0);
            return GetEnumString(typeof(EcoPrintSwitch), ecoPrintValue);
        }

        public override RequestResult SetProperty(Object idparam, Object value)
        {
            if (!IsValid()) { return null; }

            if (!this.isWritable) { return new ErrorResult(Operator_Fields.OP_READ_ONLY); }

            if (!(value is string) && !(value is int)) { return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER); }

            int intValue = EcoPrintOp.SetEcoPrint(value);
            // A result of -1 is treated as a value that matches no member, and it is rejected
            // before any message is sent; for example, On gives 2.
            if (intValue == -1) { return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER); }

            AdaptorMessage msg = AdaptorMessage.create(adaptor);

            msg.Key = key;
            msg.setType(AdaptorMessage.SET);

            msg.addIndex(this.hrDeviceIndex);
            msg.addIndex(this.prtMarkerIndex);

            msg.setParameter((Hashtable)idparam);

            msg.Value = intValue;

            this.cxData = this.context.sendMessage(this.adaptor, this.target, msg);

            ErrorObject errObj = this.context.getError();

            return ToRequestResult(errObj);

        }

        private static int SetEcoPrint(Object value)
        {
            return ParseEnumValue(typeof(EcoPrintSwitch), value);
        }

        public enum EcoPrintSwitch
        {
            Off = 0,
            /// <summary>
            /// On maps to the device value 2, not 1.
            /// </summary>
            On = 2
        }
    }
}
