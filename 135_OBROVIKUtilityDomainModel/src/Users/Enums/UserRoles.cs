namespace OBROVIK.Utility.DomainModel.Users.Enums
{
    /// <summary>
    /// Roles of application users. A user holds one of two roles, User or Administrator (as the
    /// import of users, the users service's checks and the role queries of the audit log and the
    /// analytics use them); the other names are the names the parts give the same two roles, and
    /// the program's own services sign in as the administrator (System). Values are ranked: a
    /// signed-in user holds the names of its role and of the lesser one (see
    /// RequestUserService.GetRoleNames), so an administrator reaches every action and a user only
    /// those named for users.
    /// </summary>
    public enum UserRoles
    {
        User,
        Operator = User,
        Observer = User,
        AdvancedUser = User,
        Viewer = User,
        Client = User,
        Customer = User,
        WebUser = User,
        PhysicalUser = User,
        ApplicationUser = User,
        UserRead = User,
        DeviceOperator = User,
        OperationalProvider = User,

        Administrator,
        Admin = Administrator,
        SuperUser = Administrator,
        SuperAdmin = Administrator,
        SystemAdmin = Administrator,
        TenantAdmin = Administrator,
        TitanAdmin = Administrator,
        CentralAdmin = Administrator,
        AccountAdministrator = Administrator,
        ApplicationAdmin = Administrator,
        DeviceAdministrator = Administrator,
        MODERATOR = Administrator,
        Chief = Administrator,
        Manager = Administrator,
        TechnicalSupport = Administrator,
        ServiceAccountsManagement = Administrator,
        System = Administrator,
        Device = Administrator,
        Service = Administrator,
    }
}
