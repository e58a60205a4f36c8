/*
 * Chains WSD authenticators: Authenticate calls each one in insertion order and stops at the first
 * non-null token, so a later one runs only when every earlier one returned null.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace NetGW.AccessDevice.DeviceRegistration.WSDL.Authentication
{
    /// <summary>
    /// Tries its authenticators in the order they were added; the first token wins.
    /// </summary>
    internal class ComposedWsdAuthenticator : IWsdDeviceAuthenticator
    {
        /// <summary>
        /// Starts empty. With no authenticators added, Authenticate returns null.
        /// </summary>
        private readonly List<IWsdDeviceAuthenticator> authenticators = new List<IWsdDeviceAuthenticator>();

        public void AddAuthenticator(IWsdDeviceAuthenticator authenticator)
        {
            this.authenticators.Add(authenticator);
        }

        public USERTOKEN_ENTRY Authenticate()
        {
            foreach (var authenticator in this.authenticators)
            {
                // Only a null result moves on to the next authenticator. An exception from one
                // stops the loop and reaches the caller.
                var token = authenticator.Authenticate();
                if (token != null)
                {
                    return token;
                }
            }

            return null;
        }
    }
}
