/*
 * Route constants for the document-box service, split into box management and document viewing.
 * GetRoute joins a route to an address, and GetMainUrl builds the service root. GetRoute
 * substitutes its one id into every placeholder of a route.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    public class DocumentBoxRoutes
    {
        #region Main
        public const string Type = "documentbox-service";
        #endregion Main

        #region Box
        /// <summary>
        /// Most box routes take a device id after "devices/"; ExportFile and AllowRetryTask take a
        /// task id.
        /// </summary>
        public const string Box = "devices/{deviceId}/box";
        public const string BoxResult = "devices/{deviceId}/box/result";
        public const string BoxesDetails = "devices/{deviceId}/boxes/details";
        public const string BoxesResult = "devices/{deviceId}/boxes/result";
        public const string BoxesBaseInfo = "devices/{deviceId}/boxes/baseinfo";
        public const string Boxes = "devices/{deviceId}/boxes";
        public const string BoxTypes = "devices/{deviceId}/boxtypes";
        /// <summary>
        /// This route has two placeholders, and GetRoute writes its single value into both: "9"
        /// gives "devices/9/boxes/9".
        /// </summary>
        public const string GetBoxesByType = "devices/{deviceId}/boxes/{boxType}";
        public const string ExportBoxes = "devices/{deviceId}/export-boxes";
        public const string ExportFile = "export/tasks/{taskId}";
        public const string UploadFile = "upload";
        public const string ImportBoxes = "import-boxes";
        public const string LoadTemplateFile = "template/load";
        public const string SaveTemplateFile = "template/save";
        /// <summary>
        /// The binary and sys-binary template saves sit beside the plain save under "template".
        /// </summary>
        public const string SaveBinaryTemplateFile = "template/binary";
        public const string SaveSysBinaryTemplateFile = "template/sys-binary";
        public const string GetOperations = "operations";
        public const string GetModel = "model";
        public const string GetConstraints = "devices/{deviceId}/constraints";
        public const string Submit = "devices/{deviceId}/boxes/submit";
        public const string AllowRetryTask = "task/{taskId}/enable";
        #endregion Box

        #region Documents

        public const string Documents = "devices/{deviceId}/documents";

        /// <summary>
        /// The thumbnail route has no placeholder, so an id passed to GetRoute does not appear in
        /// its URL.
        /// </summary>
        public const string GetDocumentThumbnail = "document/thumbnail";

        public const string GetDocumentPages = "devices/{deviceId}/document/pages";

        /// <summary>
        /// This route takes a page number rather than a device id: "3" gives "document/page/3".
        /// </summary>
        public const string GetDocumentPreviewPage = "document/page/{page}";

        #endregion Documents
        
        #region Helpers
        
        public static string GetRoute(string baseAddress, String resourceRoute, String resourceId = null)
        {
            // A null id leaves the braces as literal text; any other value replaces every
            // placeholder.
            return resourceId == null ? UrlBuilder.Combine(baseAddress, resourceRoute) :  UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }

        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, Type);
        }
        #endregion Helpers
    }
}
