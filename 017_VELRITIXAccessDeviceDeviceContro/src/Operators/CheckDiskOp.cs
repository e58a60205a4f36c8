/*
 * Sends a single disk check command to the device over a fresh TCP connection and reports only
 * whether the connection succeeded.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// HDD 거동상태 확인 및 불량 Sector 복구
	/// </summary>
	public class CheckDiskOp : OperatorImpl
	{
        public override String[] GetAdaptorType()
        {
            return new String[] { "Tcp" };
        }

		/// <summary>
		/// Only stores the model name; propID is ignored and 0 is always returned.
		/// </summary>
		public override int init(String modelName, int propID)
		{
            this.modelName = modelName;

			return 0;
		}

        /// <summary>
        /// The value argument is unused, and idparam must be a Hashtable of connection parameters
        /// or the cast throws.
        /// </summary>
        public override RequestResult SetProperty(Object idparam, Object value)
        {
            if (!IsValid())
            {
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            }
            //HDD 거동상태 확인 및 불량 Sector 복구

            Core.Adaptors.Interfaces.ITcpAdaptor tcpAdaptor = AdaptorFactory.Instance.GetTcpAdaptor();

            //접속
            int result = tcpAdaptor.Connect(new Core.Adaptors.Tcp.TcpParams((Hashtable)idparam));

            // Zero from Connect means connected; the command is then written and the link closed
            // before an empty success result is returned.
            if (result == 0)
            {
                //메시지 구성
                String buf = "!R! CDSK;EXIT;";

                //디스크 체크
                tcpAdaptor.Write(buf);

                tcpAdaptor.Disconnect();
            }
            else
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return new RequestResult();
        }
	}
}
