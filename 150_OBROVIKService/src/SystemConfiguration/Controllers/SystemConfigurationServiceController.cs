/*
 * Serves the admin settings under "system-configuration-service". Each action checks its input,
 * hands it to one of the injected services, and maps the result to 200, 400 or 500. Callers must
 * be signed in and have UserRoles.Admin; some read actions also carry RoleAuthorization with
 * UserRoles.User. For SMTP and database settings, passwordChanged false makes the helpers copy the
 * stored password into the incoming settings before they are tested, compared or stored. Database
 * and HTTPS changes end in IRestartService.RestartHosts, and security and proxy changes are
 * written to the audit log.
 */
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.UI.ApiGate.Infrastructure.Middleware;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.LicensedFeatureSupport;
using VELRITIX.Utility.DomainModel.LicenseActivation;

namespace OBROVIK.Service.SystemConfiguration.Controllers
{
    /// <summary>
    /// The system configuration of the program: the SMTP server, the database, HTTPS, the
    /// password policy and login control of the users, the end user licence agreement, the
    /// outside proxy, the version and the licensed features. A password the client does not
    /// change (passwordChanged false) is the stored one.
    /// </summary>
    [Route("system-configuration-service")]
    [Authorize]
    [UnhandledExceptionFilter(typeof(SystemConfigurationServiceController))]
    [RoleAuthorization(UserRoles.Admin)]
    public class SystemConfigurationServiceController : Controller
    {
        private readonly ILogger<SystemConfigurationServiceController> _logger;
        private readonly IDatabaseConfigurationService _databaseService;
        private readonly ISystemService _systemService;
        private readonly ISmtpServerSettingsService _smtpService;
        private readonly ISystemSecurityService _securityService;
        private readonly IRestartService _restartService;
        private readonly IAuditLogManager _auditLogManager;
        private readonly ILicensedFeatureSupport _featureSupport;

        /// <summary>
        /// The memory cache and the program's settings are taken as the first commit's tests
        /// hand them in; no action reads them.
        /// </summary>
        public SystemConfigurationServiceController(ILogger<SystemConfigurationServiceController> logger,
            IDatabaseConfigurationService databaseService, ISystemService systemService, ISmtpServerSettingsService smtpService,
            ISystemSecurityService securityService, IRestartService restartService, IAuditLogManager auditLogManager,
            ILicensedFeatureSupport featureSupport, IMemoryCache memoryCache, IOptions<AppSettings> appSettings)
        {
            _logger = logger;
            _databaseService = databaseService;
            _systemService = systemService;
            _smtpService = smtpService;
            _securityService = securityService;
            _restartService = restartService;
            _auditLogManager = auditLogManager;
            _featureSupport = featureSupport;
        }

        /// <summary>
        /// The signed-in caller's login, used as the actor in logs, audit events and service calls.
        /// </summary>
        private string UserLogin => RequestUserService.GetUserLogin(HttpContext.User);

        /// <summary>
        /// The SMTP server settings, without the password.
        /// </summary>
        [HttpGet("smtp-settings")]
        [Produces(typeof(SmtpServerSettings))]
        [Versions("v0.9")]
        public IActionResult GetSmtpServerSettings()
        {
            return Ok(_smtpService.GetConfiguration(false));
        }

        /// <summary>
        /// Stores the SMTP server settings.
        /// </summary>
        [HttpPost("smtp-settings")]
        [Versions("v0.9")]
        public IActionResult SetSmtpServerSettings([FromBody] SmtpServerSettings settings, [FromQuery] bool passwordChanged)
        {
            // The check also fills in the stored password, so it must run before SetConfiguration;
            // otherwise an unchanged password would be stored exactly as it was sent.
            var invalid = CheckSmtpServerSettings(settings, passwordChanged);
            if (invalid != null)
            {
                return invalid;
            }

            _smtpService.SetConfiguration(settings);
            return Ok(true);
        }

        /// <summary>
        /// Sends a test e-mail through the given settings to the signed-in user (to the sender
        /// address when the user has no e-mail address); the result says whether it was taken.
        /// </summary>
        [HttpPost("smtp-settings/test-connection")]
        [Produces(typeof(ConnectionTestResult))]
        [Versions("v0.9")]
        public IActionResult TestConnectionWithSmtpServer([FromBody] SmtpServerSettings settings, [FromQuery] bool passwordChanged)
        {
            var invalid = CheckSmtpServerSettings(settings, passwordChanged);
            if (invalid != null)
            {
                return invalid;
            }

            var sendTo = _smtpService.GetUserEmail(UserLogin) ?? settings.SenderAddress;
            // The result is returned with 200 whatever its status; the client reads the status
            // from it.
            var result = _smtpService.TestConnection(settings, sendTo, UserLogin);
            _logger.LogInformation($"TestConnectionWithSmtpServer(): {settings.Address}:{settings.Port} {result.Status} {result.Description}");
            return Ok(result);
        }

