using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;

namespace OBROVIK.Service.SystemConfiguration.Controllers
{
    /// <summary>
    /// Reads and stores the acceptance of the end user licence agreement.
    /// </summary>
    [Authorize]
    [Route("system-configuration-service/eula")]
    public class EulaController : Controller
    {
        private readonly ISystemService _systemService;
        private readonly IAuthService _authService;

        public EulaController(ISystemService systemService, IAuthService authService)
        {
            _systemService = systemService;
            _authService = authService;
        }

        [HttpGet]
        public IActionResult GetEula()
        {
            return Ok(_systemService.IsEulaAccepted());
        }

        [HttpPost]
        public IActionResult SetEula([FromBody] bool accepted)
        {
            return _systemService.SetEula(accepted, _authService.GetUserLogin(HttpContext))
                ? Ok(accepted)
                : StatusCode(500, false);
        }
    }
}
