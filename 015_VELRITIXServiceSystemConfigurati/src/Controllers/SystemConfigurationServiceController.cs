/*
 * Exposes HTTP endpoints under the system-configuration-service route for reading and writing
 * SCEP, LDAP, device-properties URL, per-user page and SNMP trap settings. Most actions hand work
 * to the injected services and map a null or false result to BadRequest. SetScepSettings does the
 * most. It finds the SCEP service through the registry and, for non-Windows servers, checks the
 * address and asks that service to validate the CA certificate. It then saves the settings,
 * enrolls or unenrolls certificates, adjusts the renewal polling schedule and writes an audit
 * event. Page settings are stored per user, keyed by the login read from the request's user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using VELRITIX.Service.SystemConfiguration.Services.Abstract;
using VELRITIX.Utility.DomainModel.SCEPCertificates;
using VELRITIX.Utility.DomainModel.SnmpTrap;
using VELRITIX.Utility.DomainModel.SystemConfiguration;
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Common;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;
using Routes = VELRITIX.Utility.Communication.Routes;

namespace VELRITIX.Service.SystemConfiguration.Controllers
{
    /// <summary>
    /// System configuration service controller.
    /// </summary>
    [Route("system-configuration-service")]
    [Authorize]
    [UnhandledExceptionFilter(typeof(SystemConfigurationServiceController))]
    [RoleAuthorization(UserRoles.Admin)]
    public class SystemConfigurationServiceController : Controller
    {
        private ILogger<SystemConfigurationServiceController> _logger;
        private readonly ISystemSecurityService _securityService;
        private readonly ISystemConfigurationService _service;
        private readonly IAuditLogManager _auditLogManager;
        /// <summary>
        /// Receives the dordalixDevPropService argument, which the activator binds to a
        /// DORDALIXDevicePropertiesService singleton.
        /// </summary>
        private readonly IKFSDevicePropertiesService _propertiesService;
        private readonly IPagePropertiesService _pageSettingsService;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemConfigurationServiceController"/> class.
        /// </summary>
        /// <param name="logger">The Logger.</param>
        /// <param name="securityService">The system security service.</param>
        /// <param name="auditLogManager">The audit logs manager.</param>
        /// <param name="dordalixDevPropService">The DORDALIX device properties service.</param>
        /// <param name="pageSettingsService">The page options service.</param>
        /// <param name="service">The system configuration service.</param>
        public SystemConfigurationServiceController
        (
            ILogger<SystemConfigurationServiceController> logger,
            ISystemSecurityService securityService,
            IAuditLogManager auditLogManager,
            IKFSDevicePropertiesService dordalixDevPropService,
            IPagePropertiesService pageSettingsService,
            ISystemConfigurationService service
        )
        {
            // Arguments are stored without null checks, so a missing dependency only shows up when
            // an action first uses it.
            _logger = logger;
            _securityService = securityService;
            _auditLogManager = auditLogManager;
            _propertiesService = dordalixDevPropService;
            _pageSettingsService = pageSettingsService;
            _service = service;
        }

        /// <summary>
        /// Gets the SCEP settings.
        /// </summary>
        /// <returns>The SCEP settings.</returns>
        [HttpGet]
        [Route("scep_settings")]
        [Produces(typeof(ScepSettings))]
        [Versions("v1.2")]
        [RoleAuthorization(UserRoles.User)]
        public IActionResult GetScepSettings()
        {
            var settings = _securityService.GetScepSettings();
            // The password is cleared on the returned object so the response body never carries
            // it.
            settings.Password = null;
            return Ok(settings);
        }

        /// <summary>
        /// Gets the LDAP settings.
        /// </summary>
        /// <returns>The LDAP settings.</returns>
        [HttpGet]
        [Route("get-ldap-settings")]
        [Versions("v3.3")]
        [RoleAuthorization(UserRoles.User)]
        public IActionResult GetLdapSettings()
        {
            var settings = _securityService.GetLdapSettings();
            
            // A null result from the security service means the settings could not be read, so the
            // client gets a 400 with a label key instead of data.
            if (settings != null)
            {
                // Only these three fields reach the client, renamed from the lower-case source
                // fields to PascalCase.
                return Ok(new
                {
                    AdLdap = settings.adLdap,
                    AdGroups = settings.adGroups,
                    DisableWindowsAuthentication = settings.disableWindowsAuthentication
                });
            }
            else
            {
                return BadRequest("LBL_LDAP-CONFIGURATION_UNABLE_TO_RETRIEVE_SETTINGS");
            }
        }

        /// <summary>
        /// Sets LDAP Settings.
        /// </summary>
        /// <param name="ldapSettings">LDAP settings to save.</param>
        /// <returns>the addition message.</returns>
        [HttpPost]
        [Route("set-ldap-settings")]
        [Versions("v3.3")]
        [RoleAuthorization(UserRoles.User)]
        public IActionResult SetLdapSettings([FromBody] LdapSettings ldapSettings)
        {
            // A missing or null body is rejected before the security service is called.
            if (ldapSettings == null)
            {
                return BadRequest("LBL_LDAP-CONFIGURATION_UNABLE_TO_SAVE_EMPTY_SETTINGS");
            }

            // Whatever string the service returns is passed back unchanged in a 200 response.
            string result = _securityService.SetLdapSettings(ldapSettings);
            return Ok(result);
        }

        /// <summary>
        /// Sets SCEP settings.
        /// </summary>
        /// <param name="scepSettings">SCEP settings to save.</param>
        /// <returns>The <see cref="Task" /> representing result of asynchronous operation.</returns>
        [HttpPost]
        [Route("scep_settings")]
        [Produces(typeof(OperationResult))]
        [Versions("v3.1")]
        [RoleAuthorization(UserRoles.User)]
        public async Task<IActionResult> SetScepSettings([FromBody] ScepSettings scepSettings)
        {
            if (scepSettings == null)
            {
                return BadRequest(new OperationResult { Status = ExecutionStatus.Failed, ErrorMessage = "Unable to save empty settings. scepSettings parameter is null" });
            }

            // The login is read once because both the success and the failure branch write an
            // audit event for it.
            var userLogin = RequestUserService.GetUserLogin(HttpContext.User);
            // The SCEP service endpoint is looked up on every call and used to build the
            // validation, enrollment, unenrollment and polling URLs below.
            ServiceDefinition certificatesService = await IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.SCEPServiceFramework);
            // Stays null for Windows servers, which skip remote validation and go straight to the
            // saving branch.
            string caStatusVerificationResponse = null;
            if (scepSettings.ServerType != ScepServerType.Windows)
            {
                if (!ValidateServerAddress(scepSettings.ServerAddress))
                {
                    return BadRequest(new OperationResult { Status = ExecutionStatus.Failed, ErrorMessage = "Unable to save invalid settings. scepSettings format is invalid" });
                }

                // The settings are posted to the SCEP service for certificate validation. Any
                // non-200 status is returned to the caller as a bare status code, and nothing is
                // saved.
                HttpResponseMessage verificationResponse =
                    await PostHelper.PostRequest(Routes.SCEPRoutes.SCEPRouteHelper(certificatesService.ServiceEndpoint.ToString(), "settings/validate-certificate"), scepSettings);
                if (verificationResponse.StatusCode != HttpStatusCode.OK)
                {
                    return new StatusCodeResult((int) verificationResponse.StatusCode);
                }

                // An empty body from a 200 response means validation passed. Any non-empty text
                // counts as a failure message.
                caStatusVerificationResponse = await verificationResponse.Content.ReadAsStringAsync();
            }

            if (string.IsNullOrEmpty(caStatusVerificationResponse))
            {
                // Settings are saved before the remote calls below, so an exception from those
                // calls does not undo the save.
                _securityService.SetScepSettings(scepSettings);
                string adjustPollingUrl = Routes.SCEPRoutes.SCEPRouteHelper(certificatesService.ServiceEndpoint.ToString(), "adjust-scep-poll");

                var request = new AdjustScepPollingScheduleRequest();
                // Auto-renew is only set up for non-Windows servers with EnableAutoRenew true. All
                // other combinations take the unenroll path.
                if (!ScepServerType.Windows.Equals(scepSettings.ServerType) && scepSettings.EnableAutoRenew.Equals(true))
                {
                    // The boolean returned by the enroll call is not checked. Polling is scheduled
                    // regardless.
                    await PostHelper.GetRequest<bool>(Routes.SCEPRoutes.SCEPRouteHelper(certificatesService.ServiceEndpoint.ToString(), "certificate/enroll")).ConfigureAwait(false);
                    request.Action = ScepPollingAction.Start;
                    // The check period is given in days and converted to minutes. For example, 7
                    // days becomes 10080 and 0.5 days becomes 720.
                    request.Interval = (int) TimeSpan.FromDays(scepSettings.ExpirationVerificationCheckPeriod).TotalMinutes;
                    await PostHelper.PostRequest(adjustPollingUrl, request).ConfigureAwait(false);
                }
                else
                {
                    // Removing the schedule sends the request with Interval left at its default,
                    // since no interval is needed.
                    await PostHelper.GetRequest<bool>(Routes.SCEPRoutes.SCEPRouteHelper(certificatesService.ServiceEndpoint.ToString(), "unenroll-all-certificates")).ConfigureAwait(false);
                    request.Action = ScepPollingAction.Remove;
                    await PostHelper.PostRequest(adjustPollingUrl, request).ConfigureAwait(false);
                }
                
                // The server address and password are left out of this debug line.
                _logger.LogDebug($"SetScepSettings(): Settings are saved: EnableAutoRenew = {scepSettings.EnableAutoRenew}, RenewalPeriod = {scepSettings.RenewalPeriod}, CertificateVerificationLevel = {scepSettings.CertificateVerificationLevel}, ExpirationVerificationCheckPeriod = {scepSettings.ExpirationVerificationCheckPeriod}");
                _auditLogManager.WriteEvent(userLogin, AuditEventType.CertificateSCEPSettingsChanged, AuditOutcome.Success);
            }
            else
            {
                _logger.LogDebug("SetScepSettings(): CA certificate validation failed");
                // On failure the settings are not saved. A connection-failed notification is
                // raised instead, and the audit event records Failure.
                _securityService.CreateScepConectionFailedNotification(scepSettings);
                
                _auditLogManager.WriteEvent(userLogin, AuditEventType.CertificateSCEPSettingsChanged, AuditOutcome.Failure);
            }
            
            // Both branches answer 200. The body is null or empty on success and holds the
            // validation text on failure, so clients must inspect the body rather than the status.
            return Ok(caStatusVerificationResponse);
        }

        private static bool ValidateServerAddress(string url)
        {
            // After the scheme, at least one character of any kind is required, and the rest may
            // not contain <, >, backslash or ^.
            var httpWww = new Regex(@"^(http|https):\/\/.[^<>\\\^]*$");

            // These characters are rejected in addition to the pattern: the double quote,
            // backtick, braces, pipe and space are not excluded by the pattern itself.
            var excludedSymbols = new List<char> { '<', '>', '"', '^', '`', '{', '|', '}', ' ' };
            if (string.IsNullOrWhiteSpace(url) || excludedSymbols.Any(u => url.Contains(u)) || !httpWww.IsMatch(url))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the device properties page Url.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <returns>Url to device properties page.</returns>
        [HttpGet]
        [Route("dordalix-device-properties-url/{deviceId}")]
        [Produces(typeof(string))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.User)]
        public IActionResult GetDORDALIXDevicePropertiesUrl(string deviceId)
        {
            // A null or empty id is rejected before the template is read.
            if (string.IsNullOrEmpty(deviceId))
            {
                _logger.LogDebug("GetDORDALIXDevicePropertiesUrl(): Invalid device id for DORDALIX device properties page");
                return BadRequest("Invalid device id for DORDALIX device properties page");
            }

            _logger.LogDebug("GetDORDALIXDevicePropertiesUrl(): Get DORDALIX device properties page Url");
            try
            {
                var url = _propertiesService.GetDevicePropertiesUrlTemplate();
                // Every literal {deviceId} placeholder in the template is replaced with the id.
                // For example, a template ending in /{deviceId}/info with id 42 yields /42/info. A
                // null or whitespace template yields an empty string with status 200, not an
                // error.
                var urlWithId = string.IsNullOrWhiteSpace(url) ? "" : url.Replace("{deviceId}", deviceId);
                return Ok(urlWithId);
            }
            catch (Exception e)
            {
                // Any exception from reading the template is logged and answered with a 400 that
                // has no body.
                _logger.LogError("While getting dordalix device properties url occurred error: {0}", e);
                return BadRequest();
            }
        }

        /// <summary>
        /// Gets the DORDALIX Url.
        /// </summary>
        /// <returns>Url to DORDALIX properties page.</returns>
        [HttpGet]
        [Route("dordalix-device-properties-url")]
        [Produces(typeof(string))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.User)]
        public IActionResult GetDORDALIXUrl()
        {
            _logger.LogDebug("GetDORDALIXDevicePropertiesUrl(): Get DORDALIX site Url");
            try
            {
                // The site URL is returned as the service gives it, with no placeholder handling.
                var url = _propertiesService.GetSiteUrl();
                return Ok(url);
            }
            catch (Exception e)
            {
                _logger.LogError("While getting dordalix site url occurred error: {0}", e);
                return BadRequest();
            }
        }

        /// <summary>
        /// Sets the device properties page Url.
        /// </summary>
        /// <param name="url">The device properties page Url.</param>
        /// <returns>True if success, otherwise false.</returns>
        [HttpPost]
        [Route("dordalix-device-properties-url")]
        [Produces(typeof(bool))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.User)]
        public IActionResult SetDORDALIXDevicePropertiesUrl([FromBody] string url)
        {
            _logger.LogDebug("GetDORDALIXDevicePropertiesUrl(): Insert or update DORDALIX device properties page Url: " + url);
            try
            {
                // Only ArgumentException from the service is turned into a 400. Other exceptions
                // propagate out of the action.
                _propertiesService.SetOrUpdateDevicePropertiesUrl(url);
                return Ok();
            }
            catch (ArgumentException e)
            {
                _logger.LogError("Insert or update dordalix device properties url occurred error: {0}", e);
                return BadRequest();
            }
        }

        /// <summary>
        /// Gets the page settings.
        /// </summary>
        /// <param name="itemsPerPageFeatureType">The items per page feature type.</param>
        /// <returns>The page settings.</returns>
        [HttpGet]
        [Route("page_settings")]
        [Produces(typeof(PageSettings))]
        [Versions("v1.2")]
        public IActionResult GetPageSettings([FromQuery] ItemsPerPageFeatureType itemsPerPageFeatureType)
        {
            // Settings are looked up by the feature type from the query string together with the
            // caller's login, so each user has their own values per feature.
            var userLogin = RequestUserService.GetUserLogin(HttpContext.User);
            var settings = _pageSettingsService.GetPageSettings(itemsPerPageFeatureType, userLogin);

            // A null result is reported as a 400 rather than as an empty success.
            if (settings == null)
            {
                return BadRequest("Error occured, empty result found");
            }
            
            return Ok(settings);
        }

        /// <summary>
        /// Sets the page settings.
        /// </summary>
        /// <param name="pageSettings">The page settings.</param>
        /// <returns>True if settings set succefully.</returns>
        [HttpPost]
        [Route("set_page_settings")]
        [Produces(typeof(bool))]
        [Versions("v1.2")]
        public IActionResult SetPageSettings([FromBody] PageSettings pageSettings)
        {
            // A null body is rejected before the user login is read.
            if (pageSettings == null)
            {
                return BadRequest("Empty data sent");
            }

            var userLogin = RequestUserService.GetUserLogin(HttpContext.User);
            var result = _pageSettingsService.SetPageSettings(pageSettings, userLogin);

            // A false result from the save is reported as a 400. On success the body is the value
            // true.
            if (result == false)
            {
                return BadRequest("Error occured during db Update");
            }
            
            return Ok(result);
        }

        /// <summary>
        /// Gets the Snmp Trap settings.
        /// </summary>
        /// <returns>The Snmp Trap settings.</returns>
        [HttpGet]
        [Route("snmp-trap")]
        [Produces(typeof(ScepSettings))]
        [Versions("v1.4")]
        [RoleAuthorization(UserRoles.Service)]
        public IActionResult GetSnmpTrapSettings()
        {
            // The settings object is returned as-is, with no fields removed.
            var settings = _service.GetSnmpTrapSettings();
            return Ok(settings);
        }


        /// <summary>
        /// Sets Snmp Trap settings.
        /// </summary>
        /// <param name="settings">Snmp trap settings to save.</param>
        /// <returns>The <see cref="IActionResult" /> representing result of asynchronous operation.</returns>
        [HttpPost]
        [Route("snmp-trap")]
        [Produces(typeof(OperationResult))]
        [Versions("v1.4")]
        [RoleAuthorization(UserRoles.Service)]
        public IActionResult SetSnmpTrapSettings([FromBody] SnmpTrapSettings settings)
        {
            if (settings == null)
            {
                return BadRequest("The SNMP Trap settings can not be null");
            }

            // The community string may be at most 16 characters. Null or empty values pass, while
            // a 17-character value is rejected.
            if (!string.IsNullOrEmpty(settings.Comunity) && settings.Comunity.Length > 16)
            {
                return BadRequest("The Trap community string can not contain more than 16 characters.");
            }

            // Only the community length is checked. All other fields go to the service
            // unvalidated.
            _service.SetSnmpTrapSettings(settings);
            return Ok();
        }
    }
}
