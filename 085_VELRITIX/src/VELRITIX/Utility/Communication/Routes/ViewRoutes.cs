using System;
using System.Linq;
using VELRITIX.Utility.Communication.Importer;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    /// <summary>
    /// Paths for View routes
    /// </summary>
    public static class ViewRoutes
    {
        /// <summary>
        /// View Service Type
        /// </summary>
        public const string Type = "view-service";
        /// <summary>
        /// Folder (view group) resource routes
        /// </summary>
        public const string FolderResource = "folders";
        /// <summary>
        /// Gets the information for the folders that can be visible on the dashboard GUI
        /// </summary>
        public const string FoldersForDashboard = "folders-for-dashboard";
        /// <summary>
        /// Dynamic views - with filter
        /// </summary>
        public const string Dynamic = "folders/{folderId:int}/views/dynamic";
        /// <summary>
        /// Fixed views - with list of devices
        /// </summary>
        public const string Fixed = "folders/{folderId:int}/views/fixed";
        /// <summary>
        /// Import Fixed View
        /// </summary>
        public const string ImportFixed = "folders/views/import-fixed";
        /// <summary>
        /// Creates a clone of the view and saves it in the specified folder
        /// </summary>
        public const string Clone = "views/{viewId}/clone";
        /// <summary>
        /// Export a view to Excel file
        /// </summary>
        public const string Export = "views/{viewId}/export";
        /// <summary>
        /// Exports list of specified devices(no need for view) with all columns to excel file
        /// </summary>
        public const string ExportDevices = "views/export-devices";
        /// <summary>
        /// Exports all deleted devices
        /// </summary>
        public const string ExportDeleted = "views/deleted/export";
        /// <summary>
        /// Gets the information of the temporary devices selected from the user via the gui by taskID
        /// </summary>
        public const string GetTempOperationDetails = "views/export/tasks/{taskId}/details";
        /// <summary>
        /// Polling method trough votes because export can take more than 30seconds and to not timeout polling
        /// </summary>
        public const string GenerateResult = "views/export/tasks/{taskId}";
        /// <summary>
        /// Route tk get the exported file result(when the task is completed) by unique identifier - taskId
        /// </summary>
        public const string ExportDeletedResult = "views/export/deleted/tasks/{taskId}";
        /// <summary>
        /// Route tk get the exported file result(when the task is completed) by unique identifier - taskId
        /// </summary>
        public const string GenerateTaskResult = "views/export/devices/tasks/{taskId}";
        /// <summary>
        /// Route tk get the exported file result(when the task is completed) by unique identifier - taskId
        /// </summary>
        public const string ExportResult = "views/{viewId}/export/tasks/{taskId}";

        /// <summary>
        /// Gets specific view based on unique view id and delete view based on unique view id
        /// </summary>
        public const string ViewId = "views/{viewId}";

        /// <summary>
        /// Gets view columns based ont unique view id
        /// </summary>
        public const string ViewColumns = "views/{viewId}/columns";

        /// <summary>
        /// Get the columns for all views 
        /// </summary>
        public const string ViewAllColumns = "views/columns";

        /// <summary>
        /// Gets the list of all views
        /// </summary>
        public const string ViewAll = "views/list";

        /// <summary>
        /// Gets the device ids for a view
        /// </summary>
        public const string ViewDeviceIds = "views/{viewId}/deviceIds";
        /// <summary>
        /// Gets the base info of a view
        /// </summary>
        public const string ViewBaseInfo = "views/{viewId}/baseinfo";

        /// <summary>
        /// Gets the folder by unique identifier
        /// </summary>
        public const string FolderId = "folders/{folderId}";

        /// <summary>
        /// Sets new parent folder for the folder based on the unque folders id
        /// </summary>
        public const string NewParentFolder = "folders/{folderId}/parent";

        /// <summary>
        /// Sets new parent folder for the folder based on the unique folder id and parent folder id
        /// </summary>
        public const string ParentFolderForFolder = "folders/{folderId}/parent/{parentFolderId}";

        /// <summary>
        /// Sets new parent folder for the view based on unique view id and parent folder id
        /// </summary>
        public const string NewParentFolderView = "views/{viewId}/parent/{parentFolderId}";

        /// <summary>
        /// Gets all views based on the folder unique id
        /// </summary>
        public const string AllViewsFromFolder = "folders/{folderId}/views";

        /// <summary>
        /// Check if the folder name exists
        /// </summary>
        public const string FolderNameExist = "folder/exist/parent-folder/{parentFolderId}";

        /// <summary>
        /// Check if the view name already exists
        /// </summary>
        public const string ViewNameExist = "view/exist/parent-folder/{parentFolderId}";

        /// <summary>
        /// Check if the folder name exists
        /// </summary>
        public const string FolderNameExistObsolete = "folder/exist/parent-folder/{parentFolderId}/name/{name}";

        /// <summary>
        /// Check if the view name already exists
        /// </summary>
        public const string ViewNameExistObsolete = "view/exist/parent-folder/{parentFolderId}/name/{name}";

        /// <summary>
        /// Uri for getting the views ids containing a device
        /// </summary>
        public const string GetViewsIdsContainingDevice = "views/containing-device/{deviceId}";

        /// <summary>
        /// Returns the base for each view resource route 
        /// </summary>
        /// <param name="baseAddress">Base address of the views service.</param>
        /// <returns>Base route for the views routes.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // The result is the base expected by ViewRouteHelper; the helper adds no Type segment,
            // so passing the raw service address there would leave "view-service" out.
            return UrlBuilder.Combine(baseAddress, Type);
        }

        /// <summary>
        /// View - main resource(controller) with static folders.
        /// </summary>
        /// <param name="baseAddress">Main view manager address.</param>
        /// <param name="resourceRoute">Static folder where the resource lives.</param>
        /// <param name="resourceId">Resource Id</param>
        public static string ViewRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
        {
            // Many view routes contain placeholders such as {viewId}, {folderId}, {taskId} or
            // {parentFolderId}, and Dynamic and Fixed even carry the route constraint
            // {folderId:int}. This method never replaces them itself; it only chooses between two
            // UrlBuilder calls by whether resourceId is null. An empty string is not null and
            // still reaches CombineWithValue.
            if (resourceId == null)
            {
                // With no id the route goes in as is, so a route with placeholders comes out with
                // its braces still in the text unless the caller filled them beforehand.
                return UrlBuilder.Combine(baseAddress, resourceRoute);
            }

            // Only one id can be given, so routes with two placeholders such as ExportResult,
            // ParentFolderForFolder, NewParentFolderView or the name-check routes that take a
            // parent folder id and a name cannot have every value supplied through this call.
            // Callers building those must fill the remaining placeholders themselves before
            // passing the route.
            return UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }
    }
}
