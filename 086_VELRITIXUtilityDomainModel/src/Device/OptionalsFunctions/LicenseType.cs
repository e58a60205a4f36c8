namespace VELRITIX.Utility.DomainModel.Device.OptionalsFunctions
{
    /// <summary>
    /// Licence kind of an optional function, stored as the license_type column. None is 0; Relaese (sic)
    /// is the released (permanent) licence.
    /// </summary>
    public enum LicenseType
    {
        None = 0,
        Relaese = 1,
        Trial = 2,
        Purchase = 3,
        Unlimited = 4,
        Limited = 5,
        NotSet = 6,
        /// <summary>Same value as None.</summary>
        NONE = None,
        /// <summary>Same value as Relaese.</summary>
        Permanent = Relaese
    }
}
