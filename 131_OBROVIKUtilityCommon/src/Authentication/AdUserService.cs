using OBROVIK.Utility.DomainModel.Users;

namespace OBROVIK.Utility.Common.Authentication
{
    /// <summary>
    /// Stand-in for the Active Directory lookup, which the first commit does not hold and no
    /// directory here serves: it finds no directory user, so only the program's own accounts sign
    /// in. With Windows authentication off (the settings' disableWindowsAuthentication, as shipped)
    /// the program would ask no directory anyway.
    /// </summary>
    public class AdUserService : IAdUserService
    {
        public User GetUser(string login)
        {
            return null;
        }

        public bool ValidateUser(string login, string password)
        {
            return false;
        }
    }
}
