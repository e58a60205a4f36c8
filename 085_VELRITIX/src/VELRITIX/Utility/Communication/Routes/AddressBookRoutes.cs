/*
 * Declares the address-book service's relative routes, with GetMainUrl for the service root and
 * AddressBookRouteHelper to append a route and, when an id is given, substitute it into every
 * brace placeholder.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    public static class AddressBookRoutes
    {
        /// <summary>
        /// GetMainUrl appends this segment, giving "&lt;base&gt;/address-book-service" whether or
        /// not the base ends in a slash.
        /// </summary>
        public const string Type = "address-book-service";
        
        public const string AddressBook = "devices/{deviceId}/address-book";
        
        /// <summary>
        /// The result route puts the device id last, while AddressBook puts it right after
        /// "devices/". Substitution works at either position.
        /// </summary>
        public const string AddressBookResult = "address-book/devices/{deviceId}";

        public const string ExportContacts = "devices/{deviceId}/export-contacts";

        public const string ExportGroups = "devices/{deviceId}/export-groups";

        public const string ExportKeys = "devices/{deviceId}/export-keys";

        /// <summary>
        /// ExportFile and AllowRetryTask take a task id; the other placeholder routes take a device
        /// id.
        /// </summary>
        public const string ExportFile = "export/tasks/{taskId}";

        public const string UploadContacts = "upload-contacts";

        public const string UploadGroups = "upload-groups";

        public const string UploadKeys = "upload-keys";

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

        public static string AddressBookRouteHelper(string baseAddress, string resourceRoute, String resourceId = null)
        {
            // With "12", Submit becomes "<address>/devices/12/submit". With a null id the braces
            // remain, and the address is used as given.
            return resourceId == null ? UrlBuilder.Combine(baseAddress, resourceRoute) :  UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }
    }
}
