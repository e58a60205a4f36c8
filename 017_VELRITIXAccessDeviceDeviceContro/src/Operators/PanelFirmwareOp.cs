/*
 * Reads the panel firmware version over SNMP as a single string. GetProperty allocates cxDataArray
 * and calls sendMessage, which adds the device index and stores the response. toRequestResult then
 * takes the first string and the response's index list. An adaptor error ends the call before the
 * response is interpreted.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Panel Firmware Version
    /// </summary>
    public class PanelFirmwareOp : OperatorImpl
    {
        /// <summary>
        /// This indexes the one-element keyArray and cxDataArray, and toRequestResult reads slot 0,
        /// so the two must agree.
        /// </summary>
        const int INDEX_PANELFIRMWAREVERSION = OperatorConstant.INDEX_PANELFIRMWAREVERSION;
        private string[] keyArray = null;
        private ContextData[] cxDataArray = null;

        // HR: Device index, OFFSET = 1
        private int hrDeviceIndex = AIOConst.HR_DEVICE_INDEX;

        public PanelFirmwareOp()
        {
            this.propID = FeatureID.PANEL_FIRMWARE;
            this.keyArray = new string[1] { AIOConst.kmPanelFirmwareVersion };
        }
        //------------------------------------------------------
        // Abstract Methods
        //------------------------------------------------------
        public override string[] GetAdaptorType()
        {
            string[] strType = new string[1];
            strType[0] = AIOConst.SNMP;
            return strType;
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            this.cxDataArray = new ContextData[this.keyArray.Length];
            RequestResult result = null;
            // idparam is cast to Hashtable, so a non-null value of another type throws here.
            result = this.sendMessage(INDEX_PANELFIRMWAREVERSION, (Hashtable)idparam, this.target);
            if (result != null)
            {
                return result;
            }

            return this.toRequestResult();
        }

        //------------------------------------------------------
        // Private Methods
        //------------------------------------------------------
        private RequestResult toRequestResult()
        {
            RequestResult result;
            ArrayList index = this.cxDataArray[0].SubList;
            // Only the first string is used. If it is null, the call reports an unexpected
            // response.
            object value = this.cxDataArray[0].getStringAt(0);
            if (value != null)
            {
                result = new RequestResult(value);
                result.Index = index;
            }
            else
            {
                result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return result;
        }

        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            AdaptorMessage requestMessage = AdaptorMessage.create(this.adaptor);
            requestMessage.Key = this.keyArray[index];
            requestMessage.setType(AdaptorMessage.READ);
            // The device index is added every time, whether or not idparam holds PARAM_INDEX.
            requestMessage.addIndex(this.hrDeviceIndex);
            requestMessage.setParameter(idparam);
            // The response is stored before the error check, so the slot is filled even when an
            // error is returned.
            this.cxDataArray[index] = this.context.sendMessage(this.adaptor, dt, requestMessage);
            ErrorObject error = this.context.getError();
            if (error.Error)
            {
                return new ErrorResult(error);
            }

            return null;
        }
    }
}
