namespace NetGW.Utility.DomainModel.AccessToken.Enum
{
    /// <summary>
    /// OAuth grant used to obtain a cloud access token.
    /// </summary>
    public enum TokenGrantType
    {
        Password,
        AccessCode,
        AuthorizationCode,
        RefreshToken,
        Basic
    }
}
