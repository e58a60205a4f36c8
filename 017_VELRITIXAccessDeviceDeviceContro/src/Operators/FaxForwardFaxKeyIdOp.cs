/*
 * Reads and writes a coded key ID that is gated by a separate enable key, on which 3 means on and
 * 4 means off. GetProperty checks the enable key first and reads the ID through the base operator
 * only when it is on. SetProperty treats 0 as switching the setting off; any other value is
 * written first and then the enable key is set to on. EnumType and vh are instance state that
 * toRequestResult reads, so they are set just before that call and EnumType is cleared right
 * after.
 */
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
    public class FaxForwardFaxKeyIdOp : TemplateIntOp {
        private String enableKey = "kmFaxForwardCodedKeyIdEnable";
    
        public FaxForwardFaxKeyIdOp() : base(6191, "kmFaxForwardCodedKeyId", 4) {
        }
    
        public override RequestResult GetProperty(object idparam) {
            ContextData data = null;
            RequestResult rr = sendMessage(ref data, enableKey, null, (System.Collections.Hashtable) idparam, target, null);
        
            // A null result from sendMessage is treated as success, and only then is data read.
            if (rr == null) {
                if (data.getIntAt(0) == 3) {
                    rr = base.GetProperty(idparam);
                } else {
                    // When the setting is off, the enable flag itself is reported as the value
                    // instead of the ID.
                    EnumType = typeof(On3Off4Enum);
                    vh = data;
                    rr = toRequestResult(false);
                    EnumType = null;
                }
            }
        
            return rr;
        }
    
        private RequestResult setEnabled(object idparam, bool value) {
            object param = value ? 3 : 4;
            ContextData data = null;
            RequestResult rr = sendMessage(ref data, enableKey, null, (System.Collections.Hashtable) idparam, target, param);
        
            if (rr == null) {
                vh = data;
                EnumType = typeof(On3Off4Enum);
                rr = toRequestResult(true);
                EnumType = null;
            }
        
            return rr;
        }
    
        public override RequestResult SetProperty(object idparam, object value) {
            if ((value is int) && ((int) value == 0)) {
                return setEnabled(idparam, false);
            }
        
            RequestResult rr = base.SetProperty(idparam, value);
        
            // The enable key is written only after the ID is stored, and a failure there replaces
            // the otherwise successful result.
            if (!rr.isError()) {
                RequestResult newResult = setEnabled(idparam, true);
            
                if (newResult.isError()) {
                    rr = newResult;
                }
            }
        
            return rr;
        }
    }
}
