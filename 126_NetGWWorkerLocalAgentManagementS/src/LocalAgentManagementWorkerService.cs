/*
 * Registers hosts for the local agent and installs, upgrades or uninstalls that agent on them over
 * WMI, reporting an OperationStatusInfo for each outcome. ProcessAddressAsync turns an address
 * into an IPv4 address and hostname, checks that it answers a ping, reads the agent version over
 * WMI and stores the host. InstallOrUpgrade and Uninstall load a stored host through
 * InitConnectionById, which builds a local or a credentialed remote WmiConnection. Both write the
 * detected agent version back in a finally block. Remote installs first copy the MSI package
 * through a mapped network drive in CopyMsiToHost. Dependencies come lazily from the IoC
 * container, and progress is reported in small integer steps through a caller-supplied callback.
 */
using Microsoft.Extensions.Logging;
using NetGW.Utility.DomainModel.LocalAgentManagement.Authentication;
using NetGW.Worker.LocalAgentManagement.Service.WmiInteraction;
using OBROVIK.Utility.Common.Security.Logger;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using NetGW.DataAccess.Data.Abstract;
using NetGW.Utility.DomainModel.LocalAgentManagement.GetHostList;
using NetGW.Worker.LocalAgentManagement.Service.Abstract;
using NetGW.Worker.LocalAgentManagement.Service.NetworkDriveMapping;
using NetGW.Worker.LocalAgentManagement.Service.NetworkDriveMapping.Abstract;
using OBROVIK.Utility.Ioc;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace NetGW.Worker.LocalAgentManagement.Service
{
    /// <summary>
    /// Local agent management service implementation
    /// </summary>
    public class LocalAgentManagementWorkerService : ILocalAgentManagementWorkerService
    {
        #region Deps

        /// <summary>
        /// Resolved from the IoC container on first access rather than at construction, so creating
        /// the service does not require the data access registration to be ready yet.
        /// </summary>
        private readonly Lazy<ILocalAgentManagementDataAccess> lazyHostsDataAccess = IoC.Instance().GetLazy<ILocalAgentManagementDataAccess>();
        private ILocalAgentManagementDataAccess hostsDataAccess
        {
            get { return lazyHostsDataAccess.Value; }
        }

        private readonly Lazy<INetworkDriveProvider> lazyNetworkDriveProvider = IoC.Instance().GetLazy<INetworkDriveProvider>();
        private INetworkDriveProvider networkDriveProvider
        {
            get { return lazyNetworkDriveProvider.Value; }
        }

        private readonly Lazy<ILogger<LocalAgentManagementWorkerService>> lazyLog = IoC.Instance().GetLazy<ILogger<LocalAgentManagementWorkerService>>();
        private ILogger<LocalAgentManagementWorkerService> logger
        {
            get { return lazyLog.Value; }
        }

        #endregion

        /// <summary>
        /// Dns address resolution and wmi connection test
        /// </summary>
        /// <param name="address">ip or hostname</param>
        /// <param name="intermediateProgressReport">Notifies progress for one normal operation</param>
        /// <returns>operation status, resolved ip, resolved hostname</returns>
        public async Task<(OperationStatusInfo status, IPAddress ip, string hostname)> ProcessAddressAsync(string address, Func<int, Task> intermediateProgressReport)
        {
            // Stays null when the address is an IP literal; it is filled later from DNS or,
            // failing that, from WMI.
            string hostname = null;

            #region Resolve Dns

            // An IPv6 literal is dropped here, so ip is null and the DNS step below must supply an
            // IPv4 address. An IPv4 literal is kept as is.
            if (IPAddress.TryParse(address, out IPAddress ip))
            {
                hostname = null;
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    ip = null;
            }
            else
            {
                hostname = address;
            }

            // The ping uses the raw input, so hostnames and both IP families are tested before any
            // DNS work; a failed or throwing ping returns early with whatever ip was parsed.
            if (!IsAccessible(address, 4000))
            {
                return (OperationStatusInfo.Worker_LocalAgentUtility_Message_AddressIsNotAccessible, ip, hostname);
            }

            try
            {
                var hostEntry = Dns.GetHostEntry(address);
                hostname = hostEntry.HostName;
                // Keeps a parsed IPv4 literal and replaces a null ip with the first IPv4 address
                // from the lookup.
                if (ip?.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
                    ip = hostEntry.AddressList.First(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
            }
            catch
            {
                if (ip == null)
                {
                    return (OperationStatusInfo.Worker_LocalAgentUtility_Message_DNSError, ip, hostname);
                }
            }

            #endregion

            // First of the progress steps; a full successful run reports 1 here, 1 after
            // connecting and 1 before storing, three in total.
            await intermediateProgressReport(1);
            WmiConnection connection;
            // A host whose IPv4 address belongs to an active local interface gets the local WMI
            // connection without credentials; every other host needs stored credentials.
            if (IsLocalInterface(ip))
            {
                connection = new WmiConnection();
            }
            else
            {
                HostCredentials credentials = hostsDataAccess.GetCredentials();
                if (credentials == null)
                {
                    return (OperationStatusInfo.Worker_LocalAgentUtility_Message_NoCredentialsPresent, ip, hostname);
                }
                string username = credentials.DomainName == null ? credentials.Username : credentials.DomainName + "\\" + credentials.Username;
                connection = new WmiConnection(address, username, credentials.Password);
            }

            logger.SecureLogDebug($"ProcessAddress(): WmiConnection has been initialized for: {address:secure}");
            try
            {
                string agentVersion = null;
                try
                {
                    connection.Connect();
                    // Reported only after Connect succeeds; the UnauthorizedAccessException
                    // handler below reports its own step instead.
                    await intermediateProgressReport(1);

                    agentVersion = connection.GetAgentVersion();

                    logger.LogDebug("ProcessAddress(): agentVersion returned via WmiConnection is " + agentVersion);
                    // The WMI computer name is only a fallback for when DNS left hostname null,
                    // for example an IPv4 literal whose lookup failed.
                    if (hostname == null)
                    {
                        hostname = connection.GetComputerName();
                        logger.SecureLogDebug($"ProcessAddress(): hostname returned via WmiConnection is {hostname:secure}");
                    }
                }
                catch (COMException ex) when (ex.HResult == unchecked((int)0x800706BA))
                {
                    logger.LogError("ProcessAddress(): cannot establish WMI connection");
                    return (OperationStatusInfo.Worker_LocalAgentUtility_Message_ConnectionError, ip, hostname);
                }
                catch (UnauthorizedAccessException)
                {
                    logger.LogError("ProcessAddress(): wrong credentials or user does not have permissions to use WMI");
                    await intermediateProgressReport(1);
                }
                catch (Exception ex)
                {
                    logger.SecureLogError(ex, $"ProcessAddress(): Unable to get agent version");
                    return (OperationStatusInfo.Worker_LocalAgentUtility_Message_WmiError, ip, hostname);
                }

                await intermediateProgressReport(1);

                // The data access reports through duplicateHost whether the host was already
                // present; both results count as processed, but they map to different statuses.
                hostsDataAccess.InsertOrUpdateHost(hostname, ip, agentVersion, out bool duplicateHost);

                if (duplicateHost)
                    return (OperationStatusInfo.Worker_AddressProcess_Message_HostAlreadyStored, ip, hostname);

                return (OperationStatusInfo.Success, ip, hostname);
            }
            catch (Exception ex)
            {
                logger.SecureLogError(ex, $"ProcessAddress(): Exception occured");
                return (OperationStatusInfo.Worker_LocalAgentUtility_Message_UnknownError, ip, hostname);
            }
        }

        /// <summary>
        /// Only IPv4 unicast addresses on interfaces that are up are compared, so an IPv6 address
        /// never counts as local.
        /// </summary>
        private bool IsLocalInterface(IPAddress ip) =>
            NetworkInterface.GetAllNetworkInterfaces()
            .Where(network => network.OperationalStatus == OperationalStatus.Up)
            .SelectMany(network => network.GetIPProperties().UnicastAddresses)
            .Where(ipData => ipData.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
            .Select(ipData => ipData.Address)
            .Contains(ip);

        /// <summary>
        /// Any exception from Ping, such as an unresolvable name, is reported as not accessible
        /// instead of propagating; timeout is in milliseconds.
        /// </summary>
        private bool IsAccessible(string address, int timeout = 4000)
        {
            try
            {
                using (Ping pingSender = new Ping())
                {
                    return pingSender.Send(address, timeout).Status == IPStatus.Success;
                }
            }
            catch
            {
                return false;
            }
        }

        private const string msiPackageFileName = "JalrovikAgent.msi";
        /// <summary>
        /// Computed once when the type is first used, from the process's current directory at that
        /// moment.
        /// </summary>
        private static readonly string packagePath = Path.Combine(Directory.GetCurrentDirectory(), "localagent", msiPackageFileName);

        public OperationStatusInfo InstallOrUpgrade(int id, Action<int> intermediateProgressReport, out IPAddress ip, out string hostname)
        {
            // On failure connection is null and operationStatusInfo holds the reason; host is
            // non-null whenever the stored host was loaded and its address parsed.
            WmiConnection connection = InitConnectionById(
                id,
                out OperationStatusInfo? operationStatusInfo,
                out HostViewModel host,
                out bool isLocal,
                out HostCredentials credentials);

            // Cannot throw for a non-null host, because InitConnectionById already parsed the same
            // IpAddress and returns a null host if that fails.
            ip = host == null ? null : IPAddress.Parse(host.IpAddress);
            hostname = host?.HostName;

            // The package check runs before the connection status check, so a missing package is
            // reported even when credentials are also missing.
            if (!File.Exists(packagePath))
            {
                logger.LogError("InstallOrUpgrade(): Unable to find agent package at " + packagePath);
                return OperationStatusInfo.Worker_LocalAgentUtility_Message_LocalAgentPackageIsMissing;
            }

            if (operationStatusInfo != null)
                return (OperationStatusInfo)operationStatusInfo;

            // Together with newAgentVersion this drives the finally block: whenever the flag is
            // set, the stored version is overwritten on every exit path, including early returns
            // and exceptions.
            bool updateAgentVersion = false;
            string newAgentVersion = null;
            try
            {
                connection.Connect();

                newAgentVersion = connection.GetAgentVersion();

                intermediateProgressReport(1);

                // Flags a write-back whenever the version found on the host differs from the
                // stored one, so even the up-to-date return below records the real installed
                // version.
                updateAgentVersion = host.AgentVersion != newAgentVersion;
                // Compares the installed version against the package version kept in the database.
                // For example, installed "2.1.0" against stored "2.0.5" is up to date; a null
                // installed version always proceeds to install.
                if (IsUpToDate(newAgentVersion, out string storedVersion))
                    return OperationStatusInfo.Worker_LocalAgentUtility_Message_LocalAgentIsUpToDate;

                // An existing older agent is removed first; the out parameter replaces
                // newAgentVersion with the value the uninstall reports.
                if (newAgentVersion != null)
                {
                    var uninstallResult = connection.UninstallLocalAgent(out newAgentVersion);
                    switch (uninstallResult)
                    {
                        // A result of 0 clears the version at once, and the flag makes the finally
                        // block write newAgentVersion afterwards.
                        case 0:
                            hostsDataAccess.SetAgentVersion(id.ToString(), null);
                            updateAgentVersion = true;
                            break;
                        case 1601:
                            logger.LogError("InstallOrUpgrade(): user does not have permissions to uninstall local agent");
                            return OperationStatusInfo.Worker_LocalAgentUtility_Message_UninstallPermissionDenied;
                        default:
                            logger.LogError($"InstallOrUpgrade(): uninstallation failed with status code {uninstallResult}");
                            return OperationStatusInfo.Worker_LocalAgentUtility_Message_UninstallError;
                    }
                }

                intermediateProgressReport(1);

                String path;

                if (isLocal)
                {
                    // A local install runs from a temp copy of the package, and falls back to the
                    // original package path if the copy fails.
                    path = Path.Combine(Path.GetTempPath(), msiPackageFileName);
                    try
                    {
                        File.Copy(packagePath, path, true);
                    }
                    catch
                    {
                        path = packagePath;
                    }
                }
                else
                {
                    // The installer path is built from the remote host's Windows directory,
                    // because the ADMIN$ share used for copying maps to that directory, so
                    // \\ip\ADMIN$\Temp and this path name the same folder.
                    path = Path.Combine(connection.GetWindowsDirPath(), "Temp", msiPackageFileName);

                    // A non-null result is a failure status from the copy and ends the install
                    // before the installer runs.
                    var copyResult = CopyMsiToHost($@"\\{ip}\ADMIN$\Temp", credentials);
                    if (copyResult != null)
                        return (OperationStatusInfo)copyResult;
                }

                intermediateProgressReport(1);

                var result = connection.InstallForAllUsers(path);

                switch (result)
                {
                    // After a successful install the host is recorded as running the package
                    // version read by IsUpToDate.
                    case 0:
                        newAgentVersion = storedVersion;
                        updateAgentVersion = true;
                        return OperationStatusInfo.Success;
                    case 2:
                        logger.LogError("InstallOrUpgrade(): remote copy of MSI package is not found in " + path);
                        return OperationStatusInfo.Worker_LocalAgentUtility_Message_ErrorCopyingMSI;
                    case 1601:
                        logger.LogError("InstallOrUpgrade(): user does not have permissions to install local agent");
                        return OperationStatusInfo.Worker_LocalAgentUtility_Message_InstallPermissionDenied;
                    default:
                        logger.LogError($"InstallOrUpgrade(): installation failed with status code {result}");
                        return OperationStatusInfo.Worker_LocalAgentUtility_Message_InstallError;
                }
            }
            catch (COMException ex) when (ex.HResult == unchecked((int)0x800706BA))
            {
                logger.LogError("InstallOrUpgrade(): cannot establish WMI connection");
                return OperationStatusInfo.Worker_LocalAgentUtility_Message_ConnectionError;
            }
            catch (UnauthorizedAccessException)
            {
                logger.LogError("InstallOrUpgrade(): wrong credentials or user does not have permissions to use WMI");
                return OperationStatusInfo.Worker_LocalAgentUtility_Message_WmiAccessDenied;
            }
            catch (Exception ex)
            {
                logger.SecureLogError(ex, $"InstallOrUpgrade(): Unable to install agent at host");
                return OperationStatusInfo.Worker_LocalAgentUtility_Message_WmiError;
            }
            finally
            {
                // Runs after any return value is chosen, so a failing SetAgentVersion here would
                // throw out of the method instead of returning a status.
                if (updateAgentVersion)
                {
                    hostsDataAccess.SetAgentVersion(id.ToString(), newAgentVersion);
                }
            }
        }

        public OperationStatusInfo Uninstall(int id, Action<int> intermediateProgressReport, out IPAddress ip, out string hostname)
        {
            WmiConnection connection = InitConnectionById(
                id,
                out OperationStatusInfo? operationStatusInfo,
                out HostViewModel host,
                out bool isLocal,
                out HostCredentials credentials);

            // Same reasoning as in InstallOrUpgrade: a non-null host always has a parseable
            // IpAddress.
            ip = host == null ? null : IPAddress.Parse(host.IpAddress);
            hostname = host?.HostName;

            if (operationStatusInfo != null)
                return (OperationStatusInfo)operationStatusInfo;

            bool updateAgentVersion = false;
            string newAgentVersion = null;
            try
            {
                connection.Connect();

                // This method reports one progress step of 2 instead of separate steps of 1.
                intermediateProgressReport(2);

                var result = connection.UninstallLocalAgent(out newAgentVersion);
                // Computed before the switch so that every result, including a missing agent
                // (null), writes the reported version back in the finally block.
                updateAgentVersion = host.AgentVersion != newAgentVersion;
                switch (result)
                {
                    case null:
                        logger.LogError("Uninstall(): no local agent on remote host");
                        return OperationStatusInfo.Worker_LocalAgentUtility_Message_LocalAgentIsMissing;
                    case 1601:
                        logger.LogError("Uninstall(): user does not have permissions to uninstall local agent");
                        return OperationStatusInfo.Worker_LocalAgentUtility_Message_UninstallPermissionDenied;
                    // The version is cleared here, but if the reported version differs from the
                    // stored one the finally block then writes the reported value.
                    case 0:
                        hostsDataAccess.SetAgentVersion(id.ToString(), null);
                        return OperationStatusInfo.Success;
                    default:
                        logger.LogError($"Uninstall(): uninstallation failed with status code {result}");
                        return OperationStatusInfo.Worker_LocalAgentUtility_Message_UninstallError;
                }
            }
            catch (COMException ex) when (ex.HResult == unchecked((int)0x800706BA))
            {
                logger.LogError("Install(): cannot establish WMI connection");
                return OperationStatusInfo.Worker_LocalAgentUtility_Message_ConnectionError;
            }
            catch (UnauthorizedAccessException)
            {
                logger.LogError("Install(): wrong credentials or user does not have permissions to use WMI");
                return OperationStatusInfo.Worker_LocalAgentUtility_Message_WmiAccessDenied;
            }
            catch (Exception ex)
            {
                logger.SecureLogError(ex, $"Uninstall(): Unable to uninstall agent from host, ip = {ip:secure}, host = {host:secure}");
                return OperationStatusInfo.Worker_LocalAgentUtility_Message_WmiError;
            }
            finally
            {
                if (updateAgentVersion)
                {
                    hostsDataAccess.SetAgentVersion(id.ToString(), newAgentVersion);
                }
            }
        }

        /// <summary>
        /// stored is always read from the database first, so the out value is set even when version
        /// is null. A malformed or null stored version makes Version.Parse throw, which counts as
        /// not up to date.
        /// </summary>
        private bool IsUpToDate(string version, out string stored)
        {
            stored = hostsDataAccess.GetStoredLocalAgentVersion();
            if (version == null)
            {
                return false;
            }
            try
            {
                return Version.Parse(version) >= Version.Parse(stored);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null on success, or a failure status for the caller to return as is.
        /// </summary>
        private OperationStatusInfo? CopyMsiToHost(string remotePath, HostCredentials credentials)
        {
            NetworkDrive claimedDrive = null;
            try
            {
                string username = credentials.DomainName == null ? credentials.Username : credentials.DomainName + "\\" + credentials.Username;

                // Maps the remote share to a local drive with the given credentials; the copy then
                // targets that drive's root, which is the share folder.
                claimedDrive = networkDriveProvider.ClaimDrive(remotePath, username, credentials.Password);

                File.Copy(packagePath, Path.Combine(claimedDrive.LocalDriveName, msiPackageFileName), true);

                return null;
            }
            catch (Win32Exception ex)
            {
                logger.SecureLogError(ex, $"CopyMsiToHost(): error while claiming drive, status code {ex.NativeErrorCode}");
                // Win32 error codes from claiming the drive are grouped into access denied, logon,
                // connection and generic network failures.
                switch (ex.NativeErrorCode)
                {
                    case 5:
                        return OperationStatusInfo.Worker_LocalAgentUtility_Message_NetworkUtilityAccessDenied;
                    case 1216:
                    case 1326:
                    case 2202:
                        return OperationStatusInfo.Worker_LocalAgentUtility_Message_NetworkUtilityLogonError;
                    case 53:
                    case 487:
                    case 1203:
                    case 1205:
                    case 1206:
                    case 1208:
                    case 1222:
                        return OperationStatusInfo.Worker_LocalAgentUtility_Message_NetworkUtilityConnectionError;
                    default:
                        return OperationStatusInfo.Worker_LocalAgentUtility_Message_NetworkUtilityError;
                }
            }
            catch (IOException ex)
            {
                logger.SecureLogError(ex, $"CopyMsiToHost(): error while copying file, status code {ex.HResult}");
                // These HResults wrap Win32 codes in their low 16 bits (0x05 = 5, 0x35 = 53, 0x52E
                // = 1326), so a failed copy maps to the same statuses as the same codes from the
                // drive claim above.
                switch (ex.HResult)
                {
                    case unchecked((int)0x80070005):
                        return OperationStatusInfo.Worker_LocalAgentUtility_Message_NetworkUtilityAccessDenied;
                    case unchecked((int)0x80070035):
                        return OperationStatusInfo.Worker_LocalAgentUtility_Message_NetworkUtilityConnectionError;
                    case unchecked((int)0x8007052E):
                        return OperationStatusInfo.Worker_LocalAgentUtility_Message_NetworkUtilityLogonError;
                    default:
                        return OperationStatusInfo.Worker_LocalAgentUtility_Message_NetworkUtilityError;
                }
            }
            catch (Exception ex)
            {
                logger.SecureLogError(ex, $"CopyMsiToHost(): error {ex.HResult}");
                return OperationStatusInfo.Worker_LocalAgentUtility_Message_NetworkUtilityError;
            }
            finally
            {
                // The drive is unmapped on every path, and errors during unmapping are ignored so
                // they cannot replace the status already returned.
                try
                {
                    claimedDrive?.UnmapDrive(true);
                }
                catch { }
            }
        }

        /// <summary>
        /// Every out parameter is assigned on every path. credentials stays null for local hosts,
        /// and a null connection always comes with a non-null operationStatusInfo.
        /// </summary>
        private WmiConnection InitConnectionById(
            int id,
            out OperationStatusInfo? operationStatusInfo, 
            out HostViewModel host,
            out bool isLocal,
            out HostCredentials credentials)
        {
            try
            {
                // A missing host or an unparseable address throws inside this try and ends in
                // UnknownError with host set to null.
                host = hostsDataAccess.GetHostById(id);
                credentials = null;
                WmiConnection connection = null;
                isLocal = IsLocalInterface(IPAddress.Parse(host.IpAddress));
                if (isLocal)
                {
                    connection = new WmiConnection();
                }
                else
                {
                    credentials = hostsDataAccess.GetCredentials();
                    if (credentials == null)
                    {
                        // Returned with host and isLocal already set, so callers can still report
                        // the host's ip and hostname.
                        operationStatusInfo = OperationStatusInfo.Worker_LocalAgentUtility_Message_NoCredentialsPresent;
                        return null;
                    }

                    string username = credentials.DomainName == null ? credentials.Username : credentials.DomainName + "\\" + credentials.Username;
                    // The remote connection targets the stored IP address, not the hostname.
                    connection = new WmiConnection(host.IpAddress, username, credentials.Password);
                }

                operationStatusInfo = null;
                return connection;
            }
            catch (Exception ex)
            {
                logger.SecureLogError(ex, $"InitConnectionById() failed");
                operationStatusInfo = OperationStatusInfo.Worker_LocalAgentUtility_Message_UnknownError;
                isLocal = false;
                host = null;
                credentials = null;
                return null;
            }
        }
    }
}
