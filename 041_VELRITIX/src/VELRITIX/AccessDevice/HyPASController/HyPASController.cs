using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.AccessDevice.HyPASController.Types;
using System;
using System.Collections.Generic;

using EstalEState = VELRITIX.AccessDevice.HyPASController.Types.ApplicationValue.EState;

namespace VELRITIX.AccessDevice.HyPASController
{
    /// <summary>
    /// Interface of a Controller to manage HyPAS application on printer device.
    /// </summary>
    public interface IHyPASController
    {
        /// <summary>
        /// Event raised periodically when controller is polling for status of HyPAS application.
        /// Event message argument is percentage of operation is being processed.
        /// </summary>
        event Action<uint> ProgressChanged;

        /// <summary>
        /// Gets or sets the value indicates how long to wait between status check actions of operation.
        /// </summary>
        int PollingInterval { get; set; }

        /// <summary>
        /// Gets or sets the maximum time to wait for the operation returning the status check result.
        /// </summary>
        int PollingTimeout { get; set; }

        /// <summary>
        /// Gets or sets the maximum time to wait for states of HyPAS to be installed, activated or deactivated before return result.
        /// </summary>
        int StatusCheckTimeout { get; set; }

        /// <summary>
        /// Installs HyPAS application information.
        /// </summary>
        /// <param name="package" type="byte[]">HyPAS package.</param>
        /// <param name="ippPath" type="string">Path of service relative to the address.</param>
        /// <returns><see cref="HyPasResult"/> The result of installation action of HyPAS application</returns>
        /// <remarks>This function will block the thread until finish or exception occur.</remarks>
        HyPasResult Install(byte[] package, string ippPath);

        /// <summary>
        /// Upgrades information of a HyPAS application.
        /// </summary>
        /// <param name="package" type="byte[]">HyPAS package.</param>
        /// <param name="ippPath" type="string">Path of service relative to the address.</param>
        /// <returns><see cref="HyPasResult"/> The result of upgrade action of HyPAS application</returns>
        /// <remarks>This function will block the thread until finish or exception occur.</remarks>
        HyPasResult Upgrade(byte[] package, string ippPath);

        /// <summary>
        /// Activates a HyPAS application by application ID and activation code.
        /// </summary>
        /// <param name="serialNumber" type="string">Serial number of device.</param>
        /// <param name="applicationId" type="string">Application ID.</param>
        /// <param name="activationCode" type="string">Activation code.</param>
        /// <param name="activationType" type="ActivationType">Activation type.</param>
        /// <param name="ippPath" type="string">Path of service relative to the address.</param>
        /// <param name="isAfterInstall" value="true">Indicate the action is executed just after installation on again.</param>
        /// <returns><see cref="HyPasResult"/> The result of activation action of HyPAS application</returns>
        /// <remarks>This function will block the thread until finish or exception occur.</remarks>
        HyPasResult Activate(string serialNumber, string applicationId,
                                string activationCode, EstalEState activationType,
                                string ippPath, bool isAfterInstall);

        /// <summary>
        /// Deactivates a HyPAS application by application ID.
        /// </summary>
        /// <param name="serialNumber" type="string">Serial number of device.</param>
        /// <param name="applicationId" type="string">Application ID.</param>
        /// <param name="ippPath" type="string">Path of service relative to the address.</param>
        /// <returns><see cref="HyPasResult"/> The result of deactivation action of HyPAS application</returns>
        /// <remarks>This function will block the thread until finish or exception occur.</remarks>
        HyPasResult Deactivate(string serialNumber, string applicationId, string ippPath);
        
        /// <summary>
        /// Removes a HyPAS application by ID on user interface.
        /// </summary>
        /// <param name="serialNumber" type="string">Serial number of device.</param>
        /// <param name="applicationIds" type="IEnumerable(string)">List of application ID.</param>
        /// <param name="ippPath" type="string">Path of service relative to the address.</param>
        /// <param name="deactivate" value="true">Execute deactivation or not on uninstalled application.</param>
        /// <param name="uninstall" value="true">Execute uninstallation.</param>
        /// <returns><see cref="Dictionary"/> List of uninstallation action result (<see cref="HyPasResult"/>) of <c>applicationIds</c></returns>
        /// <remarks>This function will block the thread until finish or exception occur.</remarks>
        Dictionary<string, HyPasResult> Uninstall(string serialNumber,
                                                    IEnumerable<string> applicationIds,
                                                    string ippPath, bool deactivate, bool uninstall = true);

        /// <summary>
        /// Uninstall a HyPAS application by application ID.
        /// It is different with method <c>HyPASController.Uninstall(serialNumber, applicationIds, ippPath, deactivate, uninstall)</c>
        /// by it only use ipp socket to uninstall.
        /// </summary>
        HyPasResult Uninstall(string applicationId, string ippPath);

        /// <summary>
        /// Returns user's applications list managed by <c>IHyPASController</c>.
        /// </summary>
        List<ApplicationValue> GetApplications();

        /// <summary>
        /// Returns user's applications list managed by <c>IHyPASController</c>.
        /// </summary>
        /// <param name="userToken" type="USERTOKEN_ENTRY">Authenticated user token.</param>
        List<ApplicationValue> GetApplications(USERTOKEN_ENTRY userToken);

        /// <summary>
        /// Cleans up all resources.
        /// This method should be performed after finished action on device with <c>IHyPASController</c>.
        /// </summary>
        void CleanUp();
    }
}

namespace Common
{
    /// <summary>
    /// Factory that hands out SOAP service clients for one device endpoint. Each call takes the
    /// device address and port separately, so one factory can serve several devices in turn.
    /// </summary>
    internal interface IServiceFactory
    {
        /// <summary>
        /// Returns the client used for HyPAS application management calls on the device at the
        /// given address and port. The port is passed as given, so the caller must supply the one
        /// the device serves this service on.
        /// </summary>
        IHypasApplicationManagementService GetHypasApplicationManagementService(string address, int port);

        /// <summary>
        /// Returns the client used for authentication and authorization calls, such as obtaining a
        /// user token, on the device at the given address and port.
        /// </summary>
        IAuthenticationAuthorizationService GetAuthenticationAuthorizationService(string address, int port);
    }
}
