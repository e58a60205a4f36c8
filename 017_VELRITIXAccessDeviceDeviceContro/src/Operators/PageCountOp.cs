/*
 * Reads the device page counter and picks its source by logic type. Under SNMP, it reads the
 * counter unit and then the life count, and accepts the count only when the unit is impressions or
 * sheets. Under PJL, it reads the service count alone. GetProperty fills cxDataArray with these
 * reads and then returns PageCount, which interprets the filled slots. Any other logic type
 * returns an unexpected-response error before anything is sent.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class PageCountOp : OperatorImpl
    {
        /// <summary>
        /// These are the only unit codes accepted. Any other unit value turns the result into an
        /// error.
        /// </summary>
        const int UNIT_IMPRESSIONS = 7;
        const int UNIT_SHEETS = 8;
        /// <summary>
        /// These indices serve both keyArray and cxDataArray, so they must follow the key order in
        /// the constructor.
        /// </summary>
        const int INDEX_COUNTER_UNIT = 0;
        const int INDEX_LIFE_COUNT = 1;
        const int INDEX_SERVICE_COUNT = 2;

        private string[] keyArray;
        private ContextData[] cxDataArray;

        //constructor
        public PageCountOp()
        {
            this.propID = FeatureID.PAGE_COUNT;
            this.keyArray = new string[3]{"prtMarkerCounterUnit",
                "prtMarkerLifeCount","kcprtMarkerServiceCount"};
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
        private RequestResult PageCount
        {
            get
            {
                int counter = 0; // page counter
                int unit = 0; // counter unit
                RequestResult result;
                int error = 0;
                if (logicType == OperatorConstant.SNMP)
                {
                    //Get unit counter (tells whether prtMarkerLifeCount (idx.1) is counted by sheet or page)
                    unit = this.cxDataArray[INDEX_COUNTER_UNIT].getIntegerAt(0);
                    //Get prtMarkerLifeCount
                    counter = this.cxDataArray[INDEX_LIFE_COUNT].getIntegerAt(0);
                    // Example: unit 7 with a life count of 12345 returns 12345. Unit 3 returns
                    // OP_UNEXPECTED_RESPONSE even though the count was read.
                    if (unit.Equals(UNIT_IMPRESSIONS) || unit.Equals(UNIT_SHEETS))
                    {
                        //Get page counter
                        counter = this.cxDataArray[INDEX_LIFE_COUNT].getIntegerAt(0);
                    }
                    else
                    {
                        error = (Operator_Fields.OP_UNEXPECTED_RESPONSE);
                    }
                }
                else if (logicType == OperatorConstant.PJL)
                {
                    //Get Service Count
                    counter = this.cxDataArray[INDEX_SERVICE_COUNT].getIntegerAt(0);
                }
                else
                {
                    // GetProperty's default case returns before PageCount is read, so this branch
                    // is not reached from there.
                    error = (Operator_Fields.OP_INVALID_PARAMETER);
                }

                // Zero means no error, so a genuine counter of 0 still gives a normal result.
                if (error != 0)
                {
                    result = new ErrorResult(error);
                }
                else
                {
                    result = new RequestResult(counter);
                }

                return result;
            }
        }
        //------------------------------------------------------
        // Public Methods
        //------------------------------------------------------
        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            // A fresh array is allocated per call. Under SNMP the service-count slot stays null,
            // and under PJL the unit and life slots stay null; PageCount reads none of these in
            // the matching branch.
            this.cxDataArray = new ContextData[this.keyArray.Length];
            RequestResult err;
            switch (logicType)
            {
                case OperatorConstant.SNMP:
                    // The unit is read before the life count. The first failing read's error is
                    // returned and later reads are skipped.
                    err = this.sendMessage(INDEX_COUNTER_UNIT, (Hashtable)idparam, this.target);
                    if (err != null)
                    {
                        return err;
                    }
                    err = this.sendMessage(INDEX_LIFE_COUNT, (Hashtable)idparam, this.target);
                    if (err != null)
                    {
                        return err;
                    }
                    break;

                case OperatorConstant.PJL:
                    err = this.sendMessage(INDEX_SERVICE_COUNT, (Hashtable)idparam, this.target);
                    if (err != null)
                    {
                        return err;
                    }
                    break;

                default:
                    err = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                    return err;
            }
            return PageCount;
        }

        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            AdaptorMessage requestMessage = AdaptorMessage.create(this.adaptor);
            requestMessage.Key = this.keyArray[index];
            requestMessage.setType(AdaptorMessage.READ);
            // Unlike the other operators' reads, no device index is added, so the key goes out
            // with only the caller's parameters.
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
