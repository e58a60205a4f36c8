namespace NetGW.Utility.DomainModel.GWSetup.Enum
{
    /// <summary>
    /// Why a gateway setup step succeeded or failed.
    /// </summary>
    public enum Reasons
    {
        Success,
        DBUnavailable,
        DORDALIXConnectionFailed,
        GatewayUrlInvalid,
        InvalidAccessCode,
        InvalidCredentials,
        Unauthorized,
        UserLocked
    }
}
