/*
 * Supplies the register and unregister form fields that HttpRegistrationStrategy posts, combining
 * the page-name pair from BuildFileParameters with the shared fields from
 * FillRegistrationParameters.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Registration
{
    using VELRITIX.AccessDevice.DeviceRegistration.Models;
    using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;

    /// <summary>
    /// Form-post registration for devices whose pages live under /mngset/velvirel; it differs from the
    /// Cc variant only in the result and error page paths.
    /// </summary>
    class HttpCcrxRegistrationStrategy : HttpRegistrationStrategy
    {
        public HttpCcrxRegistrationStrategy(RegistrationOptions options, RegistrationDevice device, bool ssl)
            : base(options, device, ssl)
        {
        }
        
        protected override Dictionary<string, string> BuildRegisterParameters()
        {
            var parameters = BuildFileParameters();
            // Fills after the page names; the shared keys must differ from these or Dictionary.Add
            // throws ArgumentException.
            FillRegistrationParameters(parameters, Options);

            return parameters;
        }

        protected override Dictionary<string, string> BuildUnregisterParameters()
        {
            var parameters = BuildFileParameters();
            // Unregistering sends a blank server URL and access code and no credentials, which
            // sets arg01_Access to "1", while the configured proxy user name and password are
            // still sent.
            FillRegistrationParameters(parameters, new RegistrationOptions
            {
                AccessCode = string.Empty,
                Credentials = null,
                ServerUrl = string.Empty,
                Proxy = Options.Proxy
            });

            return parameters;
        }

        /// <summary>
        /// Returns a new dictionary on each call so the register and unregister forms never share
        /// entries.
        /// </summary>
        private Dictionary<string, string> BuildFileParameters()
        {
            return new Dictionary<string, string>
            {
                { "okhtmfile", "/mngset/velvirel/MngSet_Rslt.htm" },
                { "failhtmfil", "/mngset/velvirel/MngSet_Err.htm" },
            };
        }
    }
}
