namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Category of a HyPAS application in a registration request.
    /// </summary>
    public enum ApplicationCategoryType
    {
        Ecosys,
        Authentication,
        Accounting,
        Scan,
        UserApplication,
        OperationApplication
    }
}
