/*
 * Holds route strings for the map view service; segments in braces, such as {mapId}, are route
 * template parameters.
 */
namespace VELRITIX.Utility.Communication.Routes
{
    public static class MapViewRoutes
    {
        public const string MainServiceRoute = "map-view-service";

        public const string UploadBackgroundImage = "background";
        public const string Maps = "maps";
        public const string MapId = "maps/{mapId}";
        public const string MapBackground = "maps/{mapId}/background";
        public const string Devices = "maps/{mapId}/devices";
    }
}
