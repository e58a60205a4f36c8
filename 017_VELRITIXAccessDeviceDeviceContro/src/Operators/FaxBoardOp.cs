using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Whether a fax board is installed: "Yes" when kmFaxDeviceExist of the fax device (instance
    /// 4, as the fax firmware operator reads it) says it exists, "No" otherwise. Read only.
    /// </summary>
    public class FaxBoardOp : OperatorImpl
    {
        private const string KEY = "kmFaxDeviceExist";
        private const int FAX_DEVICE_INDEX = 4;

        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = KEY;
            message.setType(AdaptorMessage.GET);
            message.addIndex(FAX_DEVICE_INDEX);
            message.setParameter((Hashtable)idparam);
            ContextData data = context.sendMessage(adaptor, target, message);
            ErrorObject eo = context.getError();
            if (eo.Error)
            {
                // A device without fax has no such object (no-such-name is reported as not supported).
                return eo.Code == Operator_Fields.OP_NOT_SUPPORTED ? new RequestResult("No") : new ErrorResult(eo);
            }
            if (data == null || data.Count == 0)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            return new RequestResult(data.getIntegerAt(0) == SNMP_FaxDeviceExist.EXIST ? "Yes" : "No");
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            return new ErrorResult(Operator_Fields.OP_READ_ONLY);
        }
    }
}
