using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using System.Collections;
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Properties;

namespace VELRITIX.AccessDevice.DeviceController.Operators.Resources
{
    class EraseCFDiskOp : OperatorImpl
    {
        /// <summary>
        /// Gets a list of communication adaptors supported by the operator.
        /// </summary>
        /// <returns>A list of one or more communications adaptors.</returns>
        public override String[] GetAdaptorType()
        {
            return new String[]{
            "Tcp"
                      };
        }

        /// <summary>
        /// Initialize the operator with provided model name.
        /// </summary>
        /// <param name="modelName">Model Name of the device</param>
        /// <param name="propID">Property ID</param>
        /// <returns>Zero on success, otherwise -1.</returns>
        public override int init(String modelName, int propID)
        {
            this.modelName = modelName;

            return 0;
        }

        /// <summary>
        /// Sets value on device. 
        /// </summary>
        /// <param name="value">Value to be set.</param>
        /// <returns>A RequestResult object only.</returns>
        public override RequestResult SetProperty(Object idparam, Object value)
        {
            // Unsupported models are refused before any connection is opened.
            if (!this.IsValid())
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);

            ITcpAdaptor tcpAdaptor = AdaptorFactory.Instance.GetTcpAdaptor();

            // idparam must be a Hashtable of TCP parameters, or the cast throws. The value
            // argument is ignored.
            TcpParams prm = new TcpParams((Hashtable)idparam);

            // Connect returns 0 on success. The command is written once and the link is closed
            // without reading a reply, so success only means the command was sent.
            if (tcpAdaptor.Connect(prm) == 0)
            {
                tcpAdaptor.Write("!R! RWER F,A;EXIT;");
                tcpAdaptor.Disconnect();
            }
            else
            {
                // If connection fail, should return ErrorResult with unexpected response
                return (new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE));
            }
            
            return new RequestResult();
        }
    }
}
