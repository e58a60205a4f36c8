using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceRegistration.Models;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Maintenance
{
    /// <summary>
    /// Remote-maintenance form fields for devices whose settings pages sit under /mngset/velvirel.
    /// </summary>
    internal class HttpCcrxMaintenanceStrategy : HttpMaintenanceStrategy
    {
        public HttpCcrxMaintenanceStrategy(RegistrationDevice device, bool ssl) : base(device, ssl) { }

        protected override Dictionary<string, string> BuildRequestParameters()
        {
            // Same form as the CC variant, with only the result pages under /mngset/velvirel.
            return new Dictionary<string, string>()
            {
                {"okhtmfile", "/mngset/velvirel/MngSet_Rslt.htm"},
                {"failhtmfil", "/mngset/velvirel/MngSet_Err.htm"},
                {"func", "setVELVIRELSetMode"},
                {"arg02", "1"},
                {"submit001", "Submit"},
            };
        }
    }
}
