/*
 * Supplies the form fields that switch on remote maintenance, with the success and error result
 * pages under /adv; the base class picks the URL and posts them.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceRegistration.Models;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Maintenance
{
    internal class HttpCcMaintenanceStrategy : HttpMaintenanceStrategy
    {
        public HttpCcMaintenanceStrategy(RegistrationDevice device, bool ssl) : base(device, ssl) { }

        protected override Dictionary<string, string> BuildRequestParameters()
        {
            // A new dictionary is built on each call, so the caller owns it.
            return new Dictionary<string, string>()
            {
                {"okhtmfile", "/adv/AdvApply.htm"},
                {"failhtmfil", "/adv/AdvError.htm"},
                {"func", "setVELVIRELSetMode"},
                {"arg02", "1"},
                {"submit001", "Submit"},
            };
        }
    }
}
