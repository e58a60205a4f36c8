/*
 * Configures Swashbuckle from the SwaggerSettings table. ConfigureSwaggerDocs runs while the
 * generator is set up: it registers one document per table entry, loads non-trivial XML comment
 * files found beside the entry assembly, and installs a predicate that puts an action into a
 * document when its VersionsAttribute values match that document's version. SetRouteTemplate and
 * GenerateSwaggerEndpoints run while the pipeline is built and supply the JSON route and the UI
 * links from the same settings, so documents, routes and links stay in step as long as only the
 * table changes.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.OpenApi;
using OBROVIK.Utility.Common.Filters;
using Swashbuckle.AspNetCore.Swagger;
using Swashbuckle.AspNetCore.SwaggerGen;
using Swashbuckle.AspNetCore.SwaggerUI;
using System;
using System.Linq;
using System.Reflection;

namespace VELRITIX.Main.Launcher.SwaggerConfig
{
    public class SwaggerConfigurator
    {
        public static void GenerateSwaggerEndpoints(SwaggerUIOptions options)
        {
            options.RoutePrefix = SwaggerSettings.RoutePrefix;
            foreach (SwaggerDocProperties docProperty in SwaggerSettings.SwaggerDocs)
            {
                // Example: DocName "20" gives "/apidocs/20/ndmapi.json", which the route template
                // resolves with documentName set to "20". The link is labeled "v2.0".
                var endPoint = "/" + SwaggerSettings.RoutePrefix + "/" + docProperty.DocName + "/" + SwaggerSettings.JsonFileName;
                string displayVersion = GetDisplayVersion(docProperty.Version);
                options.SwaggerEndpoint(endPoint, displayVersion);
            }
        }

        //Setup the route template
        //NOTE: This allows for the route to be more friendly 
        //      https://ip:port/apidocs/10/ndmapi.json
        //      https://ip:port/apidocs/20/ndmapi.json
        //      https://ip:port/apidocs/all/ndmapi.json
        public static void SetRouteTemplate(SwaggerOptions options)
        {
            options.RouteTemplate = SwaggerSettings.RouteTemplate;
        }

        public static void ConfigureSwaggerDocs(SwaggerGenOptions options)
        {
            ConfigureXmlCommentsInclusion(options);
            BuildSwaggerDocs(options);

            // Use the type name in  swagger doc
            options.CustomSchemaIds(type => type.ToString());

            options.DocInclusionPredicate((docName, apiDesc) =>
            {
                return ConfigureDocInclusionPredicate(docName, apiDesc);
            });
        }

        /// <summary>
        /// Only "All", "v0.8" and "v0.9" get special labels. Any other version string, such as
        /// "v1.2", is shown unchanged.
        /// </summary>
        private static string GetDisplayVersion(string version)
        {
            string displayString = "";
            if (version == "All")
            {
                displayString = "ALL";
            }
            else if (version == "v0.8")
            {
                displayString = "v0.8 Alpha";
            }
            else if (version == "v0.9")
            {
                displayString = "v0.9 Beta";
            }
            else
            {
                displayString = version;
            }

            return displayString;
        }

        /// <summary>
        /// Enables exposing Library Xml documentation via Swagger
        /// Uses a trick to ensure that the xml file actually has content before
        /// adding it to avoid the swagger generation exception
        /// </summary>
        /// <param name="options"></param>
        private static void ConfigureXmlCommentsInclusion(SwaggerGenOptions options)
        {
            // Searches only the entry assembly's own directory, not its subfolders.
            var path = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            var filePaths = System.IO.Directory.GetFiles(path, "*.xml");

            foreach (var filePath in filePaths)
            {
                var fileInfo = new System.IO.FileInfo(filePath);
                // Skips files of 10 bytes or fewer. Any larger .xml file in the folder is passed
                // to IncludeXmlComments.
                if (fileInfo.Length > 10)
                {
                    options.IncludeXmlComments(filePath);
                }
            }
        }

        private static void BuildSwaggerDocs(SwaggerGenOptions options)
        {
            foreach (SwaggerDocProperties docProperty in SwaggerSettings.SwaggerDocs)
            {
                options.SwaggerDoc(docProperty.DocName,
                                   new OpenApiInfo()
                                   {
                                       Title = docProperty.Title,
                                       Version = docProperty.Version
                                   });
            }
        }

        private static bool ConfigureDocInclusionPredicate(string docName, ApiDescription apiDesc)
        {
            bool include = false;
            string version = "";

            // The "all" document takes every action, including those with no VersionsAttribute and
            // no MethodInfo.
            if (docName == "all")
            {
                include = true;
            }

            else
            {
                // An action without a MethodInfo is left out of every versioned document.
                if (!apiDesc.TryGetMethodInfo(out MethodInfo methodInfo))
                    return false;

                // Combines attributes on the controller class, inherited ones included, with those
                // on the action method. Union drops duplicate attribute instances before their
                // versions are flattened.
                var versions = methodInfo.DeclaringType.GetCustomAttributes(true)
                            .Union(methodInfo.GetCustomAttributes(true))
                            .OfType<VersionsAttribute>()
                            .SelectMany(attr => attr.AcceptedVersions);

                //Get the version (e.g. 1.0) since that is part of the controller route
                foreach (SwaggerDocProperties docProperty in SwaggerSettings.SwaggerDocs)
                {
                    if (docProperty.DocName == docName)
                    {
                        version = docProperty.Version;
                        break;
                    }
                }

                // Example: docName "beta" finds Version "v0.9", so an action is included when any
                // accepted version's ToString() equals "v0.9". A docName missing from the table
                // leaves version empty.
                include = versions.Any(v => v.ToString() == version);
            }
            return include;
        }
    }
}
