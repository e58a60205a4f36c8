/*
 * Ranks a feature's support level; NotSupported is simply another name for None (0).
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Model
{
    internal enum SupportLevel
    {
        None = 0,
        NotSupported = None,
        Standard = 1,
        ByFirmware = 2,
        Extended = 3
    }
}
