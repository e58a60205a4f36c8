/*
 * Holds a user id, login and administrator flag for one user.
 */
namespace VELRITIX.Worker.ImportMinezo.Service.Models
{
    public class UserMapModel
    {
        public string MinezoUserId { get; set; }
        public string UserLogin { get; set; }
        public bool IsAdministrator { get; set; }
    }
}
