/*
 * Holds the fixed list of Swagger documents and the URL pieces shared by the generator, the JSON
 * route and the UI. Each entry produces one generated document, one UI link labeled from its
 * Version, and a filter that admits actions whose VersionsAttribute values equal that Version.
 * DocName fills the {documentName} segment of the route. To document a new API version, add an
 * entry here. The fields are public static and are read while the host is being configured.
 */
using System.Collections.Generic;

namespace VELRITIX.Main.Launcher.SwaggerConfig
{
    class SwaggerSettings
    {
        public SwaggerSettings()
        {
        }

        /// <summary>
        /// The order of entries here is the order of the UI links. Each DocName must be unique,
        /// because the inclusion predicate takes the first entry whose name matches and the URL
        /// uses the name as the document key.
        /// </summary>
        public static List<SwaggerDocProperties> SwaggerDocs = new List<SwaggerDocProperties>
        {
            new SwaggerDocProperties()
            {
                // The predicate matches this name literally and includes every action. Its Version
                // "All" is never compared against actions; it only feeds the document info and the
                // label "ALL".
                DocName = "all",
                Title = "Device Manager - All APIs",
                Version = "All"
            },
            new SwaggerDocProperties()
            {
                DocName = "alpha",
                Title = "Device Manager - Alpha APIs",
                Version = "v0.8"
            },
            new SwaggerDocProperties()
            {
                DocName = "beta",
                Title = "Device Manager - Beta APIs",
                Version = "v0.9"
            },
            new SwaggerDocProperties()
            {
                DocName = "10",
                Title = "Device Manager - DM1.0 APIs",
                Version = "v1.0"
            },
            new SwaggerDocProperties()
            {
                DocName = "11",
                Title = "Device Manager - DM1.1 APIs",
                Version = "v1.1"
            },
            new SwaggerDocProperties()
            {
                DocName = "12",
                Title = "Device Manager - DM1.2 APIs",
                Version = "v1.2"
            },
            new SwaggerDocProperties()
            {
                DocName = "14",
                Title = "Device Manager - DM1.4 APIs",
                Version = "v1.4"
            },
            new SwaggerDocProperties()
            {
                DocName = "15",
                Title = "Device Manager - DM1.5 APIs",
                Version = "v1.5"
            },
            new SwaggerDocProperties()
            {
                DocName = "16",
                Title = "Device Manager - DM1.6 APIs",
                Version = "v1.6"
            },
            new SwaggerDocProperties()
            {
                DocName = "17",
                Title = "Device Manager - DM1.7 APIs",
                Version = "v1.7"
            },
            new SwaggerDocProperties()
            {
                DocName = "18",
                Title = "Device Manager - DM1.8 APIs",
                Version = "v1.8"
            },
            new SwaggerDocProperties()
            {
                DocName = "20",
                Title = "Device Manager - DM2.0 APIs",
                Version = "v2.0"
            },
            new SwaggerDocProperties()
            {
                DocName = "21",
                Title = "Device Manager - DM2.1 APIs",
                Version = "v2.1"
            },
            new SwaggerDocProperties()
            {
                DocName = "31",
                Title = "Device Manager - DM3.1 APIs",
                Version = "v3.1"
            },
            new SwaggerDocProperties()
            {
                DocName = "32",
                Title = "Device Manager - DM3.2 APIs",
                Version = "v3.2"
            },
            new SwaggerDocProperties()
            {
                DocName = "33",
                Title = "Device Manager - DM3.3 APIs",
                Version = "v3.3"
            },
            new SwaggerDocProperties()
            {
                DocName = "40",
                Title = "Device Manager - DM4.0 APIs",
                Version = "v4.0"
            },
            new SwaggerDocProperties()
            {
                DocName = "41",
                Title = "Device Manager - DM4.1 APIs",
                Version = "v4.1"
            }
        };

        /// <summary>
        /// Also serves as the Swagger UI's own route prefix, so the UI page is served under
        /// apidocs.
        /// </summary>
        public static string RoutePrefix = "apidocs";
        /// <summary>
        /// {documentName} is filled with a DocName. The prefix and file name here must stay equal
        /// to RoutePrefix and JsonFileName, from which the UI builds its links.
        /// </summary>
        public static string RouteTemplate = "apidocs/{documentName}/ndmapi.json";
        public static string JsonFileName = "ndmapi.json";
    }
}
