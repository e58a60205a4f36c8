/*
 * Exposes exclusive reception per fax port as one of four strings built from two per-port on/off
 * values. A read with fewer than two port values gives "DisabledOff". Otherwise it gives the first
 * port that is on, or "Off". A write reads the current state first, then sets port 1 and port 2 in
 * order through their SNMP indexes.
 */
using System.Collections;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxReceptionPortLimitationOp : TemplateOp
    {
        private const string ValDisOff = "DisabledOff";
        private const string ValOff = "Off";
        private const string ValPort1 = "Port 1";
        private const string ValPort2 = "Port 2";
        /// <summary>
        /// Device codes for a port being on (2) or off (1).
        /// </summary>
        private const int  portOn = 2;
        private const int  portOff = 1;
        private const string portNumMib = "kmFaxDevicePortNum";

        public FaxReceptionPortLimitationOp() : base(6175, "kmFaxPortIncomExclusiveMode", 4) { }

        protected override RequestResult toRequestResult(bool isSetOperation)
        {
            object ret = null;
            ArrayList port = vh.SubList;
            // Fewer than two port values means there is no second port to choose between.
            if (vh.Count < 2)
            {
                ret = ValDisOff;
            }
            else {
                int[] prts = new int[] { vh.getIntAt(0), vh.getIntAt(1) };
                // Port 1 is checked first, so if both ports report on, the result is "Port 1".
                if (prts[0] == portOn)
                {
                    ret = ValPort1;
                }
                else if (prts[1] == portOn)
                {
                    ret = ValPort2;
                }
                else
                {
                    ret = ValOff;
                }
            }
            return new RequestResult (ret);
        }

        public override RequestResult GetProperty(object idparam)
        {
            return base.GetProperty(idparam);
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            RequestResult rr = null;
            
            if (value != null)
            {
                string portNum = ValDisOff;
                // The current state decides what is allowed. If it cannot be read, it is taken as
                // "DisabledOff".
                RequestResult v = GetProperty(idparam);
                if (!v.isError())
                {
                    portNum = v.getValue().ToString();
                }
                if (value.Equals(ValDisOff) && portNum.Equals(ValDisOff))
                {
                    // Setting "DisabledOff" when already there succeeds without a write.
                    rr = new RequestResult();
                }
                else if (portNum.Equals(ValDisOff))
                {
                    // On a device in "DisabledOff", no other value can be set.
                    rr = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                }
                else
                {
                    string cmd = value.ToString();
                    setSnmpIndex(1);
                    // "Port 1" writes (2, 1) and "Port 2" writes (1, 2). Any other string, such as
                    // "Off", writes (1, 1).
                    object pOO = cmd == ValPort1 ? (object)portOn : (object)portOff;
                    rr = base.SetProperty(idparam, pOO);
                    if (rr.isError())
                    {
                        // If the port 1 write fails, port 2 is left untouched.
                        return rr;
                    }
                    setSnmpIndex(2);
                    object pOT = cmd == ValPort2 ? (object)portOn : (object)portOff;
                    rr = base.SetProperty(idparam, pOT);
                }
            }
            else
            {
                rr = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }
            return rr;
        }
    }
}