        private IActionResult CheckSmtpServerSettings(SmtpServerSettings settings, bool passwordChanged)
        {
            // Gives 400 when the settings are missing, the address is blank, or the port is
            // outside 0 to 65535: port 70000 fails, port 0 passes.
            if (string.IsNullOrWhiteSpace(settings?.Address) || settings.Port < 0 || settings.Port > 65535)
            {
                return BadRequest("LBL-SMTP-SETTINGS-INVALID");
            }

            // The client sends the password only when it was edited. Otherwise the stored one,
            // read with the password included (true), replaces whatever came.
            if (!passwordChanged)
            {
                settings.AuthenticationPassword = _smtpService.GetConfiguration(true).AuthenticationPassword;
            }

            // null means valid; callers return any non-null result as it is.
            return null;
        }

        /// <summary>
        /// The database settings of the program, without the password.
        /// </summary>
        [HttpGet("database-settings")]
        [Produces(typeof(DatabaseSettings))]
        [Versions("v0.9")]
        public IActionResult GetDatabaseSettings()
        {
            return Json(_databaseService.GetConfiguration(false));
        }

        /// <summary>
        /// Whether the database server of the given settings answers (400 with the reason when not).
        /// </summary>
        [HttpPost("database-settings/test-connection")]
        [Produces(typeof(ConnectionTestResult))]
        [Versions("v0.9")]
        public async Task<IActionResult> TestDatabaseConnection([FromBody] DatabaseSettings settings, [FromQuery] bool passwordChanged)
        {
            if (settings == null)
            {
                return BadRequest("LBL-DATABASE-SETTINGS-EMPTY");
            }

            var result = await TestDatabase(settings, passwordChanged);
            // Both outcomes carry the test result, so a failure's reason reaches the client in the
            // 400 body.
            return IsConnected(result) ? Ok(result) : BadRequest(result);
        }

        /// <summary>
        /// Stores database settings whose server answers; the program restarts to use them.
        /// </summary>
        [HttpPost("database-settings")]
        [Produces(typeof(ConnectionTestResult))]
        [Versions("v0.9")]
        public async Task<IActionResult> ApplyChangesToDatabaseConnection([FromBody] DatabaseSettings settings, [FromQuery] bool passwordChanged)
        {
            if (settings == null)
            {
                return BadRequest("LBL-DATABASE-SETTINGS-EMPTY");
            }

            // Nothing is stored unless the server of the new settings answers.
            var result = await TestDatabase(settings, passwordChanged);
            if (!IsConnected(result))
            {
                return BadRequest(result);
            }

            var stored = _databaseService.GetConfiguration(true);
            // Compares with the stored settings after TestDatabase has filled in the stored
            // password, so an unchanged password counts as equal. Sending the stored settings with
            // only PortNumber changed stores them and restarts; sending them unchanged restarts
            // nothing.
            if (stored.DatabaseType != settings.DatabaseType || stored.DatabaseName != settings.DatabaseName || stored.Server != settings.Server
                || stored.PortNumber != settings.PortNumber || stored.UserID != settings.UserID || stored.Password != settings.Password)
            {
                _databaseService.SetConfiguration(settings);
                _logger.LogInformation($"ApplyChangesToDatabaseConnection(): {settings.DatabaseType} {settings.Server}:{settings.PortNumber} stored by {UserLogin}, restarting");
                _restartService.RestartHosts();
            }

            return Ok(result);
        }

        private Task<ConnectionTestResult> TestDatabase(DatabaseSettings settings, bool passwordChanged)
        {
            if (!passwordChanged)
            {
                // Changes the incoming settings, which ApplyChangesToDatabaseConnection then
                // compares and stores.
                settings.Password = _databaseService.GetConfiguration(true).Password;
            }

            return _databaseService.TestConnection(settings);
        }

        private static bool IsConnected(ConnectionTestResult result)
        {
            // A null result, or any status other than OK or Success, counts as not connected.
            return result != null && (result.Status == Status.OK || result.Status == Status.Success);
        }

