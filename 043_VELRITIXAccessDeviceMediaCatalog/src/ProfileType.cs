/*
 * Distinguishes size profiles from media profiles.
 */
namespace VELRITIX.AccessDevice.MediaCatalog
{
    public enum ProfileType
    {
        SizeProfile,
        MediaProfile
    }
}
