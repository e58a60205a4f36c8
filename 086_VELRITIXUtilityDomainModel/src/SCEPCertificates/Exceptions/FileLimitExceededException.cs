/*
 * Marker exception with no extra data, told apart only by type.
 */
using System;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates.Exceptions
{
    public class FileLimitExceededException : Exception
    {
    }
}