        /// <summary>
        /// The HTTPS mode and lowest TLS version in force from the next start.
        /// </summary>
        [HttpGet("security-settings")]
        [Produces(typeof(GetSecuritySettingsResponse))]
        [Versions("v0.9")]
        public IActionResult GetSecuritySettings()
        {
            var configuration = _securityService.GetConfiguration();
            // Returns only the mode and protocol; the stored certificate and passphrase stay on
            // the server.
            return Ok(new GetSecuritySettingsResponse { Https = configuration.Https, SslProtocol = configuration.SslProtocol });
        }

        /// <summary>
        /// Stores the HTTPS mode (ignoreServerCertificateErrors), the lowest TLS version (Unknown
        /// keeps the stored one) and, when a PFX file comes, the certificate with its passphrase;
        /// the program restarts when they change.
        /// </summary>
        [HttpPost("security-settings")]
        [Versions("v0.9")]
        public async Task<IActionResult> SetSecuritySettings(IFormFile fileCertificate, [FromForm] string passphrase,
            [FromForm] HttpsMode ignoreServerCertificateErrors, [FromForm] SslProtocol sslProtocol = SslProtocol.Unknown)
        {
            // The new configuration starts from the stored one. SslProtocol.Unknown, the default
            // when the form leaves it out, keeps the stored protocol, and the stored certificate
            // and passphrase stay unless a file comes.
            var current = _securityService.GetConfiguration();
            var configuration = new SecurityConfiguration
            {
                Https = ignoreServerCertificateErrors,
                SslProtocol = sslProtocol == SslProtocol.Unknown ? current.SslProtocol : sslProtocol,
                PfxCertificate = current.PfxCertificate,
                CertificatePassword = current.CertificatePassword
            };

            // A passphrase sent without a file is ignored. With a file, the whole upload is read
            // into memory and replaces the certificate and passphrase together.
            if (fileCertificate != null)
            {
                using var stream = new MemoryStream();
                await fileCertificate.CopyToAsync(stream);
                configuration.PfxCertificate = stream.ToArray();
                configuration.CertificatePassword = passphrase;
            }

            try
            {
                // Certificate and operation errors from the service become 400 with their message;
                // other exceptions leave the action.
                await _securityService.SetConfiguration(configuration);
            }
            catch (InvalidCertificateException ex)
            {
                return BadRequest(ex.Message);
            }
            catch (System.InvalidOperationException ex)
            {
                return BadRequest(ex.Message);
            }

            // Audit and restart happen only for a new file or a changed mode or protocol.
            // Resending the stored values stores them again but restarts nothing.
            if (fileCertificate != null || configuration.Https != current.Https || configuration.SslProtocol != current.SslProtocol)
            {
                // The audit entry records the HTTPS mode as text.
                _auditLogManager.WriteEvent(UserLogin, AuditEventType.NetworkPortConfiguration, AuditOutcome.Success, configuration.Https.ToString());
                _restartService.RestartHosts();
            }

            return Ok(true);
        }

        /// <summary>
        /// The password policy that new passwords of the program's users are checked against.
        /// </summary>
        [HttpGet("password-policy")]
        [Produces(typeof(PasswordPolicySettings))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.User)]
        public IActionResult GetPasswordPolicySettings()
        {
            return Ok(_securityService.GetPasswordPolicySettings());
        }

        [HttpPost("password-policy")]
        [Versions("v0.9")]
        public IActionResult SetPasswordPolicySettings([FromBody] PasswordPolicySettings passwordPolicySettings)
        {
            // Gives 400 only for a missing body; the fields go to ISystemSecurityService as they
            // came.
            if (passwordPolicySettings == null)
            {
                return BadRequest("LBL-PASSWORD-POLICY-EMPTY");
            }

            _securityService.SetPasswordPolicySettings(passwordPolicySettings);
            return Ok(true);
        }

        /// <summary>
        /// Admin only, unlike the password policy read, which also carries UserRoles.User.
        /// </summary>
        [HttpGet("login-control")]
        [Produces(typeof(LoginControlSettings))]
        [Versions("v0.9")]
        public IActionResult GetLoginControlSettings()
        {
            return Ok(_securityService.GetLoginControlSettings());
        }

        [HttpPost("login-control")]
        [Versions("v0.9")]
        public IActionResult SetLoginControlSettings([FromBody] LoginControlSettings loginControlSettings)
        {
            if (loginControlSettings == null)
            {
                return BadRequest("LBL-LOGIN-CONTROL-EMPTY");
            }

            // The caller's login goes with the settings to the security service.
            _securityService.SetLoginControlSettings(loginControlSettings, UserLogin);
            return Ok(true);
        }

