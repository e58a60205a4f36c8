/*
 * Prints a test chart by opening a TCP connection built from the caller's parameter table and
 * writing the command text produced by a TestChartValue.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using VELRITIX.AccessDevice.DeviceController.DomainModel;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class PrintTestChartOp : OperatorImpl
    {
        public override String[] GetAdaptorType()
        {
            return new String[] { "Tcp" };
        }

        /// <summary>
        /// The property ID argument is ignored; only the model name is kept, and 0 is returned.
        /// </summary>
        public override int init(String modelName, int propID)
        {
            this.modelName = modelName;
            return 0;
        }

        public override RequestResult SetProperty(Object idparam, Object value)
        {
            if (!IsValid()) { return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED); };

            if (value as TestChartValue == null) { return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER); }

            ITcpAdaptor adaptor = AdaptorFactory.Instance.GetTcpAdaptor();
            // A Connect result of 0 counts as success; any other result returns
            // OP_UNEXPECTED_RESPONSE without writing. The Write result is not checked, so success
            // means only that the text was handed to the adaptor.
            if (adaptor.Connect(new TcpParams((System.Collections.Hashtable)idparam)) == 0)
            {
                string request = (value as TestChartValue).ToString();
                adaptor.Write(request);
                adaptor.Disconnect();
            }
            else
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return new RequestResult();
        }
    }
}
