/*
 * Builds User objects from user rows and gathers admin flags from user-role rows, joining them
 * through user_id in a private list. After every row has been read, SetUserRole looks up each user
 * by login in that list and sets the role. MapFileds and MapRoleFileds each create the list entry
 * when it is missing, so the order of the rows does not matter.
 */
using VELRITIX.Utility.DomainModel.ImportMinezo;
using VELRITIX.Worker.ImportMinezo.Service.Models;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.ImportMinezo.Service.Mapper;

internal class UserToModelMapper
{
    private readonly Lazy<ILogger<UserToModelMapper>> lazyLogger = IoC.Instance().GetLazy<ILogger<UserToModelMapper>>();
    public ILogger<UserToModelMapper> log { get => lazyLogger.Value; }

    internal const string MinezoUser = "fwk_user";
    internal const string MinezoUserRole = "fwk_user_role";

    private const string UserLoginColumnName = "login_name";
    /// <summary>
    /// Holds one entry per user id, linking the id to a login and an admin flag; the list is never
    /// cleared.
    /// </summary>
    private List<UserMapModel> _userMapModel = new List<UserMapModel>();

    internal void MapFileds(InsertModel insertStatment, ParseInfo result)
    { 
        User user = new User();

        user.Login = insertStatment.GetValueByKey<string>(UserLoginColumnName);

        // A row without a login is skipped completely and adds no entry to the user-id map.
        if(string.IsNullOrEmpty(user.Login))
        {
            log.LogError("MapUser skip user login is null or empty");
            return;
        }

        user.FirstName = insertStatment.GetValueByKey<string>("name");
        user.MobileNumber = insertStatment.GetValueByKey<string>("cell_phone"); 
        user.OrganizationName = insertStatment.GetValueByKey<string>("company");
        user.Pass = insertStatment.GetValueByKey<string>("passwd");
        user.PhoneNumber = insertStatment.GetValueByKey<string>("phone");
        user.IsUserLocked = IsUserLocked(insertStatment);
        var disable = insertStatment.GetValueByKey<string>("disabled");
        user.EmailAddress = insertStatment.GetValueByKey<string>("email1");

        // A missing email is stored as an empty string rather than null.
        if (user.EmailAddress == null)
            user.EmailAddress = string.Empty;

        result.Users.Add(user);
        
        AddUsermap(user.Login, insertStatment);
    }

    internal void MapRoleFileds(InsertModel insertStatment, ParseInfo result)
    {
        var userId = insertStatment.GetValueByKey<string>("user_id");
        // The role name is compared in lower case, so "Administrator" and "ADMINISTRATOR" both
        // count as admin.
        var isAdmin = insertStatment.GetValueByKey<string>("role_id").ToLower() == "administrator";
        

        var user = _userMapModel.FirstOrDefault(o => o.MinezoUserId == userId);

        if (user is null)
        {
            _userMapModel.Add(new UserMapModel { MinezoUserId = userId, IsAdministrator = isAdmin });
            return;
        }

        // The flag can only turn on: role rows "user" then "administrator", or the other way
        // round, both give true.
        user.IsAdministrator = user.IsAdministrator || isAdmin;
    }

    internal void SetUserRole(ParseInfo result, List<InsertModel> models)
    {

        foreach (var user in result.Users)
        {
            var userMap = _userMapModel.FirstOrDefault(o => o.UserLogin == user.Login);

            // A user with no role rows, or only non-admin roles, becomes a plain User.
            if(userMap == null || !userMap.IsAdministrator)
            {
                user.Role = UserRoles.User;

                continue;
            }

            user.Role = UserRoles.Administrator;

        }
        
    }

    /// <summary>
    /// A missing or empty value means not locked. "True" or "false" are parsed without regard to
    /// case, and text such as "1" logs an error and returns false, because TryParse leaves the out
    /// value false.
    /// </summary>
    private bool IsUserLocked(InsertModel insertStatment)
    {
        var strValue = insertStatment.GetValueByKey<string>("disabled");

        if (string.IsNullOrEmpty(strValue))
        {
            return false;
        }

        var isDisable = false;

        if(!bool.TryParse(strValue, out isDisable))
        {
            log.LogError("IsUserLocked cannot parse {0}", strValue);
        }

        return isDisable;
    }

    private void AddUsermap(string login, InsertModel insertStatment)
    {
        var userId = insertStatment.GetValueByKey<string>("user_id");
        // If a role row came first, its entry already exists and only gets the login filled in.
        var user = _userMapModel.FirstOrDefault(o => o.MinezoUserId == userId);

        if(user is null)
        {
            _userMapModel.Add(new UserMapModel { MinezoUserId = userId, UserLogin = login });
            return;
        }

        user.UserLogin = login;
    }

}
