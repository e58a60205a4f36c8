namespace OBROVIK.Utility.DomainModel.Users
{
    /// <summary>
    /// User.
    /// </summary>
    public class User
    {
    }
}
