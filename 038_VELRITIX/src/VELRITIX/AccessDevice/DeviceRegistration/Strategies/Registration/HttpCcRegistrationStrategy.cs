/*
 * Supplies the form fields that HttpRegistrationStrategy posts for register and unregister,
 * pairing the /adv result and error page names with the shared fields from
 * FillRegistrationParameters.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Registration
{
    using VELRITIX.AccessDevice.DeviceRegistration.Models;
    using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;

    class HttpCcRegistrationStrategy : HttpRegistrationStrategy
    {
        public HttpCcRegistrationStrategy(RegistrationOptions options, RegistrationDevice device, bool ssl)
            : base(options, device, ssl)
        {
        }
        
        protected override Dictionary<string, string> BuildRegisterParameters()
        {
            // The page-name entries go in first and FillRegistrationParameters adds the rest; its
            // keys must not repeat these or Dictionary.Add throws.
            var parameters = BuildFileParameters();
            FillRegistrationParameters(parameters, Options);

            return parameters;
        }

        protected override Dictionary<string, string> BuildUnregisterParameters()
        {
            var parameters = BuildFileParameters();
            // Unregistering posts the same form with a blank server URL and access code and no
            // credentials, so arg01_Access becomes "1", while the proxy fields keep the configured
            // values.
            FillRegistrationParameters(parameters, new RegistrationOptions
            {
                AccessCode = string.Empty,
                Credentials = null,
                ServerUrl = string.Empty,
                Proxy = Options.Proxy
            });

            return parameters;
        }

        private Dictionary<string, string> BuildFileParameters()
        {
            return new Dictionary<string, string>
            {
                { "okhtmfile", "/adv/VELVIRELAdvApply.htm" },
                { "failhtmfil", "/adv/AdvError.htm" },
            };
        }
    }
}
