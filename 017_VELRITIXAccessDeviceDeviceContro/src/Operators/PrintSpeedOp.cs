using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads the print speed (5005) in pages per minute from the media path's maximum speed and
    /// its unit (the local device agent's PrintSpeedOp reads the same objects): a speed in ten
    /// thousandths of inches per hour is divided by 7500000, one in impressions or sheets per hour
    /// by 60; any other unit is an unexpected response.
    /// </summary>
    public class PrintSpeedOp : OperatorImpl
    {
        const int UNIT_TENTHOUSAND_OF_INCHES = 3;
        const int UNIT_IMPRESSIONS = 7;
        const int UNIT_SHEETS = 8;
        /// <summary>
        /// These indexes select both the key in keyArray and the slot in cxDataArray.
        /// </summary>
        const int INDEX_SPEED_UNIT = 0;
        const int INDEX_MAX_SPEED = 1;

        private string[] keyArray;
        private ContextData[] cxDataArray;

        public PrintSpeedOp()
        {
            this.propID = MibDefinitions.cPrintSpeed;
            this.keyArray = new string[2] { "prtMediaPathMaxSpeedPrintUnit", "prtMediaPathMaxSpeed" };
        }

        public override string[] GetAdaptorType()
        {
            return new string[] { AIOConst.SNMP };
        }

        private RequestResult PrintSpeed
        {
            get
            {
                int unit = this.cxDataArray[INDEX_SPEED_UNIT].getIntegerAt(0);
                int speed = this.cxDataArray[INDEX_MAX_SPEED].getIntegerAt(0);
                switch (unit)
                {
                    case UNIT_TENTHOUSAND_OF_INCHES:
                        return new RequestResult(speed / 7500000);
                    case UNIT_IMPRESSIONS:
                    case UNIT_SHEETS:
                        return new RequestResult(speed / 60);
                    default:
                        return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                }
            }
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            if (logicType != OperatorConstant.SNMP)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            this.cxDataArray = new ContextData[this.keyArray.Length];
            RequestResult err = this.sendMessage(INDEX_SPEED_UNIT, (Hashtable)idparam, this.target)
                ?? this.sendMessage(INDEX_MAX_SPEED, (Hashtable)idparam, this.target);
            return err ?? PrintSpeed;
        }

        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            AdaptorMessage requestMessage = AdaptorMessage.create(this.adaptor);
            requestMessage.Key = this.keyArray[index];
            requestMessage.setType(AdaptorMessage.READ);
            requestMessage.setParameter(idparam);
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
