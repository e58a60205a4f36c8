namespace OBROVIK.Utility.Common.Authentication
{
    /// <summary>
    /// Active Directory user lookups for the authentication service. The callers so far only pass
    /// it on, so it declares no members yet.
    /// </summary>
    public interface IAdUserService
    {
    }
}
