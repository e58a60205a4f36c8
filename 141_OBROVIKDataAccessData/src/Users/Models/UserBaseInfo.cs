namespace OBROVIK.DataAccess.Data.Users.Models
{
    /// <summary>
    /// Id and login of a user, as the user service reports the users it deleted or unlocked.
    /// </summary>
    public class UserBaseInfo
    {
        public int UserId { get; set; }

        public string Login { get; set; }
    }
}
