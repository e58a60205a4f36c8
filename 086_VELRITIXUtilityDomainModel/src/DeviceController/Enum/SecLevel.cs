namespace VELRITIX.Utility.DomainModel.DeviceController.Enum
{
    /// <summary>
    /// SNMPv3 security level: no authentication, authentication only, or authentication with privacy
    /// (encryption). The other spellings further down are aliases of these three values.
    /// </summary>
    public enum SecLevel
    {
        NoAuthNoPriv = 0,
        AuthNoPriv = 1,
        AuthPriv = 2,
        /// <summary>Same value as NoAuthNoPriv.</summary>
        noAuthNoPriv = NoAuthNoPriv,
        /// <summary>Same value as NoAuthNoPriv.</summary>
        NOAUTHNOPRIV = NoAuthNoPriv,
        /// <summary>Same value as NoAuthNoPriv.</summary>
        NOAUTH_NOPRIV = NoAuthNoPriv,
        /// <summary>Same value as NoAuthNoPriv.</summary>
        NO_AUTH = NoAuthNoPriv,
        /// <summary>Same value as NoAuthNoPriv.</summary>
        NOAUTH = NoAuthNoPriv,
        /// <summary>Same value as NoAuthNoPriv.</summary>
        NoAuth_NoEnc = NoAuthNoPriv,
        /// <summary>Same value as AuthNoPriv.</summary>
        authNoPriv = AuthNoPriv,
        /// <summary>Same value as AuthNoPriv.</summary>
        AUTHNOPRIV = AuthNoPriv,
        /// <summary>Same value as AuthNoPriv.</summary>
        AUTH_NOPRIV = AuthNoPriv,
        /// <summary>Same value as AuthNoPriv.</summary>
        AUTH_NO_ENCRYPT = AuthNoPriv,
        /// <summary>Same value as AuthNoPriv.</summary>
        AUTHREQUEST = AuthNoPriv,
        /// <summary>Same value as AuthNoPriv.</summary>
        Auth = AuthNoPriv,
        /// <summary>Same value as AuthPriv.</summary>
        authPriv = AuthPriv,
        /// <summary>Same value as AuthPriv.</summary>
        AUTHPRIV = AuthPriv,
        /// <summary>Same value as AuthPriv.</summary>
        AUTH_PRIV = AuthPriv,
        /// <summary>Same value as AuthPriv.</summary>
        AUTH_ENCRYPT = AuthPriv,
        /// <summary>Same value as AuthPriv.</summary>
        Auth_Enc = AuthPriv
    }
}
