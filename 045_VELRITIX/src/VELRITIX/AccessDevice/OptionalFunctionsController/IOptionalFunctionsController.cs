/*
 * Sets the contract for driving a device's optional functions: reading device status and checking
 * preconditions, listing supported and installed option kits, activating a kit with or without a
 * code, and restarting, resetting or querying the secure protocol. Most operations return a
 * ResultObject, while Login, Logout and CancelOperation return nothing.
 */
namespace VELRITIX.AccessDevice.OptionalFunctionsController
{
    using VELRITIX.AccessDevice.OptionalFunctionsController.Data;
    using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

    using System.Collections.Generic;

    public interface IOptionalFunctionsController
    {
        string GetDeviceStatus();

        ResultObject CheckPreconditions();

        IEnumerable<OptionalFunctionType> GetSupportedOptionKitTypes();

        IEnumerable<OptionalFunction> GetOptionKits();

        /// <summary>
        /// Looks up a single kit by its enum type, whereas GetOptionKits returns the whole set.
        /// </summary>
        OptionalFunction GetOptionKit(OptionalFunctionType type);

        ResultObject ActivateOptionKit(OptionalFunctionType type);

        /// <summary>
        /// Overload that adds a code string to the activation request for the given kit type.
        /// </summary>
        ResultObject ActivateOptionKit(OptionalFunctionType type, string code);

        ResultObject RestartDevice();

        ResultObject RestartNetwork();

        ResultObject ResetFactoryDefault();

        bool IsSecuredProtocolEnabled();

        void Login();

        void Logout();

        void CancelOperation();
    }
}
