/*
 * Two integer operators share kcprtInputGroupMode under properties 5409 and 5410, and both use
 * SNMP index 1; they differ only in how they set the value.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Persistence;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class TrayGroupModeOp : TemplateIntOp			//kcprtInputGroupMode
    {

        public TrayGroupModeOp()
            : base(5409, "kcprtInputGroupMode", 1)
        {
            setSnmpIndex(1);
        }

		
        public override RequestResult SetProperty(object idparam, object value)
        {
             
            return base.SetProperty(idparam, value);
        }

    }

    public class PaperSizeGroupModeOp : TemplateIntOp		//kcprtInputGroupMode
    {

        public PaperSizeGroupModeOp()
            : base(5410, "kcprtInputGroupMode", 1)
        {
            setSnmpIndex(1);
        }
        public override RequestResult SetProperty(object idparam, object value)
        {
            // A null idparam is replaced with a new Hashtable, and "snmp-reset" is forced to false
            // before the base set, which also changes the caller's table when one is passed.
            if (idparam == null)
            {
                idparam = new Hashtable();
            }
            ((Hashtable)idparam)["snmp-reset"] = false;
              return base.SetProperty(idparam, value);
        }
    }
}
