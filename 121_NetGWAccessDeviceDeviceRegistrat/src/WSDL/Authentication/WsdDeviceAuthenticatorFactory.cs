/*
 * Builds WSD device authenticators through the service provider, passing each the device id, the
 * adaptor parameters, one credential pair and a SOAP authentication service. The single-credential
 * overload returns one authenticator. The array overload builds one per credential, all sharing a
 * single service, and adds them to a composed authenticator in array order. Every public call
 * creates a fresh service with a timeout of 10000.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.Utility.DomainModel.Device;
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using NetGW.AccessDevice.DeviceRegistration.WSDL.Authentication.Models;

namespace NetGW.AccessDevice.DeviceRegistration.WSDL.Authentication
{
    internal class WsdDeviceAuthenticatorFactory
    {
        private readonly IServiceProvider serviceProvider;

        public WsdDeviceAuthenticatorFactory(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        public IWsdDeviceAuthenticator CreateAuthentificator(string deviceId, DeviceAdaptorParams deviceAdaptor, WsdCredentials wsdCredentials)
        {
            return this.CreateAuthentificator(deviceId, deviceAdaptor, wsdCredentials, this.GetAuthorizationService(deviceAdaptor));
        }

        private IWsdDeviceAuthenticator CreateAuthentificator(string deviceId, DeviceAdaptorParams deviceAdaptor, WsdCredentials wsdCredentials, IAuthenticationAuthorizationService auth)
        {
            // ActivatorUtilities matches the four given values to constructor parameters and
            // resolves any others from the provider.
            var wsdAuthenticator = ActivatorUtilities.CreateInstance<WsdDeviceAuthenticator>(this.serviceProvider,
                deviceId, deviceAdaptor, wsdCredentials, auth);

            return wsdAuthenticator;
        }

        public IWsdDeviceAuthenticator CreateAuthentificator(string deviceId, DeviceAdaptorParams deviceAdaptor, params WsdCredentials[] credentialsArray)
        {
            var auth = this.GetAuthorizationService(deviceAdaptor);

            // Select is lazy, so authenticators are built only as the loop enumerates them; an
            // empty array yields a composed authenticator with nothing added.
            var authenticators = credentialsArray.Select(credentials => this.CreateAuthentificator(deviceId, deviceAdaptor, credentials, auth));

            var composedWsdAuthenticator = ActivatorUtilities.CreateInstance<ComposedWsdAuthenticator>(this.serviceProvider);
            foreach (var wsdDeviceAuthenticator in authenticators)
            {
                composedWsdAuthenticator.AddAuthenticator(wsdDeviceAuthenticator);
            }

            return composedWsdAuthenticator;
        }

        private IAuthenticationAuthorizationService GetAuthorizationService(DeviceAdaptorParams deviceAdaptor)
        {
            // The service is created here rather than resolved from the provider, so only this
            // assignment sets its timeout.
            var auth = new AuthenticationAuthorizationService
            {
                Timeout = 10000
            };
            return auth;
        }
    }
}
