/*
 * Raw background bytes with their content type; no data contract attributes.
 */
namespace VELRITIX.Utility.DomainModel.MapView
{
    public class MapBackground
    {
        public byte[] Content { get; set; }

        public string ContentType { get; set; }
    }
}
