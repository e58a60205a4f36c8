/*
 * Protocol of a firmware download server; None is 0, the default.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade
{
    [DataContract]
    public enum ServerType
    {
        None = 0,
        Http = 1,
        Ftp = 2,
        // Members the callers use.
        Tftp = 3
    }
}
