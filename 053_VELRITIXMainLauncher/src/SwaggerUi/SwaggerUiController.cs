using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Main.Bootstrapper;
using VELRITIX.Main.Launcher.SwaggerConfig;

namespace VELRITIX.Main.Launcher.SwaggerUi
{
    /// <summary>
    /// Used to render the main Swagger UI editor interface.
    /// </summary>
    /// <remarks>
    /// Swagger UI is an embedded asset inside Swashbuckle that is exposed as a simple controller/view,
    /// similar to a traditional MVC controller/view.
    ///
    /// Ref: https://github.com/domaindrivendev/Ahoy/blob/master/src/Microsoft.AspNetCore.SwaggerUI/SwaggerUIMiddleware.cs
    /// </remarks>
    [Authorize]
    [Route(MainRoute)]
    public class SwaggerUiController : Controller
    {
        private const string MainRoute = "/apidocs";
        /// <summary>
        /// The {0} slot takes the name of the version's document in SwaggerSettings; for "v1.0"
        /// this gives "/apidocs/10/ndmapi.json", where UseSwagger serves that document.
        /// </summary>
        private const string UrlFormat = "/apidocs/{0}/ndmapi.json";
        /// <summary>
        /// SwaggerUI route to the JSON endpoint.
        /// </summary>
        public const string RouteTemplate = "apidocs/{apiVersion}/ndmapi.json";
        /// <summary>
        /// Process name passed to Configuration.GetWwwRoot to pick the web root the Swagger view is
        /// read from.
        /// </summary>
        private const string REPLICA_PROCESS = "proc_replica";

        /// <summary>
        /// Display Swagger UI.
        /// </summary>
        [HttpGet]
        [ApiExplorerSettings(IgnoreApi = true)]
        [IgnoreAntiforgeryToken]
        public IActionResult Index()
        {
            Configuration config = new Configuration();
            // The view path is rebuilt on every request from the web root configured for the
            // replica process, so moving swagger.cshtml means changing that setting, not this
            // controller.
            return View("~/" + config.GetWwwRoot(REPLICA_PROCESS) + "/swagger.cshtml", GetDiscoveryUrls());
        }

        /// <summary>
        /// Keys are the version labels shown in the UI and values are their JSON URLs; v1.3 is not
        /// listed, so it gets no entry.
        /// </summary>
        private IDictionary<string, string> GetDiscoveryUrls()
        {
            return new Dictionary<string, string>
            {
                { "v0.8", DocumentUrl("v0.8") },
                { "v0.9", DocumentUrl("v0.9") },
                { "v1.0", DocumentUrl("v1.0") },
                { "v1.1", DocumentUrl("v1.1") },
                { "v1.2", DocumentUrl("v1.2") },
                { "v1.4", DocumentUrl("v1.4") },
                { "v1.5", DocumentUrl("v1.5") },
                { "v1.6", DocumentUrl("v1.6") },
                { "v1.7", DocumentUrl("v1.7") },
                { "v1.8", DocumentUrl("v1.8") }
            };
        }

        private static string DocumentUrl(string version)
        {
            return string.Format(UrlFormat, SwaggerSettings.SwaggerDocs.Single(doc => doc.Version == version).DocName);
        }
    }
}
