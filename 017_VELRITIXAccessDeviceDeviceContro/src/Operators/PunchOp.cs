/*
 * Reads the punch status over SNMP and reduces the returned list of values to a single "Yes" or
 * "No". GetProperty sends one GET through the shared context into cxDataArray, then
 * toRequestResult reads that slot through the Punch property, so cxDataArray must be filled before
 * Punch is read.
 */
using System;
using System.Collections;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// 펀치 처리 결과 확인
	/// </summary>	
	public class PunchOp : OperatorImpl
	{
        #region 상수 정의
        private const String NO_PUNCH = "No";
        private const String YES_PUNCH = "Yes";

        private const int VALUE_OFF = 0x00;
        private const int VALUE_ON = 0x01;

        private const int INDEX_PUNCH = 0x00;

        /// <summary>
        /// Message keys, indexed in step with cxDataArray; INDEX_PUNCH selects the only entry.
        /// </summary>
        private String[] keyArray;
        private ContextData[] cxDataArray;
        #endregion

        public PunchOp()
            : base()
        {
            propID = 5008;
            keyArray = new String[] { "kcprtPunchStatus" };
        }

        public override String[] GetAdaptorType()
        {
            return new String[] { "Snmp" };
        }

        private String Punch{
		    get {
                int value_punch;
                String punch = null;

                // Any 1 wins at once; a 0 only sets No, and other values are skipped. Example: 0,
                // 2, 1 gives Yes; 2, 0 gives No; an empty list or one with neither 0 nor 1 gives
                // null.
                for (int i = 0, count = cxDataArray[INDEX_PUNCH].Count; i < count; i++ )
                {
                    value_punch = cxDataArray[INDEX_PUNCH].getIntegerAt(i);

                    if (VALUE_ON.Equals(value_punch))
                    {
                        return YES_PUNCH;
                    }
                    else if (VALUE_OFF.Equals(value_punch))
                    {
                        punch = NO_PUNCH;
                    }
                }

                return punch;
		    }
	    }

        public override RequestResult GetProperty(Object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            //펀치 처리 결과 확인
            cxDataArray = new ContextData[keyArray.Length];

            RequestResult result = null;
            // sendMessage returns null on success and an error result otherwise.
            result = sendMessage(INDEX_PUNCH, ((Hashtable)idparam), (Target)target);
            if (result != null)
            {
                return result;
            }

            //결과 리턴
            return toRequestResult();
        }

        private RequestResult toRequestResult()
        {
            RequestResult requestResult;

            ArrayList indexArray = cxDataArray[INDEX_PUNCH].SubList;
            String punch = Punch;

            if (punch != null)
            {
                requestResult = new RequestResult(punch);
                // The status carries the sub-index list from the same response.
                requestResult.Index = indexArray;
            }
            else
            {
                // Reached when no element is 0 or 1.
                requestResult = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return requestResult;
        }

        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            //어댑터 메세지 구성
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = keyArray[index];
            message.setType(AdaptorMessage.GET);
            message.setParameter(idparam);

            //어댑터 메세지 전송
            cxDataArray[index] = context.sendMessage(adaptor, dt, message);
            ErrorObject err = context.getError();
            if (err.Error)
            {
                return new ErrorResult(err);
            }

            return null;
        }
	}
}
