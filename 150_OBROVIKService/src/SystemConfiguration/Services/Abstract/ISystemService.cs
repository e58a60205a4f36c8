using OBROVIK.Service.SystemConfiguration.Models;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Service.SystemConfiguration.Services.Abstract
{
    /// <summary>
    /// Settings of the program as a whole.
    /// </summary>
    public interface ISystemService
    {
        FunctionSettings GetFunctionSettings();

        void SetFunctionSettings(FunctionSettings functionSettings);

        /// <summary>
        /// Whether the end user licence agreement has been accepted.
        /// </summary>
        bool IsEulaAccepted();

        /// <summary>
        /// Stores whether the user (a caller on this machine or not) accepted the end user licence
        /// agreement; returns whether it was stored.
        /// </summary>
        bool SetEula(bool accepted, string userLogin, bool isLocalCaller);

        /// <summary>
        /// The version of the program.
        /// </summary>
        string GetSystemVersion();

        /// <summary>
        /// The proxy for connections outside the network, as stored.
        /// </summary>
        ExternalProxySettings GetExternalProxySettings();

        /// <summary>
        /// Stores the proxy for connections outside the network; returns whether it was stored.
        /// </summary>
        bool SetExternalProxySettings(ExternalProxySettings settings);
    }
}
