/*
 * Marker exception adding no members beyond the base Exception type.
 */
using System;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates.Exceptions
{
    public class InvalidPackageTypeException : Exception
    {
    }
}
