/*
 * Collects the relative routes of the address-book-individual service as string constants and
 * turns them into URLs through UrlBuilder. GetMainUrl appends the service segment to a base
 * address. AddressBookIndividualRouteHelper appends any of these routes to the address it
 * receives, and fills brace placeholders when an id is passed. The helper does not add the service
 * segment itself, so the address handed to it decides which service the route lands under.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    public static class AddressBookIndividualRoutes
    {
        public const string Type = "address-book-individual-service";
        
        public const string AddressBookIndividual = "devices/{deviceId}/address-book-individual";

        public const string AddressBookIndividualResult = "address-book-individual/devices/{deviceId}";
        
        public const string AddressBookIndividualProperties = "address-book-individual-properties/devices/{deviceId}";
        
        public const string AddressBookIndividualGetUsers = "address-book-individual/devices/{deviceId}/users";
        public const string ExportProperties = "devices/{deviceId}/export-properties";

        public const string ExportContacts = "devices/{deviceId}/export-contacts";

        public const string ExportGroups = "devices/{deviceId}/export-groups";

        public const string ExportKeys = "devices/{deviceId}/export-keys";

        /// <summary>
        /// Unlike the device routes, this placeholder holds a task id. Substitution ignores
        /// placeholder names, so the helper inserts whatever id it is given.
        /// </summary>
        public const string ExportFile = "export/tasks/{taskId}";
        
        /// <summary>
        /// The upload, import, template, operations, model and constraints routes have no
        /// placeholder, so passing an id to the helper leaves them unchanged.
        /// </summary>
        public const string UploadProperties = "upload-properties";

        public const string UploadContacts = "upload-contacts";

        public const string UploadGroups = "upload-groups";

        public const string UploadKeys = "upload-keys";

        public const string StartImportProperties = "import-properties";

        public const string StartImportContacts = "import-contacts";

        public const string StartImportGroups = "import-groups";

        public const string StartImportKeys = "import-keys";
        
        public const string LoadTemplateFile = "template/load";
        
        public const string SaveTemplateFile = "template/save";
        
        public const string GetOperations = "operations";
        
        public const string GetModel = "model";
        
        public const string GetConstraints = "constraints";
        
        public const string Submit = "devices/{deviceId}/submit";
        
        public const string AllowRetryTask = "task/{taskId}/enable";
        
        public const string FaxEncryptionKeys = "devices/{deviceId}/fax-encryption-keys";

        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, Type);
        }

        public static string AddressBookIndividualRouteHelper(string baseAddress, string resourceRoute, String resourceId = null)
        {
            // A null id goes to Combine, and any "{deviceId}" stays in the URL as literal text.
            // Any other string, even an empty one, goes to CombineWithValue, so "" turns
            // "devices/{deviceId}/submit" into "devices//submit".
            return resourceId == null ? UrlBuilder.Combine(baseAddress, resourceRoute) :  UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }
    }
}