        /// <summary>
        /// Whether the end user licence agreement is accepted; until it is, the other services
        /// answer 403.
        /// </summary>
        [HttpGet("eula")]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.User)]
        public IActionResult GetEula()
        {
            return Ok(_systemService.IsEulaAccepted());
        }

        [HttpPost("eula")]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.User)]
        public IActionResult SetEula([FromBody] bool accepted)
        {
            // SetEula gets the caller's login and whether SystemAccessMiddleware.IsLocalCaller
            // holds for this request. True answers 200 with the sent value; false answers 500 with
            // false.
            return _systemService.SetEula(accepted, UserLogin, SystemAccessMiddleware.IsLocalCaller(HttpContext))
                ? Ok(accepted)
                : StatusCode(500, false);
        }

        [HttpGet("version")]
        [Produces(typeof(string))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.User)]
        public IActionResult GetSystemVersion()
        {
            return Ok(_systemService.GetSystemVersion());
        }

        [HttpGet("external-proxy")]
        [Produces(typeof(ExternalProxySettings))]
        [Versions("v0.9")]
        public IActionResult GetExternalProxySettings()
        {
            return Ok(_systemService.GetExternalProxySettings());
        }

        [HttpPost("external-proxy")]
        [Versions("v0.9")]
        public IActionResult SetExternalProxySettings([FromBody] ExternalProxySettings settings)
        {
            if (settings == null)
            {
                return BadRequest("LBL-PROXY-SETTINGS-EMPTY");
            }

            var stored = _systemService.SetExternalProxySettings(settings);
            // The audit event is written for success and failure alike, with the proxy hostname,
            // before the answer is chosen.
            _auditLogManager.WriteEvent(UserLogin, AuditEventType.ChangeHttpProxy, stored ? AuditOutcome.Success : AuditOutcome.Fail, settings.hostname);
            return stored ? Ok(true) : StatusCode(500, false);
        }

        /// <summary>
        /// The features that need a licence and whether each is activated.
        /// </summary>
        [HttpGet("licensed-features")]
        [Produces(typeof(GetAllLicensedFeaturesInfo))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.User)]
        public IActionResult GetAllLicensedFeaturesInfo()
        {
            return Ok(_featureSupport.GetFeatureActivationInformation());
        }

        [HttpGet("licensed-features/{featureName}")]
        [Produces(typeof(FeatureActivationInfo))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.User)]
        public IActionResult GetSpecificFeatureActivationInfo(string featureName)
        {
            // featureName is passed on as it came in the route.
            return Ok(_featureSupport.isFeatureActivated(featureName));
        }

        /// <summary>
        /// The feature the activation key is valid for; 400 when it is valid for none.
        /// </summary>
        [HttpPost("licensed-features/validate")]
        [Produces(typeof(LicenseValidationResponse))]
        [Versions("v0.9")]
        public IActionResult ValidateFeatureLincesne([FromBody] LicenseFeatureValidationRequest request)
        {
            if (request == null)
            {
                return BadRequest("LBL-LICENSE-REQUEST-EMPTY");
            }

            var response = _featureSupport.ValidateLicense(request);
            // A null response, or one without FeatureName, gives 400 with that response, possibly
            // null, as the body.
            return string.IsNullOrEmpty(response?.FeatureName) ? BadRequest(response) : Ok(response);
        }

        /// <summary>
        /// Activates the features whose keys are valid; 400 when none was activated.
        /// </summary>
        [HttpPost("licensed-features/activate")]
        [Produces(typeof(bool))]
        [Versions("v0.9")]
        public IActionResult ActivateLicensedFeatures([FromBody] LicenseFeatureActivationRequest request)
        {
            // Gives 400 both for a missing body and for a body without LicenseFeatureActivation.
            if (request?.LicenseFeatureActivation == null)
            {
                return BadRequest("LBL-LICENSE-REQUEST-EMPTY");
            }

            // ActivateFeature gets the caller's login; its true or false is logged and decides
            // between 200 and 400.
            var activated = _featureSupport.ActivateFeature(request, UserLogin);
            _logger.LogInformation($"ActivateLicensedFeatures(): activated by {UserLogin}: {activated}");
            return activated ? Ok(true) : BadRequest(false);
        }
    }
}
