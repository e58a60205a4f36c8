namespace Scep
{
    /// <summary>
    /// SCEP operations
    /// </summary>
    internal enum ScepOperation
    {
        /// <summary>
        /// Numbering orders the operations and matches nothing on the wire.
        /// </summary>
        CaCaps = 0,
        CaCert = 1,
        PkiOperation = 2,
        NextCaCert = 3,
    }
    /// <summary>
    /// SCEP failure reasons
    /// </summary>
    internal enum FailInfo
    {
        /// <summary>
        /// Values match the integers the server sends in the failure-reason attribute, so the order
        /// must not change.
        /// </summary>
        BadAlgorithm = 0,
        BadMessageCheck = 1,
        BadRequest = 2,
        BadTime = 3,
        BadCertId = 4,
    }

    /// <summary>
    /// SCEP PKI statuses
    /// </summary>
    internal enum PkiStatus
    {
        /// <summary>
        /// Values are cast straight from the decoded status integer; 1 is not defined here, so an
        /// unknown value still casts without error.
        /// </summary>
        Success = 0,
        Failure = 2,
        Pending = 3,
    }
}
