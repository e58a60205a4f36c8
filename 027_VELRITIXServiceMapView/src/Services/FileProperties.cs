/*
 * Carries the content type and pixel size that MapViewService decodes from a background image.
 */
namespace VELRITIX.Service.MapView.Services
{
    public partial class MapViewService
    {
        private class FileProperties
        {
            public string ContentType { get; set; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
    }
}
