namespace VELRITIX.AccessDevice.HyPASController.Models
{
#pragma warning disable CA1008

    /// <summary>
    /// State type of HyPAS Application
    /// </summary>
    public enum ApplicationStateType
    {
        /// <summary>
        /// HyPAS application is ready.
        /// </summary>
        Ready,
#pragma warning disable CA1069
        /// <summary>
        /// HyPAS application is running.
        /// </summary>
        Running = 1,
        /// <summary>
        /// HyPAS application is error.
        /// </summary>
        Error = 2
#pragma warning restore CA1069
    }
    /// <summary>
    /// Type of HyPAS application
    /// </summary>
    public enum ProgramType
    {
        /// <summary>
        /// Unknown type of application.
        /// </summary>
        Unknown,
#pragma warning disable CA1069
        /// <summary>
        /// Initialed by user.
        /// </summary>
        UserInitiated = 1,
        /// <summary>
        /// Always exists.
        /// </summary>
        Resident = 2
#pragma warning restore CA1069
    }

    /// <summary>
    /// Category type of HyPAS application.
    /// </summary>
    public enum Category
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown,
#pragma warning disable CA1069
        /// <summary>
        /// Accounting feature.
        /// </summary>
        Accounting = 1,
        /// <summary>
        /// Capture feature.
        /// </summary>
        Capture = 2,
        /// <summary>
        /// Usability feature.
        /// </summary>
        Usability = 3,
        /// <summary>
        /// Device management feature.
        /// </summary>
        DeviceManagement = 4,
        /// <summary>
        /// Security feature
        /// </summary>
        Security = 5,
        /// <summary>
        /// Mobile application feature
        /// </summary>
        MobileApplication = 6,
        EAPPLICATION_CATEGORY_UNKNOWN = 7,
#pragma warning restore CA1069
    }

#pragma warning restore CA1008
}
