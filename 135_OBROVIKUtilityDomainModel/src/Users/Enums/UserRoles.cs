namespace OBROVIK.Utility.DomainModel.Users.Enums
{
    /// <summary>
    /// Roles of application users.
    /// </summary>
    public enum UserRoles
    {
        Operator,
        Admin,
        SuperUser,
        User,
        AdvancedUser,
        Administrator,
        Observer,
        DeviceAdministrator,
        MODERATOR,
        Chief,
        ApplicationAdmin,
        Device,
        AccountAdministrator,
        System,
        Service,
        Client,
        Viewer,
        TechnicalSupport,
        ApplicationUser,
        TenantAdmin,
        SystemAdmin,
        TitanAdmin,
        ServiceAccountsManagement,
        Customer,
        WebUser,
        PhysicalUser,
        DeviceOperator,
        OperationalProvider,
        Manager,
        UserRead,
        CentralAdmin,
        SuperAdmin,
    }
}
